/*
 * Implements the server event interface by forwarding each Event call to m_EventDelegate, and
 * ignores calls while that field is null.
 */
namespace APHONELib
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITTapiComServerEvents_SinkHelper : ITTapiComServerEvents
    {
        public ITTapiComServerEvents_EventEventHandler m_EventDelegate;
        /// <summary>
        /// Starts at zero and is never changed inside this class; being public, code outside the
        /// class can record a cookie here.
        /// </summary>
        public int m_dwCookie;

        public void Event(ADTAPI_EVENT eventType, string number)
        {
            if (this.m_EventDelegate != null)
            {
                this.m_EventDelegate(eventType, number);
            }
        }

        /// <summary>
        /// The internal constructor means only code in this assembly can create these sinks.
        /// </summary>
        internal ITTapiComServerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_EventDelegate = null;
        }
    }
}
