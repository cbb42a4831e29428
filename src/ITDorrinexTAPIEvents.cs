/*
 * Dispatch-only event interface: the native object calls Event with an ADTAPI_EVENT code and a
 * number string, and a sink implementing it receives those calls.
 */
namespace APHONELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("5886F344-E680-47B8-8482-B545B5811016"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITDorrinexTAPIEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Event([In] ADTAPI_EVENT Event, [MarshalAs(UnmanagedType.BStr), In] string bstrTelNumber);
    }
}
