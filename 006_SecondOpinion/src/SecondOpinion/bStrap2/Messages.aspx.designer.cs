namespace SecondOpinion.bStrap2
{
    public partial class Messages
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.HiddenField hfId;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl html5_uploader;
    }
}
