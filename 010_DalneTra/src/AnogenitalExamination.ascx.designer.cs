namespace DalneTra
{
    public partial class AnogenitalExamination
    {
        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;
        protected global::System.Web.UI.WebControls.HiddenField hfToLocalTime;
        protected global::System.Web.UI.WebControls.HiddenField hidlstEPosition;
        protected global::System.Web.UI.WebControls.HiddenField hidlstEMethod;
        protected global::System.Web.UI.WebControls.HiddenField hidlstEEquip;
        protected global::System.Web.UI.WebControls.Panel pnlRead;
        protected global::System.Web.UI.WebControls.Label lblPresDExam;
        protected global::System.Web.UI.WebControls.Label lblEPosition;
        protected global::System.Web.UI.WebControls.Label lblEPositDesc;
        protected global::System.Web.UI.WebControls.Label lblEMethod;
        protected global::System.Web.UI.WebControls.Label lblEMethDesc;
        protected global::System.Web.UI.WebControls.Label lblEEquip;
        protected global::System.Web.UI.WebControls.Label lblEEquipDesc;
        protected global::System.Web.UI.WebControls.Label lblQA;
        protected global::LanraZo.Web.FormInput.FormInputField fiQA;
        protected global::System.Web.UI.WebControls.TextBox txtQA;
        protected global::System.Web.UI.WebControls.Panel pnlEdit;
        protected global::LanraZo.Web.FormInput.FormInputField fldPresDExam;
        protected global::System.Web.UI.WebControls.TextBox txtPresDExam;
        protected global::LanraZo.Web.FormInput.FormInputField fldEPosition;
        protected global::System.Web.UI.WebControls.TextBox txtEPosition;
        protected global::System.Web.UI.WebControls.ListBox lstEPosition;
        protected global::System.Web.UI.WebControls.TextBox txtEpositDesc;
        protected global::LanraZo.Web.FormInput.FormInputField fldEMethod;
        protected global::System.Web.UI.WebControls.TextBox txtEMethod;
        protected global::System.Web.UI.WebControls.ListBox lstEMethod;
        protected global::System.Web.UI.WebControls.TextBox txtEMethDesc;
        protected global::LanraZo.Web.FormInput.FormInputField fldEEquip;
        protected global::System.Web.UI.WebControls.TextBox txtEEquip;
        protected global::System.Web.UI.WebControls.ListBox lstEEquip;
        protected global::System.Web.UI.WebControls.TextBox txtEEquipDesc;
    }
}
