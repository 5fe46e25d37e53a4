using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using LanraZo.Util;
using SecondOpinion.Redirectors;

namespace SecondOpinion
{
    /// <summary>
    /// Sign-in and access checks of a page (SOBasePage.Security). The session holds UserID,
    /// UserName and GotUserPAssword; the forms ticket holds the user's roles.
    /// </summary>
    public class SecurityHelper
    {
        /// <summary>
        /// Prefix of the site's cookies (as SOLanguage and LanraZo.Web.WebUtil use it).
        /// </summary>
        private const string AppName = "SecondOpinionNET";

        /// <summary>
        /// Password the sign-in pages pass for a Windows SSO identity.
        /// </summary>
        private const string ClaimsLoginPassword = "ClaimsLogin1950!123#@!";

        private readonly SOBasePage _Page;

        public SecurityHelper(SOBasePage page)
        {
            _Page = page;
        }

        /// <summary>
        /// The sign-in page, with the current URL as returnurl.
        /// </summary>
        private string SignInUrl
        {
            get
            {
                string page = "~/signin.aspx";
                if (_Page.Bus.GetAlwaysUseBStrap2Login())
                    page = "~/bstrap2/signin.aspx";
                else if (_Page.Bus.GetAlwaysUseBStrapLogin())
                    page = "~/bstrap/signin.aspx";
                return _Page.ResolveUrl(page) + "?returnurl=" + HttpUtility.UrlEncode(_Page.Request.RawUrl);
            }
        }

        /// <summary>
        /// Sends a visitor with no signed-in user in the session to the sign-in page.
        /// </summary>
        public void VerifyUserSignedIn()
        {
            if (_Page.CurrentUserID == -1)
                _Page.Response.Redirect(SignInUrl, true);
        }

        /// <summary>
        /// Requires both the forms ticket and a signed-in user in the session.
        /// </summary>
        public void VerifyUserIsAuthenticated()
        {
            if (!_Page.Request.IsAuthenticated)
                _Page.Response.Redirect(SignInUrl, true);
            VerifyUserSignedIn();
        }

        public void VerifyUserInRole(string role)
        {
            VerifyUserInAnyRole(role);
        }

        /// <summary>
        /// A signed-in user without any of the roles gets 403 and the request ends.
        /// </summary>
        public void VerifyUserInAnyRole(params string[] roles)
        {
            VerifyUserIsAuthenticated();
            User user = _Page.CurrentUser;
            string[] userRoles = (user == null || user.Roles == null ? "" : user.Roles).Split(',').Select(r => r.Trim()).ToArray();
            if (!roles.Any(r => userRoles.Contains(r)))
            {
                _Page.Response.StatusCode = 403;
                _Page.Response.End();
            }
        }

        /// <summary>
        /// "" when the cookie SecondOpinionNET + prop is absent.
        /// </summary>
        public string GetLoginCookieValue(string prop)
        {
            HttpCookie cookie = _Page.Request.Cookies[AppName + prop];
            return cookie == null ? "" : cookie.Value;
        }

        /// <summary>
        /// The Windows identity the SSO page stored in an encrypted forms ticket (name = user,
        /// user data = SID), or null.
        /// </summary>
        public MiteRen.LDAPHelper.WindowsIdentityInfo GetWindowsSSOCookieInfo()
        {
            string value = GetLoginCookieValue("WindowsSSO");
            if (string.IsNullOrEmpty(value))
                return null;
            try
            {
                FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(value);
                if (ticket == null || ticket.Expired)
                    return null;
                return new MiteRen.LDAPHelper.WindowsIdentityInfo(ticket.Name, ticket.UserData);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs on every page: with no user in the session, a remembered login cookie signs the user
        /// in again, without redirecting.
        /// </summary>
        public void CheckSignInFromCookie()
        {
            if (HttpContext.Current.Session == null || _Page.CurrentUserID != -1)
                return;
            string userName = GetLoginCookieValue("UserName");
            string password = GetLoginCookieValue("UserPassword");
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
                return;
            try
            {
                password = new S3DSEncDec.S3DS().DecryptData(password);
            }
            catch (Exception)
            {
                return;
            }
            SignIn(userName, password, null, true, false, false, null, false);
        }

        /// <summary>
        /// Signs the user in. fromCookie means password is the stored hash; otherwise it is the
        /// plain password (or a domain password for DOMAIN\user, or the claims marker with a
        /// Windows identity). On success it runs the landing redirectors and, if redirect, sends
        /// the browser to returnUrl (else the request's returnurl or the default page) without
        /// ending the response, and returns null; otherwise it returns the message to show.
        /// </summary>
        public string SignIn(string userName, string password, string returnUrl, bool fromCookie, bool rememberUser, bool rememberPassword, MiteRen.LDAPHelper.WindowsIdentityInfo wIdentity = null, bool redirect = true)
        {
            string failed = "The user name or password is incorrect.";
            if (string.IsNullOrEmpty(userName))
                return failed;

            using (var scope = new UnitOfWorkScope())
            {
                User user = null;
                if (wIdentity != null && password == ClaimsLoginPassword)
                {
                    string dn = MiteRen.LDAPHelper.GetDistinguishedName(wIdentity.StrippedDomain);
                    if (MiteRen.LDAPHelper.GetLDAPConnection(dn, wIdentity) != null)
                        user = FindUser(scope, wIdentity.StrippedUsername);
                }
                else if (userName.Contains("\\") && !fromCookie)
                {
                    string strippedUsername = MiteRen.LDAPHelper.GetStrippedUsername(userName);
                    string dn = MiteRen.LDAPHelper.GetDistinguishedName(MiteRen.LDAPHelper.GetStrippedDomain(userName));
                    if (MiteRen.LDAPHelper.GetLDAPConnection(dn, strippedUsername, password) != null)
                        user = FindUser(scope, strippedUsername);
                }
                else
                {
                    user = FindUser(scope, userName);
                    if (user != null && user.Password != (fromCookie ? password : Util.CreateHashedPassword(user.PasswordSalt, password)))
                        user = null;
                }

                if (user == null)
                    return failed;
                if (user.Status == "Disabled")
                    return "This account is disabled.";

                UpdateUserSignIn(user);
                _Page.Session["GotUserPAssword"] = !fromCookie;

                if (rememberUser || rememberPassword)
                {
                    LanraZo.Web.WebUtil.UpdateLoginCookie(AppName, user.UserName, new S3DSEncDec.S3DS().EncryptData(user.Password), rememberUser || rememberPassword, rememberPassword);
                    _Page.Response.Cookies.Add(new HttpCookie(AppName + "RememberMe", rememberUser ? "true" : "false") { Expires = DateTime.Now.AddDays(30) });
                }

                _Page.Bus.AuditEntry(new AuditParams()
                {
                    Action = "SignIn",
                    Source = "Web",
                    CUID = user.UserID,
                    CUUsername = user.UserName,
                    SiteName = "",
                    PatientVisibleID = "",
                    ReferralVisibleID = "",
                    ObjectType = "User",
                    ObjectID = user.UserID,
                    ObjectAddtnl = user.UserName
                });

                if (!redirect)
                    return null;

                PasswordUpdateRedirector.TryRedirect(user, _Page, fromCookie ? null : password);
                AutoMeetingRedirector.TryRedirect(user, _Page);
                CovidExposurePatientRedirector.TryRedirect(user, _Page);
                NewPatientPortalRedirector.TryRedirect(user, _Page);
                GarvarexPatientPortalRedirector.TryRedirect(user, _Page);

                if (string.IsNullOrEmpty(returnUrl))
                    returnUrl = _Page.Request["returnurl"];
                // Only a path on this site is followed.
                if (string.IsNullOrEmpty(returnUrl) || returnUrl.Contains(":") || returnUrl.StartsWith("//"))
                    returnUrl = "~/default.aspx";
                _Page.Response.Redirect(returnUrl, false);
                return null;
            }
        }

        private static User FindUser(UnitOfWorkScope scope, string userName)
        {
            return scope.DbContext.Users.Where(u => u.UserName == userName).FirstOrDefault();
        }

        /// <summary>
        /// (Re)writes the forms ticket with the user's roles and the session's user values.
        /// </summary>
        public void UpdateUserSignIn(User user)
        {
            string name = (user.FirstName + " " + user.LastName).Trim();
            LanraZo.Web.WebUtil.LoginUserWithRoles(name, user.Roles);
            _Page.Session["UserID"] = user.UserID;
            _Page.Session["UserName"] = name;
        }
    }
}
