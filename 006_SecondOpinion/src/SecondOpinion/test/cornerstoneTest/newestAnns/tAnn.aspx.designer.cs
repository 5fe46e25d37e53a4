namespace SecondOpinion.test.cornerstoneTest.newestAnns
{
    public partial class tAnn
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
