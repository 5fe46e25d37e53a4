namespace SecondOpinion.test.cornerstoneTest.newestAnns
{
    public partial class testing
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
