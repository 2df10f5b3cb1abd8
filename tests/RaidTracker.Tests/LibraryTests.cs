/*
 * Checks a helper from RaidTracker.Core that builds a character link from a player name, and
 * checks how the Texy class turns marked-up text into XHTML and plain text.
 */
using System.Net;
using DaldaRio.Gryphoon.TexyRpc;
using RaidTracker.Core;
using Xunit;

namespace RaidTrackerTests
{
    public class LibraryTests
    {
        public LibraryTests()
        {
            // Runs before every test and sends requests that use the default proxy through the
            // configured local one.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:8081/");
        }

        [Fact]
        public void BNetUrlUsesRealmAndRegion()
        {
            Assert.Equal("http://eu.battle.net/wow/en/character/burning-legion/alpha/", Utils.BNetUrl("Alpha"));
        }

        [Fact]
        public void TexyRendersXhtmlTextAndVersion()
        {
            Texy texy = new Texy("Raid night\n==========\n\nWe killed **two** bosses.");
            // ToXhtml(true) applies this configuration, so the heading starts at level 4. The call
            // without arguments renders the same heading at level 1.
            texy.Configuration.HeadingModule.Top = 4;
            Assert.Equal("<h4>Raid night</h4>\n\n<p>We killed <strong>two</strong> bosses.</p>\n", texy.ToXhtml(true));
            Assert.Equal("<h1>Raid night</h1>\n\n<p>We killed <strong>two</strong> bosses.</p>\n", texy.ToXhtml());
            Assert.Equal("Raid night\n\nWe killed two bosses.\n", texy.ToString());
            Assert.Equal("Texy stand-in 1.0", texy.Version);
        }

        [Fact]
        public void EmptyTexyTextNeedsNoService()
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1/");
            Assert.Equal("", new Texy().ToXhtml(true));
            Assert.Equal("", new Texy("").ToString());
        }
    }
}
