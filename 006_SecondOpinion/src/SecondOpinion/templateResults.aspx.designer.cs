namespace SecondOpinion {
    public partial class templateResults {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hfCanDelete;
        protected global::System.Web.UI.WebControls.ListView lstvTemplates;
    }
}
