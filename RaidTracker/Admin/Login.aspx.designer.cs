namespace RaidTracker.Admin {
    
    
    public partial class Login {
        
        /// <summary>
        /// LoginFrm control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Login LoginFrm;
    }
}
