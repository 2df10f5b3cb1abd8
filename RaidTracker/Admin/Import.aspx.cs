/*
 * Imports one boss kill from XML pasted into tbInput. The boss name, date and zone become a raid
 * row, and each listed player is credited with the DKP from tbDKP and given an attendance row.
 * Each loot item is then charged to its player. Boss name and zone are checked before any database
 * work. After that, the raid, players, attendances and loot are all written through one
 * transaction opened on the data context's connection, and only the final Commit makes them
 * permanent.
 */
using System;
using System.Linq;
using System.Xml;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RaidTracker.Admin
{
    public partial class Import : System.Web.UI.Page
    {
        protected void btnImport_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid)
                return;

            XmlDocument xml = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities referenced by
            // the pasted XML.
            xml.XmlResolver = null;
            xml.LoadXml(tbInput.Text);
            XmlElement root = xml.DocumentElement;

            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                //Boss section
                int playerid = 0;
                dbRaid raid = new dbRaid();
                XmlNode name = root.SelectSingleNode("/raid/boss/name");
                if (name != null)
                    raid.Name = name.InnerText;
                else
                {
                    ltrLog.Text += "<span style='color:red'>Boss name not specified.</span> You need to add name field to xml. Check template in documentation for more information.\n<br />";
                    return;
                }
                raid.Time = DateTime.Parse(root.SelectSingleNode("/raid/boss/date").InnerText);
                XmlNode zone = root.SelectSingleNode("/raid/boss/zone");
                if (zone != null)
                    raid.Instance = zone.InnerText;
                else
                {
                    ltrLog.Text += "<span style='color:red'>Instance not specified.</span> You need to add zone field to xml. Check template in documentation for more information.\n<br />";
                    return;
                }
                raid.Note = tbNote.Text;

                // one transaction for the whole import: nothing is saved unless every part is
                db.Connection.Open();
                // Assigning the transaction to the context makes every later SubmitChanges in this
                // handler run inside it, and a return before Commit leaves it uncommitted.
                db.Transaction = db.Connection.BeginTransaction();
                db.dbRaids.InsertOnSubmit(raid);
                db.SubmitChanges();
                
                ltrLog.Text += "Boss saved\n<br />";

                //Player section
                XmlNodeList players = root.SelectNodes("/raid/boss/players/player");
                int dkp = 0;
                // A blank or non-numeric DKP field leaves dkp at 0, so players still get
                // attendance but no points.
                int.TryParse(tbDKP.Text, out dkp);
                foreach (XmlNode node in players)
                {
                    var player = node.InnerText;

                    // Players are matched by exact name. A name listed twice in the XML is found
                    // as existing the second time, since the first was already submitted, so it is
                    // credited and marked present twice. Example: Earned 120 with dkp 15 logs "135
                    // - Name saved".
                    if (db.dbPlayers.Where(p => p.Name == player).Count() == 0)
                    {
                        dbPlayer newPlayer = new dbPlayer();
                        newPlayer.Name = player;
                        newPlayer.Earned = dkp;

                        db.dbPlayers.InsertOnSubmit(newPlayer);
                        ltrLog.Text += "Added new player: " + HttpUtility.HtmlEncode(player) + "\n<br />";
                    }
                    else
                    {
                        dbPlayer existingPlayer = db.dbPlayers.Single(p => p.Name == player);
                        existingPlayer.Earned += dkp;
                        ltrLog.Text += existingPlayer.Earned + " - "+ HttpUtility.HtmlEncode(player) + " saved\n<br />";
                    }
                    // Submitting here, before the lookup below, gives a newly inserted player a
                    // row whose ID can be read for the attendance.
                    db.SubmitChanges();

                    playerid = db.dbPlayers.Single(p => p.Name == player).ID;
                    dbAttendance att = new dbAttendance();
                    att.PlayerID = playerid;
                    att.RaidID = raid.ID;
                    db.dbAttendances.InsertOnSubmit(att);
                    db.SubmitChanges();
                }

                //Loot section
                XmlNodeList loots = root.SelectNodes("/raid/boss/loots/loot/item");
                foreach (XmlNode nodeLoot in loots)
                {
                    int cost = 0;
                    // A missing or non-numeric note attribute gives cost 0, which with cbAutoOS
                    // checked marks the item as off-spec.
                    if (nodeLoot.Attributes["note"] != null)
                        int.TryParse(nodeLoot.Attributes["note"].InnerText, out cost);
                    dbPlayer p = db.dbPlayers.SingleOrDefault(pl => pl.Name == nodeLoot.Attributes["player"].InnerText);
                    // An unknown looter aborts the whole import: returning here skips Commit, so
                    // the raid, players and earlier loot are not committed.
                    if (p == null)
                    {
                        ltrLog.Text += "<span style='color:red'>Player " + HttpUtility.HtmlEncode(nodeLoot.Attributes["player"].InnerText) + " not found.</span> Each loot's player must be in the players list or the database. Nothing was saved.\n<br />";
                        return;
                    }

                    dbLoot loot = new dbLoot();
                    loot.ItemID = int.Parse(nodeLoot.Attributes["id"].InnerText);
                    loot.Name = nodeLoot.Attributes["name"].InnerText;
                    loot.RaidID = raid.ID;
                    loot.PlayerID = p.ID;
                    if (cbAutoOS.Checked && cost == 0) loot.Offspec = true;
                    else loot.Offspec = false;
                    loot.Cost = cost;

                    db.dbLoots.InsertOnSubmit(loot);
                    // The cost is added to the player's Spent total and saved with the loot row.
                    // For example, Spent 40 plus a note of "25" becomes 65.
                    p.Spent += cost;
                    db.SubmitChanges();
                    ltrLog.Text += "Item " + HttpUtility.HtmlEncode(nodeLoot.Attributes["name"].InnerText) + " saved\n<br />";
                }
                db.Transaction.Commit();

            }
            ltrLog.Text += "Import succesful\n<br />";
            tbInput.Text = "";
            tbDKP.Text = "";
            tbNote.Text = "";
        }
    }
}
