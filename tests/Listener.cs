namespace APHONELib.Tests
{
    using System.Collections.Generic;

    /// <summary>
    /// Collects the events that one handler hears, each as its type and number.
    /// </summary>
    internal sealed class Listener
    {
        public readonly List<string> Heard = new List<string>();

        public ITDorrinexTAPIEvents_EventEventHandler Tapi
        {
            get { return this.Hear; }
        }

        public ITTapiComServerEvents_EventEventHandler Server
        {
            get { return this.Hear; }
        }

        private void Hear(ADTAPI_EVENT eventType, string number)
        {
            this.Heard.Add(eventType + " " + number);
        }
    }
}
