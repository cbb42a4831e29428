namespace APHONELib.Stubs
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Part of the stand-in for the component's installation: the COM class factory interface, of
    /// which the stand-in of ole32 calls CreateInstance alone.
    /// </summary>
    [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClassFactory
    {
        [PreserveSig]
        int CreateInstance(IntPtr outer, ref Guid iid, out IntPtr result);
    }
}
