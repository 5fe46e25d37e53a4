namespace SecondOpinion.MultiImageAnn
{
    public partial class MVA
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
