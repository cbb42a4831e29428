namespace APHONELib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComEventInterface names the source interface and the provider that the runtime creates for
    /// a COM object when a handler is first added to Event.
    /// </summary>
    [ComEventInterface(typeof(ITTapiComServerEvents), typeof(ITTapiComServerEvents_EventProvider)), ComVisible(false)]
    public interface ITTapiComServerEvents_Event
    {
        event ITTapiComServerEvents_EventEventHandler Event;
    }
}
