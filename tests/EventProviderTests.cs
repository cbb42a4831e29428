/*
 * Drives the event provider through ComEvents on a TDorrinexTAPI and hears the results through two
 * listeners. Each test adds and removes handlers in a set order, dials or rings to raise events,
 * then checks what each listener heard.
 */
namespace APHONELib.Tests
{
    using APHONELib.Stubs;
    using Xunit;

    /// <summary>
    /// The rules of the phone control's event provider, which carries the component's events to
    /// the handlers added through the runtime's event hookup.
    /// </summary>
    public class EventProviderTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts with empty listeners and
        /// a new phone control.
        /// </summary>
        private readonly Listener first = new Listener();
        private readonly Listener second = new Listener();
        private readonly TDorrinexTAPI tapi;

        public EventProviderTests()
        {
            // Register returns at once after its first call, so running it in every test's
            // constructor registers the classes once.
            Component.Register();
            this.tapi = new TDorrinexTAPI();
        }

        [Fact]
        public void EveryListenerHearsAndTheOthersStillDoAfterOneIsRemoved()
        {
            ComEvents.Add(this.tapi, this.first.Tapi);
            ComEvents.Add(this.tapi, this.second.Tapi);
            this.tapi.Dial("1", 1);
            // After this removal only the second listener is still advised, so only it hears the
            // second dial.
            ComEvents.Remove(this.tapi, this.first.Tapi);
            this.tapi.Dial("2", 1);
            ComEvents.Release(this.tapi);
            Assert.Equal(new[] { "AT_CONNECTED 1" }, this.first.Heard);
            Assert.Equal(new[] { "AT_CONNECTED 1", "AT_CONNECTED 2" }, this.second.Heard);
        }

        [Fact]
        public void RemovingTheLastListenerUnadvisesItAndALaterOneLooksTheConnectionPointUpAgain()
        {
            ComEvents.Add(this.tapi, this.first.Tapi);
            // Removing the only handler releases the connection point, and the dial that follows
            // reaches nobody.
            ComEvents.Remove(this.tapi, this.first.Tapi);
            this.tapi.Dial("1", 1);
            ComEvents.Add(this.tapi, this.second.Tapi);
            this.tapi.Dial("2", 1);
            // One lookup comes from the first add and one from the add made after the release.
            Assert.Equal(2, Component.LineOf(this.tapi).ConnectionPointLookups);
            ComEvents.Release(this.tapi);
            Assert.Empty(this.first.Heard);
            Assert.Equal(new[] { "AT_CONNECTED 2" }, this.second.Heard);
        }

        [Fact]
        public void RemovingAHandlerThatWasNeverAddedChangesNothing()
        {
            // The first Remove meets no helper list at all, and the second meets a list with no
            // matching helper.
            ComEvents.Remove(this.tapi, this.second.Tapi);
            ComEvents.Add(this.tapi, this.first.Tapi);
            ComEvents.Remove(this.tapi, this.second.Tapi);
            this.tapi.Dial("1", 1);
            ComEvents.Release(this.tapi);
            Assert.Equal(new[] { "AT_CONNECTED 1" }, this.first.Heard);
        }

        [Fact]
        public void ReleasingTheObjectUnadvisesEveryListenerLeft()
        {
            ComEvents.Add(this.tapi, this.first.Tapi);
            ComEvents.Add(this.tapi, this.second.Tapi);
            // The line is fetched before Release, which releases the COM object itself.
            PhoneLine line = Component.LineOf(this.tapi);
            // The monitor is opened so that Ring would raise AT_NEWCALL, but Release has already
            // unadvised both listeners.
            this.tapi.CreateMonitor();
            ComEvents.Release(this.tapi);
            line.Ring("1");
            Assert.Empty(this.first.Heard);
            Assert.Empty(this.second.Heard);
        }
    }
}
