namespace SecondOpinion.Reporting
{
    public partial class Reporting2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iftabDesigner;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iftabViewer;
    }
}
