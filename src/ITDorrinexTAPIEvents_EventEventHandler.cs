namespace APHONELib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The signature must match ITDorrinexTAPIEvents.Event, and ComVisible false keeps this delegate
    /// out of COM exports.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITDorrinexTAPIEvents_EventEventHandler([In] ADTAPI_EVENT Event, [MarshalAs(UnmanagedType.BStr), In] string bstrTelNumber);
}
