namespace SecondOpinion.test
{
    public partial class testPh
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

        protected global::SecondOpinion.PhoneNumbersControl PhoneNumbersControl;

        protected global::System.Web.UI.WebControls.TextBox txtRegBody;

        protected global::AjaxControlToolkit.HtmlEditorExtender HERegBody;
    }
}
