namespace SecondOpinion.forms
{
    public partial class consent_form
    {
        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

        protected global::System.Web.UI.WebControls.HiddenField ddlSelectedVal;

        protected global::System.Web.UI.WebControls.HiddenField ddlSelectedText;

        protected global::System.Web.UI.WebControls.HiddenField shouldPrint;

        protected global::System.Web.UI.WebControls.HiddenField isNew;

        protected global::System.Web.UI.WebControls.HiddenField topazSigRaw;

        protected global::System.Web.UI.WebControls.HiddenField topazSigRawImgWidth;

        protected global::System.Web.UI.WebControls.HiddenField topazSigRawImgHeight;

        protected global::System.Web.UI.WebControls.HiddenField printQuery;

        protected global::System.Web.UI.WebControls.HiddenField hidCanCustomize;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.LinkButton lnkPrint;

        protected global::LanraZo.Web.FormInput.FormInputField fldConsentDDL;

        protected global::System.Web.UI.WebControls.DropDownList ddlConsentForms;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ConsentTitle;

        protected global::System.Web.UI.WebControls.Label lblPatientName;

        protected global::System.Web.UI.WebControls.Label lblVisibleID;

        protected global::System.Web.UI.WebControls.Label lblDateOfBirth;

        protected global::System.Web.UI.WebControls.Label lblGender;

        protected global::System.Web.UI.WebControls.Label lblAddress;

        protected global::System.Web.UI.WebControls.Label lblCity;

        protected global::System.Web.UI.WebControls.Label lblState;

        protected global::System.Web.UI.WebControls.Label lblZip;

        protected global::System.Web.UI.WebControls.Label lblPhone;

        protected global::System.Web.UI.WebControls.Label lblPhone2;

        protected global::System.Web.UI.WebControls.Label lblGuardianTop;

        protected global::System.Web.UI.WebControls.Label lblExaminerTop;

        protected global::System.Web.UI.WebControls.Label lblPatientNameTop;

        protected global::System.Web.UI.WebControls.Label lblDisplayTemplate;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LanguageInput;

        protected global::System.Web.UI.WebControls.TextBox txtLanguage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LanguageDisplay;

        protected global::System.Web.UI.WebControls.Label lblLanguage;

        protected global::System.Web.UI.WebControls.Label lblUpdatedDate;

        protected global::System.Web.UI.WebControls.Label lblGuardian;

        protected global::System.Web.UI.WebControls.Label lblGuardRel;

        protected global::System.Web.UI.WebControls.DropDownList lstParentCategory;

        protected global::System.Web.UI.WebControls.TextBox txtNewCategory;

        protected global::System.Web.UI.WebControls.ListBox lstCategory;

        protected global::System.Web.UI.WebControls.ListBox lstCategoryRemoved;

        protected global::System.Web.UI.WebControls.Button UseSelectedCategories;
    }
}
