namespace RaidTracker.Admin
{
    public partial class Import
    {
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox tbDKP;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox tbNote;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvData;
        protected global::System.Web.UI.WebControls.TextBox tbInput;
        protected global::System.Web.UI.WebControls.Button btnImport;
        protected global::System.Web.UI.WebControls.CheckBox cbAutoOS;
        protected global::System.Web.UI.WebControls.Literal ltrLog;
    }
}
