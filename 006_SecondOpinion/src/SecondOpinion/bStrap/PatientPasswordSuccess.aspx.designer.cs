namespace SecondOpinion.bStrap
{
    public partial class PatientPasswordSuccess
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmLogin;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLanguage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ddlLanguages;
        protected global::System.Web.UI.WebControls.Image imgLoginLogo;
        protected global::System.Web.UI.WebControls.Literal Literal6;
        protected global::System.Web.UI.WebControls.Literal Literal11;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkPrivacyPolicy;
        protected global::System.Web.UI.WebControls.Literal Literal8;
        protected global::System.Web.UI.WebControls.Literal Literal9;
    }
}
