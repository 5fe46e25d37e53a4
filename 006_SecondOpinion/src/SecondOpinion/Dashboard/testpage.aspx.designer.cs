namespace SecondOpinion.Dashboard
{
    public partial class testpage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
