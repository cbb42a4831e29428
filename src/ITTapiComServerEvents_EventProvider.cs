namespace APHONELib
{
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class ITTapiComServerEvents_EventProvider
    {
        event ITTapiComServerEvents_EventEventHandler ITTapiComServerEvents_Event.Event
        {
            add { add_Event(value); }
            remove { remove_Event(value); }
        }

        /// <summary>
        /// Dispose calls this under the same lock as add and remove: every helper still listed is
        /// unadvised and the connection point released, as after the last remove_Event.
        /// </summary>
        public void Finalize()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint != null)
                {
                    foreach (ITTapiComServerEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(this);
            }
        }
    }
}
