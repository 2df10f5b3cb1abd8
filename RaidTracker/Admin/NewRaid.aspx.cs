/*
 * Creates a raid by hand. Page_Load includes the autocomplete scripts and a JavaScript array of
 * all player names, and pre-fills the date with the current time on first load only. Players are
 * gathered in lbPlayers with the Add and Remove buttons. btnImport_Click then writes the raid,
 * credits each listed player with the DKP from tbDKP and records attendance, much as the XML
 * import does but without a transaction.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

namespace RaidTracker.Admin
{
    public partial class NewRaid : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Type cstype = this.GetType();
            String csname1 = "data";
            ClientScriptManager cs = Page.ClientScript;
            if (!cs.IsClientScriptBlockRegistered(cstype, csname1))
            {
                StringBuilder cstext1 = new StringBuilder();
                cstext1.Append("<script language=\"javascript\" type=\"text/javascript\" src=\"../page_data/actb.js\"></script>");
                cstext1.Append("<script language=\"javascript\" type=\"text/javascript\" src=\"../page_data/common.js\"></script>");
                cstext1.Append("<script type=\"text/javascript\"> var player=new Array(");
                using (RTlinqDataContext db = new RTlinqDataContext())
                {
                    foreach (dbPlayer pl in db.dbPlayers)
                    {
                        cstext1.Append("'");
                        cstext1.Append(HttpUtility.JavaScriptStringEncode(pl.Name));
                        cstext1.Append("',");
                    }
                    cstext1.Append("'');");
                }
                cstext1.Append("</script>");
                cs.RegisterClientScriptBlock(cstype, csname1, cstext1.ToString());
            }
            // Skipping this on postback keeps a date typed by the user from being overwritten.
            if (IsPostBack) return;
            tbDate.Text = DateTime.Now.ToString();
        }

        protected void btnImport_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid)
                return;

            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                //Boss section
                dbRaid raid = new dbRaid();
                raid.Name = tbBossName.Text;
                // DateTime.Parse throws on text it cannot read as a date, for example if the
                // pre-filled value is edited into something invalid.
                raid.Time = DateTime.Parse(tbDate.Text);
                raid.Instance = lbInstance.SelectedValue;
                raid.Note = tbNote.Text;

                db.dbRaids.InsertOnSubmit(raid);
                // Each SubmitChanges commits on its own, so an exception partway leaves the raid
                // and the players handled so far saved.
                db.SubmitChanges();

                ltrLog.Text += "Boss saved\n<br />";

                int dkp = 0;
                // Blank or non-numeric DKP counts as 0.
                int.TryParse(tbDKP.Text, out dkp);

                foreach (ListItem li in lbPlayers.Items)
                {
                    string player = li.Text;
                    // Matching is by exact name, so a name added to the list twice is credited and
                    // marked present twice. A new player starts with Earned equal to this raid's
                    // DKP.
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
                        ltrLog.Text += existingPlayer.Earned + " - " + HttpUtility.HtmlEncode(player) + " saved\n<br />";
                    }
                    // Submitting before the lookup below lets a new player's ID be read for the
                    // attendance row.
                    db.SubmitChanges();

                    dbAttendance att = new dbAttendance();
                    att.PlayerID = db.dbPlayers.Single(p => p.Name == player).ID;
                    att.RaidID = raid.ID;
                    db.dbAttendances.InsertOnSubmit(att);
                    db.SubmitChanges();
                }
                
                ltrLog.Text += "Raid succesfuly created\n<br />";
                tbBossName.Text = "";
                tbDKP.Text = "";
                tbNote.Text = "";
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // The typed text is added as it is, with no trimming and no duplicate check.
            lbPlayers.Items.Add(tbPlayer.Text);
            tbPlayer.Text = "";
        }

        protected void btnRemove_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which RemoveAt would reject.
            if (lbPlayers.SelectedIndex >= 0)
                lbPlayers.Items.RemoveAt(lbPlayers.SelectedIndex);
        }
    }
}
