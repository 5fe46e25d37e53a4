namespace SecondOpinion.bStrap.patientPortal
{
    public partial class ResourcesDecision
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
