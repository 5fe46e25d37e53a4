/*
 * Image button that swaps its picture on mouse hover and shows a separate image while disabled.
 * Both extra URLs are stored in ViewState and default to empty. At render time the mouse handlers
 * are added, and ImageUrl is swapped only around the base render call.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanraZo.Web {
	[DefaultProperty("Text")]
	[ToolboxData("<{0}:RolloverImageButton runat=server></{0}:RolloverImageButton>")]
	public class RolloverImageButton : ImageButton {
		#region public string RolloverImageUrl { get; set; }
		[Bindable(true)]
		[Category("Appearance")]
		[Description("Image to use when the mouse is on the button.")]
		[DefaultValue("")]
		[Localizable(true)]
		public string RolloverImageUrl {
			get {
				if (ViewState["RolloverImageUrl"] == null) {
					return string.Empty;
				} else {
					return ViewState["RolloverImageUrl"].ToString();
				}
			} set {
				ViewState["RolloverImageUrl"] = value;
			}
		}
		#endregion
		#region public string DisabledImageUrl { get; set; }
		[Bindable(true)]
		[Category("Appearance")]
		[Description("Image to use when the button is disabled.")]
		[DefaultValue("")]
		[Localizable(true)]
		public string DisabledImageUrl {
			get {
				if (ViewState["DisabledImageUrl"] == null) {
					return string.Empty;
				} else {
					return ViewState["DisabledImageUrl"].ToString();
				}
			} set {
				ViewState["DisabledImageUrl"] = value;
			}
		}
		#endregion

		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			if (!string.IsNullOrEmpty(RolloverImageUrl)) {
				// Without a rollover URL no onmouseover is written, but onmouseout still resets
				// the image to the normal one.
				writer.AddAttribute("onmouseover", "this.src='" + ResolveClientUrl(RolloverImageUrl) + "'");
			}
			writer.AddAttribute("onmouseout", "this.src='" + ResolveClientUrl(ImageUrl) + "'");
			//Set up disabled image and save normal image to local variable
			string normalImage = null;
			if (!Enabled) {
				// The normal URL is kept so that the base class renders src from the disabled URL,
				// and ImageUrl can then be restored, leaving the control's setting unchanged after
				// rendering.
				normalImage = ImageUrl;
				ImageUrl = DisabledImageUrl;
			}
			//Run standard code
			base.AddAttributesToRender(writer);
			//Set image back to normal
			if (!Enabled) {
				ImageUrl = normalImage;
			}
		}
	}
}
