/*
 * Renders a text box followed by an image button that opens PopupUrl in a centered window.
 * Pre-render finds the enclosing form and registers one shared script function that builds the
 * popup address from the form ID and a field name. Render writes the box, then the button, whose
 * click passes this box's ClientID so the popup page is told which field it serves. Settings are
 * plain fields, not view state.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LanraZo.Web
{
	/// <summary>
	/// Textbox control that contains a button that, when clicked, displays the Url in a popup window.
	/// </summary>
	public class PopupTextBox : TextBox
	{
		private string _PopupUrl;
		private int _PopupWidth;
		private int _PopupHeight;
		private string _ButtonImageUrl;

		[
		Category("Behavior"),
		Bindable(true),		
		Description("Url to display when popup button is clicked."),
		DefaultValue("")
		]
		public string PopupUrl
		{
			get
			{
				return _PopupUrl;
			}
			set
			{
				_PopupUrl = value;
			}
		}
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
		Category("Appearance"),
		Bindable(true),		
		Description("Url of image to display in pupup button."),
		DefaultValue("")
		]
		public string ButtonImageUrl
		{
			get
			{
				return _ButtonImageUrl;
			}
			set
			{
				_ButtonImageUrl = value;
			}
		}
		public PopupTextBox()
		{
			_PopupWidth = _PopupHeight = 400;
		}
		protected override void OnPreRender(EventArgs e)
		{
			Control ctrl = Parent;		
			// Climbs up from the parent until it finds an HtmlForm, so the box must sit inside a
			// server form.
			while (!(ctrl is HtmlForm))
			{
				ctrl = ctrl.Parent;
			}
			StringBuilder script = new StringBuilder();
			script.Append("<script language=\"javascript\">\r\n");
			script.Append("<!--\r\n");
			script.Append("function __doTextBoxPopup( url, field, w, h ) {\r\n");
			script.Append(" var popupWin, left, top;\r\n");
			// Centers the window: a 1280 by 1024 screen and the default 400 by 400 popup give left
			// 440 and top 312.
			script.Append(" left = ((screen.width - w) / 2);\r\n");
			script.Append(" top = ((screen.height - h) /2);\r\n");
			script.Append(" popupWin = window.open(url+'");
			// The popup URL gets formnameSt=<form ID>.<field client ID> appended after a '?'.
			script.Append("?formnameSt=");
			script.Append(ctrl.ID);
			script.Append(".'+ field,'PopupWindow','width='+w+',height='+h+',left='+left+',top='+top);\r\n");
			// When a popup blocker stops window.open, there is no window to focus, so the call
			// throws and the alert explains why.
			script.Append("try {\r\n");
			script.Append(" popupWin.focus();\r\n");
			script.Append("} catch(err) {\r\n");
			script.Append("alert(\"Unable to open popup window. Please configure any popup blocker to allow popups from this site.\");\r\n");
			script.Append("}\r\n");
			// Returning false keeps the image input from submitting the form.
			script.Append("return false;\r\n");
			script.Append("}\r\n-->\r\n</script>");
			// Registering by type and key writes the function once per page, however many boxes
			// there are.
			Page.ClientScript.RegisterClientScriptBlock(GetType(), "__doTextBoxPopup", script.ToString());
			base.OnPreRender(e);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			base.Render (writer);
			writer.Write("&nbsp;<INPUT onclick='return __doTextBoxPopup(\"");
			writer.Write(PopupUrl);
			writer.Write("\",\"");
			writer.Write(ClientID);
			writer.Write("\", ");
			writer.Write(PopupWidth);
			writer.Write(", ");
			writer.Write(PopupHeight);
			writer.Write(")' type=\"image\" src=\"");
			writer.Write(ButtonImageUrl);
			writer.Write("\" align=\"absMiddle\" value=\"...\">");
		}
	}
}
