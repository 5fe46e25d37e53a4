namespace DalneTra
{
    public partial class CapturedImages
    {
        protected global::System.Web.UI.WebControls.Panel pnlRead;
        protected global::System.Web.UI.WebControls.Label lblQA;
        protected global::LanraZo.Web.FormInput.FormInputField fiQA;
        protected global::System.Web.UI.WebControls.TextBox txtQA;
    }
}
