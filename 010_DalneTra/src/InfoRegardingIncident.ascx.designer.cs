namespace DalneTra
{
    public partial class InfoRegardingIncident
    {
        protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;
        protected global::System.Web.UI.WebControls.HiddenField hfToLocalTime;
        protected global::System.Web.UI.WebControls.Panel pnlRead;
        protected global::System.Web.UI.WebControls.Label lblSrcInfo;
        protected global::System.Web.UI.WebControls.Label lblIntUsed;
        protected global::System.Web.UI.WebControls.Label lblIntName;
        protected global::System.Web.UI.WebControls.Label lblIntLang;
        protected global::System.Web.UI.WebControls.Label lblPerpName;
        protected global::System.Web.UI.WebControls.Label lblPerpAge;
        protected global::System.Web.UI.WebControls.Label lblPerpRel;
        protected global::System.Web.UI.WebControls.Label lblIncident;
        protected global::System.Web.UI.WebControls.Label lblQA;
        protected global::LanraZo.Web.FormInput.FormInputField fiQA;
        protected global::System.Web.UI.WebControls.TextBox txtQA;
        protected global::System.Web.UI.WebControls.Panel pnlEdit;
        protected global::LanraZo.Web.FormInput.FormInputField fldSrcInfo;
        protected global::System.Web.UI.WebControls.TextBox txtSrcInfo;
        protected global::LanraZo.Web.FormInput.FormInputField fldIntUsed;
        protected global::System.Web.UI.WebControls.TextBox txtIntUsed;
        protected global::LanraZo.Web.FormInput.FormInputField fldIntName;
        protected global::System.Web.UI.WebControls.TextBox txtIntName;
        protected global::LanraZo.Web.FormInput.FormInputField fldIntLang;
        protected global::System.Web.UI.WebControls.TextBox txtIntLang;
        protected global::LanraZo.Web.FormInput.FormInputField fldPerpName;
        protected global::System.Web.UI.WebControls.TextBox txtPerpName;
        protected global::LanraZo.Web.FormInput.FormInputField fldPerpRel;
        protected global::System.Web.UI.WebControls.TextBox txtPerpRel;
        protected global::LanraZo.Web.FormInput.FormInputField fldPerpAge;
        protected global::System.Web.UI.WebControls.TextBox txtPerpAge;
        protected global::LanraZo.Web.FormInput.FormInputField fldIncident;
        protected global::System.Web.UI.WebControls.TextBox txtIncident;
    }
}
