namespace DalneTra
{
    public partial class MalePatientGenitalExam
    {
        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;
        protected global::System.Web.UI.WebControls.HiddenField hfToLocalTime;
        protected global::System.Web.UI.WebControls.Panel pnlRead;
        protected global::System.Web.UI.WebControls.Label lblCirCum;
        protected global::System.Web.UI.WebControls.Label lblUDisch;
        protected global::System.Web.UI.WebControls.Label lblTestes;
        protected global::System.Web.UI.WebControls.Label lblGPenis;
        protected global::System.Web.UI.WebControls.Label lblGPenisDesc;
        protected global::System.Web.UI.WebControls.Label lblUrethMeat;
        protected global::System.Web.UI.WebControls.Label lblUrMeatDesc;
        protected global::System.Web.UI.WebControls.Label lblMaleGenOth;
        protected global::System.Web.UI.WebControls.Label lblQA;
        protected global::LanraZo.Web.FormInput.FormInputField fiQA;
        protected global::System.Web.UI.WebControls.TextBox txtQA;
        protected global::System.Web.UI.WebControls.Panel pnlEdit;
        protected global::LanraZo.Web.FormInput.FormInputField fldCircum;
        protected global::System.Web.UI.WebControls.TextBox txtCirCum;
        protected global::LanraZo.Web.FormInput.FormInputField fldUDisch;
        protected global::System.Web.UI.WebControls.TextBox txtUDisch;
        protected global::LanraZo.Web.FormInput.FormInputField fldTestes;
        protected global::System.Web.UI.WebControls.TextBox txtTestes;
        protected global::LanraZo.Web.FormInput.FormInputField fldGPenis;
        protected global::System.Web.UI.WebControls.TextBox txtGPenis;
        protected global::System.Web.UI.WebControls.TextBox txtGPenisDesc;
        protected global::LanraZo.Web.FormInput.FormInputField fldUrethMeat;
        protected global::System.Web.UI.WebControls.TextBox txtUrethMeat;
        protected global::System.Web.UI.WebControls.TextBox txtUrMeatDesc;
        protected global::LanraZo.Web.FormInput.FormInputField fldMaleGenOth;
        protected global::System.Web.UI.WebControls.TextBox txtMaleGenOth;
    }
}
