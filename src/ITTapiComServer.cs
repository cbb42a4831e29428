/*
 * Dual COM interface of a second telephony server. It shares Dial, StartOptionDlg and the two
 * configuration calls with ITDorrinexTAPI, but Dial sits at DispId 3 rather than 1 and
 * StartOptionDlg at 8 rather than 5. The two interfaces therefore cannot stand in for each other
 * by DispId. DispId 5 is unused here.
 */
namespace APHONELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("088E50C0-5CEB-44C2-AC77-281D6A8CA82E")]
    public interface ITTapiComServer
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void TapiInit([MarshalAs(UnmanagedType.BStr), In] string pstrIni, [In] int bOwner);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void DeInitTapi();
        /// <summary>
        /// Unlike ITDorrinexTAPI.Dial, this takes only the number, with no auto-dial flag.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Dial([MarshalAs(UnmanagedType.BStr), In] string pstrNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void CreateRecieveDlg();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void SetNameInDlg([MarshalAs(UnmanagedType.BStr), In] string pstrName);
        /// <summary>
        /// The answer comes back through an out int rather than a return value, so callers must
        /// supply a variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void IsAppOwner(out int pVal);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void StartOptionDlg([MarshalAs(UnmanagedType.BStr), In] string pstrIni);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        int LoadConfiguration([MarshalAs(UnmanagedType.IDispatch), In] object TapiConfig);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        int StoreConfiguration([MarshalAs(UnmanagedType.IDispatch), In] object TapiConfig);
    }
}
