namespace SecondOpinion
{
    public partial class MultipleFileUpload1
    {
        protected global::System.Web.UI.WebControls.Panel pnlParent;

        protected global::System.Web.UI.WebControls.FileUpload IpFile;

        protected global::System.Web.UI.WebControls.Panel pnlListBox;

        protected global::System.Web.UI.WebControls.Label lblCaption;
    }
}
