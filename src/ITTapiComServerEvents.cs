/*
 * Dispatch-only source interface with one Event method. It has the same signature and DispId as
 * ITDorrinexTAPIEvents but a different GUID, so the two are distinct COM interfaces.
 */
namespace APHONELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("2E257F06-41FB-430A-8BF9-F343641924CB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITTapiComServerEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Event([In] ADTAPI_EVENT Event, [MarshalAs(UnmanagedType.BStr), In] string pstrNumber);
    }
}
