namespace SecondOpinion.bStrap.patientPortal
{
    public partial class vitalsessiondecision
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
