/*
 * Creatable COM class exposing ITTPhoneNo's two conversions as extern methods run by the native
 * object, at the interface's DispIds. It has neither Initialize nor an event source.
 */
namespace APHONELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("A44D7992-4EF7-436A-9083-4481164033CE"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComImport]
    public class TTPhoneNoClass : ITTPhoneNo, TTPhoneNo
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCanonical([MarshalAs(UnmanagedType.BStr), In] string pstrNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetInternalFormat([MarshalAs(UnmanagedType.BStr), In] string pstrNumber);
    }
}
