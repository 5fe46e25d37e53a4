/*
 * Gives controls one shared object for getting web resource URLs and registering script includes,
 * blocks and startup scripts. Each registration first asks ScriptManager.GetCurrent for the
 * control's page: when a ScriptManager is present it registers through ScriptManager's static
 * methods, and otherwise through Page.ClientScript.
 */
using System;
using System.Web.UI;

namespace LanraZo.Web
{
	/// <summary>
	/// Registers client script through the page's ScriptManager when it has one, so that partial
	/// (UpdatePanel) postbacks get it too, and through Page.ClientScript otherwise.
	/// </summary>
	public class ClientScriptProxy
	{
		private static readonly ClientScriptProxy _Current = new ClientScriptProxy();

		public static ClientScriptProxy Current
		{
			get { return _Current; }
		}

		/// <summary>
		/// Accepts a Page itself or any control placed on one; for a control not yet added to a
		/// page this gives null.
		/// </summary>
		private static Page PageOf(Control control)
		{
			return control as Page ?? control.Page;
		}

		public string GetWebResourceUrl(Control control, Type type, string resourceName)
		{
			// Always uses Page.ClientScript, even when a ScriptManager is present, because a
			// resource URL does not depend on how the postback is made.
			return PageOf(control).ClientScript.GetWebResourceUrl(type, resourceName);
		}

		public void RegisterClientScriptInclude(Control control, Type type, string key, string url)
		{
			if (ScriptManager.GetCurrent(PageOf(control)) != null)
				ScriptManager.RegisterClientScriptInclude(control, type, key, url);
			else
				PageOf(control).ClientScript.RegisterClientScriptInclude(type, key, url);
		}

		public void RegisterClientScriptBlock(Control control, Type type, string key, string script, bool addScriptTags)
		{
			if (ScriptManager.GetCurrent(PageOf(control)) != null)
				ScriptManager.RegisterClientScriptBlock(control, type, key, script, addScriptTags);
			else
				PageOf(control).ClientScript.RegisterClientScriptBlock(type, key, script, addScriptTags);
		}

		public void RegisterStartupScript(Control control, Type type, string key, string script, bool addScriptTags)
		{
			if (ScriptManager.GetCurrent(PageOf(control)) != null)
				ScriptManager.RegisterStartupScript(control, type, key, script, addScriptTags);
			else
				PageOf(control).ClientScript.RegisterStartupScript(type, key, script, addScriptTags);
		}
	}
}
