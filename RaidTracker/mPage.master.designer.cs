namespace RaidTracker
{
    public partial class mPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Menu Menu1;
        protected global::System.Web.UI.WebControls.SiteMapDataSource SiteMapDataSource1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphMain;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphSideBar;
    }
}
