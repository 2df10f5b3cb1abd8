namespace RaidTracker
{
    public partial class Items
    {
        protected global::System.Web.UI.WebControls.GridView gvItemList;
        protected global::System.Web.UI.WebControls.SqlDataSource sqlDSItemList;
    }
}
