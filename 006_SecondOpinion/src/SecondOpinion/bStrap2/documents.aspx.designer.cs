namespace SecondOpinion.bStrap2
{
    public partial class documents
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl html5_uploader;
    }
}
