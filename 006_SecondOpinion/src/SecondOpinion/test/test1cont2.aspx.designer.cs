namespace SecondOpinion.test
{
    public partial class test1cont2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
