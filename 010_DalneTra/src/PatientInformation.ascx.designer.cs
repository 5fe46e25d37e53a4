namespace DalneTra
{

    public partial class PatientInformation
    {
        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;
        protected global::System.Web.UI.WebControls.HiddenField hfToLocalTime;
        protected global::System.Web.UI.WebControls.Panel pnlRead;
        protected global::System.Web.UI.WebControls.Label lblReferredBy;
        protected global::System.Web.UI.WebControls.Label lblReferredByName;
        protected global::System.Web.UI.WebControls.Label lblIncDate;
        protected global::System.Web.UI.WebControls.Label lblTmelstCont;
        protected global::System.Web.UI.WebControls.Label lblDtePrevExm;
        protected global::System.Web.UI.WebControls.Label lblExamLoc;
        protected global::System.Web.UI.WebControls.Label lblLabsTreat;
        protected global::System.Web.UI.WebControls.Label lblMPSAECH;
        protected global::System.Web.UI.WebControls.Label lblToxStep;
        protected global::System.Web.UI.WebControls.Label lblFiled51A;
        protected global::System.Web.UI.WebControls.Label lblDSSOff;
        protected global::System.Web.UI.WebControls.Label lblRptTown;
        protected global::System.Web.UI.WebControls.Label lblRestrain;
        protected global::System.Web.UI.WebControls.Label lblQA;
        protected global::LanraZo.Web.FormInput.FormInputField fiQA;
        protected global::System.Web.UI.WebControls.TextBox txtQA;
        protected global::System.Web.UI.WebControls.Panel pnlEdit;
        protected global::LanraZo.Web.FormInput.FormInputField fldReferredBy;
        protected global::System.Web.UI.WebControls.TextBox txtReferredBy;
        protected global::LanraZo.Web.FormInput.FormInputField fldReferredByName;
        protected global::System.Web.UI.WebControls.TextBox txtReferredByName;
        protected global::LanraZo.Web.FormInput.FormInputField fldIncDate;
        protected global::System.Web.UI.WebControls.TextBox txtIncDate;
        protected global::LanraZo.Web.FormInput.FormInputField fldTmelstCont;
        protected global::System.Web.UI.WebControls.TextBox txtTmelstCont;
        protected global::LanraZo.Web.FormInput.FormInputField fldDtePreVexm;
        protected global::System.Web.UI.WebControls.TextBox txtDtePrevExm;
        protected global::LanraZo.Web.FormInput.FormInputField fldExamLoc;
        protected global::System.Web.UI.WebControls.TextBox txtExamLoc;
        protected global::LanraZo.Web.FormInput.FormInputField fldLabsTreat;
        protected global::System.Web.UI.WebControls.TextBox txtLabsTreat;
        protected global::LanraZo.Web.FormInput.FormInputField fldMPSAECH;
        protected global::System.Web.UI.WebControls.TextBox txtMPSAECH;
        protected global::LanraZo.Web.FormInput.FormInputField fldToxStep;
        protected global::System.Web.UI.WebControls.TextBox txtToxStep;
        protected global::LanraZo.Web.FormInput.FormInputField fldFiled51A;
        protected global::System.Web.UI.WebControls.TextBox txtFiled51A;
        protected global::LanraZo.Web.FormInput.FormInputField fldDSSOff;
        protected global::System.Web.UI.WebControls.TextBox txtDSSOff;
        protected global::LanraZo.Web.FormInput.FormInputField fldRptTown;
        protected global::System.Web.UI.WebControls.TextBox txtRptTown;
        protected global::LanraZo.Web.FormInput.FormInputField fldRestrain;
        protected global::System.Web.UI.WebControls.TextBox txtRestrain;
    }
}
