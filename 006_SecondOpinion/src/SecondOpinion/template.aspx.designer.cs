namespace SecondOpinion
{
    public partial class template
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
        protected global::System.Web.UI.WebControls.HiddenField hfcsvTemplateSpecialties;
        protected global::System.Web.UI.WebControls.HiddenField hfSubmitted;
        protected global::System.Web.UI.WebControls.HiddenField hfTemplateType;
        protected global::System.Web.UI.WebControls.HiddenField hidIsEditing;
        protected global::System.Web.UI.WebControls.HiddenField hfSpecialtyVariation;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::LanraZo.Web.FormInput.FormInputField fldPropagate;
        protected global::System.Web.UI.WebControls.RadioButton rbCurSite;
        protected global::System.Web.UI.WebControls.RadioButton rbDescendants;
        protected global::LanraZo.Web.FormInput.FormInputField fldName;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::LanraZo.Web.FormInput.FormInputField fldType;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::LanraZo.Web.FormInput.FormInputField fiBBExpireDate;
        protected global::System.Web.UI.WebControls.TextBox txtBBExpireDate;
        protected global::LanraZo.Web.FormInput.FormInputField fiBBSummary;
        protected global::System.Web.UI.WebControls.TextBox txtBBSummary;
        protected global::LanraZo.Web.FormInput.FormInputField fiAlertRange;
        protected global::System.Web.UI.WebControls.TextBox txtAlertFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtAlertToDate;
        protected global::LanraZo.Web.FormInput.FormInputField fiViewTest;
        protected global::System.Web.UI.WebControls.Label lblScale;
        protected global::LanraZo.Web.FormInput.FormInputField fldBody;
        protected global::System.Web.UI.WebControls.TextBox txtBody;
        protected global::AjaxControlToolkit.HtmlEditorExtender heeBody;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl fldAssigned;
    }
}
