/*
 * Implements the web methods for two jobs. The first saves a captured image or video for a
 * patient. The second runs the Fitbit and Oura Ring linking and summary calls. SaveCapturedFile
 * parses a base64 data URL and writes the bytes to the document path. It then stores a Document
 * row, builds its preview and thumbnail, and notifies ReviewHub clients. For each device there are
 * three kinds of call. One reports how many authorization requests were sent and whether an access
 * token exists. One increments that counter and emails or texts the authorization link. The others
 * return stored sleep or activity rows as SubSet shapes. Each method opens its own
 * UnitOfWorkScope, and all database reads and writes for that call go through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Drawing.Imaging;
using System.IO;

using SecondOpinion.SignalRHubs;
using Microsoft.AspNet.SignalR;
using SecondOpinion.integrations.Fitbit;
using SecondOpinion.integrations.Ouraring;

namespace SecondOpinion.ws {
    public partial class utility : System.Web.Services.WebService {
        /// <summary>
        /// Returns true only after the file has been written, the row saved and the hub notified.
        /// It returns false if the patient or current user is missing, if access is denied, or if
        /// the user row is not found. Convert.FromBase64String throws FormatException on data that
        /// is not valid base64.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool SaveCapturedFile(SaveCapturedFileRequest request) {
            // For a value such as "data:image/png;base64,iVBOR", the lazy ".*?/" stops at the
            // first slash. Type then becomes "png;base64", and data is everything after the first
            // comma that follows.
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(request.DataAsString, @"data:.*?/(?<type>.+?),(?<data>.+)");
            var type = match.Groups["type"].Value;
            var data = match.Groups["data"].Value;
            var fileName = "";
            var description = "";

            // The type keeps its ";base64" suffix, so the cases compare against it whole. Guid "N"
            // format gives 32 hex digits with no hyphens, so names look like image_ followed by 32
            // hex digits and then the extension.
            switch (type) {
                case ("png;base64"): {
                        description = "image";
                        fileName = description + "_" + Guid.NewGuid().ToString("N") + ".jpg";
                        break;
                    }
                case ("jpeg;base64"): {
                        description = "image";
                        fileName = description + "_" + Guid.NewGuid().ToString("N") + ".jpg";
                        break;
                    }
                case ("webm;base64"): {
                        description = "video";
                        fileName = description + "_" + Guid.NewGuid().ToString("N") + ".3gp";
                        break;
                    }
                case ("octet-stream;base64"): {
                        description = "video";
                        fileName = description + "_" + Guid.NewGuid().ToString("N") + ".3gp";
                        break;
                    }
                // An unlisted type only has its semicolons removed. For example, "pdf;base64"
                // gives the description "pdfbase64" and a file name with no extension.
                default: {
                        description = type.Replace(";", "");
                        fileName = description + "_" + Guid.NewGuid().ToString("N");
                        break;
                    }
            }

            if (!string.IsNullOrEmpty(fileName)) {
                // CreatedDatetTimeMS counts milliseconds from the Unix epoch. For example,
                // 86400000 gives 1970-01-02 00:00 UTC. The sum already has Utc kind, so
                // ToUniversalTime leaves it unchanged.
                var ts = TimeSpan.FromMilliseconds(request.CreatedDatetTimeMS);
                DateTime date = (new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc) + ts).ToUniversalTime();

                using (var uow = new UnitOfWorkScope()) {
                    var patient = uow.DbContext.Patients.Where(x => x.PatientID == request.PatientId).FirstOrDefault();
                    var CU = CurrentUser;
                    // Short-circuit order matters here. UserHasAccessToPatient is reached only
                    // when both the patient and the session user are non-null.
                    if (patient != null && CU != null && Bus.UserHasAccessToPatient(CU, patient)) {
                        // The user is loaded again through this unit of work's context. Author and
                        // Patient then both come from the same DbContext.
                        var user = uow.DbContext.Users.Where(x => x.UserID == CU.UserID).FirstOrDefault();
                        if (user != null) {
                            var tDoc = new Document();
                            tDoc.FileName = fileName;
                            tDoc.CreatedDt = date;
                            tDoc.UpdatedDt = date;
                            tDoc.Author = user;
                            tDoc.Patient = patient;
                            tDoc.Description = description;
                            tDoc.LaunchingUserID = user.UserID;

                            string request_type = "";
                            string request_id = "";
                            // A ReferralId of -1 or lower means a patient-level capture. If an id
                            // is given but no referral has it, request_type and request_id stay
                            // empty and the document attaches to the patient only.
                            if (request.ReferralId > -1) {
                                var referral = uow.DbContext.Referrals.Where(x => x.ReferralID == request.ReferralId).FirstOrDefault();
                                if (referral != null) {
                                    request_type = "Referral";
                                    request_id = referral.ReferralID.ToString();

                                    tDoc.Referral = referral;
                                    // If this document type row is absent, DocumentType stays null
                                    // and the generic type below is used instead.
                                    var docType = uow.DbContext.DocumentTypes.Where(x => x.GUID == "e79ebfe1-080e-4c94-b9e1-de242919cc82").FirstOrDefault();
                                    if (docType != null) {
                                        tDoc.DocumentType = docType;
                                    }
                                }
                            } else {
                                request_type = "Patient";
                                request_id = patient.PatientID.ToString();
                            }
                            // This fallback covers three cases: patient captures, referral
                            // captures whose document type row is missing, and ids that matched no
                            // referral.
                            if (tDoc.DocumentType == null) {
                                var docType = uow.DbContext.DocumentTypes.Where(x => x.GUID == "bccb038e-8dd2-431a-aaad-99e125e352dc").FirstOrDefault();    //  captured file
                                if (docType != null) {
                                    tDoc.DocumentType = docType;
                                }
                            }

                            //--- save the file to disk --------------
                            byte[] bytes = Convert.FromBase64String(data);
                            // The path is derived from tDoc, so FileName, Patient and the other
                            // fields must be set before this call. The bytes are written before
                            // the row is added.
                            string docPathName = this.Bus.GetDocumentPathName(tDoc, DocumentVersionOptions.Original);
                            FileInfo docInfo = new FileInfo(docPathName);
                            // File.WriteAllBytes does not create folders.
                            // Directory.CreateDirectory creates every missing level of the path.
                            if (!docInfo.Directory.Exists) {
                                Directory.CreateDirectory(docInfo.Directory.FullName);
                            }
                            File.WriteAllBytes(docPathName, bytes);

                            //--- save the document to the server --------------
                            uow.DbContext.Add<Document>(tDoc);
                            // The preview is built only after both the file on disk and the saved
                            // row exist.
                            uow.SaveChanges();

                            this.Bus.CreateDocumentPreviewAndThumbnail(tDoc);

                            //------ Push change to review page -------------------------------
                            var context = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                            // The message goes to every connected ReviewHub client, not only the
                            // caller. It carries "Referral" or "Patient" and the id as text.
                            context.Clients.All.UpdateReview(request_type, request_id);

                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns "LastName, FirstName", for example "Smith, Ann". When no patient matches, it
        /// returns the literal text "Error: Not Found" instead of null, so callers must test the
        /// returned string.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetPatientNameById(GetPatientNameByIdRequest request) {
            using (var uow = new UnitOfWorkScope()) {
                var patient = uow.DbContext.Patients.Where(x => x.PatientID == request.PatientId).FirstOrDefault();
                if (patient != null) {
                    return patient.LastName + ", " + patient.FirstName;
                }
            }
            return "Error: Not Found";
        }

        /// <summary>
        /// With no FitbitPatient row the result keeps Count 0 and IsLinked false. IsLinked means
        /// only that AccessToken is non-empty. When several rows match, the first is used.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public VitalLinkEmailedAuthResponse GetFitbitEmailedAuthRequestCount(int patientId) {
            var result = new VitalLinkEmailedAuthResponse {
                Count = 0,
                IsLinked = false
            };
            using (var uow = new UnitOfWorkScope()) {
                var fitbit = uow.DbContext.FitbitPatients.Where(x => x.Patient != null && x.Patient.PatientID == patientId).FirstOrDefault();
                if (fitbit != null) {
                    result.Count = fitbit.PatientAuthRequestsEmailed;
                    result.IsLinked = string.IsNullOrEmpty(fitbit.AccessToken) ? false : true;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the new request count, or -1 when there is nowhere to send. patientId must match
        /// a patient, because its Email, PhoneNumbers and Site are read without a null check.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public int SendFitbitAuthorizationRequest(int patientId) {
            var result = 0;
            using (var uow = new UnitOfWorkScope()) {
                //  Look up the patient --------------------------------------------
                Patient patient = uow.DbContext.Patients.Where(x => x.PatientID == patientId).FirstOrDefault();
                // The result is -1 only when Email is empty and PhoneNumbers is a non-null, empty
                // list. A patient whose phones are all non-mobile passes this check even though no
                // text address is built.
                if (string.IsNullOrEmpty(patient.Email) && patient.PhoneNumbers != null && patient.PhoneNumbers.Count == 0) {
                    return -1;
                }

                //    Update their fitbit table to let us know auth request was sent --------
                FitbitPatient fitbit = uow.DbContext.FitbitPatients.Where(x => x.Patient != null && x.Patient.PatientID == patientId).FirstOrDefault();
                //    if fitbit table doesn't exist then make one for the patient ------------
                if (fitbit != null) {
                    // The counter goes up on every call, whether or not any recipient qualifies.
                    // The first call creates the row with 1, the next sets it to 2, and so on.
                    fitbit.PatientAuthRequestsEmailed += 1;
                } else {
                    fitbit = uow.DbContext.Create<FitbitPatient>();
                    fitbit.Patient = patient;
                    fitbit.PatientAuthRequestsEmailed = 1;
                    uow.DbContext.Add(fitbit);
                }
                // The counter is saved before any mail is sent, so the count reflects attempts,
                // not deliveries.
                uow.DbContext.SaveChanges();
                result = fitbit.PatientAuthRequestsEmailed;

                //   Send them an email ---------------------
                List<string> emailAddresses = new List<string>();
                List<string> txtAddresses = new List<string>();
                if (!string.IsNullOrEmpty(patient.Email)) {
                    // Email may hold several addresses separated by ';'. For example, "a; a;b"
                    // becomes "a" and "b": each part is trimmed, and List.Contains drops exact,
                    // case-sensitive repeats.
                    string[] emails = patient.Email.Split(';');
                    foreach (string e in emails) {
                        if (!string.IsNullOrEmpty(e)) {
                            var emailAddress = e.Trim();
                            if (!emailAddresses.Contains(emailAddress)) {
                                emailAddresses.Add(emailAddress);
                            }
                        }
                    }
                }

                foreach (var phone in patient.PhoneNumbers) {
                    if (phone.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(phone.Domain)) {
                        // Builds an email-to-text address from the digits of the number and the
                        // carrier Domain. For example, "(555) 010-0000" becomes 5550100000
                        // followed by "@" and the domain. Only "Mobile" entries with a Domain are
                        // used.
                        string txtDomain = string.Concat(new string(phone.Number.Where(n => char.IsDigit(n)).ToArray()), "@", phone.Domain);
                        if (!txtAddresses.Contains(txtDomain)) {
                            txtAddresses.Add(txtDomain);
                        }
                    }
                }

                // Only spaces in the link are percent-encoded. Any other characters pass into the
                // href unchanged.
                var link = "<a href='" + FitbitAPI.GetPatientRequestLink(patientId).Replace(" ", "%20") + "'>Authorize</a>";
                // A non-empty Site Description is used with its line breaks turned into <br />
                // tags. Otherwise the Site Name is used. The site phone number follows on a new
                // line.
                var site = "If you have questions or need more information please contact:<br/>" + ((string.IsNullOrEmpty(patient.Site.Description)) ? patient.Site.Name : patient.Site.Description.Replace(Environment.NewLine, "<br />")) + "<br />" + patient.Site.PhoneNumber;

                string emailMessage = @"You are receiving this notification because you have opted in to allow medical personnel access to your fitness device data. " + @"For this to happen you must log in to your fitness account and grant access to the specific data you wish to share. " + @"You can change what you are willing to share or opt-out completely at any time." + @"<br/><br/>" + @"Please click on the following link, log into your account and make the appropriate choices: " + link + @"<br/><br/>" + site;
                MailSender.MailRequest mailRequest = new MailSender.MailRequest() {
                    HTMLMessageString = emailMessage,
                    Recipients = emailAddresses,
                    SuccessfullSendLogPrefix = "MailTo for patient email for fitbit auth"
                };
                // Two sends follow. The full HTML message goes to the email list, and the shorter
                // message goes to the text gateway addresses. Either list may be empty.
                var response = MailSender.SendMail(mailRequest);

                string txtMessage = @"To grant access to your personnel fitness data please click the following link, log into your account and make the appropriate selection: " + link;
                mailRequest = new MailSender.MailRequest() {
                    HTMLMessageString = txtMessage,
                    Recipients = txtAddresses,
                    SuccessfullSendLogPrefix = "MailTo for patient txt for fitbit auth"
                };
                response = MailSender.SendMail(mailRequest);
            }
            return result;
        }

        /// <summary>
        /// ToList runs the query before Select, so each SubSet constructor runs in memory on loaded
        /// rows. When the patient has no rows, the result is an empty list.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<FitbitSleepSummarySubSet> GetFitbitSleepSummary(int patientId) {
            var summaries = new List<FitbitSleepSummarySubSet>();
            using (var uow = new UnitOfWorkScope()) {
                summaries = uow.DbContext.FitbitSleepSummaries.Where(x => x.Patient != null && x.Patient.PatientID == patientId).ToList().Select(x => new FitbitSleepSummarySubSet(x)).ToList();
            }
            return summaries;
        }

        [WebMethod(EnableSession = true)]
        public List<FitbitActivitySummarySubSet> GetFitbitActivitySummary(int patientId) {
            var summaries = new List<FitbitActivitySummarySubSet>();
            using (var uow = new UnitOfWorkScope()) {
                summaries = uow.DbContext.FitbitActivitySummaries.Where(x => x.Patient != null && x.Patient.PatientID == patientId).ToList().Select(x => new FitbitActivitySummarySubSet(x)).ToList();
            }
            return summaries;
        }

        /// <summary>
        /// Mirrors the Fitbit count call but reads OuraringPatients. Defaults and the IsLinked rule
        /// are the same.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public VitalLinkEmailedAuthResponse GetOuraRingEmailedAuthRequestCount(int patientId) {
            var result = new VitalLinkEmailedAuthResponse {
                Count = 0,
                IsLinked = false
            };
            using (var uow = new UnitOfWorkScope()) {
                var ourRing = uow.DbContext.OuraringPatients.Where(x => x.Patient != null && x.Patient.PatientID == patientId).FirstOrDefault();
                if (ourRing != null) {
                    result.Count = ourRing.PatientAuthRequestsEmailed;
                    result.IsLinked = string.IsNullOrEmpty(ourRing.AccessToken) ? false : true;
                }
            }
            return result;
        }
        /// <summary>
        /// Follows the same steps and return values as the Fitbit request, including -1 and the
        /// counter rules. The difference is that the link comes from OuraringAPI and the log
        /// prefixes name OuraRing.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public int SendOuraRingAuthorizationRequest(int patientId) {
            var result = 0;
            using (var uow = new UnitOfWorkScope()) {
                //  Look up the patient --------------------------------------------
                Patient patient = uow.DbContext.Patients.Where(x => x.PatientID == patientId).FirstOrDefault();
                if (string.IsNullOrEmpty(patient.Email) && patient.PhoneNumbers != null && patient.PhoneNumbers.Count == 0) {
                    return -1;
                }

                //    Update their OuraRing table to let us know auth request was sent --------
                OuraringPatient ourRing = uow.DbContext.OuraringPatients.Where(x => x.Patient != null && x.Patient.PatientID == patientId).FirstOrDefault();
                //    if OuraRing table doesn't exist then make one for the patient ------------
                if (ourRing != null) {
                    ourRing.PatientAuthRequestsEmailed += 1;
                } else {
                    ourRing = uow.DbContext.Create<OuraringPatient>();
                    ourRing.Patient = patient;
                    ourRing.PatientAuthRequestsEmailed = 1;
                    uow.DbContext.Add(ourRing);
                }
                uow.DbContext.SaveChanges();
                result = ourRing.PatientAuthRequestsEmailed;

                //   Send them an email ---------------------
                List<string> emailAddresses = new List<string>();
                List<string> txtAddresses = new List<string>();
                if (!string.IsNullOrEmpty(patient.Email)) {
                    string[] emails = patient.Email.Split(';');
                    foreach (string e in emails) {
                        if (!string.IsNullOrEmpty(e)) {
                            var emailAddress = e.Trim();
                            if (!emailAddresses.Contains(emailAddress)) {
                                emailAddresses.Add(emailAddress);
                            }
                        }
                    }
                }

                foreach (var phone in patient.PhoneNumbers) {
                    if (phone.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(phone.Domain)) {
                        string txtDomain = string.Concat(new string(phone.Number.Where(n => char.IsDigit(n)).ToArray()), "@", phone.Domain);
                        if (!txtAddresses.Contains(txtDomain)) {
                            txtAddresses.Add(txtDomain);
                        }
                    }
                }

                var link = "<a href='" + OuraringAPI.GetPatientRequestLink(patientId).Replace(" ", "%20") + "'>Authorize</a>";
                var site = "If you have questions or need more information please contact:<br/>" + ((string.IsNullOrEmpty(patient.Site.Description)) ? patient.Site.Name : patient.Site.Description.Replace(Environment.NewLine, "<br />")) + "<br />" + patient.Site.PhoneNumber;

                string emailMessage = @"You are receiving this notification because you have opted in to allow medical personnel access to your fitness device data. " + @"For this to happen you must log in to your fitness account and grant access to the specific data you wish to share. " + @"You can change what you are willing to share or opt-out completely at any time." + @"<br/><br/>" + @"Please click on the following link, log into your account and make the appropriate choices: " + link + @"<br/><br/>" + site;
                MailSender.MailRequest mailRequest = new MailSender.MailRequest() {
                    HTMLMessageString = emailMessage,
                    Recipients = emailAddresses,
                    SuccessfullSendLogPrefix = "MailTo for patient email for OuraRing auth"
                };
                var response = MailSender.SendMail(mailRequest);

                string txtMessage = @"To grant access to your personnel fitness data please click the following link, log into your account and make the appropriate selection: " + link;
                mailRequest = new MailSender.MailRequest() {
                    HTMLMessageString = txtMessage,
                    Recipients = txtAddresses,
                    SuccessfullSendLogPrefix = "MailTo for patient txt for OuraRing auth"
                };
                response = MailSender.SendMail(mailRequest);
            }
            return result;
        }

        /// <summary>
        /// Before reading stored rows, this calls OuraringAPI for the day before the server's local
        /// now and ignores its return value. Each row goes through the SubSet constructor, which
        /// throws FormatException when duration or total is zero, so one such row makes the whole
        /// call fail.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<OuraringSleepSummarySubSet> GetOuraringSleepSummary(int patientId) {
            var summaries = new List<OuraringSleepSummarySubSet>();
            using (var uow = new UnitOfWorkScope()) {
                var ourRingPatient = uow.DbContext.OuraringPatients.Where(x => x.Patient != null && x.Patient.PatientID == patientId).FirstOrDefault();
                OuraringAPI.GetDailySleepSummary(ourRingPatient, DateTime.Now.AddDays(-1));

                summaries = uow.DbContext.OuraringSleepSummaries.Where(x => x.Patient != null && x.Patient.PatientID == patientId).ToList().Select(x => new OuraringSleepSummarySubSet(x)).ToList();
            }
            return summaries;
        }

        /// <summary>
        /// Unlike the sleep call, this reads stored activity rows without calling OuraringAPI
        /// first. Its SubSet derives no ratios, so zero counts pass through.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<OuraringActivitySummarySubSet> GetOuraringActivitySummary(int patientId) {
            var summaries = new List<OuraringActivitySummarySubSet>();
            using (var uow = new UnitOfWorkScope()) {
                summaries = uow.DbContext.OuraringActivitySummaries.Where(x => x.Patient != null && x.Patient.PatientID == patientId).ToList().Select(x => new OuraringActivitySummarySubSet(x)).ToList();
            }
            return summaries;
        }
    }
}
