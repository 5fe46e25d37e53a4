namespace DalneTra
{
    public partial class ChildIntervw
    {
        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;

        protected global::System.Web.UI.WebControls.HiddenField hfToLocalTime;

        protected global::System.Web.UI.WebControls.HiddenField hidlstMedInfDisc;

        protected global::System.Web.UI.WebControls.Panel pnlRead;

        protected global::System.Web.UI.WebControls.Label lblMedInfDisc;

        protected global::System.Web.UI.WebControls.Label lblMedInfDesc;

        protected global::System.Web.UI.WebControls.Label lblMedInfChild;

        protected global::System.Web.UI.WebControls.Label lblInfChDSANE;

        protected global::System.Web.UI.WebControls.Label lblQA;

        protected global::LanraZo.Web.FormInput.FormInputField fiQA;

        protected global::System.Web.UI.WebControls.TextBox txtQA;

        protected global::System.Web.UI.WebControls.Panel pnlEdit;

        protected global::LanraZo.Web.FormInput.FormInputField fldMedInfDisc;

        protected global::System.Web.UI.WebControls.TextBox txtMedInfDisc;

        protected global::System.Web.UI.WebControls.ListBox lstMedInfDisc;

        protected global::System.Web.UI.WebControls.TextBox txtMedInfDesc;

        protected global::LanraZo.Web.FormInput.FormInputField fldMedInfChild;

        protected global::System.Web.UI.WebControls.TextBox txtMedInfChild;

        protected global::LanraZo.Web.FormInput.FormInputField fldInfChDSANE;

        protected global::System.Web.UI.WebControls.TextBox txtInfChDSANE;
    }
}
