/*
 * Joins .NET handlers to the events that a COM object raises through one of its connection points.
 * Construction only keeps the object as a connection point container, and the point itself is
 * fetched when a handler is first added. Every added handler then gets its own advised sink
 * helper. Removing handlers unadvises them one at a time, and removing the last one releases the
 * point, so the next add fetches it afresh. Add, remove and Finalize share the lock on this
 * provider, so no two of them change the helper list at once.
 */
namespace APHONELib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed class ITTapiComServerEvents_EventProvider : ITTapiComServerEvents_Event, IDisposable
    {

        /// <summary>
        /// Stays set for the provider's whole life, because the connection point can be fetched
        /// from it more than once.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Lists each advised helper in the order its handler was added. It is created alongside
        /// m_ConnectionPoint in Init and set back to null together with it.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        private IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            // This IID chooses which connection point of the container FindConnectionPoint
            // returns.
            Guid guid = new Guid("2E257F06-41FB-430A-8BF9-F343641924CB");
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Event(ITTapiComServerEvents_EventEventHandler eventHandler)
        {

            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // The point is null at first and after the last handler was removed, and only then
                // is it looked up again.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // Each call makes a fresh helper even for a delegate already added, so that
                // delegate then runs once per helper for each event.
                ITTapiComServerEvents_SinkHelper eventSinkHelper = new ITTapiComServerEvents_SinkHelper();
                // The cookie lands directly in the helper, where Unadvise later finds it. If
                // Advise throws, the list is left unchanged.
                m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
                eventSinkHelper.m_EventDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        public void remove_Event(ITTapiComServerEvents_EventEventHandler eventHandler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // With no helpers listed since the last release, there is nothing to remove.
                if (m_aEventSinkHelpers != null)
                {
                    // count holds the size before RemoveAt. With three helpers, removing any one
                    // sees count 3 and stops after unadvising it. Only a removal that starts from
                    // count 1 also releases the point and clears both fields.
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        while (true)
                        {
                            ITTapiComServerEvents_SinkHelper eventSinkHelper = (ITTapiComServerEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Delegate equality picks the first matching helper only. If no helper
                            // matches, i reaches count, the loop stops, and nothing is unadvised.
                            if ((eventSinkHelper.m_EventDelegate != null) && eventSinkHelper.m_EventDelegate.Equals(eventHandler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if (count > 1)
                                    break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            i++;
                            if (i >= count)
                                break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(this);
            }
        }

        public ITTapiComServerEvents_EventProvider(object RCWObj)
        {
            // Throws at construction if the object cannot act as a connection point container.
            m_ConnectionPointContainer = (IConnectionPointContainer)RCWObj;
        }

        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Adding or removing through the interface event goes through add_Event and remove_Event,
        /// so it takes the same lock.
        /// </summary>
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
                // Skips everything when no point is held, so calling Dispose again is harmless.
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
