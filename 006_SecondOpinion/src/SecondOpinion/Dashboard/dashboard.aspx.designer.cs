namespace SecondOpinion.Dashboard
{
    public partial class dashboard
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HiddenField hidIsEditing;

        protected global::System.Web.UI.WebControls.HiddenField hfisCoordinator;

        protected global::System.Web.UI.WebControls.HiddenField hfIsOnlyUser;

        protected global::System.Web.UI.WebControls.HiddenField hfCurrentUserID;

        protected global::System.Web.UI.WebControls.HiddenField hfTimeZoneOffset;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iftabPR;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iftabUR;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iftabWRIHC;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iftabWRATM;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iftabWVM;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iftabHRIHC;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iftabHCIHC;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iftabSIHCreated;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iftabSIHClaimed;

        protected global::System.Web.UI.WebControls.TextBox ddlZoomCalloutList_Search;
    }
}
