/*
 * Offers the same two conversions as ITTPhoneNo at the same DispIds, plus Initialize at DispId 3,
 * which takes an ini file name. It has its own GUID and does not inherit ITTPhoneNo, so the two
 * are separate COM interfaces.
 */
namespace APHONELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("13BE6D2C-3C2C-46DC-BF68-63C576BAAA5C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITTPhoneNo2
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCanonical([In, MarshalAs(UnmanagedType.BStr)] string bstrNumber);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetInternalFormat([MarshalAs(UnmanagedType.BStr), In] string bstrNumber);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([MarshalAs(UnmanagedType.BStr), In] string bstrIniFile);
    }
}
