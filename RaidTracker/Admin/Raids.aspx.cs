/*
 * Code-behind for the raids admin page, whose empty Page_Load leaves the declared grid and
 * SqlDataSource to do all the work.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RaidTracker.Admin
{
    public partial class Raids : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
