/*
 * Receives Event calls from the native source and hands each one to m_EventDelegate, dropping it
 * while that field is null.
 */
namespace APHONELib
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class ITDorrinexTAPIEvents_SinkHelper : ITDorrinexTAPIEvents
    {
        public ITDorrinexTAPIEvents_EventEventHandler m_EventDelegate;
        /// <summary>
        /// Starts at zero, and no code in this class changes it.
        /// </summary>
        public int m_dwCookie;

        public void Event(ADTAPI_EVENT eventType, string number)
        {
            // The null check stops a call that arrives before a handler is assigned from throwing.
            if (this.m_EventDelegate != null)
            {
                this.m_EventDelegate(eventType, number);
            }
        }

        internal ITDorrinexTAPIEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_EventDelegate = null;
        }
    }
}
