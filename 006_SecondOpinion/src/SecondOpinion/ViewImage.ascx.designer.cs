namespace SecondOpinion
{
    public partial class ViewImage
    {
        protected global::System.Web.UI.WebControls.Button btnClose;

        protected global::SecondOpinion.ViewDocumentHeader ViewDocumentHeader;

        protected global::System.Web.UI.WebControls.Image imgDocument;

        protected global::System.Web.UI.WebControls.Label lblMessage;
    }
}
