namespace RaidTracker.Admin
{
    public partial class mPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.LoginStatus LoginStatus1;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphMain;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphSideBar;
    }
}
