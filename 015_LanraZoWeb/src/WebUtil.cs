/*
 * Static helpers for ASP.NET pages: selecting list items, HTML-encoding data and text, building
 * query strings, registering client scripts, summarising request errors, and handling
 * forms-authentication and remember-me cookies. The request-bound helpers read
 * HttpContext.Current, so they work only during a request. LoginUserWithRoles and
 * RetrieveLoggedInUserRoles share one format. Roles are comma-joined into the ticket's UserData
 * when it is issued and split back into a principal on later requests. The three login-cookie
 * methods share names built from an application name followed by the two constants.
 */
namespace LanraZo.Web
{
    using System;
    using System.Net;
    using System.Web;
    using System.Web.Security;
    using System.IO;
    using System.Data;
    using System.Text;
    using System.Security.Principal;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.Configuration;

    public class WebUtil
    {
        // Log in cookies
        private const string UserNameCookie = "UserName";          // UserName
        /// <summary>
        /// Each name is prefixed with the caller's appName, so appName "Shop" gives the cookies
        /// "ShopUserName" and "ShopUserPassword".
        /// </summary>
        private const string PasswordCookie = "UserPassword";      // Hashed password

        /// <summary>
        /// Private constructor; the class is used only through its static members.
        /// </summary>
        private WebUtil() { }

        /// <summary>
        /// A null or empty value leaves the selection untouched. Otherwise the list is cleared
        /// first, so a value that matches no item leaves nothing selected. FindByValue takes the
        /// first match.
        /// </summary>
        public static void SelectListItemByValue(ListControl list, string value)
        {
            if (!System.String.IsNullOrEmpty(value))
            {
                list.ClearSelection();
                ListItem li = list.Items.FindByValue(value);
                if (li != null)
                {
                    li.Selected = true;
                }
            }
        }

        /// <summary>
        /// Unlike the two-argument overloads, this clears the selection before any test, so two
        /// empty arguments leave nothing selected. With both given, an item must match both its
        /// text and its value. With only one given, that field alone decides.
        /// </summary>
        public static void SelectListItemByValue(ListControl list, string text, string value)
        {
            list.ClearSelection();

            ListItem li = null;
            bool hasText = !string.IsNullOrEmpty(text);
            bool hasValue = !string.IsNullOrEmpty(value);

            if (hasText && hasValue)
            {
                foreach (ListItem li1 in list.Items)
                {
                    if (li1.Text == text && li1.Value == value)
                    {
                        li = li1;
                        break;
                    }
                }
            }
            else if (hasText)
            {
                li = list.Items.FindByText(text);
            }
            else if (hasValue)
            {
                li = list.Items.FindByValue(value);
            }

            if (li != null)
            {
                li.Selected = true;
            }
        }
        /// <summary>
        /// Same rules as the value overload, matched on item text.
        /// </summary>
        public static void SelectListItemByText(ListControl list, string text)
        {
            if (!System.String.IsNullOrEmpty(text))
            {
                list.ClearSelection();
                ListItem li = list.Items.FindByText(text);
                if (li != null)
                {
                    li.Selected = true;
                }
            }
        }
        /// <summary>
        /// When no item has the text, a new selected item is appended. A null value builds the item
        /// from the text alone, so its value reads back as the text. An empty string stays an empty
        /// value.
        /// </summary>
        public static void SelectListItemByText(ListControl list, string text, string value)
        {
            if (!System.String.IsNullOrEmpty(text))
            {
                list.ClearSelection();
                ListItem li = list.Items.FindByText(text);
                if (li != null)
                {
                    li.Selected = true;
                }
                else
                {
                    li = ((value == null) ?
                        new ListItem(text) :
                        new ListItem(text, value));
                    li.Selected = true;
                    list.Items.Add(li);
                }
            }
        }
        /// <summary>
        /// Replaces each cell of the named column in place with its HTML-encoded string, and null
        /// cells become empty strings. Any failure, such as a column name the table lacks, is
        /// swallowed, and rows already processed stay encoded.
        /// </summary>
        public static void HtmlEncodeColumn(DataTable table, string column)
        {
            // Convert all user content to HTML-encoded before display.
            try
            {
                if (table.Rows.Count > 0)
                {
                    int columnIndex = table.Columns[column].Ordinal;
                    foreach (DataRow r in table.Rows)
                    {
                        r[columnIndex] = HttpContext.Current.Server.HtmlEncode(r[columnIndex].ToString());
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Only the first table of the set is processed; a set with no tables is left alone.
        /// </summary>
        public static void HtmlEncodeColumn(DataSet data, string column)
        {
            // Convert all user content to HTML-encoded before display.
            if (data.Tables.Count > 0)
            {
                HtmlEncodeColumn(data.Tables[0], column);
            }
        }
        /// <summary>
        /// Null or empty values add nothing, and names and values are appended without URL
        /// encoding. On an empty builder, ("id","5") then ("q","x") yields "id=5&amp;q=x".
        /// </summary>
        public static void AppendUrlParam(StringBuilder parameters, string name, string value)
        {
            if( value != null && value.Length > 0 )
            {
                if( parameters.Length > 0 )
                {
                    parameters.Append("&");
                }
                parameters.Append(name);
                parameters.Append("=");
                parameters.Append(value);
            }
        }

        /// <summary>
        /// Keeps the element named objectId offsetY pixels below the top of the visible area.
        /// beginScroller picks property names per browser, and positionScroller evaluates them and
        /// reschedules itself every 10 ms. objectId is inserted into script code that is evaluated;
        /// it is not looked up by id.
        /// </summary>
        public static void CreatePageScrollingObject (System.Web.UI.Page page, string objectId, int offsetY)
        {
            StringBuilder block = new StringBuilder();
            
            block.Append("<SCRIPT LANGUAGE=\"javascript\">\r\n<!--\r\n");
            block.Append("var v,Ds,sD,y;\r\n");
            block.Append("function beginScroller() {\r\n");
            block.Append("  if (navigator.appName == \"Netscape\") {\r\n");
            block.Append("    v=\".top=\";\r\n");
            block.Append("    dS=\"document.\";\r\n");
            block.Append("    sD=\"\";\r\n");
            block.Append("    y=\"window.pageYOffset\";\r\n");
            block.Append("  }\r\n");
            block.Append("  else {\r\n");
            block.Append("    v=\".pixelTop=\";\r\n");
            block.Append("    dS=\"\";\r\n");
            block.Append("    sD=\".style\";\r\n");
            block.Append("    y=\"document.body.scrollTop\";\r\n");
            block.Append("  }\r\n");
            block.Append("  positionScroller();\r\n");
            block.Append("}\r\n");
            
            block.Append("function positionScroller() {\r\n");
            block.Append("  object=\""); block.Append(objectId); block.Append("\";\r\n");
            block.Append("  yy=eval(y) + "); block.Append(offsetY); block.Append(";\r\n");
            block.Append("  eval(dS+object+sD+v+yy);\r\n");
            block.Append("  setTimeout(\"positionScroller()\",10);\r\n");
            block.Append("}\r\n");

            block.Append("// -->\r\n</script>\r\n");

            // Activate the code above with:
            page.ClientScript.RegisterClientScriptBlock( page.GetType(), "beginScroller", block.ToString());
            // Both registrations use fixed keys, so a second call on the same page adds nothing,
            // and the first objectId and offset stay in effect.
            page.ClientScript.RegisterStartupScript( page.GetType(), "scrollerActivate",  "<script language=\"javascript\">beginScroller()</script>");
        }
        
        /// <summary>
        /// Both overloads register under the key "Focus", so only the first focus request on a page
        /// takes effect. The script runs at page start-up and skips an element that is not found.
        /// </summary>
        public static void SetFocusControl(System.Web.UI.Page page, System.Web.UI.Control focusControl)
        {
            string startupScript = 
                "<script language=\"javascript\">\r\n<!--\r\n" +
                "  var control = document.getElementById(\"" + focusControl.ClientID + "\");\r\n" +
                "  if( control != null ) control.focus();\r\n" +
                "// -->\r\n</script>\r\n";
                page.ClientScript.RegisterStartupScript( page.GetType(), "Focus", startupScript);
        }

        /// <summary>
        /// Takes the client-side element id directly instead of reading a control's ClientID.
        /// </summary>
        public static void SetFocusControl(System.Web.UI.Page page, string focusControl)
        {
            string startupScript = 
                "<script language=\"javascript\">\r\n<!--\r\n" +
                "  var control = document.getElementById(\"" + focusControl + "\");\r\n" +
                "  if( control != null ) control.focus();\r\n" +
                "// -->\r\n</script>\r\n";
                page.ClientScript.RegisterStartupScript( page.GetType(), "Focus", startupScript);
        }

        /// <summary>
        /// Builds a plain-text report with the given message, a user name, the session id and the
        /// names of posted form fields. An explicit userName wins over the authenticated identity;
        /// with neither, no user line is written. Field values are not written, and __VIEWSTATE is
        /// left out.
        /// </summary>
        public static string GetAppErrorAsString(string exceptionMessage, string userName)
        {
            StringBuilder summary = new StringBuilder();

            // Get the summarized exception.
            HttpContext	context = HttpContext.Current;
            HttpRequest	request = context.Request;
            System.Web.SessionState.HttpSessionState session = context.Session;
            Exception	ex = context.Server.GetLastError();

            summary.AppendFormat( "UNHANDLED Exception:\r\n{0}\r\n", exceptionMessage);

            // Write what's in the request so we know what caused the error.
            if( !String.IsNullOrEmpty(userName) )
            {
                summary.Append( "User Name: " + userName + "\r\n");
            }
            else if( context.User.Identity.IsAuthenticated )
            {
                summary.Append( "User Name: " + context.User.Identity.Name + "\r\n");
            }
            summary.Append( "SessionID: " + session.SessionID + "\r\n");

            StringBuilder formKeys = new StringBuilder();
            foreach(string key in request.Form.AllKeys)
            {
                if( key != "__VIEWSTATE" )
                {
                    formKeys.AppendFormat("   {0} = (not logged)\r\n", key);
                }
            }
            if( formKeys.Length > 0 )
            {
                summary.Append( "Form Data:\r\n" );
                summary.Append( formKeys );
            }
            else
            {
                summary.Append( "Form Data: " + "None" + "\r\n");
            }
            
            return summary.ToString();
        }

        /// <summary>
        /// Recurses into InnerException before writing the current level, so the innermost
        /// exception comes first. For an outer exception wrapping one inner, the output is the
        /// inner "[Type: message]" line and trace, then the same for the outer. Trace lines lose
        /// their "at" word.
        /// </summary>
        static string GetExceptionMessage(Exception ex)
        {
            StringBuilder msg = new StringBuilder();

            // Iterate through the full exception list
            if( ex.InnerException != null )
            {
                msg.Append(GetExceptionMessage(ex.InnerException));
            }

            msg.Append("[");
            msg.Append(ex.GetType().Name);
            msg.Append(": ");
            if( ex.Message != null )
            {
                msg.Append(ex.Message);
            }
            msg.Append("]\r\n");
            if( ex.StackTrace != null )
            {
                msg.Append(ex.StackTrace.Replace("   at ", "   "));
            }
            msg.Append("\r\n\r\n");

            return msg.ToString();
        }

        /// <summary>
        /// Summarises the exception with the request path, query string, posted field names and
        /// user agent. Returns an empty string if anything here throws.
        /// </summary>
        public static string GetAppErrorAsString(Exception exception)
        {
            try
            {
                // Get the summarized exception.
                HttpContext	context = HttpContext.Current;
                HttpRequest	request = context.Request;
                System.Web.SessionState.HttpSessionState session = context.Session;

                string exceptionText = GetExceptionMessage(exception);

                // The marker is searched for across the whole chain. Position 0 cannot hold it,
                // because the text always starts with "[", so > 0 acts as a contains test.
                if( exceptionText.IndexOf("Invalid_Viewstate_Client_Disconnected") > 0 )
                {
                    // This exception is occurring frequently and in the aggregate probably
                    // represents a hacking attempt, but in the mean time the app is recovering.
                    return string.Empty;
                }

                StringBuilder summary = new StringBuilder();
                summary.Append(exception.Message);
                summary.Append("\r\nPath: ");
                summary.Append(request.Path);
                summary.Append("\r\nQuerystring: ");
                summary.Append(request.QueryString.ToString());

                StringBuilder postBody = new StringBuilder();
                foreach(string key in request.Form.AllKeys)
                {
                    // Names starting with two underscores, the ASP.NET hidden fields such as
                    // __VIEWSTATE and __EVENTVALIDATION, are skipped. Other names are listed
                    // without their values.
                    if( !key.StartsWith("__") ) 
                    {
                        postBody.AppendFormat("\r\n   {0} = (not logged)", key);
                    }
                }
                if( postBody.Length > 0 )
                {
                    summary.Append("\r\nForm Data:");
                    summary.Append(postBody);
                }
                else
                {
                    summary.Append("\r\nForm Data: None");
                }
   
                summary.Append("\r\nUserAgent: ");
                summary.Append(request.UserAgent);

                return summary.ToString();
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// A timeout of 0 means the configured forms timeout is used, and the ticket is not
        /// persistent.
        /// </summary>
        public static void LoginUserWithRoles(string login, string roles)
        {
            LoginUserWithRoles( login, roles, 0, false);
        }
        public static void LoginUserWithRoles(string login, string roles, double timoutMinutes)
        {
            LoginUserWithRoles( login, roles, timoutMinutes, false);
        }
        /// <summary>
        /// Issues a forms-authentication cookie by hand, with the roles string stored as the
        /// ticket's UserData for RetrieveLoggedInUserRoles to split later. The ticket runs from now
        /// for timoutMinutes. A value of 0 is replaced by the forms timeout from configuration.
        /// </summary>
        public static void LoginUserWithRoles(string login, string roles, double timoutMinutes, bool persistent)
        {
            if( timoutMinutes == 0 )
            {
                System.Web.Configuration.AuthenticationSection authSection =
                    (System.Web.Configuration.AuthenticationSection)WebConfigurationManager.GetSection("system.web/authentication");
                timoutMinutes = authSection.Forms.Timeout.TotalMinutes;
            }

            HttpContext context = HttpContext.Current;

            // Manual login, must do this "manually"
            FormsAuthentication.Initialize();
            FormsAuthenticationTicket ticket = 
                new FormsAuthenticationTicket(1, login, DateTime.Now, DateTime.Now.AddMinutes(timoutMinutes), persistent, roles, FormsAuthentication.FormsCookiePath);

            string encryptedTicket = FormsAuthentication.Encrypt(ticket);
            HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, encryptedTicket);
            cookie.HttpOnly = true;
            cookie.Secure = FormsAuthentication.RequireSSL;
            // Only a persistent ticket gives the cookie an expiry; otherwise it lasts for the
            // browser session.
            if( ticket.IsPersistent )
            {
                cookie.Expires = ticket.Expiration;
            }

            // The session timeout set next is rounded to whole minutes by Convert.ToInt32, which
            // rounds halves to even: 20.5 becomes 20 and 21.5 becomes 22. This needs session state
            // on the request.
            context.Response.Cookies.Add(cookie);

            // Update the session timeout to match the authentication ticket.
            context.Session.Timeout = Convert.ToInt32(timoutMinutes);
        }
        /// <summary>
        /// Rebuilds context.User from the forms cookie, with the roles taken from UserData, and
        /// returns true. Returns false and leaves context.User alone when the cookie is missing,
        /// cannot be decrypted, or holds an expired ticket.
        /// </summary>
        public static bool RetrieveLoggedInUserRoles()
        {
            HttpContext context = HttpContext.Current;

            HttpCookie cookie = context.Request.Cookies[FormsAuthentication.FormsCookieName];
            if (cookie == null)
            {
                return false;
            }

            FormsAuthenticationTicket ticket = null;
            try
            {
                ticket = FormsAuthentication.Decrypt(cookie.Value);
            }
            catch 
            {
                return false;
            }

            if (ticket == null || ticket.Expired)
            {
                return false;
            }

            FormsAuthenticationTicket renewedTicket = ticket;
            if (FormsAuthentication.SlidingExpiration)
            {
                // With sliding expiration, RenewTicketIfOld returns a new ticket only once more
                // than half its lifetime has passed. Otherwise it returns the same instance, which
                // the reference test below relies on.
                renewedTicket = FormsAuthentication.RenewTicketIfOld(ticket);
            }
            string userData = renewedTicket.UserData;
            // An empty UserData yields a single empty role string.
            string[] roles = userData.Split(new Char[] { ',' });
            context.User = new GenericPrincipal(new FormsIdentity(renewedTicket), roles);

            // A renewed ticket is re-encrypted into the same cookie and sent back, so the browser
            // gets the later expiry.
            if (renewedTicket != ticket)
            {
                string encryptedTicket = FormsAuthentication.Encrypt(renewedTicket);
                if (renewedTicket.IsPersistent)
                {
                    cookie.Expires = renewedTicket.Expiration;
                }

                cookie.Value = encryptedTicket;
                cookie.HttpOnly = true;
                cookie.Secure = FormsAuthentication.RequireSSL;
                if (FormsAuthentication.CookieDomain != null)
                {
                    cookie.Domain = FormsAuthentication.CookieDomain;
                }

                context.Response.Cookies.Add(cookie);
            }
            return true;
        }

        /// <summary>
        /// Detects a timed-out session: the session is new, yet the browser still sent a cookie
        /// header containing the default session cookie name. In that case an authenticated user is
        /// also signed out. Without session state it returns false.
        /// </summary>
        public static bool SessionIsExpired()
        {
            HttpContext context = HttpContext.Current;
            System.Web.SessionState.HttpSessionState s = context.Session;
            if (s != null)
            {
                if (s.IsNewSession)
                {
                    string cookieHeader = context.Request.Headers["Cookie"];
                    string sessionCookieName = "ASP.NET_SessionId";
                    if ((cookieHeader != null) && (cookieHeader.IndexOf(sessionCookieName) >= 0))
                    {
                        if (context.Request.IsAuthenticated)
                        {
                            FormsAuthentication.SignOut();
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Encodes the text, then turns each CRLF and each lone CR into &lt;br /&gt;, so
        /// "a&lt;b\r\nc" becomes "a&amp;lt;b&lt;br /&gt;c". A lone LF is not converted.
        /// </summary>
        public static string HtmlEncodeWithLines(string s)
        {
            // IE will ignore newlines
            return HttpContext.Current.Server.HtmlEncode(s).Replace("\r\n", "\r").Replace("\r", "<br />");
        }

        /// <summary>
        /// The password is remembered exactly when the user name is.
        /// </summary>
        public static void UpdateLoginCookie(string appName, string userName, string hashedPassword, bool rememberUser)
        {
            UpdateLoginCookie(appName, userName, hashedPassword, rememberUser, rememberUser);
        }
        /// <summary>
        /// Remembering sets a 30-day user name cookie and, when asked, a 30-day HttpOnly password
        /// cookie. Not remembering clears both.
        /// </summary>
        public static void UpdateLoginCookie(string appName, string userName, string hashedPassword, bool rememberUser, bool rememberPassword)
        {
            HttpContext context = HttpContext.Current;

            if (rememberUser)
            {
                // Set the cookie with expiration dates:
                DateTime expiration = DateTime.Now.AddDays(30);
                
                HttpCookie c = new HttpCookie(appName + UserNameCookie, userName);
                c.Expires = expiration;
                context.Response.Cookies.Add(c);

                // When the password is not to be remembered, reading Response.Cookies by name
                // creates that cookie if absent. The past expiry then tells the browser to drop
                // any stored copy.
                if (rememberPassword)
                {
                    // Remember the hashed password in a cookie.
                    c = new HttpCookie(appName + PasswordCookie, hashedPassword);
                    c.Expires = expiration;
                    c.HttpOnly = true;
                    c.Secure = FormsAuthentication.RequireSSL;
                    context.Response.Cookies.Add(c);
                }
                else
                {
                    // Clear any existing password cookie
                    context.Response.Cookies[appName + PasswordCookie].Expires = DateTime.Now.AddYears(-30);
                }
            }
            else
            {
                // Clear the cookies.
                ClearLoginCookie(appName);
            }
        }

        /// <summary>
        /// Returns true when the user name cookie was sent, copying its value out. hashedPassword
        /// is overwritten only if the password cookie was also sent; otherwise it keeps the
        /// caller's value.
        /// </summary>
        public static bool HasLoginCookie(string appName, ref string userName, ref string hashedPassword)
        {
            HttpContext context = HttpContext.Current;
            
            // Read values from the cookie:
            if( context.Request.Cookies[appName + UserNameCookie] != null )
            {
                userName = context.Request.Cookies[appName + UserNameCookie].Value.ToString();
                
                if( context.Request.Cookies[appName + PasswordCookie] != null )
                {
                    hashedPassword = context.Request.Cookies[appName + PasswordCookie].Value.ToString();
                }
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets both cookies' expiry 30 years in the past so the browser deletes them.
        /// </summary>
        public static void ClearLoginCookie(string appName)
        {
            HttpContext context = HttpContext.Current;

            if( context.Response.Cookies[appName + UserNameCookie] != null )
            {
                context.Response.Cookies[appName + UserNameCookie].Expires = DateTime.Now.AddYears(-30);
            }
            if( context.Response.Cookies[appName + PasswordCookie] != null )
            {
                context.Response.Cookies[appName + PasswordCookie].Expires = DateTime.Now.AddYears(-30);
            }
        }

        /// <summary>
        /// Text containing any CR is treated as already using CRLF and returned unchanged.
        /// Otherwise each LF becomes CRLF, so "a\nb" gives "a\r\nb", while "a\r\nb\nc" is left as
        /// is.
        /// </summary>
        public static string CleanUnixCrLf(string textIn)
        {
            if( !textIn.Contains("\r") ) // No Mac
            {
                return textIn.Replace( "\n", "\r\n");
            }

            return textIn;
        }

    }
}
