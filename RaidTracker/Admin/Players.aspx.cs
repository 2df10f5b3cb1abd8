/*
 * Fills in the Class column for players that have none. Each player is looked up through
 * ArmoryParser.GetCharacter, using the Realm and Region app settings. Every class that is found is
 * saved at once and reported in lblStatus, and gvPlayers is bound again at the end so the grid
 * shows the new values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using Kralizek.WoWArmoryParser;
using System.Configuration;
using DaldaRio.Gryphoon.TexyRpc;
using System.Linq;

namespace RaidTracker.Admin {
  public partial class Players : System.Web.UI.Page {
    protected void btnFindClass_Click(object sender, EventArgs e) {
      lblStatus.Text = "";

      RegionEnum armoryRegion;
      // Any Region value other than "eu", including a missing one, selects Us.
      if (ConfigurationManager.AppSettings["Region"] == "eu") armoryRegion = RegionEnum.Eu;
      else armoryRegion = RegionEnum.Us;

      using (RTlinqDataContext db = new RTlinqDataContext()) {
        foreach (var p in db.dbPlayers.Where(p => p.Class == null)) {
          string c = ((CharacterClass)ArmoryParser.GetCharacter(ConfigurationManager.AppSettings["Realm"], p.Name, armoryRegion).CharClass).ToString();
          // "0" appears only when the returned value has no named CharacterClass member, and that
          // case is reported as not found.
          if (c != "0") {
            if (c == "DeathKnight") c = "Death Knight";
            p.Class = c;
            db.SubmitChanges();
            lblStatus.Text += p.Name+" - "+c+"<br />";
          } else {
            lblStatus.Text += p.Name + " - not found<br />";
          }
        }
      }
      gvPlayers.DataBind();
    }
  }
}
