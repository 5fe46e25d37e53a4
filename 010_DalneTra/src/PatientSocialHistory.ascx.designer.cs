namespace DalneTra
{
    public partial class PatientSocialHistory
    {
        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;
        protected global::System.Web.UI.WebControls.HiddenField hfToLocalTime;
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected global::System.Web.UI.WebControls.HiddenField hidLAPLAH;
        protected global::System.Web.UI.WebControls.Panel pnlRead;
        protected global::System.Web.UI.WebControls.Label lblRespAddr;
        protected global::System.Web.UI.WebControls.Label lblQA;
        protected global::LanraZo.Web.FormInput.FormInputField fiQA;
        protected global::System.Web.UI.WebControls.TextBox txtQA;
        protected global::System.Web.UI.WebControls.Panel pnlEdit;
        protected global::LanraZo.Web.FormInput.FormInputField fldRespAddr;
        protected global::System.Web.UI.WebControls.TextBox txtRespAddr;
        protected global::LanraZo.Web.FormInput.FormInputField fldHome1N1;
    }
}
