/*
 * Serves the page where a patient follows a reset token to choose a username and password. On each
 * load it looks up the user holding the token and only then enables the form, prefilling the
 * username without any "-replica" suffix. On submit, IsFieldsValid checks the password policy and
 * username uniqueness. For patient users when a COVID exposure site is configured, it may rename
 * replica accounts that share the patient's VisibleID. btnSubmit_Click then stores the new salted
 * hash, clears the token, notifies site coordinators and the requesting author, optionally signs
 * the user in, and redirects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion.DataModel;
using SecondOpinion;
using System.Web.UI.HtmlControls;
using LanraZo.Util;
using System.Data.Entity;
using System.Collections.Concurrent;
using log4net;
using System.Resources;
using SecondOpinion.PasswordPolicy;

namespace SecondOpinion.bStrap
{
    public partial class SetPatientPassword : SOBasePage
    {
        private string _ResetToken
        {
            get
            {
                return _resetTokenValue;
            }
            set
            {
                _resetTokenValue = value;
            }
        }

        /// <summary>
        /// Backing store for _ResetToken; ResetToken fills it lazily from the request.
        /// </summary>
        private string _resetTokenValue; 

        public string ResetToken
        {
            get
            {
                // The token is read from the request only while nothing is cached, so a non-empty
                // value stays fixed for the rest of the request.
                if (String.IsNullOrEmpty(this._ResetToken))
                {
                    if (Request["token"] != null)
                    {
                        this._ResetToken = Request["token"].ToString();
                    }
                }
                return this._ResetToken;
            }
        }

        public string UserEmail
        {
            get
            {
                return _userEmail;
            }
            set
            {
                _userEmail = value;
            }
        }

        private string _userEmail;

        /// <summary>
        /// Triggers on page load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Asking for a postback reference makes ASP.NET render the __doPostBack function,
            // which the cookie script from LoadLanguages calls.
            var s = Page.ClientScript.GetPostBackEventReference(this, String.Empty); //register postbackeventvalue
            imgLoginLogo.ImageUrl = Bus.GetSOEBStrapHeaderLogo();
            LoadLanguages();
            // Runs on every request, postbacks included, so the form stays disabled whenever the
            // token no longer matches a user.
            TryMatchToken();
            lnkPrivacyPolicy.HRef = Bus.GetPrivacyPolicyLink();
            DisplayPasswordRules();
        }

        private void DisplayPasswordRules()
        {
            divPasswordRequirements.InnerHtml = PWRequirements;
        }

        private void TryMatchToken()
        {
            // Starts from the error message and a disabled form; both are undone only when a user
            // with this token is found.
            lblResult.Text = GetLocalResourceObject("String_TokenError") as string;
            btnSubmit.Enabled = txtNewPassword.Enabled = txtConfirmNewPassword.Enabled = false;
            if (!String.IsNullOrEmpty(ResetToken))
            {
                using (var UoW = new UnitOfWorkScope())
                {
                    User u = UoW.DbContext.Users.Where(x => x.resetToken == ResetToken).FirstOrDefault();
                    if (u != null)
                    {
                        btnSubmit.Enabled = txtNewPassword.Enabled = txtConfirmNewPassword.Enabled = true;
                        if (!Page.IsPostBack)
                        {
                            // Filled only on the first GET so a username typed before a postback
                            // is kept. The pattern removes a "-replica" suffix plus digits, e.g.
                            // "jdoe-replica2" becomes "jdoe".
                            txtUsername.Text = System.Text.RegularExpressions.Regex.Replace(u.UserName, @"-replica\d+", "");
                        }
                            
                        // Kept for IsFieldsValid, which passes it to the password policy
                        // evaluation.
                        UserEmail = u.Email;
                        lblResult.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Needs to be done once, fills the hidden control with a dictionary of translated strings
        /// </summary>
        private void AddTranslatedTextForJS()
        {
            Dictionary<string, string> TextToTranslate = new Dictionary<string, string>();
            // Serializes the dictionary built above as JSON into the hidden field hfJSTranslations
            // for client script.
            ClientScript.RegisterHiddenField("hfJSTranslations", Newtonsoft.Json.JsonConvert.SerializeObject(TextToTranslate));
        }

        private void LoadLanguages()
        {
            divLanguage.Visible = true;
            ddlLanguages.InnerHtml = Lang.ddlLanguages2;
            // When forceFr is present and no culture cookie exists yet, a startup script writes a
            // French (fr-CA) culture cookie and posts back so the page renders again under that
            // culture.
            if (Page.Request["forceFr"] != null)
            {
                string forceFr = Page.Request["forceFr"].ToString();
                if (!String.IsNullOrEmpty(forceFr))
                {
                    if (string.IsNullOrEmpty(Lang.GetCookieValue("CurrentUICulture")))
                    {
                        string _script = "document.cookie='SecondOpinionNETCurrentUICulture=fr-CA;expires=Fri, 31 Dec 9999 23:59:59 GMT;path=/';";
                        _script += "__doPostBack(null, null);"; //and do a postback to force refresh
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ForceCookieSet", _script, true);
                    }
                }
            }
        }

        /// <summary>
        /// The local flag means "an error was found", despite its name, and the method returns its
        /// negation; every branch that sets it also writes the message to lblResult.
        /// </summary>
        private bool IsFieldsValid()
        {
            bool fieldsAreValid = false;
            EvaluationResult result = Bus.PasswordPolicyHandler.EvaluatePolicyRules(false, this.txtNewPassword.Text, this.txtUsername.Text, UserEmail);
            // A failed policy result stops here, so the username check runs only for passwords
            // that satisfy the policy.
            if (!result.IsSuccess)
            {
                fieldsAreValid = true;
                lblResult.Text = result.Message;
            }
            else if(!String.IsNullOrEmpty(this.txtUsername.Text))
            {
                using (var UoW = new UnitOfWorkScope())
                {
                    // if more than one of the same current username exists, error
                    var username = txtUsername.Text.Trim().ToLower();
                    int sameUsernameCount = UoW.DbContext.Users.Where(u => u.UserName.ToLower() == username).Count();
                    // Any existing account with the entered name, compared lowercase, triggers the
                    // ownership checks below.
                    if (sameUsernameCount > 0)
                    {
                        User user = UoW.DbContext.Users.Where(x => x.resetToken == ResetToken).FirstOrDefault();
                        if (user != null)
                        {
                            int covidExposeSiteId = SecondOpinionBus.Instance.GetCovidExposurePSite();
                            // For patient users with a COVID exposure site configured (-1 means
                            // none), the helper decides. It reports the name as taken only when it
                            // renamed no replica account.
                            if (user.Roles == "patientuser" && covidExposeSiteId != -1)
                            {
                                if(VerifyCovidExposureUsernameInUseByAnotherAccount(user, UoW))
                                { 
                                    fieldsAreValid = true;
                                    lblResult.Text = GetLocalResourceObject("String_DUsernameTaken") as string;
                                }
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(user.UserName))
                                {
                                    // Outside that case the entered name is accepted only if it is
                                    // already the token user's own name, compared
                                    // case-insensitively; a token user with no username always
                                    // gets the error.
                                    if (user.UserName.ToLower() != username)
                                    {
                                        fieldsAreValid = true;
                                        lblResult.Text = GetLocalResourceObject("String_DUsernameTaken") as string;
                                    }
                                }
                                else
                                {
                                    fieldsAreValid = true;
                                    lblResult.Text = GetLocalResourceObject("String_DUsernameTaken") as string;
                                }
                            }
                        }
                    }
                }
            }
            return !fieldsAreValid;
        }

        /// <summary>
        /// Returns false as soon as at least one matching patient user was renamed, and true
        /// otherwise.
        /// </summary>
        private bool VerifyCovidExposureUsernameInUseByAnotherAccount(User user, UnitOfWorkScope unitOfWork)
        {
            var isValid = true;
            //Covid exposed patient users are enrolled on set password and now is the time to verify if username is used for another account
            //The draft replica patient record would also have a patientuser with this username
            Patient tokenPatient = unitOfWork.DbContext.Patients.Where(x => x.PatientUser != null && x.PatientUser.UserID == user.UserID).FirstOrDefault();

            List<User> userRecordsWithMatchingUsername = unitOfWork.DbContext.Users.Where(x => x.UserName.ToLower() == txtUsername.Text.Trim().ToLower()).ToList();
            foreach (var x in userRecordsWithMatchingUsername)
            {
                if (x.Roles == "patientuser")
                {
                    // Only patient users whose patient shares the token patient's VisibleID
                    // (case-insensitive) are renamed to free the name.
                    Patient foundPatient = unitOfWork.DbContext.Patients.Where(y => y.PatientUser != null && y.PatientUser.UserID == x.UserID && y.VisibleID.ToLower() == tokenPatient.VisibleID.ToLower()).FirstOrDefault();
                    if (foundPatient != null)
                    {
                        // The suffix starts at the number of patients with that VisibleID. With
                        // three such patients, "jdoe" first tries "jdoe-replica3", and if taken,
                        // "jdoe-replica4", and so on.
                        int i = unitOfWork.DbContext.Patients.Where(y => y.VisibleID.ToLower() == tokenPatient.VisibleID.ToLower()).Count();
                        string usingUsername = txtUsername.Text.Trim().ToLower() + "-replica" + i.ToString(); 

                        while (unitOfWork.DbContext.Users.Where(y => y.UserName.ToLower() == usingUsername).Count() > 0)
                        { 
                            i++;
                            usingUsername = txtUsername.Text.Trim().ToLower() + "-replica" + i.ToString();
                        }
                        
                        foundPatient.PatientUser.UserName = usingUsername;

                        // Saved right away, inside the validation call, so the rename persists
                        // even if the password is never submitted.
                        unitOfWork.DbContext.SaveChanges();
                        isValid = false;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Performs the reset operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(ResetToken))
            {
                if (IsFieldsValid())
                {
                    using (var UoW = new UnitOfWorkScope())
                    {
                        User u = UoW.DbContext.Users.Where(x => x.resetToken == ResetToken).FirstOrDefault();
                        if (u != null)
                        {
                            // Clearing the token makes the link single-use; later lookups by this
                            // token find no user.
                            u.resetToken = null;
                            // A fresh salt is made first because the hash on the next line is
                            // computed from it.
                            u.PasswordSalt = Util.CreatePasswordSalt();
                            string password = Util.CreateHashedPassword(u.PasswordSalt, txtNewPassword.Text);
                            u.PasswordResetLastDt = DateTime.Now;
                            u.Password = password;
                            u.UserName = txtUsername.Text.Trim();
                            // Credentials are saved before notifications and sign-in run, so they
                            // are stored whatever those later steps do.
                            UoW.SaveChanges();
                            // AuthorNotificationRequest is passed as the author, who is added to
                            // the recipients when not null.
                            SendCoordinatorAndAuthorNotifications(u.AuthorNotificationRequest, UoW, u);
                            EvalCovidExposureRedirect(UoW, u);
                            // Passing true ends the response after the redirect, so nothing after
                            // this line runs.
                            Page.Response.Redirect("/bstrap/PatientPasswordSuccess.aspx", true);
                        }
                    }
                }
            }
        }

        public void EvalCovidExposureRedirect(UnitOfWorkScope unitOfWork, User user)
        {
            int covidExposePSiteID = Bus.GetCovidExposurePSite();
            // Uses the first patient linked to this user; its site decides whether the user
            // belongs to the COVID exposure tree.
            int userSiteID = unitOfWork.DbContext.Patients.Where(x => x.PatientUser.UserID == user.UserID).FirstOrDefault().Site.SiteID;

            // Both IDs must be non-negative, since -1 marks an unset value, before the ancestry
            // check runs.
            if (userSiteID > -1 && covidExposePSiteID > -1)
            {
                if (Bus.IsDescendantOfSite(userSiteID, covidExposePSiteID))
                {
                    // Signs the user in with the stored hashed password; the caller then redirects
                    // to the success page.
                    Security.SignIn(user.UserName, user.Password, "", true, true, false, null, true);
                }
            }
        }

        /// <summary>
        /// Method called on change password and set password pages used to notify the coordinators of the patient's site
        /// and the requesting author that the patient has set their account credentials
        /// </summary>
        /// <param name="author"></param>
        /// <param name="unitOfWork"></param>
        /// <param name="forUser"></param>
        public void SendCoordinatorAndAuthorNotifications(User author, UnitOfWorkScope unitOfWork, User forUser)
        {
            List<string> coordinatorEmails = new List<string>();
            List<string> coordinatorSMS = new List<string>();

            //Get the patient record from the userid
            var patient = unitOfWork.DbContext.Patients.Where(x => x.PatientUser != null && x.PatientUser.UserID == forUser.UserID).FirstOrDefault();
            //Get the users who have CoordinatorAttr and are Associated with the patient's site.
            var users = unitOfWork.DbContext.Users.Where(x => x.CoordinatorAttr && x.Status != "Disabled" && x.Sites.Any(y => y.SiteID == patient.Site.SiteID)).ToList();

            // The access filter applies only to coordinators; the author is appended afterwards
            // without this check.
            users = users.Where(x => Bus.UserHasAccessToPatient(x, patient)).ToList();//check each user has access to the patient

            if (author != null)
            {
                users.Add(author);
            }

            foreach (var user in users)
            {
                var userEmail = user.Email;
                if (!String.IsNullOrEmpty(userEmail))
                {
                    // One Email field may hold several addresses separated by ';'. Each is trimmed
                    // and added once, compared case-sensitively.
                    var userEmails = userEmail.Split(';');
                    foreach (var email in userEmails)
                    {
                        if (!String.IsNullOrEmpty(email))
                        {
                            var cleanEmail = email.Trim();
                            if (!coordinatorEmails.Contains(cleanEmail))
                            {
                                coordinatorEmails.Add(cleanEmail);
                            }
                        }
                    }
                }

                //Get sms
                foreach (var phone in user.PhoneNumbers)
                {
                    if (phone.PhoneNumberType == "Mobile" && !String.IsNullOrEmpty(phone.Domain))
                    {
                        var mobile = new String(phone.Number.Where(n => Char.IsDigit(n)).ToArray()) + '@' + phone.Domain;
                        if (!coordinatorSMS.Contains(mobile))
                        {
                            coordinatorSMS.Add(mobile);
                        }
                    }
                }
            }

            // Uses the site's date format, or "MM/dd/yyyy" when none is set, followed by a 12-hour
            // time such as "3:05 PM".
            string fullPatientDate = (string.IsNullOrEmpty(patient.Site.DateFormat) ? "MM/dd/yyyy" : patient.Site.DateFormat) + " h:mm tt";
            string text = patient.LastName + ", " + patient.FirstName + " (" + patient.VisibleID + ") has set their account credentials on " + DateTime.Now.ToString(fullPatientDate) + " in site " + patient.Site.Name;
            // SMS addresses join the email list, so one message with the same text goes to every
            // recipient.
            coordinatorEmails.AddRange(coordinatorSMS);

            var mailRequest = new MailSender.MailRequest
            {
                HTMLMessageString = text,
                Recipients = coordinatorEmails,
                SuccessfullSendLogPrefix = "MailTo for AuthorAndCoordinatorNotification email for set/change password for user (" + forUser.UserID + ")"
            };
            var resp = MailSender.SendMail(mailRequest);
        }
    }
}
