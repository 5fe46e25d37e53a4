/*
 * Session-enabled web methods for five jobs: creating a referral with attached documents from an
 * external encounter, account recovery, token-scoped password policy checks, patient matching, and
 * removing a patient from a group. Each method opens its own UnitOfWorkScope, queries
 * scope.DbContext inside it and writes with SaveChanges before the scope is disposed. The
 * forgotPassword branch of accountRecovery stores resetToken and resetTokenCreatedDt on the user.
 * The PasswordReset branch and VerifyPasswordPolicyWithToken later look up that token and accept
 * it only on the calendar day it was issued. Outgoing mail goes through sendMail, which discards
 * any error.
 */
using MiteRen;
namespace SecondOpinion.ws
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.IO;
    using System.Net.Mail;
    using System.Web;
    using System.Web.Services;
    using System.Web.Mail;
    using System.Web.Security;
    using System.Web.Script.Serialization;
    using System.Web.Script.Services;
    using log4net;

    using MiteRen.DataModel;
    using SecondOpinion.SOOEMRAPI;
    using LanraZo.Web.FormInput;
    using LanraZo.Util;
    using LanraZo.Web;
    using MiteRen.Bus;

    public partial class utility : WebService
    {
        /// <summary>
        /// Returns one of three strings: the new ReferralID, an empty string when the caller is not
        /// authenticated, or the full exception text when any step throws. Callers have to tell
        /// these apart by their content.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string createOEMRReferral(string summary, string body, string urgency, int OEMREncounterID, int OEMRPid, string documents)
        {
            string result;
            if (this.UserIsAuthenticated())
            {
                try
                {
                    using (UnitOfWorkScope scope = new UnitOfWorkScope())
                    {
                        Referral referral = new Referral();
                        referral.Author = this.CurrentUser;
                        referral.Body = body;
                        referral.CreatedDt = DateTime.Now;
                        referral.UpdatedDt = DateTime.Now;
                        referral.OEMREncounterID = OEMREncounterID;
                        referral.Summary = summary;
                        // The comparison is exact and case-sensitive. "high" maps to Urgent and
                        // "normal" to Normal; anything else, including "High", null or an empty
                        // string, maps to NotUrgent.
                        if (urgency == "high")
                            referral.Urgency = (int)RequestUrgency.Urgent;
                        else if (urgency == "normal")
                            referral.Urgency = (int)RequestUrgency.Normal;
                        else
                            referral.Urgency = (int)RequestUrgency.NotUrgent;
                        // When no patient has this OEMRpid, Patient stays null, and the referral
                        // and every document below are saved with no patient.
                        referral.Patient = (from p in scope.DbContext.Patients
                                            where p.OEMRpid == OEMRPid
                                            select p).FirstOrDefault();
                        referral.Specialty = (from s in scope.DbContext.Specialties
                                              where s.Name == "Other"
                                              select s).FirstOrDefault();
                        // All specialties are loaded into memory first. The query takes the first
                        // one with an empty name, then the first of its children with an empty
                        // name. If no specialty has an empty name, reading ChildSpecialties on
                        // null throws, and the catch returns the exception text.
                        referral.SubSpecialty = (from cs in (from s in scope.DbContext.Specialties.ToList()
                                                             where s.Name == string.Empty
                                                             select s).FirstOrDefault().ChildSpecialties
                                                 where cs.Name == string.Empty
                                                 select cs).FirstOrDefault();
                        scope.DbContext.Add(referral);
                        scope.SaveChanges();

                        // documents arrives as a JSON-style array string. Stripping backslashes,
                        // brackets and quotes and then splitting on commas leaves bare paths; for
                        // example ["a/b.pdf","c/d.html"] becomes a/b.pdf and c/d.html. Empty
                        // entries are dropped, so "[]" attaches nothing.
                        documents = documents.Replace("\\", "");
                        documents = documents.Replace("[", "");
                        documents = documents.Replace("]", "");
                        documents = documents.Replace("\"", "");
                        List<string> getDocumentList = new List<string>(documents.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                        // This looks up the document type with this fixed GUID. If no row has it,
                        // documentType is null and each document is saved with no type.
                        DocumentType documentType = (from dt in scope.DbContext.DocumentTypes.ToList()
                                                     where dt.GUID == "f307ca42-f411-4bdc-97f1-5af9f5403d1c"
                                                     select dt).FirstOrDefault();

                        foreach (string relativePath in getDocumentList)
                        {
                            Document document = new Document();
                            document.DocumentType = documentType;
                            document.FileName = relativePath;
                            // The pattern [^/]+$ takes the text after the last slash. For example,
                            // "x/y/report.PDF" gives "report.PDF", and the extension becomes
                            // ".pdf" after ToLower. Extensions other than .pdf and .html leave
                            // Description unset.
                            Regex rx = new Regex(@"[^/]+$");
                            var v = rx.Match(relativePath);
                            FileInfo fi = new FileInfo(v.Value);
                            var ext = fi.Extension.ToLower();
                            if (ext == ".pdf")
                                document.Description = "OpenEMR Report";
                            else if (ext == ".html")
                                document.Description = "OpenEMR CCR";
                            document.LaunchingUserID = 0;
                            document.CreatedDt = DateTime.Now;
                            document.UpdatedDt = DateTime.Now;
                            document.Patient = referral.Patient;
                            document.Referral = referral;
                            document.Author = this.CurrentUser;
                            scope.DbContext.Add(document);
                            scope.SaveChanges();
                        }

                        var currentUri = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.AbsolutePath, "");
                        var remoteServerBaseUri = currentUri.Split('?')[0];

                        SOOEMRAPI.updateReferral(referral, this.CurrentUser.UserID, remoteServerBaseUri);
                        result = referral.ReferralID.ToString();
                    }
                }
                catch (Exception ex)
                {
                    result = ex.ToString();
                }
            }
            else
                result = string.Empty;

            return result;
        }

        /// <summary>
        /// The default result (false, "Invalid Token!") is returned for an empty token, an unknown
        /// token, or a token created on an earlier day. The check compares dates, not elapsed
        /// hours, so a token issued at 23:59 stops working at midnight.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public SecondOpinion.PasswordPolicy.EvaluationResult VerifyPasswordPolicyWithToken(VerifyPasswordPolicyRequestClass request)
        {
            SecondOpinion.PasswordPolicy.EvaluationResult evaluationResult = new SecondOpinion.PasswordPolicy.EvaluationResult(false, "Invalid Token!");
            if (String.IsNullOrEmpty(request.Token))
                return evaluationResult;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                User user = (from x in scope.DbContext.Users
                             where x.resetToken == request.Token
                             select x).FirstOrDefault<User>();

                if (user != null)
                    if (user.resetTokenCreatedDt.Date == DateTime.Now.Date)
                    {
                        evaluationResult = VerifyPasswordPolicy(false, request.Password, user.UserName, user.Email);
                    }
            }

            return evaluationResult;
        }

        /// <summary>
        /// Delegates to the bus's PasswordPolicyHandler. Both callers here pass false for
        /// allowEmptyPasswordBypass.
        /// </summary>
        private SecondOpinion.PasswordPolicy.EvaluationResult VerifyPasswordPolicy(bool allowEmptyPasswordBypass, string password, string username, string email)
        {
            return MiteRenBus.Instance.PasswordPolicyHandler.EvaluatePolicyRules(allowEmptyPasswordBypass, password, username, email);
        }

        /// <summary>
        /// Branches on request.Type, compared case-sensitively against "PasswordReset",
        /// "forgotUsername" and "forgotPassword". Any other value returns a response with hasError
        /// false and a null msg.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public accountRecoveryClassResponse accountRecovery(accountRecoveryClassRequest request)
        {
            accountRecoveryClassResponse result = new accountRecoveryClassResponse();
            result.hasError = false;

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                User user;
                switch (request.Type)
                {
                    case "PasswordReset":
                        // An empty token is turned into null before any query runs, so it always
                        // ends in "Invalid Token".
                        user = String.IsNullOrEmpty(request.Token) ? null : (from u in scope.DbContext.Users
                                where u.resetToken == request.Token
                                select u).FirstOrDefault<User>();

                        if (user != null)
                        {
                            // Same-day rule: the token counts as expired as soon as the date
                            // changes, however little time has passed.
                            if (user.resetTokenCreatedDt.Date == DateTime.Now.Date)
                            {
                                // Only Confirm is tested for blank. A blank Password with a
                                // non-blank Confirm fails the match check instead. A password that
                                // gets through both checks is then judged by the policy.
                                if (String.IsNullOrEmpty(request.Confirm))
                                {
                                    result.msg = "Confirm Password can not be blank";
                                    result.hasError = true;
                                }
                                else if (request.Password != request.Confirm)
                                {
                                    result.msg = "Passwords do not match";
                                    result.hasError = true;
                                }

                                if (!result.hasError)
                                {
                                    SecondOpinion.PasswordPolicy.EvaluationResult passwordPolicyResponse = VerifyPasswordPolicy(false, request.Password, user.UserName, user.Email);
                                    result.hasError = !passwordPolicyResponse.IsSuccess;
                                    result.msg = passwordPolicyResponse.Message;
                                }

                                // On success the token is cleared, which makes the link
                                // single-use. A fresh salt is generated, and the new password is
                                // hashed with it and saved along with the reset time.
                                if (!result.hasError)
                                {
                                    user.resetToken = null;
                                    user.PasswordSalt = Util.CreatePasswordSalt();
                                    var encryptedPassword = Util.CreateHashedPassword(user.PasswordSalt, request.Password);
                                    user.PasswordResetLastDt = DateTime.Now;
                                    user.Password = encryptedPassword;
                                    scope.SaveChanges();
                                    result.msg = "Your password has been reset";
                                }
                            }
                            else
                            {
                                result.hasError = true;
                                result.msg = "Token Expired";
                            }
                        }
                        else
                        {
                            result.hasError = true;
                            result.msg = "Invalid Token";
                        }
                        break;

                    case "forgotUsername":
                        // The last name is filtered in the query, ignoring case; the email is
                        // compared in memory after lowercasing. A null request.Email throws here.
                        var lowerCaseRequestEmail = request.Email.ToLower();
                        var users = (from u in scope.DbContext.Users
                                     where u.LastName.Equals(request.Lastname, StringComparison.OrdinalIgnoreCase)
                                     select u).ToList<User>().Where(u => u.Email.ToLower() == lowerCaseRequestEmail).ToList<User>();

                        if (users.Count > 0)
                        {
                            // The body is HTML: the server URL without its trailing slash, then
                            // one username per line separated by <br />. It goes only to the
                            // address given in the request, which matched the users' email
                            // ignoring case.
                            string emailMsg = "List of your usernames for " + SecondOpinion.services.BaseSOService.ServerURL.TrimEnd('/') + " <br />";
                            foreach (var item in users)
                            {
                                emailMsg += item.UserName + "<br />";
                            }

                            sendMail(request.Email, emailMsg);
                            result.msg = "A list of your usernames have been sent to your email address.";
                        }
                        else
                        {
                            result.msg = "No users found with the specified account information";
                            result.hasError = true;
                        }

                        break;

                    // The username match ignores case. The token is a GUID in "N" format, 32 hex
                    // digits, and it replaces any token issued earlier, so older links stop
                    // working.
                    case "forgotPassword":
                        user = (from u in scope.DbContext.Users
                                where u.UserName.Equals(request.Username, StringComparison.OrdinalIgnoreCase)
                                select u).FirstOrDefault<User>();

                        if (user != null)
                        {
                            string token = Guid.NewGuid().ToString("N");
                            user.resetToken = token;
                            user.resetTokenCreatedDt = DateTime.Now;
                            scope.DbContext.SaveChanges();

                            // The reset link carries the token as the resetToken query value on
                            // accountrecovery.aspx under ServerURL.
                            string resetloc = SecondOpinion.services.BaseSOService.ServerURL + "accountrecovery.aspx?resetToken=" + token;
                            string emailMsg = "To reset your password click the following link: " + resetloc;

                            sendMail(user.Email, emailMsg);
                            Regex x = new Regex("@.*");
                            string z = x.Replace(user.Email, "");
                            string y = z[0] + "***" + z[z.Length - 1] + x.Match(user.Email).Value;
                            result.msg = "A password reset link has been sent to " + y;
                        }
                        else
                        {
                            result.msg = "User not found";
                            result.hasError = true;
                        }
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Splits the address list on ';' into recipients. The send response is ignored and any
        /// exception is discarded, so callers report success whether or not the mail went out.
        /// </summary>
        private void sendMail(string emailAddress, string emailMsg)
        {
            try
            {
                string emailMessage = emailMsg;
                List<string> recipients = emailAddress.Split(';').ToList();
                MailSender.MailRequest request = new MailSender.MailRequest()
                {
                    HTMLMessageString = emailMessage,
                    Recipients = recipients,
                    SuccessfullSendLogPrefix = "sendMail"
                };
                MailSender.SuccessTrackerResponse response = MailSender.SendMail(request);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// No authentication check is made. Patients match on site ID, exact date of birth, and
        /// last name and gender ignoring case. The site's phone and name come from the first match.
        /// Every match adds an entry, but names, email and IDs are filled only when a current user
        /// exists and lacks the "patientuser" role. Otherwise only patientUserID is filled, which
        /// is -1 when no user is linked.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public matchPatientClassResponse matchPatient(matchPatientClassRequest request)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                matchPatientClassResponse response = new matchPatientClassResponse();

                var lastNameLowered = request.lastName.ToLower();
                var genderLowered = request.Gender.ToLower();
                List<Patient> patients = (from p in scope.DbContext.Patients
                                          where p.Site.SiteID == request.siteID &&
                                          p.LastName.ToLower() == lastNameLowered &&
                                          p.DateOfBirth == request.DOB &&
                                          p.Gender.ToLower() == genderLowered
                                          select p).ToList<Patient>();

                if (patients.Count > 0)
                {
                    response.sitePhoneNumber = patients[0].Site.PhoneNumber;
                    response.siteName = patients[0].Site.Name;
                }


                foreach (Patient p in patients)
                {
                    matchPatientInfoClassResponse info = new matchPatientInfoClassResponse();

                    info.patientUserID = p.PatientUser == null ? -1 : p.PatientUser.UserID;

                    if (CurrentUser != null && !CurrentUser.Roles.Contains("patientuser"))
                    {
                        info.emailAddress = p.Email;
                        info.firstName = p.FirstName;
                        info.gender = p.Gender;
                        info.visibleID = p.VisibleID;
                        info.lastName = p.LastName;
                        info.patientID = p.PatientID;
                    }

                    response.matchPatients.Add(info);
                }

                return response;
            }
        }

        /// <summary>
        /// Returns the first patient whose VisibleID matches ignoring case at any site other than
        /// request.SiteId, or null when there is none.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public MatchPatientInOtherSitesClassResponse MatchPatientInOtherSites(MatchPatientWithinSiteClassRequest request)
        {
            MatchPatientInOtherSitesClassResponse response = null;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                var patient = (from x in scope.DbContext.Patients
                               where x.VisibleID.ToLower() == request.VisibleId.ToLower() &&
                                     x.Site.SiteID != request.SiteId
                               select x).FirstOrDefault<Patient>();
                if (patient != null)
                {
                    response = new MatchPatientInOtherSitesClassResponse(patient);
                }
            }

            return response;
        }

        /// <summary>
        /// Same lookup as MatchPatientInOtherSites, but limited to request.SiteId; returns null
        /// when nothing matches.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public MatchPatientWithinSiteClassResponse MatchPatientWithinSite(MatchPatientWithinSiteClassRequest request)
        {
            MatchPatientWithinSiteClassResponse response = null;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                var patient = (from x in scope.DbContext.Patients
                               where x.VisibleID.ToLower() == request.VisibleId.ToLower() &&
                                     x.Site.SiteID == request.SiteId
                               select x).FirstOrDefault<Patient>();
                if (patient != null)
                {
                    response = new MatchPatientWithinSiteClassResponse(patient);
                }
            }

            return response;
        }

        /// <summary>
        /// Returns false for unauthenticated callers. List.Remove returns false when no group in
        /// the list has GroupId, because FirstOrDefault then yields null; in that case nothing is
        /// saved.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool RemovePatientTeam(RemovePatientTeamRequestClass request)
        {
            bool cleared = false;
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    Patient patient = (from x in scope.DbContext.Patients
                                       where x.PatientID == request.PatientId
                                       select x).FirstOrDefault<Patient>();

                    cleared = patient.Groups.Remove((from x in patient.Groups
                                                     where x.GroupID == request.GroupId
                                                     select x).FirstOrDefault<SecondOpinion.Group>());
                    if (cleared)
                    {
                        scope.DbContext.SaveChanges();
                    }
                }
            }
            return cleared;
        }
    }
}
