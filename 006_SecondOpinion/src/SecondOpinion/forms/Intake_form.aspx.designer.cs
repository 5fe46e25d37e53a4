namespace SecondOpinion.forms
{


    public partial class Intake_form
    {
        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidIsEditing;
        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;
        protected global::System.Web.UI.WebControls.HiddenField hfPatientID;
        protected global::System.Web.UI.WebControls.HiddenField hidCanCustomize;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnEdit;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Panel pnlRead;
        protected global::System.Web.UI.WebControls.Label lblSiteName;
        protected global::System.Web.UI.WebControls.Label lblCreatedBy;
        protected global::System.Web.UI.WebControls.Label lblVisibleID;
        protected global::System.Web.UI.WebControls.Label lblFirstName;
        protected global::System.Web.UI.WebControls.Label lblLastName;
        protected global::System.Web.UI.WebControls.Label lblDateOfBirth;
        protected global::System.Web.UI.WebControls.Label lblGender;
        protected global::System.Web.UI.WebControls.Label lblAddtnlInfo;
        protected global::System.Web.UI.WebControls.Panel pnlEdit;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl fldlstSites;
        protected global::LanraZo.Web.FormInput.FormInputField fldSiteName;
        protected global::System.Web.UI.WebControls.DropDownList lstSites;
        protected global::LanraZo.Web.FormInput.FormInputField fldVisibleID;
        protected global::System.Web.UI.WebControls.TextBox txtVisibleID;
        protected global::LanraZo.Web.FormInput.FormInputField fldFirstName;
        protected global::System.Web.UI.WebControls.TextBox txtFirstName;
        protected global::LanraZo.Web.FormInput.FormInputField fldLastName;
        protected global::System.Web.UI.WebControls.TextBox txtLastName;
        protected global::LanraZo.Web.FormInput.FormInputField fldDateOfBirth;
        protected global::System.Web.UI.WebControls.TextBox txtDateOfBirth;
        protected global::LanraZo.Web.FormInput.FormInputField fldGender;
        protected global::System.Web.UI.WebControls.TextBox txtGender;
        protected global::LanraZo.Web.FormInput.FormInputField fiAddtnlInfo;
        protected global::System.Web.UI.WebControls.TextBox txtAddtnlInfo;
        protected global::System.Web.UI.WebControls.DropDownList lstParentCategory;
        protected global::System.Web.UI.WebControls.TextBox txtNewCategory;
        protected global::System.Web.UI.WebControls.ListBox lstCategory;
        protected global::System.Web.UI.WebControls.ListBox lstCategoryRemoved;
        protected global::System.Web.UI.WebControls.Button UseSelectedCategories;
    }
}
