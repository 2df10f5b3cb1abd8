/*
 * Code-behind for the item list page, whose empty Page_Load leaves the declared grid and data
 * source to do all the work.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RaidTracker
{
    public partial class Items : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
