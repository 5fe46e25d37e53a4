using System;
using System.Web;

namespace SecondOpinion
{
    public partial class VSeeFrame : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.VSeeLink.Text = "Start Video:";
            // The username is escaped for the single-quoted script string and then percent-encoded,
            // since the browser percent-decodes the script URL, so quotes in the query
            // cannot end that string early.
            this.VSeeLink.NavigateUrl = "javascript:OpenWin('vsee:" + Uri.EscapeDataString(HttpUtility.JavaScriptStringEncode(Request.QueryString["username"])) + "');";
            this.lblName.Text = " " + HttpUtility.HtmlEncode(Request.QueryString["firstname"]) + " " + HttpUtility.HtmlEncode(Request.QueryString["lastname"]) + " ";
        }
    }
}
