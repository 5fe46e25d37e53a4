namespace SecondOpinion.forms
{
    public partial class TestDynamicRichTextControl
    {
        protected global::System.Web.UI.WebControls.TextBox txtBody;

        protected global::AjaxControlToolkit.HtmlEditorExtender heeBody;

        protected global::System.Web.UI.WebControls.Button btnTestSave;

        protected global::System.Web.UI.WebControls.Button btnTestPartialPostback;

        protected global::System.Web.UI.WebControls.Label lblResult;
    }
}
