/*
 * Signs a user in from a user name the hosting environment supplies in a server variable, instead
 * of from a password form. On the first request, Page_Load looks the name up in the Users table;
 * if a match is found, UserAuthenticated stores the login and session values, then GoForeward
 * sends the browser on. If the variable is empty or no user matches, the browser goes to the
 * external AIMS sign-in page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Linq;


namespace SecondOpinion
{
    public partial class SignInAIM : SOBasePage
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                var log = Bus.Log;
                // Stays true unless a matching user is found, so both an empty variable and an
                // unknown name end at the external sign-in page.
                bool redirect = true;
                string userName = Request.ServerVariables["HTTP_RSP_USER_NAME"];
                if (!string.IsNullOrEmpty(userName))
                {
                    using (var scope = new UnitOfWorkScope())
                    {
                        // Exact match on UserName; FirstOrDefault yields null when no row matches.
                        User user = scope.DbContext.Users.Where(u => u.UserName == userName).FirstOrDefault();
                        if (user != null)
                        {
                            log.Info("SignIn through AIMS Success");
                            // Only user and the false fromCookie value are used, so
                            // Session["GotUserPAssword"] ends up true.
                            UserAuthenticated(user,
                                             false,
                                              user.UserName,
                                              user.Password,
                                              false,
                                              false);
                            GoForeward();
                            redirect = false;
                        }
                    }
                }
                if (redirect)
                {
                    log.Info("SignIn through AIMS Failed");
                    string url = Bus.GetAIMsExternalSignInPageURL();
                    log.Info("Redirect to: " + url);
                    // Passing false does not end the response, so the rest of the page lifecycle
                    // still runs after the redirect is set.
                    Page.Response.Redirect(url, false);
                }
            }
        }

        private void GoForeward()
        {
            string roles = null;

            if (roles == null && Page.Request["returnurl"] != null)
            {
                string rawurl = Page.Request.Url.ToString();
                // The target is cut from the raw, undecoded URL, so "...?returnurl=/a.aspx&x=1"
                // gives "/a.aspx&x=1", which is everything after the 10-character "returnurl=".
                int pos = rawurl.IndexOf("returnurl=");
                if (pos > 0)
                {
                    roles = rawurl.Substring(pos + 10);
                    Uri relativeUrl;
                    // Keeps only relative paths and drops any that begin with "//", "\" or "/\",
                    // which a browser can read as another host.
                    if (!Uri.TryCreate(roles, UriKind.Relative, out relativeUrl)
                        || roles.StartsWith("//") || roles.StartsWith("\\") || roles.StartsWith("/\\"))
                        roles = null;
                }
            }

            // A missing or rejected target, or "/review.aspx", becomes "/reviewex2.aspx".
            if (roles == null || roles == "/review.aspx")
                roles = "/reviewex2.aspx";

            // An empty target, as left by a trailing "returnurl=", causes no redirect.
            if (!string.IsNullOrEmpty(roles))
                Page.Response.Redirect(roles, false);
        }

        private void UserAuthenticated(User user, bool fromCookie, string userName, string hashedPassword, bool rememberUser, bool rememberPassword)
        {
            string name = user.FirstName + " " + user.LastName;
            // The display name is "First Last", and the same string is stored in
            // Session["UserName"].
            LanraZo.Web.WebUtil.LoginUserWithRoles(name, user.Roles);

            Page.Session["UserID"] = user.UserID;
            Page.Session["UserName"] = name;
            Page.Session["GotUserPAssword"] = !fromCookie;
        }
    }
}
