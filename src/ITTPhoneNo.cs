/*
 * Dual COM interface with two number conversions run by the native object. Each takes a BSTR
 * number and returns a BSTR: GetCanonical under DispId 1 and GetInternalFormat under DispId 2.
 */
namespace APHONELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E96491A3-B2E1-4ACA-B491-65C8D0EA7EFD"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITTPhoneNo
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCanonical([In, MarshalAs(UnmanagedType.BStr)] string pstrNumber);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        string GetInternalFormat([In, MarshalAs(UnmanagedType.BStr)] string pstrNumber);
    }
}
