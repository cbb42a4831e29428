/*
 * Creatable COM class for ITTapiComServer. Every method is extern and dispatched under the same
 * DispId as on the interface, and the calls run in the native object identified by the GUID.
 * ITTapiComServerEvents is declared as its event source, so handlers on Event receive that
 * interface's callbacks.
 */
namespace APHONELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("00068520-B853-4243-8B3A-D10ECAE7FFB7"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("APHONELib.ITTapiComServerEvents\0\0")]
    public class TTapiComServerClass : ITTapiComServer, TTapiComServer, ITTapiComServerEvents_Event
    {
        /// <summary>
        /// Takes the same string-and-int pair as TDorrinexTAPIClass.Initialize, but sits at DispId
        /// 1, which that class uses for Dial.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TapiInit([MarshalAs(UnmanagedType.BStr), In] string pstrIni, [In] int bOwner);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void DeInitTapi();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Dial([MarshalAs(UnmanagedType.BStr), In] string pstrNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void CreateRecieveDlg();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void SetNameInDlg([MarshalAs(UnmanagedType.BStr), In] string pstrName);
        /// <summary>
        /// pVal is filled by the native call, so read it only after the call returns without an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void IsAppOwner(out int pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void StartOptionDlg([MarshalAs(UnmanagedType.BStr), In] string pstrIni);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int LoadConfiguration([MarshalAs(UnmanagedType.IDispatch), In] object TapiConfig);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern int StoreConfiguration([MarshalAs(UnmanagedType.IDispatch), In] object TapiConfig);
        /// <summary>
        /// As in TDorrinexTAPIClass, add and remove are extern, so this class keeps no handler list
        /// of its own.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event ITTapiComServerEvents_EventEventHandler Event;
    }
}
