/*
 * Shows its Text in a browser alert. Render writes nothing; pre-render escapes the text for a
 * double-quoted script string and registers it as a startup script. View state is not loaded, so
 * the text is not carried over from an earlier request.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanraZo.Web
{
	/// <summary>
	/// MessageBox control contains a simple JavaScript alert box when the Text attribute has a value.
	/// </summary>
	public class MessageBox : Literal
	{
		private ClientScriptProxy _ClientScriptProxy;

		protected override void OnInit(EventArgs e)
		{
			_ClientScriptProxy = ClientScriptProxy.Current;
			base.OnInit(e);
		}
		protected override void Render(HtmlTextWriter output)
		{
		}
		protected override void  OnPreRender(EventArgs e)
		{
			if (Text != null && Text.Length > 0)
			{
				string script = EncodeScriptString(Text);
				// A fixed key with this type lets only one message box alert register per page.
				_ClientScriptProxy.RegisterStartupScript(this, GetType(), "__showMsgBox", 
					"alert(\"" + script + "\");", true);
			}
		}
		private static string EncodeScriptString(string value)
		{
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value.Replace("\r\n", "\n"))
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '"': sb.Append("\\\""); break;
					case '\n': sb.Append("\\n"); break;
					default:
						if (c < ' ' || c == '<' || c == '>' || c == '&' || c == '\'' || c == '\u2028' || c == '\u2029')
							sb.Append("\\u").Append(((int)c).ToString("x4"));
						else
							sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}
		protected override void LoadViewState(object savedState)
		{
			// Do not load our viewstate.
		}	
	}
}
