/*
 * Creatable COM class whose members are all extern and run in the native object identified by its
 * GUID. Each method's DispId matches the one on ITDorrinexTAPI. ComSourceInterfaces names
 * ITDorrinexTAPIEvents as the event source, so handlers added to Event receive that interface's
 * callbacks with an ADTAPI_EVENT code and a number.
 */
namespace APHONELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("228E76D6-9ACF-4D9D-A21F-51B1A3133400"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("APHONELib.ITDorrinexTAPIEvents\0\0")]
    public class TDorrinexTAPIClass : ITDorrinexTAPI, TDorrinexTAPI, ITDorrinexTAPIEvents_Event
    {
        /// <summary>
        /// bAutoDial is passed as a plain int, not a bool.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Dial([MarshalAs(UnmanagedType.BStr), In] string bstrTelNumber, [In] int bAutoDial);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int LoadConfiguration([MarshalAs(UnmanagedType.IDispatch), In] object TapiConfig);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateMonitor();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Shutdown();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([MarshalAs(UnmanagedType.BStr), In] string bstrIniFile, [In] int bOwner);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern int StoreConfiguration([In, MarshalAs(UnmanagedType.IDispatch)] object TapiConfig);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void StartOptionDlg([MarshalAs(UnmanagedType.BStr), In] string bstrIniFile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void CloseMonitor();
        /// <summary>
        /// The event's add and remove accessors are extern too, so subscribing and unsubscribing
        /// are handled outside this C# code and the class keeps no handler list of its own.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITDorrinexTAPIEvents_EventEventHandler Event;
    }
}
