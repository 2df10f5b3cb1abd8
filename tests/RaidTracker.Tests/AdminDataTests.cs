/*
 * xUnit tests post to the admin pages that import raid XML, build raids by hand, add loot and edit
 * or delete raids. After each step they check the rows through RTlinqDataContext. Raid and player
 * names get random suffixes, so tests that share the database don't match each other's rows in
 * their Single lookups.
 */
using System;
using System.Linq;
using RaidTracker;
using Xunit;

namespace RaidTrackerTests
{
    public class AdminDataTests
    {
        /// <summary>
        /// Appends the first 8 hex digits of a new GUID to the prefix, e.g. "Boss" gives "Boss"
        /// followed by 8 hex digits.
        /// </summary>
        private static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        /// <summary>
        /// The import XML has one boss with a fixed date and an optional Naxxramas zone, and
        /// players a and b. Torch of Holy Fire goes to b with note 25, and Webbed Death goes to a
        /// with note 0.
        /// </summary>
        private static string RaidXml(string boss, string a, string b, bool zone)
        {
            return "<raid><boss><name>" + boss + "</name><date>2010-05-06 21:30:00</date>" + (zone ? "<zone>Naxxramas</zone>" : "")
                + "<players><player>" + a + "</player><player>" + b + "</player></players>"
                + "<loots><loot><item id=\"40395\" name=\"Torch of Holy Fire\" player=\"" + b + "\" note=\"25\" /></loot>"
                + "<loot><item id=\"39714\" name=\"Webbed Death\" player=\"" + a + "\" note=\"0\" /></loot></loots></boss></raid>";
        }

        /// <summary>
        /// Loads the import form first, then posts DKP 10, a note, the XML and the auto-offspec box
        /// set to on. It returns the response body, which is the import log.
        /// </summary>
        private static string Import(Site site, string xml)
        {
            site.Get("Admin/Import.aspx");
            return site.Post("ctl00_cphMain_tbDKP", "10", "ctl00_cphMain_tbNote", "Good **night**", "ctl00_cphMain_tbInput", xml,
                "ctl00_cphMain_cbAutoOS", "on", "ctl00_cphMain_btnImport", "Import");
        }

        /// <summary>Imports a raid with players a and a + "b"; answers its id.</summary>
        private static int ImportedRaid(Site site, string boss, string a)
        {
            Import(site, RaidXml(boss, a, a + "b", true));
            // Single throws unless exactly one raid has this boss name, which is why callers pass
            // a name from Unique.
            using (RTlinqDataContext db = new RTlinqDataContext()) return db.dbRaids.Single(r => r.Name == boss).ID;
        }

        [Fact]
        public void ImportCreatesRaidCreditsPlayersAndChargesLoot()
        {
            string boss = Unique("Boss"), a = Unique("Imp"), b = Unique("Imp");
            Site site = Site.SignedIn();
            string log = Import(site, RaidXml(boss, a, b, true));
            Assert.Contains("Added new player: " + a, log);
            Assert.Contains("Item Torch of Holy Fire saved", log);
            Assert.Contains("Import succesful", log);
            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                dbRaid raid = db.dbRaids.Single(r => r.Name == boss);
                Assert.Equal("Naxxramas", raid.Instance);
                Assert.Equal("Good **night**", raid.Note);
                dbPlayer pa = db.dbPlayers.Single(p => p.Name == a), pb = db.dbPlayers.Single(p => p.Name == b);
                // Both attendees earn the form's 10 DKP. b spends 25, the note on Torch of Holy
                // Fire, and a spends 0 for Webbed Death, so the expected values are 10, 0, 10, 25.
                Assert.Equal(new[] { 10, 0, 10, 25 }, new[] { pa.Earned, pa.Spent, pb.Earned, pb.Spent });
                Assert.Equal(2, db.dbAttendances.Count(x => x.RaidID == raid.ID));
                // With auto offspec on, a's zero-note loot must be marked offspec and b's 25-note
                // loot must not.
                Assert.True(db.dbLoots.Single(l => l.PlayerID == pa.ID).Offspec);
                Assert.False(db.dbLoots.Single(l => l.PlayerID == pb.ID).Offspec);
            }
        }

        [Fact]
        public void ImportWithoutZoneOrInputOrWithUnknownLooterSavesNothing()
        {
            string boss = Unique("Boss"), a = Unique("Imp");
            Site site = Site.SignedIn();
            // Three imports must fail: one without a zone, one with empty input, and one whose
            // looter is not a raid member.
            Assert.Contains("<span style='color:red'>Instance not specified.</span>", Import(site, RaidXml(boss, a, a + "x", false)));
            Assert.DoesNotContain("Import succesful", Import(site, ""));
            // Gives the Torch a looter named Nobody, who is not in the players list.
            string log = Import(site, RaidXml(boss, a, a + "x", true).Replace("player=\"" + a + "x\"", "player=\"Nobody\""));
            Assert.Contains("<span style='color:red'>Player Nobody not found.</span>", log);
            Assert.DoesNotContain("Import succesful", log);
            // A zero sum shows that the failed imports stored neither the raid nor player a, even
            // though a was a listed player.
            using (RTlinqDataContext db = new RTlinqDataContext())
                Assert.Equal(0, db.dbRaids.Count(r => r.Name == boss) + db.dbPlayers.Count(p => p.Name == a));
        }

        [Fact]
        public void NewRaidAddsAndRemovesPlayersThenSaves()
        {
            string boss = Unique("Boss"), a = Unique("New"), b = Unique("New");
            Site site = Site.SignedIn();
            site.Get("Admin/NewRaid.aspx");
            Assert.Contains("var player=new Array(", site.Body);
            // Adds a and b, then removes b, so only a should attend the saved raid.
            site.Post("ctl00_cphMain_tbPlayer", a, "ctl00_cphMain_btnAdd", "Add");
            site.Post("ctl00_cphMain_tbPlayer", b, "ctl00_cphMain_btnAdd", "Add");
            site.Post("ctl00_cphMain_lbPlayers", b, "ctl00_cphMain_btnRemove", "Remove");
            site.Post("ctl00_cphMain_lbInstance", "Ulduar", "ctl00_cphMain_tbBossName", boss, "ctl00_cphMain_tbDate", "2010-06-01 20:00",
                "ctl00_cphMain_tbDKP", "7", "ctl00_cphMain_tbNote", "", "ctl00_cphMain_btnImport", "Save raid");
            Assert.Contains("Raid succesfuly created", site.Body);
            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                dbRaid raid = db.dbRaids.Single(r => r.Name == boss);
                Assert.Equal("Ulduar", raid.Instance);
                Assert.Equal(new DateTime(2010, 6, 1, 20, 0, 0), raid.Time);
                // Single proves that exactly one attendance row exists, and that it belongs to a.
                Assert.Equal(a, db.dbAttendances.Where(x => x.RaidID == raid.ID).Select(x => x.dbPlayer.Name).Single());
                // The DKP field of 7 is credited to the only attendee.
                Assert.Equal(7, db.dbPlayers.Single(p => p.Name == a).Earned);
            }
        }

        [Fact]
        public void LootIsSavedAndChargedOnlyWithEveryField()
        {
            string boss = Unique("Boss"), a = Unique("Loot");
            Site site = Site.SignedIn();
            int raidId = ImportedRaid(site, boss, a);

            site.Get("Admin/Loot.aspx");
            // The loot page lists raids and players in script arrays; these checks find the
            // imported boss and player a there.
            Assert.Contains("['" + boss + " ", site.Body);
            Assert.Contains("'" + a + "',", site.Body);
            // Posts the loot form with a fixed name and a cost of 40. It varies only the item id,
            // raid id and looter, and returns the response body.
            Func<string, int, string, string> add = (itemId, raid, player) => site.Post("ctl00_cphSideBar_tbName", "Armageddon", "ctl00_cphSideBar_tbItemID", itemId,
                "ctl00_cphSideBar_tbBossID", raid.ToString(), "ctl00_cphSideBar_tbChar", player, "ctl00_cphSideBar_tbCost", "40", "ctl00_cphSideBar_btnAdd", "Add loot");
            // An empty item id is refused, and a raid id such as 999999 that matches no raid
            // surfaces a SqlException on the page.
            Assert.Contains("Please fill in all fields", add("", raidId, a));
            Assert.Contains("SqlException", add("40343", 999999, a));
            site.Get("Admin/Loot.aspx");
            Assert.Contains("Player Nobody not found", add("40343", raidId, "Nobody"));
            // Only the fully valid post is stored, so Spent ends at exactly the cost of 40 and one
            // loot row exists.
            Assert.Contains("Item successfully added", add("40343", raidId, a));
            Assert.Contains("<td>Armageddon</td><td>40343</td>", site.Body);
            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                Assert.Equal(40, db.dbPlayers.Single(p => p.Name == a).Spent);
                Assert.Equal(1, db.dbLoots.Count(l => l.ItemID == 40343 && l.RaidID == raidId));
            }
        }

        [Fact]
        public void RaidsGridEditsAndDeletesRaids()
        {
            string boss = Unique("Boss"), a = Unique("Grid");
            Site site = Site.SignedIn();
            int id = ImportedRaid(site, boss, a);

            site.Get("Admin/Raids.aspx");
            // The Edit$ argument takes the grid row that site.GridRow gives for this raid id,
            // putting that row into edit mode.
            site.Post("__EVENTTARGET", "ctl00$cphMain$GridView1", "__EVENTARGUMENT", "Edit$" + site.GridRow(id.ToString()));
            site.UpdateRow("Name", boss + "x", "Instance", "Ulduar", "Time", "2010-07-08 19:00:00", "Note", "edited");
            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                dbRaid raid = db.dbRaids.Single(x => x.ID == id);
                // All four edited fields must reach the stored raid, the date parsed as 19:00 on
                // the given day.
                Assert.Equal(new object[] { boss + "x", "Ulduar", new DateTime(2010, 7, 8, 19, 0, 0), "edited" }, new object[] { raid.Name, raid.Instance, raid.Time, raid.Note });
            }
            site.Post("__EVENTTARGET", "ctl00$cphMain$GridView1", "__EVENTARGUMENT", "Delete$" + site.GridRow(id.ToString()));
            using (RTlinqDataContext db = new RTlinqDataContext())
                Assert.Equal(0, db.dbRaids.Count(x => x.ID == id) + db.dbLoots.Count(x => x.RaidID == id) + db.dbAttendances.Count(x => x.RaidID == id));
        }
    }
}
