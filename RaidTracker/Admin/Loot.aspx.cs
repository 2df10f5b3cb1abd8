/*
 * Records loot against a raid and a player. Page_Load emits, once per page, a script block holding
 * the five newest raids and all player names as JavaScript arrays for the autocomplete scripts it
 * includes. The same block defines a SetItem function that fills the item name and ID boxes.
 * btnWowhead_Click searches the Armory by item name and renders each hit as a link that calls
 * SetItem, so an item can be picked instead of typing its ID. btnAdd_Click then saves the loot row
 * and adds its cost to the player's Spent total.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Xml;
using System.Text;
using System.Net;

namespace RaidTracker.Admin
{
    public partial class Loot : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Type cstype = this.GetType();
            String csname1 = "data";
            ClientScriptManager cs = Page.ClientScript;
            // Keying the check on page type and "data" keeps the block from being registered twice
            // for the same page.
            if (!cs.IsClientScriptBlockRegistered(cstype, csname1))
            {
                StringBuilder cstext1 = new StringBuilder();
                cstext1.Append("<script language=\"javascript\" type=\"text/javascript\" src=\"../page_data/actb_l.js\"></script>");
                cstext1.Append("<script language=\"javascript\" type=\"text/javascript\" src=\"../page_data/actb.js\"></script>");
                cstext1.Append("<script language=\"javascript\" type=\"text/javascript\" src=\"../page_data/common.js\"></script>");
                cstext1.Append("<script type=\"text/javascript\"> var data=new Array(");
                using (RTlinqDataContext db = new RTlinqDataContext())
                {
                    foreach (dbRaid raid in db.dbRaids.OrderByDescending(r => r.ID).Take(5))
                    {
                        cstext1.Append("['");
                        // Each raid becomes a [label, id] pair, and JavaScriptStringEncode escapes
                        // quotes so a name cannot end the single-quoted literal.
                        cstext1.Append(HttpUtility.JavaScriptStringEncode(raid.Name + " " +raid.Time.ToLocalTime()));
                        cstext1.Append("',");
                        cstext1.Append(raid.ID);
                        cstext1.Append("],");
                    }
                    // The trailing '' absorbs the comma left after the last entry. With two raids
                    // the result reads new Array(['A ...',9],['B ...',8],''), and with none it is
                    // new Array('').
                    cstext1.Append("'');var player=new Array(");
                    foreach (dbPlayer pl in db.dbPlayers)
                    {
                        cstext1.Append("'");
                        cstext1.Append(HttpUtility.JavaScriptStringEncode(pl.Name));
                        cstext1.Append("',");
                    }
                    cstext1.Append("'');");
                }
                // The hard-coded element IDs match the client IDs of tbName and tbItemID inside
                // the master page's cphSideBar placeholder, so renaming either control or the
                // placeholder breaks SetItem.
                cstext1.Append("function SetItem(name, id){document.getElementById('ctl00_cphSideBar_tbName').value = name;document.getElementById('ctl00_cphSideBar_tbItemID').value = id;}");
                cstext1.Append("</script>");
                cs.RegisterClientScriptBlock(cstype, csname1, cstext1.ToString());
            }
        }

        protected void btnWowhead_Click(object sender, EventArgs e)
        {
            string url = "http://eu.wowarmory.com/search.xml?searchQuery="+HttpUtility.UrlEncode(tbName.Text) +"&searchType=all&selectedTab=items";
            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Timeout = 10000;
                request.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 6.1; en-US; rv:1.9.2) Gecko/20100115 Firefox/3.6";
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // The body is decoded as Windows-1252 whatever charset the server declares.
                Encoding enc = Encoding.GetEncoding(1252);  // win-1252
                StreamReader sr = new StreamReader(
                response.GetResponseStream(), enc);
                string responseString = sr.ReadToEnd();

                // This raw text never stays on screen: it is replaced by the result list below on
                // success, or by the catch message.
                lblInfo.Text = responseString;
                response.Close();
                sr.Close();

                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(responseString);
                XmlElement root = xml.DocumentElement;
                StringBuilder sb = new StringBuilder();
                foreach (XmlNode item in root.SelectNodes("/page/armorySearch/searchResults/items/item"))
                {
                    string name = item.SelectSingleNode("@name").InnerText;
                    string id = item.SelectSingleNode("@id").InnerText;
                    XmlNode difficulty = item.SelectSingleNode("filter/@difficulty");
                    
                    // Name and ID are JavaScript-string encoded for the SetItem literal, then
                    // attribute-encoded because they sit inside the onclick attribute.
                    sb.Append("<a href=\"#\" onclick=\"SetItem('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(name)) + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(id)) +"')\">" + HttpUtility.HtmlEncode(name) + "</a> - ");
                    // An item without an itemLevel filter throws and lands in the catch, while
                    // difficulty is optional and shown only when present.
                    sb.Append(HttpUtility.HtmlEncode(item.SelectSingleNode("filter[@name='itemLevel']/@value").InnerText) +"ilvl ");
                    if(difficulty!=null) sb.Append(" Difficulty: "+HttpUtility.HtmlEncode(difficulty.InnerText) + " ");
                    sb.Append("<a href=\"http://eu.wowarmory.com/item-info.xml?i="+HttpUtility.UrlEncode(id)+"\" target=\"_blank\" class=\"out\">Armory</a><br />");
                }

                lblInfo.Text = sb.ToString();
            }
            catch
            {
                // Any failure, whether a timeout, an HTTP error, malformed XML or a missing node,
                // ends here with this one message.
                lblInfo.Text = "An error ocurred while connecting to Armory";
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            int itemId, raidId;
            // Item ID and raid ID must parse as integers, and name and character must be
            // non-empty. Cost may be blank or non-numeric, in which case it counts as 0.
            if(!int.TryParse(tbItemID.Text, out itemId) || string.IsNullOrEmpty(tbName.Text) || !int.TryParse(tbBossID.Text, out raidId) || string.IsNullOrEmpty(tbChar.Text))
            {
                lblInfo.Text = " Please fill in all fields";
                return;
            }
            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                int cost = 0;
                
                int.TryParse(tbCost.Text, out cost);
                dbLoot newLoot = new dbLoot();

                newLoot.ItemID = itemId;
                newLoot.Name = tbName.Text;
                newLoot.RaidID = raidId;
                newLoot.Offspec = cbOS.Checked;
                newLoot.Cost = cost;

                // SingleOrDefault returns null for an unknown name and throws if several players
                // share it.
                dbPlayer p = db.dbPlayers.SingleOrDefault(pl => pl.Name == tbChar.Text);
                if (p == null)
                {
                    lblInfo.Text = " Player " + HttpUtility.HtmlEncode(tbChar.Text) + " not found";
                    return;
                }
                p.Spent += cost;
                newLoot.PlayerID = p.ID;

                db.dbLoots.InsertOnSubmit(newLoot);

                // One SubmitChanges saves both the new loot row and the raised Spent. For example,
                // Spent 40 with cost 30 becomes 70.
                db.SubmitChanges();

                // Rebinding refreshes the grid so the new item shows in this response.
                GridView1.DataBind();
                tbItemID.Text = "";
                tbBossID.Text = "";
                tbChar.Text = "";
                tbName.Text = "";
                tbCost.Text = "";
                lblInfo.Text = "Item successfully added";
            }
            
        }

    }
}
