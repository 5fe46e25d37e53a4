namespace SecondOpinion.bStrap.patientPortal
{
    public partial class FitbitVitals
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;
    }
}
