/*
 * Button whose click first calls the client function ConfirmButtonClick from the shared script
 * with the configured text; onclick returns that result, so false cancels the submit.
 */
using System.ComponentModel;
using System.Web; 
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanraZo.Web {
	public class ConfirmButton : Button {
		#region public string ConfirmText { get; set; }
		private string _ConfirmText;
		[Category("Behavior")]
		[Description("Text to display in confirmation whenever the button is clicked.")]
		[DefaultValue("")]
		[Bindable(true)]
		public string ConfirmText { 
			get {
				return _ConfirmText;
			} set {
				_ConfirmText = value;
			}
		}
		#endregion

		protected override void OnPreRender(System.EventArgs e) {
			Page.ClientScript.RegisterClientScriptInclude("LanraZo.Web.Common", Page.ClientScript.GetWebResourceUrl(this.GetType(), "LanraZo.Web.Common.js"));
			// JavaScriptStringEncode escapes quotes so the text stays inside the single-quoted
			// literal; this assignment replaces any earlier onclick attribute.
			Attributes["onclick"] = "return ConfirmButtonClick(this, '" + HttpUtility.JavaScriptStringEncode(_ConfirmText) + "');";
			base.OnPreRender(e);
		}

	}
}
