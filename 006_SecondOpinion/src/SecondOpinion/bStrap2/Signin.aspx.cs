/*
 * Code-behind for the sign-in page. On load, it writes translated error text into a hidden field
 * for client script and picks a logo based on the request URL. On submit of a valid form, it trims
 * the username and password and passes them to Security.SignIn. Any returned message is shown, and
 * both boxes are marked as errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using myLFLib;
using AjaxControlToolkit;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using S3DSEncDec;
using MiteRen;
using SOBus = SecondOpinion.Bus;
using SODAL = SecondOpinion.Dal;
using Newtonsoft.Json;
using System.DirectoryServices;

namespace SecondOpinion.bStrap2
{
    public partial class Signin : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AddTranslatedTextForJS();

            //LOGO
            if (System.Web.HttpContext.Current.Request.Url.AbsoluteUri.ToLower().Contains("garvarex"))
            {
                // This branch is taken when the lowercased request URL contains that host
                // fragment, and it uses a relative SVG logo; every other host gets the app-rooted
                // PNG.
                imgLogo.Src = "img/logo-nobackground.svg";
            }
            else
            {
                imgLogo.Src = this.ResolveUrl("~/images/SOTLogoWideTrans600_50.png");
            }


        }

        private void AddTranslatedTextForJS()
        {
            Dictionary<string, string> myDic = new Dictionary<string, string>();

            //add more translations as necessary.
            myDic.Add("Error_LoginFail", this.GetGlobalResourceObject("gResources", "Error_LoginFail") as string);

            // The dictionary is JSON-serialized into a hidden field named hfJSTranslations, for
            // example {"Error_LoginFail": text}, so page script can read localized strings.
            ClientScript.RegisterHiddenField("hfJSTranslations", JsonConvert.SerializeObject(myDic));
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (this.Page.IsValid)
            {
                TrySignIn(txtUsername.Text.Trim(), txtPassword.Text.Trim(), false);
            }
        }

        //If fromCookie is true, the password should be encrypted.
        protected void TrySignIn(string userName, string password, bool fromCookie, LDAPHelper.WindowsIdentityInfo wIdentity = null)
        {
            using (var scope = new UnitOfWorkScope())
            {
                // Passwords from a cookie arrive encrypted and are decrypted first; an empty
                // password or the claims marker string is passed to SignIn unchanged.
                if (fromCookie && !String.IsNullOrEmpty(password) && password != "CLAIMS_LOGIN_MARKER_PLACEHOLDER")
                {
                    S3DS s3ds = new S3DS();
                    password = s3ds.DecryptData(password);
                }

                String result = Security.SignIn(userName, password, null, fromCookie, false, false, wIdentity);

                // A non-null result is treated as an error message; a null result leaves this
                // method without any further action.
                if (result != null)
                {
                    lblResult.Text = result;

                    txtUsername.CssClass += " border-danger";
                    txtPassword.CssClass += " border-danger";

                    txtPassword.Focus();

                    if (!fromCookie)
                    {
                        //Only sleep if the request is coming direct from the login page, otherwise that will start a chain of events that will make it take 3 seconds to redirect to login.aspx
                        System.Threading.Thread.Sleep(3000);
                    }
                    return;
                }
            }
        }
    }
}
