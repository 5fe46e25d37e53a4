namespace SecondOpinion.test
{
    public partial class EpicIntegration
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
