/*
 * Web service methods on the partial utility class cover three jobs: notifying site staff when a
 * patient uploads a file through the portal, saving a pre-op questionnaire's recommendation
 * fields, and reading them back together with an HTML summary of the patient's answers. Each web
 * method checks UserIsAuthenticated first and opens its own UnitOfWorkScope, so no database state
 * is shared between calls. Notification recipients go into two deduplicated string lists, one of
 * email addresses and one of SMS gateway addresses. Both lists are sent through MailSender. The
 * summary helpers each build an HTML fragment by passing option flags and labels to
 * GetPreOpSummaryText. Get_PreOpQuestionnaireSummaryAndRecommendations calls those helpers to fill
 * SummaryData.
 */
using System.Collections.Generic;
using System.Security.Principal;
using System;
using System.Web.Security;
using System.Linq;
using System.Collections;
using System.Data;
using System.Linq.Expressions;
using System.Web.Hosting;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Serialization;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;
using System.Xml.Serialization;



namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
		/// <summary>
		/// Returns false when the caller is not authenticated, when the Roles string is not exactly
		/// "patientuser", or when no patient matches request.PatientId. Otherwise it returns
		/// whether notification counts as done, which includes the case of having no recipients at
		/// all.
		/// </summary>
		[WebMethod(EnableSession = true)]
        public bool SendPatientPortalUploadNotifications(SendMessageAboutFileUploadedRequestClass request)
		{
            if (UserIsAuthenticated())
            {
                // Roles is compared as one whole string with ordinal equality, so the value must
                // match "patientuser" exactly.
                if (CurrentUser.Roles == "patientuser")
                {
                    using (var dbContext = new UnitOfWorkScope())
                    {
                        string message = "";
                        List<string> success_recipients = new List<string>();
                        List<string> success_phone_recipients = new List<string>();
                        // A missing patient skips the whole block and reaches the final return
                        // false.
                        var patient = dbContext.DbContext.Patients.Where(x => x.PatientID == request.PatientId).FirstOrDefault();
                        if (patient != null)
                        {
                            // Every user of the patient's site with CoordinatorAttr set is a
                            // recipient on both channels. Because the helpers deduplicate, a
                            // coordinator who is also the patient's author gets each address only
                            // once.
                            List<User> coordinatorUsers = patient.Site.Users.Where(x => x.CoordinatorAttr).ToList();
                            foreach (var user in coordinatorUsers)
                            {
                                success_recipients = AddUniqueEmailToList(user.Email, success_recipients);
                                success_phone_recipients = AddUniquePhoneNumbersToList(user.PhoneNumbers, success_phone_recipients);
                            }
                            // The author is added only when they are not the signed-in user, so
                            // the caller does not notify themselves as author.
                            if (patient.Author != null && patient.Author.UserID != CurrentUser.UserID)
                            {
                                success_recipients = AddUniqueEmailToList(patient.Author.Email, success_recipients);
                                success_phone_recipients = AddUniquePhoneNumbersToList(patient.Author.PhoneNumbers, success_phone_recipients);
                            }

                            message = "A new file has been uploaded through the Patient Portal.";
                            // Builds the site root by removing the request's path and query from
                            // the absolute URI. For a call to
                            // "/ws/utility.asmx/SendPatientPortalUploadNotifications", this leaves
                            // the scheme, host and port followed by "/".
                            var nav_url = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");
                            // The link points reviewers at reviewex2.aspx for this patient. The
                            // navigate=1 and idtype=Patient query values are passed as they are.
                            var nav_link = nav_url + "reviewex2.aspx?id=" + patient.PatientID.ToString() + "&navigate=1&idtype=Patient";
                            // The contact block prefers the site Description, with its newlines
                            // turned into HTML breaks, and falls back to the site Name when
                            // Description is empty. The site phone number follows on the next
                            // line.
                            var moreinfo_contacts = "If you have questions or need more information please contact:<br/>" + (String.IsNullOrEmpty(patient.Site.Description) ? patient.Site.Name : patient.Site.Description.Replace(Environment.NewLine, "<br />")) + "<br />" + patient.Site.PhoneNumber;

                            // The HTML body goes to the email recipients. txtMessage is plain text
                            // without the contact block, for the SMS gateway addresses.
                            var htmlMessage = message + "<br/><br/>";
                            htmlMessage += "<a href='" + nav_link + "' target='_blank'>" + nav_link + "</a><br/><br/>";
                            htmlMessage += moreinfo_contacts;
                            var txtMessage = message + " " + nav_link;

                            // The flag starts true, so a channel with no recipients does not count
                            // as a failure. It turns false only when recipients exist, and back to
                            // true when MailSender reports at least one entry in succeeded.
                            var email_sent = true;
                            if (success_recipients.Count > 0)
                            {
                                email_sent = false;
                                MailSender.MailRequest mailRequest = new MailSender.MailRequest()
                                {
                                    HTMLMessageString = htmlMessage,
                                    Recipients = success_recipients,
                                    SuccessfullSendLogPrefix = "MailTo for SendMessageAboutFileUploaded"
                                };
                                MailSender.SuccessTrackerResponse mailResponse = MailSender.SendMail(mailRequest);
                                if (mailResponse.succeeded != null && mailResponse.succeeded.Count > 0)
                                {
                                    email_sent = true;
                                }
                            }
                            // SMS goes through the same MailSender call as email, addressed to
                            // "digits@domain" gateway addresses. The plain text is passed in the
                            // HTMLMessageString property.
                            var sms_sent = true;
                            if (success_phone_recipients.Count > 0)
                            {
                                sms_sent = false;
                                MailSender.MailRequest mailRequest = new MailSender.MailRequest()
                                {
                                    HTMLMessageString = txtMessage,
                                    Recipients = success_phone_recipients,
                                    SuccessfullSendLogPrefix = "MailTo for SendMessageAboutFileUploaded"
                                };
                                MailSender.SuccessTrackerResponse mailResponse = MailSender.SendMail(mailRequest);
                                if (mailResponse.succeeded != null && mailResponse.succeeded.Count > 0)
                                {
                                    sms_sent = true;
                                }
                            }

                            // Either channel is enough. For example, if email to two coordinators
                            // fails (false) and nobody has a mobile gateway (true), the result is
                            // true. If both channels had recipients and neither succeeded, the
                            // result is false.
                            return email_sent || sms_sent;
                        }
                    }
                }
            }
            // Reached for unauthenticated callers, any other role, and unknown patients.
            return false;

        }

        /// <summary>
        /// Adds each address from a ';'-separated field to allEmails unless an identical string is
        /// already there. It changes the list passed in and returns that same list. For example,
        /// "a@x; b@x;" splits into "a@x", " b@x" and "". The empty part is skipped, and trimming
        /// gives "a@x" and "b@x". Contains is ordinal, so addresses that differ only in case are
        /// both kept.
        /// </summary>
        private List<string> AddUniqueEmailToList(string email, List<string> allEmails)
        {
            if (!String.IsNullOrEmpty(email))
            {
                var emailsSplit = email.Split(';');
                foreach (var eml in emailsSplit)
                {
                    if (!String.IsNullOrEmpty(eml))
                    {
                        var trimmedEmail = eml.Trim();
                        if (!allEmails.Contains(trimmedEmail))
                        {
                            allEmails.Add(trimmedEmail);
                        }
                    }
                }
            }
            return allEmails;
        }

        /// <summary>
        /// Turns each mobile number into an email-to-SMS address and adds it to allPhones if that
        /// exact string is not already present. phoneNumbers must not be null, because foreach
        /// dereferences it.
        /// </summary>
        private List<string> AddUniquePhoneNumbersToList(ICollection<PhoneNumber> phoneNumbers, List<string> allPhones)
        {
            foreach (var number in phoneNumbers)
            {
                // Only entries typed exactly "Mobile" that have a gateway Domain are used. Other
                // types, and mobiles without a domain, are skipped.
                if (number.PhoneNumberType == "Mobile" && !String.IsNullOrEmpty(number.Domain))
                {
                    // Keeps only the digit characters of the stored number. For example, "(555)
                    // 123-4567" with domain "d" becomes "5551234567@d", so differently punctuated
                    // copies of one number deduplicate to one address.
                    var smsAddress = new string(number.Number.Where(n => Char.IsDigit(n)).ToArray()) + '@' + number.Domain;
                    if (!allPhones.Contains(smsAddress))
                    {
                        allPhones.Add(smsAddress);
                    }
                }
            }
            return allPhones;
        }

		/// <summary>
		/// Saves the recommendations part of a pre-op questionnaire that is found through its
		/// document. Returns null for unauthenticated callers or a DocumentId of -1. When no
		/// questionnaire matches, it returns the request's ids echoed back and saves nothing.
		/// </summary>
		[WebMethod(EnableSession = true)]
		public PreOpQuestionnaireRequestBaseClass Submit_PreOpQuestionnaireSummaryAndRecommendations(PreOpQuestionnaireSummaryAndRecommendationsSubmitRequestClass request)
		{
			if(!UserIsAuthenticated())
				return null;
			if(request.DocumentId == -1)
				return null;

			// Prefilled from the request so that a caller still gets its ids back when no
			// questionnaire is found.
			var responseObj = new PreOpQuestionnaireRequestBaseClass()
			{
				DocumentId = request.DocumentId ,
				PatientId = request.PatientId ,
				ReferralId = request.ReferralId
			};

			using(var dbContext = new UnitOfWorkScope())
			{
				// The questionnaire is matched through its Document. If several matched,
				// FirstOrDefault would take the first one.
				var currPreOPQuestionnaire = dbContext.DbContext.PreOPQuestionnaires.FirstOrDefault(x=> x.Document != null && x.Document.DocumentID == request.DocumentId);
				if(currPreOPQuestionnaire != null)
				{
					// One timestamp is used for both the document's UpdatedDt and
					// RecommendationsDate, so the two values agree.
					DateTime currentTime = DateTime.Now;
					currPreOPQuestionnaire.Document.UpdatedDt = currentTime;
					// The ids are overwritten from the stored entities. PreOpId is set only on
					// this path.
					responseObj.DocumentId = currPreOPQuestionnaire.Document.DocumentID;
					responseObj.PatientId = currPreOPQuestionnaire.Document.Patient.PatientID;
					// -1 marks a document with no referral, the same sentinel the methods use for
					// DocumentId.
					responseObj.ReferralId = currPreOPQuestionnaire.Document.Referral == null ? -1 : currPreOPQuestionnaire.Document.Referral.ReferralID;
                    responseObj.PreOpId = currPreOPQuestionnaire.PreOPQuestionnaireID;
					// Every recommendation and intervention field is overwritten from the request.
					// Fields are not merged, so the request must carry the full current state of
					// the form.
					currPreOPQuestionnaire.NCIResourcesToSupportRecovery = request.cbNCIResourcesToSupportRecovery;
					currPreOPQuestionnaire.NCITypeOfResidence = request.cbNCITypeOfResidence;
					currPreOPQuestionnaire.NCIHomeHealthEquipment = request.cbNCIHomeHealthEquipment;
					currPreOPQuestionnaire.NCIPatientConcerns = request.cbNCIPatientConcerns;
					currPreOPQuestionnaire.AltRecommendationsResourcesToSupportRecovery = request.txtAltRecommendationsResourcesToSupportRecovery;
					currPreOPQuestionnaire.AltRecommendationsTypeOfResidence = request.txtAltRecommendationsTypeOfResidence;
					currPreOPQuestionnaire.AltRecommendationsHomeHealthEquipment = request.txtAltRecommendationsHomeHealthEquipment;
					currPreOPQuestionnaire.AltRecommendationsPatientConcerns = request.txtAltRecommendationsPatientConcerns;
					currPreOPQuestionnaire.RequestParkingPermitYes = request.rbRequestParkingPermitYes;
					currPreOPQuestionnaire.RequestParkingPermitNo = request.rbRequestParkingPermitNo;
					// The date is not taken from the request. It is the server's current time,
					// stored as a string in the format getDateFormat returns for this patient. Get
					// returns it as txtDate.
					currPreOPQuestionnaire.RecommendationsDate = currentTime.ToString(getDateFormat(currPreOPQuestionnaire.Document.Patient.PatientID, "Patient"));
					currPreOPQuestionnaire.cbInterventionSelfReview = request.cbInterventionSelfReview;
					currPreOPQuestionnaire.cbInterventionOEducationGroup = request.cbInterventionOEducationGroup;
					currPreOPQuestionnaire.txtInterventionOEducationGroup = request.txtInterventionOEducationGroup;
					currPreOPQuestionnaire.rbInterventionOEducationGroupVirtual = request.rbInterventionOEducationGroupVirtual;
					currPreOPQuestionnaire.rbInterventionOEducationGroupFaceToFace = request.rbInterventionOEducationGroupFaceToFace;
					currPreOPQuestionnaire.rbInterventionOEducationGroupTelephone = request.rbInterventionOEducationGroupTelephone;
					currPreOPQuestionnaire.cbInterventionOTCAppointment = request.cbInterventionOTCAppointment;
					currPreOPQuestionnaire.txtInterventionOTCAppointmentDate = request.txtInterventionOTCAppointmentDate;
					currPreOPQuestionnaire.txtInterventionOTCAppointmentConsentDate = request.txtInterventionOTCAppointmentConsentDate;
					currPreOPQuestionnaire.txtInterventionOTCAppointmentConsentFrom = request.txtInterventionOTCAppointmentConsentFrom;
					currPreOPQuestionnaire.rbInterventionOTCAppointmentVirtual = request.rbInterventionOTCAppointmentVirtual;
					currPreOPQuestionnaire.rbInterventionOTCAppointmentFaceToFace = request.rbInterventionOTCAppointmentFaceToFace;
					currPreOPQuestionnaire.rbInterventionOTCAppointmentTelephone = request.rbInterventionOTCAppointmentTelephone;
					currPreOPQuestionnaire.rbInterventionOTCAppointmentConsentVerbal = request.rbInterventionOTCAppointmentConsentVerbal;
					currPreOPQuestionnaire.rbInterventionOTCAppointmentConsentWritten = request.rbInterventionOTCAppointmentConsentWritten;
					currPreOPQuestionnaire.cbInterventionCompletedRentPurchaseInfo = request.cbInterventionCompletedRentPurchaseInfo;
					currPreOPQuestionnaire.cbInterventionCompletedPrescriptionInsurance = request.cbInterventionCompletedPrescriptionInsurance;
					currPreOPQuestionnaire.cbInterventionCompletedPrescriptionLoanEgency = request.cbInterventionCompletedPrescriptionLoanEgency;
					currPreOPQuestionnaire.cbInterventionCompletedPrescriptionInsuranceRedCross = request.cbInterventionCompletedPrescriptionInsuranceRedCross;
					currPreOPQuestionnaire.txtInterventionCompletedPrescriptionInsuranceOther = request.txtInterventionCompletedPrescriptionInsuranceOther;
					currPreOPQuestionnaire.cbInterventionCompletedAppForDisabledParkingPermit = request.cbInterventionCompletedAppForDisabledParkingPermit;
					currPreOPQuestionnaire.txtInterventionCompletedOther = request.txtInterventionCompletedOther;
					currPreOPQuestionnaire.rbFollowUpNone = request.rbFollowUpNone;
					currPreOPQuestionnaire.rbFollowUpRequired = request.rbFollowUpRequired;
					currPreOPQuestionnaire.txtFollowUpReason = request.txtFollowUpReason;
					// Runs inside the using block so the changes are written before the unit of
					// work is disposed.
					dbContext.DbContext.SaveChanges();
				}
			}
			return responseObj;
		}

		/// <summary>
		/// Loads the stored recommendations and builds a read-only summary of the questionnaire
		/// answers. It returns null for unauthenticated callers or a DocumentId of -1.
		/// </summary>
		[WebMethod(EnableSession = true)]
		public PreOpQuestionnaireSummaryAndRecommendationsResponseClass Get_PreOpQuestionnaireSummaryAndRecommendations(PreOpQuestionnaireSummaryAndRecommendationsRequestClass request)
		{
			if(!UserIsAuthenticated())
				return null;
			if(request.DocumentId == -1)
				return null;

			using(var dbContext = new UnitOfWorkScope())
			{
				var responseObj = new PreOpQuestionnaireSummaryAndRecommendationsResponseClass();
				PreOPQuestionnaire currPreOPQuestionnaire = null;
				// A negative id other than -1 skips the lookup. For example, -5 fails both the -1
				// check and this one, so an empty response object is returned.
				if(request.DocumentId > -1)
				{
					currPreOPQuestionnaire = dbContext.DbContext.PreOPQuestionnaires.FirstOrDefault(x=> x.Document != null && x.Document.DocumentID == request.DocumentId);
				}
				if(currPreOPQuestionnaire != null)
				{
					// Several properties change name between the entity and the response. For
					// example, AltRecommendations* maps to spantxtAltRecommendations*, and
					// txtInterventionCompletedOther maps to spantxtInterventionCompletedOther. A
					// rename on either side has to be matched here and in Submit.
					responseObj.spantxtAltRecommendationsHomeHealthEquipment = currPreOPQuestionnaire.AltRecommendationsHomeHealthEquipment;
					responseObj.spantxtAltRecommendationsResourcesToSupportRecovery = currPreOPQuestionnaire.AltRecommendationsResourcesToSupportRecovery;
					responseObj.spantxtAltRecommendationsTypeOfResidence = currPreOPQuestionnaire.AltRecommendationsTypeOfResidence;

					responseObj.cbNCIHomeHealthEquipment = currPreOPQuestionnaire.NCIHomeHealthEquipment;
					responseObj.cbNCIResourcesToSupportRecovery = currPreOPQuestionnaire.NCIResourcesToSupportRecovery;
					responseObj.cbNCITypeOfResidence = currPreOPQuestionnaire.NCITypeOfResidence;
					responseObj.cbNCIPatientConcerns = currPreOPQuestionnaire.NCIPatientConcerns;

					responseObj.spantxtAltRecommendationsPatientConcerns = currPreOPQuestionnaire.AltRecommendationsPatientConcerns;

					responseObj.RequestParkingPermitYes = currPreOPQuestionnaire.RequestParkingPermitYes;
					responseObj.RequestParkingPermitNo = currPreOPQuestionnaire.RequestParkingPermitNo;
					responseObj.txtDate = currPreOPQuestionnaire.RecommendationsDate;
					responseObj.cbInterventionSelfReview = currPreOPQuestionnaire.cbInterventionSelfReview;
					responseObj.cbInterventionOEducationGroup = currPreOPQuestionnaire.cbInterventionOEducationGroup;
					responseObj.txtInterventionOEducationGroup = currPreOPQuestionnaire.txtInterventionOEducationGroup;
					responseObj.rbInterventionOEducationGroupVirtual = currPreOPQuestionnaire.rbInterventionOEducationGroupVirtual;
					responseObj.rbInterventionOEducationGroupFaceToFace = currPreOPQuestionnaire.rbInterventionOEducationGroupFaceToFace;
					responseObj.rbInterventionOEducationGroupTelephone = currPreOPQuestionnaire.rbInterventionOEducationGroupTelephone;
					responseObj.cbInterventionOTCAppointment = currPreOPQuestionnaire.cbInterventionOTCAppointment;
					responseObj.txtInterventionOTCAppointmentDate = currPreOPQuestionnaire.txtInterventionOTCAppointmentDate;
					responseObj.txtInterventionOTCAppointmentConsentDate = currPreOPQuestionnaire.txtInterventionOTCAppointmentConsentDate;
					responseObj.txtInterventionOTCAppointmentConsentFrom = currPreOPQuestionnaire.txtInterventionOTCAppointmentConsentFrom;
					responseObj.rbInterventionOTCAppointmentVirtual = currPreOPQuestionnaire.rbInterventionOTCAppointmentVirtual;
					responseObj.rbInterventionOTCAppointmentFaceToFace = currPreOPQuestionnaire.rbInterventionOTCAppointmentFaceToFace;
					responseObj.rbInterventionOTCAppointmentTelephone = currPreOPQuestionnaire.rbInterventionOTCAppointmentTelephone;
					responseObj.rbInterventionOTCAppointmentConsentVerbal = currPreOPQuestionnaire.rbInterventionOTCAppointmentConsentVerbal;
					responseObj.rbInterventionOTCAppointmentConsentWritten = currPreOPQuestionnaire.rbInterventionOTCAppointmentConsentWritten;
					responseObj.cbInterventionCompletedRentPurchaseInfo = currPreOPQuestionnaire.cbInterventionCompletedRentPurchaseInfo;
					responseObj.cbInterventionCompletedPrescriptionInsurance = currPreOPQuestionnaire.cbInterventionCompletedPrescriptionInsurance;
					responseObj.cbInterventionCompletedPrescriptionLoanEgency = currPreOPQuestionnaire.cbInterventionCompletedPrescriptionLoanEgency;
					responseObj.cbInterventionCompletedPrescriptionInsuranceRedCross = currPreOPQuestionnaire.cbInterventionCompletedPrescriptionInsuranceRedCross;
					responseObj.spantxtInterventionCompletedPrescriptionInsuranceOther = currPreOPQuestionnaire.txtInterventionCompletedPrescriptionInsuranceOther;
					responseObj.cbInterventionCompletedAppForDisabledParkingPermit = currPreOPQuestionnaire.cbInterventionCompletedAppForDisabledParkingPermit;
					responseObj.spantxtInterventionCompletedOther = currPreOPQuestionnaire.txtInterventionCompletedOther;
					responseObj.rbFollowUpNone = currPreOPQuestionnaire.rbFollowUpNone;
					responseObj.rbFollowUpRequired = currPreOPQuestionnaire.rbFollowUpRequired;
					responseObj.spantxtFollowUpReason = currPreOPQuestionnaire.txtFollowUpReason;

					// SummaryData is dereferenced directly, so the response class must create it.
					// Otherwise these assignments throw.
					responseObj.SummaryData.txtPatientName = Bus.GetPatientFullNameAndVisibleId(currPreOPQuestionnaire.Document.Patient, true);
					// Falls back to "MM/dd/yyyy" when the site has no date format.
					string siteDateFormat = String.IsNullOrEmpty(currPreOPQuestionnaire.Document.Patient.Site.DateFormat) ? "MM/dd/yyyy" : currPreOPQuestionnaire.Document.Patient.Site.DateFormat;
					// A birth date of exactly 1850-09-01 is shown as "DOB Not Available" instead
					// of a formatted date.
					responseObj.SummaryData.txtPatientDOB = currPreOPQuestionnaire.Document.Patient.DateOfBirth == new DateTime(1850, 9, 1) ? "DOB Not Available" : currPreOPQuestionnaire.Document.Patient.DateOfBirth.ToString(siteDateFormat);
					responseObj.SummaryData.txtHospitalIdentificationNumber = currPreOPQuestionnaire.Document.Patient.VisibleID;

					responseObj.SummaryData.lblQuestionnaireCompletedBy = GetPreOpCompletedBy(currPreOPQuestionnaire);
					responseObj.SummaryData.lblDateCompleted = currPreOPQuestionnaire.DateCompleted;
					responseObj.SummaryData.lblSurgicalConsultationDate = currPreOPQuestionnaire.SurgicalConsultationDate;
					// An empty planned surgery date is shown as "Unknown".
					responseObj.SummaryData.lblPlannedSurgeryDate = String.IsNullOrEmpty(currPreOPQuestionnaire.PlannedSurgeryDate) ? "Unknown" : currPreOPQuestionnaire.PlannedSurgeryDate;
					responseObj.SummaryData.lblSurgicalConsultationSurgeon = currPreOPQuestionnaire.SurgicalConsultationSurgeon;
					// These fields are HTML fragments built by the GetPreOp* helpers. Each
					// selected option becomes its own line ending in <br/>.
					responseObj.SummaryData.lblTypeOfSurgery = GetPreOpTypeOfSurgery(currPreOPQuestionnaire);
					responseObj.SummaryData.lblGenHealthHistoryDetails = GetPreOpGenHealthHistoryDetails(currPreOPQuestionnaire);
					responseObj.SummaryData.lblResidentForRecovery = GetPreOpResidentForRecover(currPreOPQuestionnaire);
					responseObj.SummaryData.lblSupportsInPlaceForRecovery = GetPreOpSupportsInPlace(currPreOPQuestionnaire);
					// A three-way value: "Yes" if the Yes box is set, otherwise "No" if the No box
					// is set, otherwise blank. If both boxes are set, Yes wins.
					responseObj.SummaryData.lblStayingOnOneLevelAfterDischarge = currPreOPQuestionnaire.LivingStructOneLevelYes ? "Yes" : currPreOPQuestionnaire.LivingStructOneLevelNo ? "No" : "";
					responseObj.SummaryData.lblTORTypeOfResidence = GetPreOpTypeOfResidence(currPreOPQuestionnaire);
					responseObj.SummaryData.lblTORHowPatientEnters = GetPreOpHowPatientsEnter(currPreOPQuestionnaire);
					responseObj.SummaryData.lblTORHowManyLevelsToAccess = GetPreOpLevelsToAccess(currPreOPQuestionnaire);
					responseObj.SummaryData.lblTorHowManyStairs = currPreOPQuestionnaire.AccessLevelStairsCount;
					responseObj.SummaryData.lblHHECurrentMobilityAides = GetPreOpMobilityAides(currPreOPQuestionnaire);
					responseObj.SummaryData.lblHHETypeOfBathtubOrShower = GetPreOpTypeOfBath(currPreOPQuestionnaire);
					responseObj.SummaryData.lblHHETypeOfEquipmentForToileting = GetPreOpTypeOfEquipForToileting(currPreOPQuestionnaire);
					// Unlike the one-level question, this value has no blank case: anything other
					// than Yes shows "No".
					responseObj.SummaryData.lblHHEReqAddtnlToolsInfo = currPreOPQuestionnaire.AddtnlToolsMoreInfoYes ? "Yes" : "No";
					// Concern details are shown only when ConcernsYes is set. Otherwise the text
					// "No concerns" replaces them.
					responseObj.SummaryData.lblPatientConcerns = currPreOPQuestionnaire.ConcernsYes ? currPreOPQuestionnaire.ConcernsDetails : "No concerns";
                    responseObj.SummaryData.txtMedicareNumber = currPreOPQuestionnaire.Document.Patient.SPatientID;
                    // The provider and insurance names are shown only when their Yes flag is set.
                    // Otherwise the value is "None", even if a name was stored.
                    responseObj.SummaryData.lblPrimaryCareProvider = currPreOPQuestionnaire.HavePrimaryCareProviderYes ? currPreOPQuestionnaire.SurgicalConsultationPrimaryProvider : "None";
                    responseObj.SummaryData.lblPrimaryHealthInsurance = currPreOPQuestionnaire.PrivateHealthInsuranceYes ? currPreOPQuestionnaire.PrivateHealthInsurance : "None";
				}
				return responseObj;
			}
		}
		/// <summary>
		/// Formats one option for the summary HTML. If anOption is false, it returns "" and ignores
		/// any details. Otherwise it returns the HTML-encoded label plus &lt;br/&gt;, followed by
		/// each selected detail on its own indented line. For example, total hip with only the
		/// posterior approach selected gives "Total hip replacement&lt;br/&gt;&amp;emsp;Posterior
		/// approach&lt;br/&gt;".
		/// </summary>
		private string GetPreOpSummaryText(PreOpSummaryTextData data)
		{
			string ret = "";
			string details = "";
			if(data.anOption)
			{
				ret = HttpUtility.HtmlEncode(data.anOptionText) + "<br/>";
				if(data.Details != null)
				{
					// extraIndentText is written without HTML encoding. When it is present, it
					// takes the first detail line and pushes the selected items down to a
					// two-em-space indent. The callers here leave it unset, so their details use a
					// single &emsp;.
					if(!String.IsNullOrEmpty(data.extraIndentText))
					{
						details += "&emsp;" + data.extraIndentText + "<br/>";
					}
					foreach(var item in data.Details)
					{
						// Unselected details are dropped. Free-text details are marked selected
						// only when their text is non-empty, so blank text adds no empty indented
						// line.
						if(item.anOption)
						{
							details += (String.IsNullOrEmpty(data.extraIndentText) ? "&emsp;" : "&emsp;&emsp;") + HttpUtility.HtmlEncode(item.anOptionText) + "<br/>";
						}
					}
				}
			}
			if(!String.IsNullOrEmpty(details))
			{
				ret += details;
			}
			return ret;
		}
		/// <summary>
		/// Each stay option is checked on its own, so several can appear one after another. The
		/// Other option adds its free-text detail as an indented line when the text is present.
		/// </summary>
		private string GetPreOpResidentForRecover(PreOPQuestionnaire summaryData)
		{
			string ret = "";
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.StayAfterSurgCurrentHome,
				anOptionText = "Current home"});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.StayAfterSurgUnknonw,
				anOptionText = "Unknown"});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData()
				{
					anOption = summaryData.StayAfterSurgOther,
					anOptionText = "Other",
					Details = new List<PreOpSummaryTextData>()
					{
						new PreOpSummaryTextData(){ anOption = !String.IsNullOrEmpty(summaryData.StayAfterSurgOtherDetails),
							anOptionText = summaryData.StayAfterSurgOtherDetails}
					}
				});
			return ret;
		}

		/// <summary>
		/// The order of calls fixes the display order. Total hip lists whichever approaches are set
		/// as sub-lines. Each revision option shows the date of the previous surgery as a sub-line
		/// when that date text is non-empty.
		/// </summary>
		private string GetPreOpTypeOfSurgery(PreOPQuestionnaire summaryData)
		{
			string ret = "";
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.SurgeryPlannedLefJointReplacement,
				anOptionText = "Left joint replacement"});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.SurgeryPlannedRightJointReplacement,
				anOptionText = "Right joint replacement"});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData()
				{
					anOption = summaryData.SurgeryPlannedTotalHipReplacement,
					anOptionText = "Total hip replacement",
					Details = new List<PreOpSummaryTextData>()
					{
						new PreOpSummaryTextData(){ anOption = summaryData.SurgeryPlannedTHRAUnknown,
							anOptionText = "Unknown approach"},
						new PreOpSummaryTextData(){ anOption = summaryData.SurgeryPlannedTHRALateral,
							anOptionText = "Lateral approach"},
						new PreOpSummaryTextData(){ anOption = summaryData.SurgeryPlannedTHRAPosterior,
							anOptionText = "Posterior approach"},
						new PreOpSummaryTextData(){ anOption = summaryData.SurgeryPlannedTHRAAnterior,
							anOptionText = "Anterior approach"},
					}
				});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.SurgeryPlannedRevisionOfTHR,
				anOptionText = "Revision of total hip replacement",
					Details = new List<PreOpSummaryTextData>()
					{
						new PreOpSummaryTextData(){ anOption = !String.IsNullOrEmpty(summaryData.SurgeryPlannedDateOfPreviousTHRSurgery),
							anOptionText = summaryData.SurgeryPlannedDateOfPreviousTHRSurgery}
					}});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.SurgeryPlannedTotalKneeReplacement,
				anOptionText = "Total knee replacement"});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.SurgeryPlannedRevisionOfRKR,
				anOptionText = "Revision of total knee replacement",
					Details = new List<PreOpSummaryTextData>()
					{
						new PreOpSummaryTextData(){ anOption = !String.IsNullOrEmpty(summaryData.SurgeryPlannedDateOfPreviousTKRSurgery),
							anOptionText = summaryData.SurgeryPlannedDateOfPreviousTKRSurgery}
					}
			});
			return ret;
		}
		/// <summary>
		/// Builds one block for each general-health condition that is set, in the fixed order
		/// below. The condition's free-text details are shown as an indented sub-line when they are
		/// present.
		/// </summary>
		private string GetPreOpGenHealthHistoryDetails(PreOPQuestionnaire summaryData)
		{
			string ret = "";
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.GenHealthPrevOthoSurgery,
					anOptionText = "Previous orthopedic surgery",
					Details = new List<PreOpSummaryTextData>()
					{
						new PreOpSummaryTextData(){ anOption = !String.IsNullOrEmpty(summaryData.GenHealthPrevOrthoSurgeryDetails),
							anOptionText = summaryData.GenHealthPrevOrthoSurgeryDetails}
					}
			});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.GenHealthRheumOrOsteroInJoints,
					anOptionText = "mod/severe Rheumatoid or Osteoarthritis in other joints",
					Details = new List<PreOpSummaryTextData>()
					{
						new PreOpSummaryTextData(){ anOption = !String.IsNullOrEmpty(summaryData.GenHealthRheumOrOsteroInJointsDetails),
							anOptionText = summaryData.GenHealthRheumOrOsteroInJointsDetails}
					}
			});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.GenHealthDiabetes,
					anOptionText = "Diabetes",
					Details = new List<PreOpSummaryTextData>()
					{
						new PreOpSummaryTextData(){ anOption = !String.IsNullOrEmpty(summaryData.GenHealthDiabetesDetails),
							anOptionText = summaryData.GenHealthDiabetesDetails}
					}
			});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.GenHealthDeclineInMemoryOrThinking,
					anOptionText = "Dementia/ Decline in Memory or thinking skills",
					Details = new List<PreOpSummaryTextData>()
					{
						new PreOpSummaryTextData(){ anOption = !String.IsNullOrEmpty(summaryData.GenHealthDeclineInMemoryOrThinkingDetails),
							anOptionText = summaryData.GenHealthDeclineInMemoryOrThinkingDetails}
					}
			});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.GenHealthCardiaCondition,
					anOptionText = "Cardiac Condition",
					Details = new List<PreOpSummaryTextData>()
					{
						new PreOpSummaryTextData(){ anOption = !String.IsNullOrEmpty(summaryData.GenHealthCardiacConditionDetails),
							anOptionText = summaryData.GenHealthCardiacConditionDetails}
					}
			});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.GenHealthNeuroCondition,
					anOptionText = "Neurological Condition",
					Details = new List<PreOpSummaryTextData>()
					{
						new PreOpSummaryTextData(){ anOption = !String.IsNullOrEmpty(summaryData.GenHealthNeuroConditionDetails),
							anOptionText = summaryData.GenHealthNeuroConditionDetails}
					}
			});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.GenHealthObesity,
					anOptionText = "Obesity",
					Details = new List<PreOpSummaryTextData>()
					{
						new PreOpSummaryTextData(){ anOption = !String.IsNullOrEmpty(summaryData.GenHealthObesityDetails),
							anOptionText = summaryData.GenHealthObesityDetails}
					}
			});
			ret += GetPreOpSummaryText(new PreOpSummaryTextData() {anOption = summaryData.GenHealthOther,
					anOptionText = "Other",
					Details = new List<PreOpSummaryTextData>()
					{
						new PreOpSummaryTextData(){ anOption = !String.IsNullOrEmpty(summaryData.GenHealthOtherDetails),
							anOptionText = summaryData.GenHealthOtherDetails}
					}
			});
			return ret;
		}
	}
}
