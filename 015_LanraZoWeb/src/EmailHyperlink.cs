/*
 * Shows a hyperlink whose e-mail address is kept as separate local and domain parts in view state.
 * At pre-render it pulls in the shared client script and passes both parts to a client mouse-over
 * function instead of writing the joined address itself.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;

namespace LanraZo.Web
{
	/// <summary>
	/// Accepts mailto address as seperate string parts.
	/// </summary>
	public class EmailHyperlink : HyperLink
	{
		[
		Category("Behavior"),
		Bindable(true),		
		Description("Local part of the email address (i.e. the part before the @)."),
		DefaultValue("")
		]
		public string EmailAddressLocalPart
		{
			get
			{
				// Kept in view state, so the value survives postbacks; an unset value reads as an
				// empty string, not null.
				if (ViewState["EmailAddressLocalPart"] != null)
					return ViewState["EmailAddressLocalPart"].ToString();
				else
					return string.Empty;
			}
			set
			{
				ViewState["EmailAddressLocalPart"] = value;
			}
		}
		[
		Category("Behavior"),
		Bindable(true),		
		Description("Domain part of the email address (i.e. the part after the @)."),
		DefaultValue("")
		]
		public string EmailAddressDomainPart
		{
			get
			{
				if (ViewState["EmailAddressDomainPart"] != null)
					return ViewState["EmailAddressDomainPart"].ToString();
				else
					return string.Empty;
			}
			set
			{
				ViewState["EmailAddressDomainPart"] = value;
			}
		}
		protected override void OnPreRender(EventArgs e)
		{
			// Registering under a fixed key means several of these links on one page include the
			// script once.
			Page.ClientScript.RegisterClientScriptInclude("LanraZo.Web.Common", Page.ClientScript.GetWebResourceUrl(GetType(), "LanraZo.Web.Common.js"));
			// The domain part goes first, then the local part. Each is JavaScript-string-encoded
			// so a quote in either cannot end the single-quoted literal early.
			Attributes["onmouseover"] = "EmailHyperlinkMailOver(this,'" + HttpUtility.JavaScriptStringEncode(EmailAddressDomainPart) + "','" + HttpUtility.JavaScriptStringEncode(EmailAddressLocalPart) + "');";
			Attributes["rel"] = "nofollow";
			base.OnPreRender(e);
		}
	}
}
