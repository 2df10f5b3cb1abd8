/*
 * Shows one player chosen by the id query string. The title holds the name and class, and a
 * literal shows the DKP totals and the attendance rate. The page also builds an external
 * character-sheet link from the region, realm and name. The id is passed to sqlDSLoot so the loot
 * grid lists only this player's items. A missing, non-numeric or zero id, or one matching no
 * player, ends in an HTTP 404.
 */
using System;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Linq;
using System.Configuration;
using System.Text;

namespace RaidTracker {
  public partial class Player : System.Web.UI.Page {
    protected void Page_Load(object sender, EventArgs e) {
      int id;
      // TryParse leaves id at 0 when the value is missing or not a number, so the single check
      // below covers both cases.
      Int32.TryParse(Request.QueryString["id"], out id);
      if (id == 0) throw new System.Web.HttpException(404, "Page not found");
      using (RTlinqDataContext db = new RTlinqDataContext()) {
        dbPlayer p = db.dbPlayers.Where(p2 => p2.ID == id).SingleOrDefault();
        if (p == null) throw new System.Web.HttpException(404, "Page not found");
        sqlDSLoot.SelectParameters["PlayerID"].DefaultValue = id.ToString();
        Title = "Raid Tracker - " + p.Name + "'s details";
        lblTitle.Text = p.Name + " - " + p.Class;
        double attendances = db.dbAttendances.Where(a => a.PlayerID == id).Count();
        double totalRaids = db.dbRaids.Count();
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("<strong>Current DKP:</strong> " + (p.Earned - p.Spent).ToString() + "<br />");
        sb.AppendLine("<strong>Earned DKP:</strong> " + p.Earned.ToString() + "<br />");
        sb.AppendLine("<strong>Spent DKP:</strong> " + p.Spent.ToString() + "<br />");
        // Both counts are doubles, so 3 attended out of 12 raids gives 25.0 %; with no raids
        // recorded the page shows 0.0 instead of dividing.
        sb.AppendLine("<strong>Attendance:</strong> " + (totalRaids == 0 ? 0 : attendances/totalRaids*100).ToString("0.0") + " %<br />");
        ltrPlayerInfo.Text = sb.ToString();
        sb = new StringBuilder();
        sb.Append("http://");
        if (ConfigurationManager.AppSettings["Region"] == "eu") sb.Append("eu");
        else sb.Append("www");
        // Realm and name are URL-encoded so that spaces and other special characters survive in
        // the query string.
        sb.Append(".wowarmory.com/character-sheet.xml?r=");
        sb.Append(Server.UrlEncode(ConfigurationManager.AppSettings["Realm"]));
        sb.Append("&cn=");
        sb.Append(Server.UrlEncode(p.Name));
        hlArmory.NavigateUrl = sb.ToString();
      }
    }
  }
}
