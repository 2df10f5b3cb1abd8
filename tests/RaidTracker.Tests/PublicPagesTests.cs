/*
 * Runs against the database and the running site together. Raids are seeded through
 * Raid.CreateRaid, then the LoadPagedRaids stored procedure is called directly and the public
 * pages are fetched through Site. Rows from earlier runs stay in place, so expected orderings and
 * IDs are read back from the database rather than assumed.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using RaidTracker;
using Xunit;
using Loot = RaidTracker.Core.Loot;
using Raid = RaidTracker.Core.Raid;

namespace RaidTrackerTests
{
    public class PublicPagesTests
    {
        [Fact]
        public void LoadPagedRaidsReturnsPageNewestFirstAndTotal()
        {
            // Four raids guarantee that page 2 below has at least one row.
            for (int i = 0; i < 4; i++) new Raid("Page" + i, "Naxxramas", new DateTime(2001, 1, 1 + i)).CreateRaid();
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["DatabaseConnectionString"].ConnectionString))
            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                // Builds the expected order in memory: newest Time first, with ties broken by the
                // higher ID. The procedure's paging must match this order.
                string[] all = db.dbRaids.OrderByDescending(r => r.Time).ThenByDescending(r => r.ID).Select(r => r.Name).ToArray();
                SqlCommand command = new SqlCommand("LoadPagedRaids", connection);
                command.CommandType = CommandType.StoredProcedure;
                // The total comes back through an output parameter and can only be read after Fill
                // has run the command.
                command.Parameters.Add("@totalRecords", SqlDbType.Int).Direction = ParameterDirection.Output;
                command.Parameters.AddWithValue("@pageSize", (short)3);
                // pageIndex counts from 1. With a page size of 3, page 2 is rows 4 to 6 of the
                // order above, hence Skip(3).Take(3).
                command.Parameters.AddWithValue("@pageIndex", 2);
                DataTable dt = new DataTable();
                new SqlDataAdapter(command).Fill(dt);
                Assert.Equal(all.Length, (int)command.Parameters["@totalRecords"].Value);
                Assert.Equal(all.Skip(3).Take(3), dt.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
                Assert.Equal(new[] { "ID", "Name", "Instance", "Time" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            }
        }

        [Fact]
        public void PagesShowRaidPlayerAndItem()
        {
            // The raid name carries HTML markup. shown is the same name HTML-encoded, which is how
            // every page must print it.
            string a = "Pub" + Guid.NewGuid().ToString("N").Substring(0, 8), boss = a + "<i>Boss</i>", shown = a + "&lt;i&gt;Boss&lt;/i&gt;";
            // Eleven old filler raids plus the new one push the raid list past page one. The new
            // raid's much later time makes it the first row of page one.
            for (int i = 0; i < 11; i++) new Raid("Filler", "Naxxramas", new DateTime(2000, 1, 1)).CreateRaid();
            Raid raid = new Raid(boss, "Icecrown Citadel", new DateTime(2030, 1, 2, 21, 15, 0));
            raid.dkp = 30;
            raid.note = "Raid night\n==========\n\nWe killed **two** bosses.";
            raid.AddPlayer(a);
            raid.AddLoot(new Loot(a, "Shadowmourne", 49623, 12));
            raid.CreateRaid();
            int raidId, playerId;
            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                raidId = db.dbRaids.Single(r => r.Name == boss).ID;
                playerId = db.dbPlayers.Single(p => p.Name == a).ID;
            }

            Site site = new Site();
            site.Get("Raids.aspx");
            Assert.Contains("<a class=\"level1\" href=\"/Items.aspx\">Items</a>", site.Body);
            Assert.StartsWith("<td><a href=\"Raid.aspx?id=" + raidId + "\">" + shown + "</a></td><td>Icecrown Citadel</td>", site.Body.Substring(site.Body.IndexOf("<td><a href=\"Raid.aspx")));
            // The current page number is printed without a link and the other pages as links, so
            // page one shows a bare 1 followed by a link to page 2.
            Assert.Contains("1 <a href=\"Raids.aspx?p=2\">2</a>", site.Body);
            site.Get("");
            Assert.Contains("<td><a href=\"Raid.aspx?id=" + raidId + "\">" + shown + "</a></td><td>Icecrown Citadel</td>", site.Body);
            site.Get("Raids.aspx?p=2");
            Assert.Contains("<a href=\"Raids.aspx?p=1\">1</a> 2 ", site.Body);
            // Page 2 holds only older raids, so this run's unique name must not appear there.
            Assert.DoesNotContain(a, site.Body);

            site.Get("Raid.aspx?id=" + raidId);
            Assert.Contains("Raid Tracker - " + shown + " - 21:15 01/02/2030", site.Body);
            Assert.Contains("<h2><span id=\"ctl00_cphMain_lblTitle\">" + shown + " - 21:15 01/02/2030", site.Body);
            // The raid note is rendered as Texy markup with headings starting at level 4, matching
            // the configured rendering in LibraryTests.
            Assert.Contains("<h4>Raid night</h4>", site.Body);
            Assert.Contains("<p>We killed <strong>two</strong> bosses.</p>", site.Body);
            Assert.Contains("<a href=\"Item.aspx?id=49623\">Shadowmourne</a></td><td><a href=\"Player.aspx?id=" + playerId + "\">" + a + "</a></td><td>12</td>", site.Body);

            site.Get("Player.aspx?id=" + playerId);
            // Current DKP is earned minus spent: 30 from the raid less 12 for the loot gives 18.
            Assert.Contains("<strong>Current DKP:</strong> 18<br />", site.Body);
            Assert.Contains("<strong>Attendance:</strong> ", site.Body);
            Assert.Contains("href=\"http://eu.wowarmory.com/character-sheet.xml?r=Burning+Legion&amp;cn=" + a + "\"", site.Body);
            Assert.Contains("<a href=\"Raid.aspx?id=" + raidId + "\">" + shown + "</a></td><td>12</td>", site.Body);
            Assert.Contains("<a href=\"Raid.aspx?id=" + raidId + "\">" + shown + "</a></td><td>01/02/2030", site.Body);

            site.Get("Items.aspx");
            Assert.Contains("<a href=\"Item.aspx?id=49623\">Shadowmourne</a>", site.Body);
            site.Get("Item.aspx?id=49623");
            Assert.Contains("<strong>DKP Value:</strong> 12<br />", site.Body);
            Assert.Contains("<a href='http://www.wowhead.com/?item=49623'>[Shadowmourne]</a>", site.Body);
            Assert.Contains("<a href=\"Raid.aspx?id=" + raidId + "\">" + shown + "</a>", site.Body);

            // Without an id the raid page answers 404, which Site reports through Status instead
            // of throwing.
            site.Get("Raid.aspx");
            Assert.Equal(404, site.Status);
        }
    }
}
