namespace SecondOpinion.reports
{
    public partial class CovidExposureReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl reportInfo;
    }
}
