/*
 * Renders a Panel whose size is adjusted in the browser by turning four ViewState-backed settings
 * into script in OnPreRender. First it registers a shared include. Next it registers a per-control
 * function, Resize plus the ClientID, that passes the ID, both flags and both paddings to
 * AutoResize. Last it registers a startup script that calls that function once and hooks it to
 * window onresize. Every script key carries the ClientID, so each instance on a page gets its own
 * function.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanraZo.Web {
	[DefaultProperty("Text")]
	[ToolboxData("<{0}:AutoSizingDiv runat=server></{0}:AutoSizingDiv>")]
	public class AutoSizingDiv : Panel {
		#region public bool AutoResizeWidth { get; set; }
		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue(false)]
		[Description("The width is resized automatically as the screen width changes.")]
		public bool AutoResizeWidth {
			get {
				// An unset key means the flag was never assigned, so false is returned; a stored
				// value is unboxed straight to bool.
				if (ViewState["AutoResizeWidth"] != null) {
					return (bool)ViewState["AutoResizeWidth"];
				} else {
					return false;
				}
			} set {
				ViewState["AutoResizeWidth"] = value;
			}
		}
		#endregion
		#region public bool AutoResizeHeight { get; set; }
		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue(false)]
		[Description("The height is resized automatically as the screen height changes.")]
		public bool AutoResizeHeight {
			get {
				if (ViewState["AutoResizeHeight"] != null) {
					return (bool)ViewState["AutoResizeHeight"];
				} else {
					return false;
				}
			} set {
				ViewState["AutoResizeHeight"] = value;
			}
		}
		#endregion
		#region public int HeightPadding { get; set; }
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue("")]
		[Description("Number of pixels subtracted from the height adjustment.")]
		public int HeightPadding {
			get {
				if (ViewState["HeightPadding"] != null) {
					// Unset yields 0; Convert.ToInt32 accepts whatever numeric type was stored
					// rather than requiring an exact unboxing.
					return Convert.ToInt32(ViewState["HeightPadding"]);
				} else {
					return 0;
				}
			} set {
				ViewState["HeightPadding"] = value;
			}
		}
		#endregion
		#region public int WidthPadding { get; set; }
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue("")]
		[Description("Number of pixels subtracted from the width adjustment.")]
		public int WidthPadding {
			get {
				if (ViewState["WidthPadding"] != null) {
					return Convert.ToInt32(ViewState["WidthPadding"]);
				} else {
					return 0;
				}
			} set {
				ViewState["WidthPadding"] = value;
			}
		}
		#endregion
		protected override void OnPreRender(System.EventArgs e) {
			Page.ClientScript.RegisterClientScriptInclude("LanraZo.Web.Common", Page.ClientScript.GetWebResourceUrl(this.GetType(), "LanraZo.Web.Common.js"));
			// For ClientID MainDiv, width on, height off and paddings 10 and 0, this builds
			// function ResizeMainDiv() that calls AutoResize('MainDiv',true,false,10,0).
			string FunctionVariable = "function Resize" + ClientID + "() {\r\nAutoResize('" + ClientID + "'," + (AutoResizeWidth ? "true" : "false") + "," + (AutoResizeHeight ? "true" : "false") + "," + WidthPadding + "," + HeightPadding + "); }\r\n";
			Page.ClientScript.RegisterClientScriptBlock(GetType(), "Resize" + ClientID, FunctionVariable, true);
			StringBuilder sb = new StringBuilder();
			sb.Append("<script type=\"text/javascript\">\r\n");
			sb.Append("Resize");
			sb.Append(ClientID);
			sb.Append("();\r\n");
			sb.Append("window.attachEvent('onresize',Resize");
			sb.Append(ClientID);
			sb.Append(")");
			sb.Append(";\r\n");
			sb.Append("</script>");
			// The block carries its own script tags, so it is registered without asking for them;
			// as a startup script it is emitted after the div's markup.
			Page.ClientScript.RegisterStartupScript(GetType(), "Load" + ClientID, sb.ToString());
			base.OnPreRender(e);
		}
	}
}
