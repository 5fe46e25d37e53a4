namespace SecondOpinion.bStrap2
{
    public partial class helpdisclaimer
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
