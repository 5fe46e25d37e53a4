/*
 * Turns a hyperlink into a popup opener. At pre-render it includes the shared client script and
 * sets onclick to return PopupHyperlinkClick, called with the resolved URL, the size, the modal
 * flag and an options string. Size and flags are plain fields, defaulting to 400 by 400 with every
 * flag off, so they are not kept across postbacks.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web.UI.WebControls;

namespace LanraZo.Web
{
	/// <summary>
	/// PopupHyperLink control that opens a popup window when the hyperlink is clicked.
	/// </summary>
	public class PopupHyperLink : HyperLink
	{
		private int _PopupWidth;
		private int _PopupHeight;
		private bool _Modal;
		private bool _Resizable;
		private bool _Scrollbars;

		[
		Category("Behavior"),
		Bindable(true),		
		Description("Width of popup window."),
		DefaultValue("")
		]
		public int PopupWidth
		{
			get
			{
				return _PopupWidth;
			}
			set
			{
				_PopupWidth = value;
			}
		}
		[
		Category("Behavior"),
		Bindable(true),		
		Description("Height of popup window."),
		DefaultValue("")
		]
		public int PopupHeight
		{
			get
			{
				return _PopupHeight;
			}
			set
			{
				_PopupHeight = value;
			}
		}
		[
		Category("Behavior"),
		Bindable(true),		
		Description("Popup window is modal."),
		DefaultValue(false)
		]
		public bool PopupModal 
		{
			get { return _Modal; }
			set { _Modal = value; }
		}
		[
		Category("Behavior"),
		Bindable(true),		
		Description("Popup window is resizable."),
		DefaultValue(false)
		]
		public bool PopupResizable
		{
			get { return _Resizable; }
			set { _Resizable = value; }
		}
		[
		Category("Behavior"),
		Bindable(true),		
		Description("Popup window has scrollbars when necessary."),
		DefaultValue(false)
		]
		public bool PopupScrollbars
		{
			get { return _Scrollbars; }
			set { _Scrollbars = value; }
		}
		public PopupHyperLink()
		{
			_PopupWidth = _PopupHeight = 400;
			_Modal = false;
			_Resizable = false;
			_Scrollbars = false;
		}
		protected override void OnPreRender(System.EventArgs e)
		{
			Page.ClientScript.RegisterClientScriptInclude("LanraZo.Web.Common", Page.ClientScript.GetWebResourceUrl(GetType(), "LanraZo.Web.Common.js"));
			StringBuilder script = new StringBuilder();
			script.Append("return PopupHyperlinkClick(\"");
			// ResolveUrl turns an app-relative ~/ path into one the browser can use; the result is
			// placed inside double quotes without escaping.
			script.Append(ResolveUrl(NavigateUrl));
			script.Append("\", ");
			script.Append(_PopupWidth);
			script.Append(", ");
			script.Append(_PopupHeight);
			script.Append(", ");
			script.Append(_Modal ? "true" : "false");
			// Each option begins with a comma, so the string is empty when both flags are off.
			// With only scrollbars on, ~/a.aspx in an application at /app gives return
			// PopupHyperlinkClick("/app/a.aspx", 400, 400, false,",scrollbars=yes").
			script.Append(",\"");

			StringBuilder options = new StringBuilder();
			if (_Resizable)
			{
				options.Append(",resizable=yes");
			}
			if (_Scrollbars)
			{
				options.Append(",scrollbars=yes");
			}
			script.Append(options.ToString());
			script.Append("\")");

			// An onclick handler that returns false cancels the link's own navigation, so the
			// client function's result decides whether the plain link is followed.
			Attributes.Add("onclick", script.ToString());
			base.OnPreRender (e);
		}
	}
}
