namespace SecondOpinion.Reporting
{
    public partial class SaveReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager;
        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
        protected global::LanraZo.Web.FormInput.FormInputField fldName;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
