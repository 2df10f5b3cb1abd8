/*
 * Renders an item's detail page from the id query string. A missing or zero id returns a 404.
 * Otherwise it loads the highest-cost loot record for that item and counts all of its loot
 * records. It then writes the cost, that count and an external item link into a literal.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using System.Text;

namespace RaidTracker
{
    public partial class Item : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            int id;
            // An absent or non-numeric id leaves id at 0, which the next check turns into a 404.
            int.TryParse(Request.QueryString["id"], out id);

            if (id == 0)
                throw new HttpException((Int32)System.Net.HttpStatusCode.NotFound, "Page not found");

            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                // Several loot rows can share an ItemID; with costs 40 and 25, the 40 row is
                // shown.
                dbLoot item = db.dbLoots.Where(l => l.ItemID == id).OrderByDescending(l => l.Cost).FirstOrDefault();
                if (item == null)
                    throw new HttpException((Int32)System.Net.HttpStatusCode.NotFound, "Page not found");
                Title = "Raid Tracker - " + item.Name;
                lblTitle.Text = HttpUtility.HtmlEncode(item.Name);
                int times = db.dbLoots.Where(l => l.ItemID == id).Count();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<strong>DKP Value:</strong> " + item.Cost + "<br />");
                sb.AppendLine("<strong>Times Looted:</strong> " + times + "<br />");
                sb.AppendLine("<br />");
                sb.AppendLine("<a href='http://www.wowhead.com/?item=" + id + "'>[" + HttpUtility.HtmlEncode(item.Name) + "]</a>");

                ltrItemInfo.Text = sb.ToString();
            }
        }
    }
}
