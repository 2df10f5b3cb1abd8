namespace RaidTracker
{
    public partial class Item
    {
        protected global::System.Web.UI.WebControls.Label lblTitle;

        protected global::System.Web.UI.WebControls.Literal ltrItemInfo;

        protected global::System.Web.UI.WebControls.GridView gvLoot;

        protected global::System.Web.UI.WebControls.SqlDataSource sqlDSLoot;
    }
}
