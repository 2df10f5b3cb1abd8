namespace RaidTracker.Admin
{
    public partial class Raids
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource sqlDSRaids;
    }
}
