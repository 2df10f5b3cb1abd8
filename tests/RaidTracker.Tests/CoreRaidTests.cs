/*
 * Exercises Raid.CreateRaid against the live database. Raids are built in memory with players,
 * loot and DKP, saved, and then read back through RTlinqDataContext to check the stored totals.
 * Each run gives player names a random suffix, so the Single lookups find only this run's rows
 * even though earlier rows stay in the database.
 */
using System;
using System.Linq;
using RaidTracker;
using Raid = RaidTracker.Core.Raid;
using Loot = RaidTracker.Core.Loot;
using Xunit;

namespace RaidTrackerTests
{
    public class CoreRaidTests
    {
        [Fact]
        public void CreateRaidStoresRaidPlayersAttendanceAndLoot()
        {
            string a = "Core" + Guid.NewGuid().ToString("N").Substring(0, 8), b = a + "b";
            Raid raid = new Raid("Onyxia", "Onyxia's Lair", new DateTime(2010, 3, 4, 20, 0, 0));
            raid.dkp = 15;
            raid.note = "first";
            raid.AddPlayer(a);
            raid.AddPlayer(b);
            raid.AddLoot(new Loot(b, "Helm of Tests", 4242, 7));
            Assert.True(raid.CreateRaid());

            // The second raid gives only the first player another 5 DKP, so that player's Earned
            // adds up across both raids (15 + 5 = 20), while the second player stays at 15.
            Raid second = new Raid("Onyxia", "Onyxia's Lair", new DateTime(2010, 3, 11, 20, 0, 0));
            second.dkp = 5;
            second.AddPlayer(a);
            Assert.True(second.CreateRaid());

            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                dbPlayer pa = db.dbPlayers.Single(p => p.Name == a), pb = db.dbPlayers.Single(p => p.Name == b);
                Assert.Equal(20, pa.Earned);
                Assert.Equal(15, pb.Earned);
                // Spent comes from the loot's DKP cost of 7, charged to the player who looted it.
                Assert.Equal(7, pb.Spent);
                Assert.Equal(2, db.dbAttendances.Count(x => x.PlayerID == pa.ID));
                dbLoot loot = db.dbLoots.Single(l => l.PlayerID == pb.ID);
                Assert.Equal("Helm of Tests", loot.Name);
                Assert.Equal("first", db.dbRaids.Single(r => r.ID == loot.RaidID).Note);
                Assert.Equal(new DateTime(2010, 3, 4, 20, 0, 0), db.dbRaids.Single(r => r.ID == loot.RaidID).Time);
            }
        }

        [Fact]
        public void CreateRaidWithoutZoneStoresNothing()
        {
            string a = "Zone" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Raid raid = new Raid("Nobody", "", DateTime.Now);
            raid.AddPlayer(a);
            // A blank zone or a blank raid name makes CreateRaid return false. The checks below
            // show that nothing was written, not even the added player.
            Assert.False(raid.CreateRaid());
            Assert.False(new Raid("", "Naxxramas", DateTime.Now).CreateRaid());
            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                Assert.Equal(0, db.dbPlayers.Count(p => p.Name == a));
                Assert.Equal(0, db.dbRaids.Count(r => r.Name == "Nobody"));
            }
        }
    }
}
