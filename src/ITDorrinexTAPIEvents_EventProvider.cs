/*
 * Carries events from a COM object's connection point to .NET delegates. The constructor keeps the
 * object as its connection point container, and the first add_Event looks the connection point up.
 * Each add advises one new sink helper that holds one delegate. remove_Event unadvises the first
 * matching helper and, once none is left, releases the connection point, so a later add looks it
 * up again. Dispose, through Finalize, unadvises whatever is left, and all three methods lock the
 * provider itself.
 */
namespace APHONELib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed class ITDorrinexTAPIEvents_EventProvider : ITDorrinexTAPIEvents_Event, IDisposable
    {

        /// <summary>
        /// Kept for as long as the provider lives, because Init may run again after the last
        /// handler has gone.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one sink helper per added handler, in order of adding. Init sets it together with
        /// m_ConnectionPoint, and the last removal and Finalize clear both together.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            // The IID passed to FindConnectionPoint picks which of the container's connection
            // points comes back.
            Guid guid = new Guid("5886F344-E680-47B8-8482-B545B5811016");
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Event(ITDorrinexTAPIEvents_EventEventHandler eventHandler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // Null before the first add and again after the last removal, so the connection
                // point is looked up only then.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // A handler added twice gets two helpers with two cookies, so it is called twice
                // per event and must be removed twice.
                ITDorrinexTAPIEvents_SinkHelper sinkHelper = new ITDorrinexTAPIEvents_SinkHelper();
                // Advise writes the cookie straight into the helper, and remove_Event and Finalize
                // later pass it to Unadvise. If Advise throws, the helper never enters the list.
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_EventDelegate = eventHandler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this);
            }
        }

        public void remove_Event(ITDorrinexTAPIEvents_EventEventHandler eventHandler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // Null when nothing has been added since the last release, so a removal then does
                // nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // count is read before any removal. With helpers [A, B], removing A sees count
                    // 2, so the loop stops after RemoveAt and B stays advised. Removing B next
                    // sees count 1 and goes on to release the connection point.
                    int count = m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < count)
                    {
                        while (true)
                        {
                            ITDorrinexTAPIEvents_SinkHelper sinkHelper = (ITDorrinexTAPIEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only the first helper whose delegate Equals the given one is
                            // removed. A handler that was never added matches none, the loop ends
                            // at i == count, and nothing changes.
                            if ((sinkHelper.m_EventDelegate != null) && sinkHelper.m_EventDelegate.Equals(eventHandler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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

        public ITDorrinexTAPIEvents_EventProvider(object RCWObj)
        {
            // The cast throws if the object offers no connection point container.
            m_ConnectionPointContainer = (IConnectionPointContainer)RCWObj;
        }

        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handlers added or removed through the interface event go through the same locked
        /// add_Event and remove_Event.
        /// </summary>
        event ITDorrinexTAPIEvents_EventEventHandler ITDorrinexTAPIEvents_Event.Event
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
                // Null when nothing was ever advised or everything is already released, so a
                // second Dispose does nothing.
                if (m_ConnectionPoint != null)
                {
                    foreach (ITDorrinexTAPIEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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
