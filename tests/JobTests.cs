/*
 * Exercises one job per test through the phone control, the tapi server and the number formatters,
 * with events heard through a listener. Each test creates its own objects, and the event tests
 * release them before checking what was heard.
 */
namespace APHONELib.Tests
{
    using System.IO;
    using APHONELib.Stubs;
    using Xunit;

    /// <summary>
    /// One test a job, each through the library's classes as a program joins them.
    /// </summary>
    public class JobTests
    {
        private readonly Listener listener = new Listener();

        public JobTests()
        {
            // Makes new TDorrinexTAPI() and the other classes create their objects through the
            // registered factories.
            Component.Register();
        }

        [Fact]
        public void DialConnectsWithAutoDialAndOnlyChangesTheNumberWithout()
        {
            TDorrinexTAPI tapi = new TDorrinexTAPI();
            ComEvents.Add(tapi, this.listener.Tapi);
            tapi.Initialize("aphone.ini", 1);
            tapi.Dial("0301234567", 1);
            // Dialling with bAutoDial 1 connects, while 0 only reports the changed number, so the
            // listener hears one event of each kind.
            tapi.Dial("0401234567", 0);
            ComEvents.Release(tapi);
            Assert.Equal(new[] { "AT_CONNECTED 0301234567", "AT_NUMBERCHANGED 0401234567" }, this.listener.Heard);
        }

        [Fact]
        public void IncomingCallIsHeardOnlyWhileTheMonitorIsOpen()
        {
            TDorrinexTAPIClass tapi = new TDorrinexTAPIClass();
            ComEvents.Add(tapi, this.listener.Tapi);
            PhoneLine line = Component.LineOf(tapi);
            tapi.CreateMonitor();
            // This ring is heard because CreateMonitor opened the monitor, and the ring after
            // CloseMonitor is not.
            line.Ring("0301111111");
            tapi.CloseMonitor();
            line.Ring("0302222222");
            ComEvents.Release(tapi);
            Assert.Equal(new[] { "AT_NEWCALL 0301111111" }, this.listener.Heard);
        }

        [Fact]
        public void OptionsAndConfigurationAreStoredAndLoaded()
        {
            TDorrinexTAPI tapi = new TDorrinexTAPI();
            tapi.StartOptionDlg("options.ini");
            object configuration = new TapiConfig();
            // Nothing has been stored yet, so loading reports 0. After StoreConfiguration it
            // reports 1.
            Assert.Equal(0, tapi.LoadConfiguration(configuration));
            Assert.Equal(1, tapi.StoreConfiguration(configuration));
            Assert.Equal(1, tapi.LoadConfiguration(configuration));
            Assert.Equal("options.ini", Component.LineOf(tapi).OptionsIniFile);
        }

        [Fact]
        public void TapiServerKeepsItsOwnerAndRaisesCallEvents()
        {
            TTapiComServer server = new TTapiComServer();
            ComEvents.Add(server, this.listener.Server);
            server.TapiInit("aphone.ini", 1);
            int owner;
            server.IsAppOwner(out owner);
            // CreateRecieveDlg opens the monitor, which is why the ring below is heard as
            // AT_NEWCALL.
            server.CreateRecieveDlg();
            server.SetNameInDlg("Reception");
            Component.LineOf(server).Ring("0301111111");
            server.Dial("0302222222");
            // DeInitTapi disconnects the number that Dial connected, which raises the third event.
            server.DeInitTapi();
            ComEvents.Release(server);
            Assert.Equal(1, owner);
            Assert.Equal(new[] { "AT_NEWCALL 0301111111", "AT_CONNECTED 0302222222", "AT_DISCONNECTED 0302222222" }, this.listener.Heard);
        }

        [Fact]
        public void PhoneNumbersAreFormattedForTheLocation()
        {
            TTPhoneNoClass phoneNo = new TTPhoneNoClass();
            // With the default country code 49, "030 1234 567" gives the digits 0301234567, and
            // its single leading 0 becomes +49, giving +49301234567.
            Assert.Equal("+49301234567", phoneNo.GetCanonical("030 1234 567"));
            // The canonical form +49301234567 starts with the own +49, which becomes 0, giving
            // 0301234567.
            Assert.Equal("0301234567", phoneNo.GetInternalFormat("+49 30 1234567"));
            string ini = Path.GetTempFileName();
            File.WriteAllText(ini, "[Location]\nCountryCode=44\n");
            TTPhoneNo2Class phoneNo2 = new TTPhoneNo2Class();
            phoneNo2.Initialize(ini);
            // The file can go at once because Initialize reads it completely.
            File.Delete(ini);
            // With country code 44, the digits 02079460000 lose their leading 0 and gain +44,
            // giving +442079460000.
            Assert.Equal("+442079460000", phoneNo2.GetCanonical("020 7946 0000"));
            // The canonical form +49301234567 does not start with +44, so its plus sign becomes
            // 00, giving 0049301234567.
            Assert.Equal("0049301234567", phoneNo2.GetInternalFormat("+49 30 1234567"));
        }
    }
}
