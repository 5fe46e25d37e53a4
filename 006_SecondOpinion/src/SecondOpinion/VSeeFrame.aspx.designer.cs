namespace SecondOpinion
{
    public partial class VSeeFrame
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager Scriptmanager1;

        protected global::System.Web.UI.UpdatePanel vsee;

        protected global::System.Web.UI.WebControls.LinkButton VSeeLink1;

        protected global::System.Web.UI.WebControls.HyperLink VSeeLink;

        protected global::System.Web.UI.WebControls.Label lblName;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl loading;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl busy;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl offline;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl available;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl idle;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl inacall;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span1;
    }
}
