/*
 * Shows one raid chosen by the id query string and answers 404 for a missing, invalid or unknown
 * id. The title combines the HTML-encoded raid name with its time and date. A non-empty Note is
 * converted from Texy markup to XHTML for lblNote.
 */
using System;
using System.Web.UI;
using System.Linq;
using DaldaRio.Gryphoon.TexyRpc;

namespace RaidTracker {
  public partial class Raid : System.Web.UI.Page {
    protected void Page_Load(object sender, EventArgs e) {
      int id;
      Int32.TryParse(Request.QueryString["id"], out id);
      if (id == 0) throw new System.Web.HttpException(404, "Page not found");

      using (RTlinqDataContext db = new RTlinqDataContext()) {
        var r = db.dbRaids.Where(r2 => r2.ID == id).SingleOrDefault();
        if (r == null) throw new System.Web.HttpException(404, "Page not found");
        lblTitle.Text = System.Web.HttpUtility.HtmlEncode(r.Name) + " - " + r.Time.ToShortTimeString() + " " + r.Time.ToShortDateString();
        // Reuses the label text, so the raid name is HTML-encoded in the page title too.
        Title = "Raid Tracker - " + lblTitle.Text;
        if (!String.IsNullOrEmpty(r.Note)) {
          Texy t = new Texy(r.Note);
          t.Configuration.HeadingModule.Top = 4;
          lblNote.Text = t.ToXhtml(true);
        }
      }
    }
  }
}
