/*
 * xUnit tests of the admin pages that look players and items up in the Armory, plus the players
 * grid editor. Classes are checked by reading the player rows after each post.
 */
using System;
using System.Linq;
using RaidTracker;
using Xunit;

namespace RaidTrackerTests
{
    public class ArmoryTests
    {
        [Fact]
        public void FindClassesSetsKnownClassesAndReportsUnknownPlayers()
        {
            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                // Clears Class on existing players, so a class can only come from this lookup and
                // not from an earlier run.
                foreach (string name in new[] { "Alpha", "Bravo" })
                {
                    dbPlayer p = db.dbPlayers.SingleOrDefault(x => x.Name == name);
                    if (p == null) db.dbPlayers.InsertOnSubmit(new dbPlayer { Name = name });
                    else p.Class = null;
                }
                db.SubmitChanges();
            }
            Site site = Site.SignedIn();
            site.Get("Admin/Players.aspx");
            site.Post("ctl00_cphSideBar_btnFindClass", "Find classes");
            // Alpha resolves to Mage, while Bravo is reported as not found and keeps a null Class.
            Assert.Contains("Alpha - Mage<br />", site.Body);
            Assert.Contains("Bravo - not found<br />", site.Body);
            using (RTlinqDataContext db = new RTlinqDataContext())
                Assert.Equal(new[] { "Mage", null }, new[] { "Alpha", "Bravo" }.Select(n => db.dbPlayers.Single(p => p.Name == n).Class).ToArray());
        }

        [Fact]
        public void PlayersGridSavesAnEditedClass()
        {
            Site site = Site.SignedIn();
            site.Get("Admin/Players.aspx");
            // Bravo must already exist for GridRow and the later Single to find it.
            site.Post("__EVENTTARGET", "ctl00$cphMain$gvPlayers", "__EVENTARGUMENT", "Edit$" + site.GridRow("Bravo"));
            site.UpdateRow("Class", "Druid");
            using (RTlinqDataContext db = new RTlinqDataContext())
                Assert.Equal("Druid", db.dbPlayers.Single(p => p.Name == "Bravo").Class);
        }

        [Fact]
        public void LootPageSearchesArmoryItems()
        {
            Site site = Site.SignedIn();
            site.Get("Admin/Loot.aspx");
            Assert.Contains("document.getElementById('ctl00_cphSideBar_tbName').value = name", site.Body);
            Assert.Contains("id=\"ctl00_cphSideBar_tbItemID\"", site.Body);
            // Searching "OF" must list Torch of Holy Fire with its item level and difficulty, and
            // Betrayer of Humanity. Webbed Death must not appear.
            site.Post("ctl00_cphSideBar_tbName", "OF", "ctl00_cphSideBar_btnWowhead", "Search Armory");
            Assert.Contains("onclick=\"SetItem('Torch of Holy Fire','40395')\">Torch of Holy Fire</a> - 226ilvl  Difficulty: h ", site.Body);
            Assert.Contains("SetItem('Betrayer of Humanity','40384')", site.Body);
            Assert.DoesNotContain("SetItem('Webbed Death'", site.Body);
            site.Post("ctl00_cphSideBar_tbName", "no such item", "ctl00_cphSideBar_btnWowhead", "Search Armory");
            // A search with no match leaves the info label empty.
            Assert.Contains("id=\"ctl00_cphSideBar_lblInfo\"></span>", site.Body);
        }
    }
}
