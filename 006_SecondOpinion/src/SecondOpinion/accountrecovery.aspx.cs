/*
 * Handles a password-reset link. When the site allows the forgot-password page, a resetToken from
 * the request is matched against stored users. If a user is found and the token was created today,
 * the user's state is written to hidden fields for the client form; otherwise a client
 * notification is queued. When the page is disabled, the browser is redirected to the external
 * sign-in page. The form input manager is created during Load and registered at LoadComplete, so
 * Page_Load must run first.
 */
using System;
using System.Linq;
using System.Web.UI;
using SecondOpinion.bStrap;
using LanraZo.Web.FormInput;
using LanraZo.Util;

namespace SecondOpinion
{
    public partial class accountrecovery : SOBasePage
    {
        FormInputManager _FormInputManager;
        /// <summary>
        /// Kept in ViewState so the token survives postbacks; it reads as an empty string until
        /// set.
        /// </summary>
        private string _resetToken
        {
            get { return (this.ViewState["_resetToken"] == null) ? "" : this.ViewState["_resetToken"].ToString(); }
            set { this.ViewState["_resetToken"] = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            fiPRPassword.DataBind();
            bool allowForgotPassPage = SecondOpinionBus.Instance.GetAllowForgotPasswordPage();
            if (!allowForgotPassPage)
            {
                string signInPageUrl = SecondOpinionBus.Instance.GetAIMsExternalSignInPageURL();
                // Passing false lets the response continue, so the allowForgotPassPage test below
                // is what stops token handling on a disabled page.
                this.Page.Response.Redirect(signInPageUrl, false);
            }
            _FormInputManager = FormInputManager.InitInstance(this);
            var tmpToken = _resetToken;
            if (allowForgotPassPage && Request["resetToken"] != null)
            {
                _resetToken = Request["resetToken"].ToString();
                using (UnitOfWorkScope uow = new UnitOfWorkScope())
                {
                    User usr = uow.DbContext.Users.Where(u => u.resetToken == this._resetToken).FirstOrDefault();
                    if (usr != null)
                    {
                        if (this.isWithinTime(usr.resetTokenCreatedDt))
                        {
                            hfIsValidToken.Value = "1";
                            hfToken.Value = _resetToken;
                            txtPRUsername.Text = usr.UserName;
                            // The policychanged value is copied unchanged into a hidden field for
                            // client script.
                            if (Request["policychanged"] != null)
                            {
                                hfPolicyChanged.Value = Request["policychanged"].ToString();
                            }
                        }
                        else
                        {
                            hfIsValidToken.Value = "0";
                            string script = "notifyUser('Token Expired!', 'error', 'fa-exclamation-triangle');";
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "ExpiredToken", script, true);
                        }
                    }
                    else
                    {
                        hfIsValidToken.Value = "0";
                        string script = "notifyUser('Invalid Token!', 'error', 'fa-exclamation-triangle');";
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "InvalidToken", script, true);
                    }
                }
            }
        }

        private bool isWithinTime(DateTime resetTokenCreatedDt)
        {
            // Compares calendar dates only, in server local time: a token created at 23:59 stops
            // matching at 00:00, one minute later, while one created at 00:01 lasts almost a full
            // day.
            return resetTokenCreatedDt.Date == DateTime.Now.Date;
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            this._FormInputManager.AddAndRegisterFormInputControls();
        }
    }
}
