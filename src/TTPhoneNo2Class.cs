/*
 * Creatable COM class for ITTPhoneNo2. Its three extern methods run in the native object with this
 * class's GUID, and their DispIds match the interface. Unlike the two telephony server classes, it
 * declares no event source, so it raises no callbacks.
 */
namespace APHONELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("3AB35969-A8AF-446E-89E4-B4A85B03617E"), ClassInterface(ClassInterfaceType.None)]
    public class TTPhoneNo2Class : ITTPhoneNo2, TTPhoneNo2
    {
        /// <summary>
        /// The BSTR result is marshalled back as a managed string, and the number is passed in
        /// only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCanonical([MarshalAs(UnmanagedType.BStr), In] string bstrNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetInternalFormat([MarshalAs(UnmanagedType.BStr), In] string bstrNumber);
        /// <summary>
        /// Initialize takes the ini file name, and it is the only member here that TTPhoneNoClass
        /// lacks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Initialize([MarshalAs(UnmanagedType.BStr), In] string bstrIniFile);
    }
}
