/*
 * Records compliance form events and sends the e-mail and text-message notifications that follow
 * from them. AddAction saves a transaction row for an action and attaches it to the form.
 * sendNotification turns the same action into a list of message bodies, each paired with its
 * recipients, and passes each pair to MailSender. The private helpers gather recipient addresses
 * from e-mail strings and mobile phone records, and build date text and encrypted form links. Both
 * public methods work through the caller's UnitOfWorkScope, and the auth-code path also writes to
 * the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;

using System.Linq.Expressions;

using SecondOpinion;

using static SecondOpinion.MailSender;

using System.Security.Authentication;

namespace SecondOpinion
{
    /// <summary>
    /// Stateless apart from the database context it is given, so one instance can serve any number
    /// of calls.
    /// </summary>
    public class ComplianceFormTransactionHandler
    {
        /// <summary>
        /// Pairs one HTML message body with the addresses that get it; one instance becomes one
        /// MailRequest at the end of sendNotification.
        /// </summary>
        private class MailInfo
        {
            public string HTMLMessageString { get; set; }
            public List<String> DistinctMailList { get; set; }

            /// <summary>
            /// Starting with an empty list keeps DistinctMailList non-null even when an initializer
            /// does not set it.
            /// </summary>
            public MailInfo()
            {
                DistinctMailList = new List<string>();
            }
        }
        /// <summary>
        /// The caller supplies the unit of work, and this method calls SaveChanges on its context
        /// twice. Pending changes the caller already made on that context are saved along with the
        /// transaction.
        /// </summary>
        public void AddAction(UnitOfWorkScope unitOfWork, ComplianceForm complianceForm, User author, ComplianceTransactionActions action, Patient accessRequestToPatient = null)
        {
            ComplianceFormTransaction t = unitOfWork.DbContext.Create<ComplianceFormTransaction>();
            t.Action = action.ToString();
            t.Date = DateTime.Now;
            t.Author = author;
            t.User = complianceForm.User;
            t.ComplianceForm = complianceForm;
            t.UserExpirationDate = complianceForm.User.ExpirationDt;
            // Only a patient access request stores a patient; the name and visible id come from
            // the bus helper as a string, so later renames do not change the record.
            t.AccessToPatient = accessRequestToPatient == null ? null : SecondOpinionBus.Instance.GetPatientFullNameAndVisibleId(accessRequestToPatient);

            // For these two actions the form's LastNotificationSent is set to DateTime.MinValue,
            // so it reads as never notified. The assignment comes before the saves below.
            if (action == ComplianceTransactionActions.SetActive || action == ComplianceTransactionActions.UpdateUserExpiration)
            {
                complianceForm.LastNotificationSent = DateTime.MinValue;
            }

            // The transaction is added and saved first, and is only then added to the form's
            // collection and saved again.
            unitOfWork.DbContext.Add(t);
            unitOfWork.DbContext.SaveChanges();

            complianceForm.Transactions.Add(t);

            unitOfWork.DbContext.SaveChanges();
        }

        /// <summary>
        /// Builds an English date with an ordinal day suffix; the time of day is dropped.
        /// </summary>
        private string GetFormattedDate(DateTime dt)
        {
            string day = dt.Day.ToString();
            // Day is 1 to 31, so the % 100 has no effect and y equals the day. Days 11, 12 and 13
            // take "th", not "st", "nd" or "rd". For example, 22 gives "22nd" and 12 gives "12th".
            int y = dt.Day % 100;
            if (y < 11 || y > 13)
            {
                switch (y % 10)
                {
                    case 1:
                        day += "st";
                        break;
                    case 2:
                        day += "nd";
                        break;
                    case 3:
                        day += "rd";
                        break;
                    default:
                        day += "th";
                        break;
                }
            }
            else
            {
                day += "th";
            }

            // Gives text shaped like "MMM 22nd, yyyy". The month abbreviation comes from the
            // current culture, because no culture is passed to ToString.
            return dt.ToString("MMM ") + day + dt.ToString(", yyyy");
        }

        /// <summary>
        /// Merges a semicolon-separated e-mail string with the mobile numbers that have an
        /// e-mail-to-text domain into one list, so each address receives one copy.
        /// </summary>
        private List<string> GetDistinctEmailsAndPhones(UnitOfWorkScope unitOfWork, string emails, ICollection<PhoneNumber> phones)
        {
            List<string> fullList = new List<string>();
            if (!string.IsNullOrEmpty(emails))
            {
                // An empty or null emails string skips this block and leaves only phone addresses.
                // Empty pieces, such as the one after a trailing ';', are dropped.
                string[] emailsArr = emails.Split(';');
                foreach (var email in emailsArr)
                {
                    if (!string.IsNullOrEmpty(email))
                    {
                        var cleanEmail = email.Trim();
                        // The duplicate check is an exact, case-sensitive string match after
                        // trimming. "a@x; a@x" gives one entry, while "A@x" and "a@x" stay as two
                        // entries.
                        if (!fullList.Contains(cleanEmail))
                        {
                            fullList.Add(cleanEmail);
                        }
                    }
                }
            }

            List<string> phoneList = new List<string>();
            foreach (var phone in phones)
            {
                // Only phones typed exactly "Mobile" that have a domain are used. Other phone
                // types never receive messages.
                if (phone.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(phone.Domain))
                {
                    // Keeps only the digits of the number. For example, "(12) 34-5" with domain d
                    // gives "12345@d".
                    string b = new string(phone.Number.Where(n => char.IsDigit(n)).ToArray()) + "@" + phone.Domain;
                    if (!phoneList.Contains(b))
                    {
                        phoneList.Add(b);
                    }
                }
            }

            // Union keeps e-mails first, then phone addresses, and drops any string found in both
            // lists.
            return fullList.Union(phoneList).ToList<string>();
        }

        /// <summary>
        /// Finds every user flagged as a compliance officer who shares at least one site with the
        /// form's user. If the form's user is an officer at a shared site, they are on this list
        /// too.
        /// </summary>
        private List<string> GetComplianceOfficersDistinctEmailsAndPhones(UnitOfWorkScope unitOfWork, ComplianceForm complianceForm)
        {
            List<string> fullList = new List<string>();

            // The site ids are read into memory first, so the query below can compare against a
            // plain list of ints.
            List<int> userSiteIds = complianceForm.User.Sites.Select(z => z.SiteID).ToList();
            var users = unitOfWork.DbContext.Users.Where(x => (x.ComplianceOfficerAttr == true && x.Sites.Any(y => userSiteIds.Contains(y.SiteID)))).ToList();
            foreach (var user in users)
            {
                // Re-unioning after each officer means an address shared by two officers appears
                // only once.
                fullList = fullList.Union(GetDistinctEmailsAndPhones(unitOfWork, user.Email, user.PhoneNumbers)).ToList<string>();
            }

            return fullList;
        }

        private List<string> GetPatientsDistinctEmailsAndPhones(UnitOfWorkScope unitOfWork, List<Patient> patients)
        {
            List<string> fullList = new List<string>();

            foreach (var patient in patients)
            {
                fullList = fullList.Union(GetDistinctEmailsAndPhones(unitOfWork, patient.Email, patient.PhoneNumbers)).ToList<string>();
            }

            return fullList;
        }

        /// <summary>
        /// Builds an HTML line that links to the patient's access control list form. The link text
        /// is in French or English, following the patient's UseFrench flag.
        /// </summary>
        private string GetPatientACLFormLink(UnitOfWorkScope unitOfWork, Patient patient, string urlPrefix, S3DSEncDec.S3DS encdec)
        {
            string link = "";
            string usefrench = "usefrench=" + (patient.UseFrench ? "1" : "0");
            // The patient id and language flag are encrypted into a single loadinginfo value. That
            // value is URL-encoded so every character of the encrypted text survives in the query
            // string.
            string newPatientACLFormLink = urlPrefix + @"forms/PatientACL.aspx?loadinginfo=" + HttpUtility.UrlEncode(encdec.EncryptData(@"pid=" + patient.PatientID.ToString() + "&" + usefrench));
            var linkText = patient.UseFrench ? "Lien à la liste de contrôle d’accès " : "Access control list Link";
            link = "<br/> " + linkText + ": <a href='" + newPatientACLFormLink + "'>" + newPatientACLFormLink + "</a>";

            return link;
        }

        /// <summary>
        /// Picks the messages for one action, then sends one MailRequest per message. Actions with
        /// no case in the switch send nothing. allPatientsChanged is read only by the access-change
        /// and auth-code cases. serverUrl lets callers without a current HTTP request supply the
        /// site root.
        /// </summary>
        public void sendNotification(UnitOfWorkScope unitOfWork, ComplianceForm complianceForm, User author, ComplianceTransactionActions action, List<Patient> allPatientsChanged = null, string serverUrl = null)
        {
            S3DSEncDec.S3DS s3ds = new S3DSEncDec.S3DS();
            string urlPrefix = serverUrl == null ? HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") : serverUrl;

            // Compliance form link
            string complianceFormLink = "";
            // If building or encrypting the link throws, the error is swallowed and the link stays
            // empty. The anchor below is still added to messages, with an empty href.
            try
            {
                complianceFormLink = urlPrefix + @"forms/ComplianceForm.aspx?loadinginfo=" + HttpUtility.UrlEncode(s3ds.EncryptData(@"userid=" + complianceForm.User.UserID + @"&doctypeid=" + complianceForm.DocumentType.DocumentTypeID.ToString()));
            }
            catch (Exception) { }
            // User-supplied names and document type names are HTML-encoded wherever they go into a
            // message, because bodies are sent as HTML; this link text is fixed.
            string complianceFormLinkText = @"<br/>Compliance Form link: <a href='" + complianceFormLink + "'>" + complianceFormLink + "</a>";

            // Portal link
            string portalLink = @"<br/>Portal link: <a href='" + urlPrefix + "' target='_blank'>" + urlPrefix + "</a>";

            // Order matters only for sending. Each case usually adds the form user's message
            // first, then the compliance officers' message, then any patient messages.
            List<MailInfo> mailsList = new List<MailInfo>();
            switch (action)
            {
                // Deactivation tells the form's user in the second person and the site compliance
                // officers in the third person, naming the user.
                case ComplianceTransactionActions.SetNonActive:
                    mailsList.Add(new MailInfo
                        {
                            HTMLMessageString = HttpUtility.HtmlEncode(complianceForm.DocumentType.Name) + " has been removed from your user profile." + complianceFormLinkText,
                            DistinctMailList = GetDistinctEmailsAndPhones(unitOfWork, complianceForm.User.Email, complianceForm.User.PhoneNumbers)
                        });
                    mailsList.Add(new MailInfo
                        {
                            HTMLMessageString = HttpUtility.HtmlEncode(complianceForm.DocumentType.Name)
                            + " has been removed from user profile: " + HttpUtility.HtmlEncode(complianceForm.User.FirstName + " " + complianceForm.User.LastName) + complianceFormLinkText,
                            DistinctMailList = GetComplianceOfficersDistinctEmailsAndPhones(unitOfWork, complianceForm)
                        });
                    break;

                // Activation also notifies every patient linked to the user, because an active
                // form puts the user on those patients' access lists.
                case ComplianceTransactionActions.SetActive:
                    mailsList.Add(new MailInfo
                        {
                            HTMLMessageString = HttpUtility.HtmlEncode(complianceForm.DocumentType.Name) + " is now active on your user profile." + complianceFormLinkText,
                            DistinctMailList = GetDistinctEmailsAndPhones(unitOfWork, complianceForm.User.Email, complianceForm.User.PhoneNumbers)
                        });
                    mailsList.Add(new MailInfo
                        {
                            HTMLMessageString = HttpUtility.HtmlEncode(complianceForm.DocumentType.Name)
                                + " is now active on user profile: " + HttpUtility.HtmlEncode(complianceForm.User.FirstName + " " + complianceForm.User.LastName) + complianceFormLinkText,
                            DistinctMailList = GetComplianceOfficersDistinctEmailsAndPhones(unitOfWork, complianceForm)
                        });

                    // if this compliance form is active, it will appear in all patients acl list
                    // so send notification to all these patients
                    foreach (var patient in complianceForm.User.Patients)
                    {
                        // A one-element list lets the per-patient message reuse the list-based
                        // address helper.
                        List<Patient> thisPatientList = new List<Patient>() { patient };

                        var theLink = GetPatientACLFormLink(unitOfWork, patient, urlPrefix, s3ds);

                        // Both language bodies are built for each patient, and the patient's
                        // UseFrench flag chooses which one is sent.
                        var contentToEnglish = HttpUtility.HtmlEncode(complianceForm.User.FirstName + " " + complianceForm.User.LastName) +
                            " has changed user access to allow an external health care provider permission to view your patient profile within the NB Virtual Care Portal used by Riverbend. External providers are required to read and sign the Riverbend’s Confidentiality Policy - Declaration of Understanding on a yearly basis. Click on the link below to view External Provider." + theLink;
                        var contentToFrench = HttpUtility.HtmlEncode(complianceForm.User.FirstName + " " + complianceForm.User.LastName) +
                            " a changé l’accès d’utilisateur pour donner la permission à un fournisseur de soins de santé externe de voir votre profil de patient sur le portail de soins virtuels du N.-B. qu’utilise Riverbend. Tous les ans, les fournisseurs externes doivent lire et signer la déclaration de compréhension de la politique de confidentialité de Riverbend. Cliquez sur le lien ci-dessous pour voir le nom du fournisseur externe." + theLink;

                        mailsList.Add(new MailInfo
                        {
                            HTMLMessageString = patient.UseFrench ? contentToFrench : contentToEnglish,
                            DistinctMailList = GetPatientsDistinctEmailsAndPhones(unitOfWork, thisPatientList)
                        });
                    }
                    break;
                case ComplianceTransactionActions.UpdateUserExpiration:
                    // The date is formatted once and shared by the user message and the officer
                    // message.
                    var formattedDt = GetFormattedDate(complianceForm.User.ExpirationDt);
                    mailsList.Add(new MailInfo
                    {
                        HTMLMessageString = "Your user profile has been updated with a new expiration date: " + formattedDt + complianceFormLinkText,
                        DistinctMailList = GetDistinctEmailsAndPhones(unitOfWork, complianceForm.User.Email, complianceForm.User.PhoneNumbers)
                    });
                    mailsList.Add(new MailInfo
                    {
                        HTMLMessageString = HttpUtility.HtmlEncode(complianceForm.User.FirstName + " " + complianceForm.User.LastName) +
                        " profile has been updated with a new expiration date: " + formattedDt + complianceFormLinkText,
                        DistinctMailList = GetComplianceOfficersDistinctEmailsAndPhones(unitOfWork, complianceForm)
                    });
                    break;
                // A user's signature is reported only to the compliance officers; the user
                // receives nothing.
                case ComplianceTransactionActions.SetUserSigned:
                    mailsList.Add(new MailInfo
                    {
                        HTMLMessageString = HttpUtility.HtmlEncode(complianceForm.User.FirstName + " " + complianceForm.User.LastName) +
                        " has signed: " + HttpUtility.HtmlEncode(complianceForm.DocumentType.Name) + complianceFormLinkText,
                        DistinctMailList = GetComplianceOfficersDistinctEmailsAndPhones(unitOfWork, complianceForm)
                    });
                    break;
                // Validation goes only to the form's user, names the author, and carries the
                // portal link instead of the form link.
                case ComplianceTransactionActions.SetComplianceOfficerSigned:
                    mailsList.Add(new MailInfo
                    {
                        HTMLMessageString = HttpUtility.HtmlEncode(author.FirstName + " " + author.LastName) +
                        " has validated your " + HttpUtility.HtmlEncode(complianceForm.DocumentType.Name) + portalLink,
                        DistinctMailList = GetDistinctEmailsAndPhones(unitOfWork, complianceForm.User.Email, complianceForm.User.PhoneNumbers)
                    });
                    break;
                case ComplianceTransactionActions.AddedOrRemovedUserAccessToPatient:
                    // A null author stands for removal by a patient, and the messages then name no
                    // person. With an author, the user and officers are told who made the change,
                    // and each patient in allPatientsChanged is notified as well.
                    if (author == null)
                    {
                        mailsList.Add(new MailInfo
                        {
                            HTMLMessageString = "A patient has removed your access to their data." + complianceFormLinkText,
                            DistinctMailList = GetDistinctEmailsAndPhones(unitOfWork, complianceForm.User.Email, complianceForm.User.PhoneNumbers)
                        });
                        mailsList.Add(new MailInfo
                        {
                            HTMLMessageString = "A patient has removed access for user: " 
                            + HttpUtility.HtmlEncode(complianceForm.User.FirstName + " " + complianceForm.User.LastName) + complianceFormLinkText,
                            DistinctMailList = GetComplianceOfficersDistinctEmailsAndPhones(unitOfWork, complianceForm)
                        });
                    }
                    else
                    {
                        mailsList.Add(new MailInfo
                        {
                            HTMLMessageString = HttpUtility.HtmlEncode(author.FirstName + " " + author.LastName) +
                                " has changed your access to patients." + complianceFormLinkText,
                            DistinctMailList = GetDistinctEmailsAndPhones(unitOfWork, complianceForm.User.Email, complianceForm.User.PhoneNumbers)
                        });
                        mailsList.Add(new MailInfo
                        {
                            HTMLMessageString = HttpUtility.HtmlEncode(author.FirstName + " " + author.LastName) +
                            " has changed access for user: " + HttpUtility.HtmlEncode(complianceForm.User.FirstName + " " + complianceForm.User.LastName) + complianceFormLinkText,
                            DistinctMailList = GetComplianceOfficersDistinctEmailsAndPhones(unitOfWork, complianceForm)
                        });

                        // if changing user access will allow him to see these patients,
                        // notify these patients that the user now has access to see them
                        foreach (var patient in allPatientsChanged)
                        {
                            // Each changed patient gets their own message in their own language,
                            // carrying a link to their own access list.
                            List<Patient> thisPatientList = new List<Patient>() { patient };

                            var theLink = GetPatientACLFormLink(unitOfWork, patient, urlPrefix, s3ds);

                            var contentToEnglish = HttpUtility.HtmlEncode(author.FirstName + " " + author.LastName) +
                            " has changed user access to allow an external health care provider permission to view your patient profile within the NB Virtual Care Portal used by Riverbend. External providers are required to read and sign the Riverbend’s Confidentiality Policy - Declaration of Understanding on a yearly basis. Click on the link below to view External Provider." + theLink;
                            var contentToFrench = HttpUtility.HtmlEncode(author.FirstName + " " + author.LastName) +
                            " a changé l’accès d’utilisateur pour donner la permission à un fournisseur de soins de santé externe de voir votre profil de patient sur le portail de soins virtuels du N.-B. qu’utilise Riverbend. Tous les ans, les fournisseurs externes doivent lire et signer la déclaration de compréhension de la politique de confidentialité de Riverbend. Cliquez sur le lien ci-dessous pour voir le nom du fournisseur externe." + theLink;

                            mailsList.Add(new MailInfo
                            {
                                HTMLMessageString = patient.UseFrench ? contentToFrench : contentToEnglish,
                                DistinctMailList = GetPatientsDistinctEmailsAndPhones(unitOfWork, thisPatientList)
                            });
                        }
                    }
                    break;
                // Expiry tells the user to sign again and tells the officers which user has
                // expired.
                case ComplianceTransactionActions.ExpiredComplianceForm:
                    mailsList.Add(new MailInfo
                    {
                        HTMLMessageString = "Your Compliance Form has expired. Please sign and accept the " + HttpUtility.HtmlEncode(complianceForm.DocumentType.Name) + "." + complianceFormLinkText,
                        DistinctMailList = GetDistinctEmailsAndPhones(unitOfWork, complianceForm.User.Email, complianceForm.User.PhoneNumbers)
                    });
                    mailsList.Add(new MailInfo
                    {
                        HTMLMessageString = HttpUtility.HtmlEncode(complianceForm.DocumentType.Name) + " has expired for user: " +
                        HttpUtility.HtmlEncode(complianceForm.User.FirstName + " " + complianceForm.User.LastName) + complianceFormLinkText,
                        DistinctMailList = GetComplianceOfficersDistinctEmailsAndPhones(unitOfWork, complianceForm)
                    });
                    break;
                // Only the first patient in allPatientsChanged is used to store the code and to
                // choose the language, but the message goes to the addresses of every patient in
                // the list.
                case ComplianceTransactionActions.PatientRequestAuthCode:
                    // send Authcode to this patient email/phone
                    var authenticationContentToEnglish = "An AuthCode has been generated for the purpose of verifying your account. This code has been sent to the email address and phone numbers associated with your account." +
                                                    "<br/>AuthCode: [AuthCode]" +
                                                    "<br/>To complete the verification process, please enter the provided AuthCode in the designated field on the platform." +
                                                    "<br/>Please ignore this email if you did not request this verification.";
                    var authenticationContentToFrench = "Un code d’authentification a été généré afin de vérifier votre compte. Ce code a été envoyé à votre adresse courriel et aux numéros de téléphone associés à votre compte." +
                                                        "<br/>Code d’authentification: [AuthCode]" +
                                                        "<br/>Pour compléter le processus de vérification, veuillez entrer le code d’authentification fourni dans le champ désigné de la plateforme." +
                                                        "<br/>Veuillez ignorer le présent courriel si vous n’avez pas demandé une vérification.";
                    // As the method name says, the helper does no database uniqueness check. The
                    // code is stored per patient, not looked up by its value.
                    string uuid = ZoomMeetingHelper.Generate6DigitUIdWithoutDBUniqueCheck();
                    var singlePatient = allPatientsChanged.FirstOrDefault();
                    // Each patient keeps at most one stored code row, found by the pair
                    // ObjectIdType "Patient" and the patient id. A new request overwrites the
                    // earlier code and its creation time rather than adding a row.
                    var patientCode = unitOfWork.DbContext.AuthCodes.Where(x => x.ObjectIdType == "Patient" && x.ObjectId == singlePatient.PatientID).FirstOrDefault();
                    if (patientCode == null)
                    {
                        patientCode = new AuthCode();
                        patientCode.ObjectIdType = "Patient";
                        patientCode.ObjectId = singlePatient.PatientID;
                        unitOfWork.DbContext.Add(patientCode);
                    }
                    // CreatedDt is reset along with the code, so a time check on the code starts
                    // from this request.
                    patientCode.Code = uuid;
                    patientCode.CreatedDt = DateTime.Now;
                    // The code is saved before any message is built or sent. A code that reaches
                    // the patient is therefore already in the database.
                    unitOfWork.DbContext.SaveChanges();
                    // The "[AuthCode]" placeholder appears once in each language body and is
                    // replaced with the same generated value.
                    authenticationContentToEnglish = authenticationContentToEnglish.Replace(@"[AuthCode]", uuid);
                    authenticationContentToFrench = authenticationContentToFrench.Replace(@"[AuthCode]", uuid);
                    mailsList.Add(new MailInfo
                    {
                        HTMLMessageString = allPatientsChanged.First().UseFrench ? authenticationContentToFrench : authenticationContentToEnglish,
                        DistinctMailList = GetPatientsDistinctEmailsAndPhones(unitOfWork, allPatientsChanged)
                    });
                    break;
                // Denial goes only to the form's user, names the author, and carries the portal
                // link, just as validation does.
                case ComplianceTransactionActions.SetComplianceOfficerDenied:
                    mailsList.Add(new MailInfo
                    {
                        HTMLMessageString = HttpUtility.HtmlEncode(author.FirstName + " " + author.LastName) +
                        " has denied your " + HttpUtility.HtmlEncode(complianceForm.DocumentType.Name) + portalLink,
                        DistinctMailList = GetDistinctEmailsAndPhones(unitOfWork, complianceForm.User.Email, complianceForm.User.PhoneNumbers)
                    });
                    break;

            }

            // Each MailInfo is sent as its own request, so recipients of one message do not see
            // the other message bodies. The log prefix is the same for all compliance mail.
            foreach (var mailInfo in mailsList)
            {
                MailRequest mailRequest = new MailRequest
                {
                    HTMLMessageString = mailInfo.HTMLMessageString,
                    Recipients = mailInfo.DistinctMailList,
                    SuccessfullSendLogPrefix = @"MailTo for Compliance"
                };

                SuccessTrackerResponse mailResp = MailSender.SendMail(mailRequest);
            }
        }
    }
}
