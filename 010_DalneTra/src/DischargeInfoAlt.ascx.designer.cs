namespace DalneTra
{
	public partial class DischargeInfoAlt
	{
		protected global::System.Web.UI.WebControls.HiddenField hfDateFormat;
		protected global::System.Web.UI.WebControls.HiddenField hfToLocalTime;
		protected global::System.Web.UI.WebControls.Panel pnlRead;
		protected global::System.Web.UI.WebControls.Label lblDiscInfoAlt;
		protected global::System.Web.UI.WebControls.Label lblQA;
		protected global::LanraZo.Web.FormInput.FormInputField fiQA;
		protected global::System.Web.UI.WebControls.TextBox txtQA;
		protected global::System.Web.UI.WebControls.Panel pnlEdit;
		protected global::System.Web.UI.WebControls.Label lblScaleDiscInfoAlt;
		protected global::LanraZo.Web.FormInput.FormInputField fldDiscInfoAltBody;
		protected global::System.Web.UI.WebControls.TextBox txtDiscInfoAltBody;
		protected global::AjaxControlToolkit.HtmlEditorExtender HEDiscInfoAltBody;
		protected global::System.Web.UI.HtmlControls.HtmlAnchor hrefDiscInfoAltSelectFromTemplates;
		protected global::System.Web.UI.HtmlControls.HtmlAnchor hrefDiscInfoAltSaveTemplate;
	}
}
