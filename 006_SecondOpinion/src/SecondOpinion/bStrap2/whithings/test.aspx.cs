/*
 * Test page for Withings OAuth authorization. The button sends the browser to the authorize
 * endpoint in demo mode. Withings then redirects back here with query parameters, and Page_Load
 * echoes them.
 */
using System;

namespace SecondOpinion.bStrap2.whithings
{
    public partial class Test : System.Web.UI.Page
    {
        public const string ClientID = "YOUR_WITHINGS_CLIENT_ID";
        /// <summary>
        /// OAuth expects this value to match a redirect URI registered for the client.
        /// </summary>
        public const string RedirectURI = "http://203.0.113.10:5011/bstrap2/whithings/test.aspx";

        protected void Page_Load(object sender, EventArgs e)
        {
            // catch redirect from withings with auth code
            if (Request.QueryString.HasKeys())
            {
                var qs = Request.QueryString;
                foreach (string key in qs.AllKeys)
                {
                    string value = qs[key];
                    // Keys and values are HTML-encoded so returned text is shown as text, not
                    // rendered as markup.
                    Response.Write($"Key: {Server.HtmlEncode(key)}<br/>Value: {Server.HtmlEncode(value)}");
                }
            }
        }

        protected void btnTestAuth_Click(object sender, EventArgs e)
        {
            string authUrl =
                $"https://account.withings.com/oauth2_user/authorize2?response_type=code&mode=demo&client_id={ClientID}&scope=user.info,user.metrics,user.activity&redirect_uri={RedirectURI}&state=1";
            // Response.Redirect ends the current response and sends the browser to the authorize
            // URL.
            Response.Redirect(authUrl);
        }
    }
}
