using System.Web.UI.WebControls;

namespace LanraZo.Web
{
	/// <summary>
	/// Menu control whose MenuSections read their CSS class names from it.
	/// </summary>
	public class DynamicMenu : WebControl
	{
		public string SectionCssClass { get; set; } = string.Empty;
		public string MenuTextCssClass { get; set; } = string.Empty;
		public string MenuCommandNormalCssClass { get; set; } = string.Empty;
		public string MenuCommandHoverCssClass { get; set; } = string.Empty;
	}
}
