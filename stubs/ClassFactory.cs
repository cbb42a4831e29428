namespace APHONELib.Stubs
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Part of the stand-in for the component's installation: creates the stand-in object of one
    /// class and answers it for the interface that CoCreateInstance asks for.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class ClassFactory : IClassFactory
    {
        private readonly Func<object> create;

        internal ClassFactory(Func<object> create)
        {
            this.create = create;
        }

        public int CreateInstance(IntPtr outer, ref Guid iid, out IntPtr result)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(this.create());
            int hresult = Marshal.QueryInterface(unknown, ref iid, out result);
            Marshal.Release(unknown);
            return hresult;
        }
    }
}
