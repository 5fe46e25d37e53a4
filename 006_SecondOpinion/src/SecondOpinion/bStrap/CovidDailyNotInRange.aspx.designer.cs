namespace SecondOpinion.bStrap
{
    public partial class CovidDailyNotInRange
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmLogin;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLanguage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ddlLanguages;

        protected global::System.Web.UI.WebControls.Image imgLoginLogo;

        protected global::System.Web.UI.WebControls.Literal Literal5;

        protected global::System.Web.UI.WebControls.Literal Literal3;

        protected global::System.Web.UI.WebControls.Label lblStart;

        protected global::System.Web.UI.WebControls.Literal Literal4;

        protected global::System.Web.UI.WebControls.Label lblEnd;

        protected global::System.Web.UI.WebControls.PlaceHolder phEarly;

        protected global::System.Web.UI.WebControls.Literal Literal1;

        protected global::System.Web.UI.WebControls.PlaceHolder phPassed;

        protected global::System.Web.UI.WebControls.Literal Literal2;

        protected global::System.Web.UI.WebControls.PlaceHolder phAlreadyFilledToday;

        protected global::System.Web.UI.WebControls.Literal Literal6;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkPrivacyPolicy;

        protected global::System.Web.UI.WebControls.Literal Literal8;

        protected global::System.Web.UI.WebControls.Literal Literal9;
    }
}
