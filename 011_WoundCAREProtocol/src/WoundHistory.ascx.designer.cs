namespace WoundCAREProtocol
{
    public partial class WoundHistory
    {
        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;
        protected global::System.Web.UI.WebControls.HiddenField hfToLocalTime;
        protected global::System.Web.UI.WebControls.HiddenField hidlstCurrentMeds;
        protected global::System.Web.UI.WebControls.HiddenField hidlstPertinentHistory;
        protected global::System.Web.UI.WebControls.Panel pnlRead;
        protected global::System.Web.UI.WebControls.Label lblChanges;
        protected global::System.Web.UI.WebControls.Label lblTreatAndResp;
        protected global::System.Web.UI.WebControls.Label lblCurrentMeds;
        protected global::System.Web.UI.WebControls.Label lblCurrentMedsDesc;
        protected global::System.Web.UI.WebControls.Label lblPertinentHistory;
        protected global::System.Web.UI.WebControls.Label lblPertinentHistoryDesc;
        protected global::System.Web.UI.WebControls.Label lblReqOrderChange;
        protected global::System.Web.UI.WebControls.Label lblQA;
        protected global::LanraZo.Web.FormInput.FormInputField fiQA;
        protected global::System.Web.UI.WebControls.TextBox txtQA;
        protected global::System.Web.UI.WebControls.Panel pnlEdit;
        protected global::LanraZo.Web.FormInput.FormInputField fldChanges;
        protected global::System.Web.UI.WebControls.TextBox txtChanges;
        protected global::LanraZo.Web.FormInput.FormInputField fldTreatAndResp;
        protected global::System.Web.UI.WebControls.TextBox txtTreatAndResp;
        protected global::LanraZo.Web.FormInput.FormInputField fldCurrentMeds;
        protected global::System.Web.UI.WebControls.TextBox txtCurrentMeds;
        protected global::System.Web.UI.WebControls.ListBox lstCurrentMeds;
        protected global::System.Web.UI.WebControls.TextBox txtCurrentMedsDesc;
        protected global::LanraZo.Web.FormInput.FormInputField fldPertinentHistory;
        protected global::System.Web.UI.WebControls.TextBox txtPertinentHistory;
        protected global::System.Web.UI.WebControls.ListBox lstPertinentHistory;
        protected global::System.Web.UI.WebControls.TextBox txtPertinentHistoryDesc;
        protected global::LanraZo.Web.FormInput.FormInputField fldReqOrderChange;
        protected global::System.Web.UI.WebControls.TextBox txtReqOrderChange;
    }
}
