namespace SecondOpinion
{
    public partial class SMSDomainHelp
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
