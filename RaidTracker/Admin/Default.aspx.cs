/*
 * Admin Default page code-behind whose Page_Load does no work, so the page shows only what its
 * markup declares.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace RaidTracker.Admin {
  public partial class Default : System.Web.UI.Page {
    protected void Page_Load(object sender, EventArgs e) {
    }
  }
}
