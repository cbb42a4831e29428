namespace APHONELib.Stubs
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Stand-in for the component's phone line, created for TDorrinexTAPIClass and for
    /// TTapiComServerClass: it keeps what it is given and raises the events that a call on a real
    /// line would, through its connection point.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class PhoneLine : ITDorrinexTAPI, ITTapiComServer, IConnectionPointContainer
    {
        private readonly ConnectionPoint connectionPoint = new ConnectionPoint();
        private string connectedNumber;
        private bool monitoring;

        public string IniFile { get; private set; }

        public int Owner { get; private set; }

        public string NameInDlg { get; private set; }

        public string OptionsIniFile { get; private set; }

        public object Configuration { get; private set; }

        public int ConnectionPointLookups { get; private set; }

        public void FindConnectionPoint(ref Guid iid, out IConnectionPoint connectionPoint)
        {
            if (iid != typeof(ITDorrinexTAPIEvents).GUID && iid != typeof(ITTapiComServerEvents).GUID)
                throw new COMException("No connection point for " + iid, unchecked((int)0x80040200));
            this.ConnectionPointLookups++;
            connectionPoint = this.connectionPoint.Native();
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints connectionPoints)
        {
            // In this stub EnumConnectionPoints throws NotImplementedException, whereas a COM
            // connection point container returns an enumerator of its connection points; here only
            // FindConnectionPoint reaches the point.
            throw new NotImplementedException();
        }

        public void Initialize(string bstrIniFile, int bOwner)
        {
            this.IniFile = bstrIniFile;
            this.Owner = bOwner;
        }

        public void TapiInit(string pstrIni, int bOwner)
        {
            this.Initialize(pstrIni, bOwner);
        }

        public void IsAppOwner(out int pVal)
        {
            pVal = this.Owner;
        }

        public void Dial(string bstrTelNumber, int bAutoDial)
        {
            if (bAutoDial == 0)
            {
                this.connectionPoint.Raise(ADTAPI_EVENT.AT_NUMBERCHANGED, bstrTelNumber);
                return;
            }
            this.connectedNumber = bstrTelNumber;
            this.connectionPoint.Raise(ADTAPI_EVENT.AT_CONNECTED, bstrTelNumber);
        }

        public void Dial(string pstrNumber)
        {
            this.Dial(pstrNumber, 1);
        }

        public void Shutdown()
        {
            if (this.connectedNumber == null)
                return;
            string number = this.connectedNumber;
            this.connectedNumber = null;
            this.connectionPoint.Raise(ADTAPI_EVENT.AT_DISCONNECTED, number);
        }

        public void DeInitTapi()
        {
            this.Shutdown();
        }

        public void CreateMonitor()
        {
            this.monitoring = true;
        }

        public void CreateRecieveDlg()
        {
            this.monitoring = true;
        }

        public void CloseMonitor()
        {
            this.monitoring = false;
        }

        /// <summary>
        /// Plays an incoming call, which is heard while the watch for incoming calls is open.
        /// </summary>
        public void Ring(string number)
        {
            if (this.monitoring)
                this.connectionPoint.Raise(ADTAPI_EVENT.AT_NEWCALL, number);
        }

        public void SetNameInDlg(string pstrName)
        {
            this.NameInDlg = pstrName;
        }

        public void StartOptionDlg(string bstrIniFile)
        {
            this.OptionsIniFile = bstrIniFile;
        }

        public int StoreConfiguration(object TapiConfig)
        {
            this.Configuration = TapiConfig;
            return 1;
        }

        public int LoadConfiguration(object TapiConfig)
        {
            return this.Configuration != null ? 1 : 0;
        }
    }
}
