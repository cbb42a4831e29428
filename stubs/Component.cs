namespace APHONELib.Stubs
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Stand-in for installing the native telephony component: Register gives each of the four
    /// classes' CLSIDs a class factory, so that new TDorrinexTAPIClass() and the others create the
    /// stand-in objects through the stand-in of ole32.
    /// </summary>
    public static class Component
    {
        private static readonly object registerLock = new object();
        private static bool registered;

        [DllImport("ole32.dll")]
        private static extern int CoRegisterClassObject(ref Guid clsid, IClassFactory factory, int context, int flags, out int cookie);

        public static void Register()
        {
            lock (registerLock)
            {
                if (registered)
                    return;
                Register(typeof(TDorrinexTAPIClass), () => new PhoneLine());
                Register(typeof(TTapiComServerClass), () => new PhoneLine());
                Register(typeof(TTPhoneNoClass), () => new PhoneNumbers());
                Register(typeof(TTPhoneNo2Class), () => new PhoneNumbers());
                registered = true;
            }
        }

        /// <summary>
        /// The stand-in phone line behind an object created with new TDorrinexTAPIClass() or new
        /// TTapiComServerClass(), for playing what the line itself would do, such as a ring.
        /// </summary>
        public static PhoneLine LineOf(object comObject)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(comObject);
            try
            {
                return (PhoneLine)Marshal.GetObjectForIUnknown(unknown);
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        private static void Register(Type coClass, Func<object> create)
        {
            Guid clsid = coClass.GUID;
            int cookie;
            Marshal.ThrowExceptionForHR(CoRegisterClassObject(ref clsid, new ClassFactory(create), 1, 1, out cookie));
        }
    }
}
