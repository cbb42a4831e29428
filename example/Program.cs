namespace APHONELib.Example
{
    using System;
    using APHONELib.Stubs;

    /// <summary>
    /// Prints the canonical and internal form of each number on the command line and dials it with
    /// the phone control, printing every event that the control raises.
    /// </summary>
    internal static class Program
    {
        private const string IniFile = "aphone.ini";

        private static void Main(string[] numbers)
        {
            Component.Register();
            TDorrinexTAPI tapi = new TDorrinexTAPI();
            ComEvents.Add(tapi, new ITDorrinexTAPIEvents_EventEventHandler((eventType, number) => Console.WriteLine("event {0} {1}", eventType, number)));
            tapi.Initialize(IniFile, 1);
            TTPhoneNo2 phoneNo = new TTPhoneNo2();
            phoneNo.Initialize(IniFile);
            foreach (string number in numbers)
            {
                Console.WriteLine("{0}: canonical {1}, internal {2}", number, phoneNo.GetCanonical(number), phoneNo.GetInternalFormat(number));
                tapi.Dial(number, 1);
            }
            tapi.Shutdown();
            ComEvents.Release(tapi);
        }
    }
}
