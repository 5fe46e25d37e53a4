/*
 * Runs the sign-in page. Page_Load first sends the user to an external AIMS sign-in page when the
 * main page is not allowed. Otherwise, on first load, it pre-fills a remembered username and may
 * attempt an automatic sign-in from the login cookie or from a Windows SSO cookie. Each load that
 * is not redirected then sets the logo, the privacy link, the language selector and a hidden field
 * of translated strings for client script. Manual and automatic attempts all go through TrySignIn,
 * which calls Security.SignIn and shows the message it returns on failure.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MiteRen;

namespace SecondOpinion.bStrap
{
    public class signin : SOBasePage
    {
        protected HtmlForm frmLogin;
        protected ScriptManager ScriptManager1;
        protected HtmlGenericControl divLanguage;
        protected HtmlGenericControl ddlLanguages;
        protected Image imgLoginLogo;
        protected Label lblResult;
        protected Literal Literal1;
        protected Literal Literal10;
        protected TextBox txtUsername;
        protected HtmlGenericControl chkRememberUsernameContainer;
        protected HtmlInputCheckBox chkRememberUsername;
        protected Literal Literal5;
        protected Literal Literal2;
        protected TextBox txtPassword;
        protected HtmlGenericControl chkRememberPasswordContainer;
        protected LinkButton lnkForgotPassword;
        protected Label lblSignInDisclaimer;
        protected Button btnSubmit;
        protected Literal Literal3;
        protected HtmlAnchor lnkPrivacyPolicy;
        protected Literal Literal8;
        protected Literal Literal9;

        protected void Page_Load(object sender, EventArgs e)
        {
            global::log4net.ILog Log = SecondOpinionBus.Instance.Log;

            // if sign-in goes through the external AIMS page, the main sign-in page is not allowed
            bool inUseAIMS = SecondOpinionBus.Instance.GetAllowMainSignInPage();
            // The flag is the result of GetAllowMainSignInPage, so false here means this page is
            // not allowed and the user is redirected.
            if (!inUseAIMS)
            {
                Log.Info("SignIn through AIMS required");

                // redirect to external landing page
                string url = SecondOpinionBus.Instance.GetAIMsExternalSignInPageURL();

                string redirect = url;
                Log.Info("Redirect to: " + redirect);

                // Redirecting with endResponse false and then calling CompleteRequest skips the
                // rest of the pipeline without a thread abort. The return is still needed, because
                // the rest of Page_Load would otherwise run.
                Page.Response.Redirect(redirect, false);
                Context.ApplicationInstance.CompleteRequest();
                return;
            }

            if (!Page.IsPostBack)
            {
                String Username = String.Empty;
                String Password = String.Empty;
                // Username and Password are passed by reference and are later handed to TrySignIn
                // as the cookie credentials.
                Boolean InRoles = LanraZo.Web.WebUtil.HasLoginCookie("SecondOpinionNET", ref Username, ref Password);

                var LoginCookieUserName = Security.GetLoginCookieValue("UserName");
                var LoginCookieRememberMe = Security.GetLoginCookieValue("RememberMe") == "true";
                var LoginCookiePassword = Security.GetLoginCookieValue("UserPassword");
                // The username is pre-filled only when the RememberMe cookie value is exactly
                // "true"; focus then moves to the password box.
                if (!String.IsNullOrEmpty(LoginCookieUserName) && LoginCookieRememberMe)
                {
                    txtUsername.Text = LoginCookieUserName;
                    chkRememberUsername.Checked = true;
                    txtPassword.Focus();
                }
                else
                {
                    txtUsername.Focus();
                }

                // Any req query value, even an empty one, suppresses both automatic sign-in paths.
                bool requestFlag = (Request["req"] != null);
                // Needs HasLoginCookie to return true and a non-empty UserPassword value; it signs
                // in with the values from HasLoginCookie, not those read through
                // GetLoginCookieValue.
                if ((!requestFlag) && (InRoles != false) && (!String.IsNullOrEmpty(LoginCookiePassword)))
                    TrySignIn(Username, Password, true);

                bool enableWindowsSSO = Bus.GetEnableWindowsSSO();
                // When enabled and an SSO cookie is present, this runs after any cookie attempt
                // and signs in with the SSO username, a fixed marker password and the identity
                // info.
                if (enableWindowsSSO && !requestFlag)
                {
                    var wIdentityInfo = Security.GetWindowsSSOCookieInfo();
                    if (wIdentityInfo != null)
                    {
                        TrySignIn(wIdentityInfo.Username, "ClaimsLogin1950!123#@!", true, wIdentityInfo);
                    }
                }
            }

            imgLoginLogo.ImageUrl = Bus.GetSOEBStrapHeaderLogo();
            lnkPrivacyPolicy.HRef = Bus.GetPrivacyPolicyLink();

            LoadLanguages();

            AddTranslatedTextForJS();

            // Only note=emailsuccess shows a message; other values are ignored.
            if (Request["note"] != null)
            {
                string note = Request["note"].ToString();
                switch (note)
                {
                    case "emailsuccess":
                        lblResult.Text = "Email Validation Successful";
                        break;
                }
            }
        }

        /// <summary>
        /// Hands client script the translated login-failure text as JSON in the hidden field
        /// hfJSTranslations, for example {"Error_LoginFail":"..."}; a missing resource serializes
        /// as null.
        /// </summary>
        private void AddTranslatedTextForJS()
        {
            Dictionary<string, string> translations = new Dictionary<string, string> {
                { "Error_LoginFail", GetGlobalResourceObject("gResources", "Error_LoginFail") as string },
            };

            ClientScript.RegisterHiddenField("hfJSTranslations", JsonConvert.SerializeObject(translations));
        }

        private void LoadLanguages()
        {

            bool inlang = SecondOpinionBus.Instance.GetAllowLanguagePreference();
            if (inlang)
            {
                // the query string can force French as default; manual language changes still work

                divLanguage.Visible = true;
                // The selector markup comes ready-made from Lang.ddlLanguages2 and is set directly
                // as InnerHtml.
                ddlLanguages.InnerHtml = Lang.ddlLanguages2;

                if (Request["forceFr"] != null)
                {
                    string forceFr = Request["forceFr"].ToString();
                    if (!String.IsNullOrEmpty(forceFr))
                    {
                        // French is forced only when no CurrentUICulture cookie is found, so a
                        // language the user already chose is kept. The script sets the cookie on
                        // the client with a far-future expiry, then posts back so the next server
                        // request carries it.
                        if (String.IsNullOrEmpty(Lang.GetCookieValue("CurrentUICulture")))
                        {
                            // manual cookie set
                            string jscr = "document.cookie='SecondOpinionNETCurrentUICulture=fr-CA;expires=Fri, 31 Dec 9999 23:59:59 GMT;path=/';";

                            string jscr2 = "__doPostBack(null, null);";
                            String scriptKey = jscr + jscr2;
                            // The final argument true makes ScriptManager add the script tags, and
                            // the key "ForceCookieSet" registers the script once per page.
                            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ForceCookieSet", scriptKey, true);
                        }
                    }
                }
            }
            else
            {
                divLanguage.Visible = false;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Nothing is attempted when any page validator fails.
            if (Page.IsValid)
            {
                // Typed credentials are trimmed, so leading or trailing spaces in a password are
                // dropped.
                TrySignIn(txtUsername.Text.Trim(), txtPassword.Text.Trim(), false);
            }
        }

        /// <summary>
        /// Runs one sign-in attempt inside a unit-of-work scope. Cookie-sourced passwords are first
        /// decrypted with S3DSEncDec.S3DS, except the fixed SSO marker, which is passed through
        /// unchanged. A null message from Security.SignIn means success and nothing more happens
        /// here. Any other message is shown, and both fields get the border-danger class.
        /// </summary>
        protected void TrySignIn(String userName, String password, Boolean fromCookie, LDAPHelper.WindowsIdentityInfo wIdentity = null)
        {
            using (var unitOfWorkScope = new UnitOfWorkScope())
            {
                // decrypt password
                if (fromCookie && !String.IsNullOrEmpty(password) && password != "ClaimsLogin1950!123#@!")
                {
                    var s3dss = new S3DSEncDec.S3DS();
                    password = s3dss.DecryptData(password);
                }

                // The remember-username argument is the checkbox state at this moment; on
                // automatic attempts it holds whatever Page_Load set before calling.
                string message = Security.SignIn(userName, password, null, fromCookie, chkRememberUsername.Checked, false, wIdentity, true);

                if (message != null)
                {
                        lblResult.Text = message;
                        txtUsername.CssClass += " border-danger";
                        txtPassword.CssClass += " border-danger";
                        txtPassword.Focus();

                        // Only manual attempts are delayed, so a failed cookie or SSO attempt
                        // during page load is not slowed.
                        if (!fromCookie)
                        {
                            Thread.Sleep(3000); // To curb brute-force attacks
                        }
                }
            }
        }
    }
}
