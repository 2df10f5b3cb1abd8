/*
 * When btnDel is clicked, deletes every attendance, player, loot and raid row and then relabels
 * the button to confirm.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RaidTracker.Documentation {
  public partial class ClearDatabase : System.Web.UI.Page {
    protected void Page_Load(object sender, EventArgs e) {
    }
    protected void btnDel_Click(object sender, EventArgs e) {
      using (RTlinqDataContext db = new RTlinqDataContext()) {
        db.dbAttendances.DeleteAllOnSubmit(db.dbAttendances);
        db.dbPlayers.DeleteAllOnSubmit(db.dbPlayers);
        db.dbLoots.DeleteAllOnSubmit(db.dbLoots);
        db.dbRaids.DeleteAllOnSubmit(db.dbRaids);
        // Nothing reaches the database before this call, so the four DeleteAllOnSubmit requests
        // are sent together.
        db.SubmitChanges();
      }
      btnDel.Text = "Data deleted";
    }
  }
}
