namespace DalneTra
{
	public partial class SelTemplateControl
	{
		protected global::System.Web.UI.HtmlControls.HtmlAnchor hrefSelectFromTemplates;
		protected global::System.Web.UI.HtmlControls.HtmlAnchor hrefSaveTemplate;
	}
}
