namespace APHONELib.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Part of the stand-in for the component: the phone line's connection point, which keeps the
    /// advised sinks and calls each one's Event, as the component calls its sinks through DispId 1.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ConnectionPoint : IConnectionPoint
    {
        private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        private int lastCookie;

        [DllImport("ole32.dll")]
        private static extern IntPtr CreateConnectionPoint(IntPtr target);

        /// <summary>
        /// A native connection point forwarding to this one: the component's connection points are
        /// native objects, which Marshal.ReleaseComObject can release.
        /// </summary>
        internal IConnectionPoint Native()
        {
            IntPtr native = CreateConnectionPoint(Marshal.GetComInterfaceForObject(this, typeof(IConnectionPoint)));
            try
            {
                return (IConnectionPoint)Marshal.GetObjectForIUnknown(native);
            }
            finally
            {
                Marshal.Release(native);
            }
        }

        internal void Raise(ADTAPI_EVENT eventType, string number)
        {
            object[] advised;
            lock (this.sinks)
            {
                advised = this.sinks.Values.ToArray();
            }
            foreach (object sink in advised)
            {
                if (sink is ITDorrinexTAPIEvents)
                    ((ITDorrinexTAPIEvents)sink).Event(eventType, number);
                else
                    ((ITTapiComServerEvents)sink).Event(eventType, number);
            }
        }

        public void GetConnectionInterface(out Guid iid)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer container)
        {
            throw new NotImplementedException();
        }

        public void Advise(object sink, out int cookie)
        {
            lock (this.sinks)
            {
                cookie = ++this.lastCookie;
                this.sinks.Add(cookie, sink);
            }
        }

        public void Unadvise(int cookie)
        {
            lock (this.sinks)
            {
                this.sinks.Remove(cookie);
            }
        }

        public void EnumConnections(out IEnumConnections connections)
        {
            throw new NotImplementedException();
        }
    }
}
