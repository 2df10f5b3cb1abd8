using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI;

namespace RaidTracker.Admin {
  public partial class Users : System.Web.UI.Page {
  }
}
