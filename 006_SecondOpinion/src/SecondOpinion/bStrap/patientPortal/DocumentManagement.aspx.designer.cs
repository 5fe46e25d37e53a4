namespace SecondOpinion.bStrap.patientPortal
{
    public partial class DocumentManagement
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl html5_uploader;
    }
}
