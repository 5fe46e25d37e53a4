namespace SecondOpinion.bStrap
{
    public partial class SetPatientPassword
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLanguage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ddlLanguages;
        protected global::System.Web.UI.WebControls.Image imgLoginLogo;
        protected global::System.Web.UI.WebControls.Label lblResult;
        protected global::System.Web.UI.WebControls.TextBox txtUsername;
        protected global::System.Web.UI.WebControls.TextBox txtNewPassword;
        protected global::System.Web.UI.WebControls.TextBox txtConfirmNewPassword;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPasswordRequirements;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkPrivacyPolicy;
    }
}
