/*
 * Declares a dual COM interface whose members have no managed bodies: each call goes to the native
 * object that implements it, selected by the DispId shown. Those DispIds must match the server's
 * type library. A changed or swapped DispId would reach a different native method. DispIds 6 and 7
 * are not used here.
 */
namespace APHONELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("6ADC8989-AADA-491A-9971-B3E173E77751"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITDorrinexTAPI
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Dial([MarshalAs(UnmanagedType.BStr), In] string bstrTelNumber, [In] int bAutoDial);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Initialize([MarshalAs(UnmanagedType.BStr), In] string bstrIniFile, [In] int bOwner);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Shutdown();
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateMonitor();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void StartOptionDlg([MarshalAs(UnmanagedType.BStr), In] string bstrIniFile);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void CloseMonitor();
        /// <summary>
        /// The configuration object goes across as an IDispatch, and the int result is whatever the
        /// native method returns.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int LoadConfiguration([MarshalAs(UnmanagedType.IDispatch), In] object TapiConfig);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        int StoreConfiguration([MarshalAs(UnmanagedType.IDispatch), In] object TapiConfig);
    }
}
