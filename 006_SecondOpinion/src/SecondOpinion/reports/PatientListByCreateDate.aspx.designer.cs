namespace SecondOpinion.reports
{
    public partial class PatientListByCreateDate
    {
        protected global::System.Web.UI.WebControls.HiddenField hidIsEditing;

        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;

        protected global::System.Web.UI.WebControls.HiddenField hfCheckedSites;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Allowed;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDateRangeStart;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDateRangeEnd;

        protected global::System.Web.UI.WebControls.Button btnGenerate;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl NotAllowed;
    }
}
