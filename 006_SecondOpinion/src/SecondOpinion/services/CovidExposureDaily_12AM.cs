/*
 * Once a night, shortly after local midnight, this service scans the patients of a parent site and
 * all sites beneath it who are in a COVID daily follow-up period, and sorts them into groups.
 * Monitor_Thread_Method builds every group inside one UnitOfWorkScope and passes them, in a fixed
 * order, to private methods that share that scope. Those methods send email and text notices
 * through MailSender, using HTML templates read from the hosted application root. They also save
 * Referral records whose Summary marks why the patient needs attention. The loop runs only when
 * the configured parent site id is zero or more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq.Expressions;
using System.IO;
using System.Web.Hosting;
using log4net;
namespace SecondOpinion.services
{
    public class CovidExposureDaily_12AM : BaseSOService, iBaseSOService
    {
		private ISecondOpinionBus bus = SecondOpinionBus.Instance;
		public CovidExposureDaily_12AM()
        {
		}
		/// <summary>
		/// True when the patient has a document of either of two initial-form types whose CreatedDt
		/// falls inside the follow-up start and end, with both ends included.
		/// </summary>
		private	bool HasInitialDocumentWithinPatientExposureRange(Patient patient)
        {
            return patient.Documents.Any(x => (x.DocumentType.GUID == "37893f60-c70d-4d0f-941b-5ea7c9130f1e" || x.DocumentType.GUID == "a23e9363-3749-4eeb-ab9a-acc8ef8ce4ab")
				&& x.CreatedDt >= patient.CovidDailyFollowupStart && x.CreatedDt <= patient.CovidDailyFollowupEnd);
        }
		/// <summary>
		/// Passing yesterday's midnight counts any daily-form document created since the start of
		/// yesterday, including ones created today before this run.
		/// </summary>
		private bool HasFilledOutYesterdaysDailyForm(Patient patient, DateTime yesterdayEarlyMorning)
        {
			return patient.Documents.Any(x => x.DocumentType.GUID == "86c6b962-5c4b-4c2c-b1b2-4ab1bfd6d0bd" && x.CreatedDt > yesterdayEarlyMorning);
        }			
		/// <summary>
		/// Only dt2 is cut back to its midnight; dt1 is used as given. So the result counts days
		/// from the start of dt2's calendar day. Example: dt1 at today 00:00 and dt2 at 15:30 the
		/// previous day gives 1.0, plus any fraction dt1 carries.
		/// </summary>
		public static double TotalDaysDifference(DateTime dt1,DateTime dt2)
		{
			var Date1 = dt1;
			var Date2 = dt2.AddHours(-dt2.Hour).AddMinutes(-dt2.Minute).AddSeconds(-dt2.Second).AddMilliseconds(-dt2.Millisecond);
			return (Date1 - Date2).TotalDays;
		}
        public override void Monitor_Thread_Method(Object sender, DoWorkEventArgs args)
        {
            // The id is read once and never re-read. A negative value skips the loop entirely.
            // Otherwise the loop never ends on its own, because every failure inside the window is
            // caught.
            int parentSiteId = SecondOpinionBus.Instance.GetCovidExposurePSite();
			while (parentSiteId > -1)
            {
                // The window is 00:00 to 00:40 local time. Because it is 41 minutes long and the
                // idle sleep is 30, at least one check lands inside it each night.
                if (DateTime.Now.Hour == 0 && DateTime.Now.Minute < 41)
                { 
                    try
                    {
                        using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                        {					
							var parentSite = unitOfWork.DbContext.Sites.Where(x => x.SiteID == parentSiteId).FirstOrDefault();
							var sitesToSearchRecursively = SecondOpinionBus.Instance.getSitesRecursive(parentSite);
							// The parent is added after its descendants, so its own patients are
							// searched as well.
							sitesToSearchRecursively.Add(parentSite);
							// Hours, minutes and seconds are subtracted, but milliseconds are not.
							// The value is therefore today's midnight plus the current millisecond
							// fraction.
							var todayEarlyMonring = DateTime.Now;
							todayEarlyMonring = todayEarlyMonring.AddHours(-todayEarlyMonring.Hour);
							todayEarlyMonring = todayEarlyMonring.AddMinutes(-todayEarlyMonring.Minute);
							todayEarlyMonring = todayEarlyMonring.AddSeconds(-todayEarlyMonring.Second);						
							// Keeps patients with a user account and valid follow-up dates. The
							// start day must be yesterday or earlier (difference at least 1), and
							// the end day must be after today (negative difference). Patients on
							// their first or last calendar day are excluded.
							var patients = sitesToSearchRecursively.SelectMany(x => x.Patients, (x, y) => new {x, y})
								.Where(a => a.y.PatientUser != null 
									&& CovidDaily_Midnight.isCovidFollowupDatesValid(a.y)
									&& TotalDaysDifference(todayEarlyMonring,a.y.CovidDailyFollowupStart) >= 1 
									&& TotalDaysDifference(todayEarlyMonring,a.y.CovidDailyFollowupEnd) < 0).Select(a => a.y)
								.ToList(); 				
							// Selects accounts that still hold a reset token and whose user name
							// has no "-replica", while the token is recent. Example: a token
							// created yesterday has its day plus two equal to tomorrow, so it
							// passes; one created three days ago does not.
							var patientsWhoHaveNotCreatedAccountWithin2Days = patients.Where(x => !string.IsNullOrEmpty(x.PatientUser.resetToken) 
								&& !x.PatientUser.UserName.Contains("-replica")
								&& new DateTime(x.PatientUser.resetTokenCreatedDt.Year, x.PatientUser.resetTokenCreatedDt.Month, x.PatientUser.resetTokenCreatedDt.Day, 0, 0, 0).AddDays(2) >= todayEarlyMonring).ToList();
							// The inner Any ignores its own argument. A patient with no documents
							// at all therefore counts as not having filled the initial form, and
							// for anyone else it reduces to
							// HasInitialDocumentWithinPatientExposureRange.
							var patientsWhoHaveNotFilledOutInitialFormYet = patients.Where(x => 
								!patientsWhoHaveNotCreatedAccountWithin2Days.Any(y => y.PatientID == x.PatientID)
								&& !x.Documents.Any(y => HasInitialDocumentWithinPatientExposureRange(x))).ToList();
							// The patient must be in neither earlier group (matched by PatientID),
							// and the risk level must map to "High" or "Medium" in the referral
							// form's urgency list.
							var eligibleForDailyQuestionnaire = patients.Where(x => 
								!patientsWhoHaveNotCreatedAccountWithin2Days.Any(y => y.PatientID == x.PatientID)
								&& !patientsWhoHaveNotFilledOutInitialFormYet.Any(y => y.PatientID == x.PatientID)
								&& (SecondOpinion.forms.referral_form.CovidExposureDictUrgencyList[x.CovidExposureRiskLevel] == "High" || SecondOpinion.forms.referral_form.CovidExposureDictUrgencyList[x.CovidExposureRiskLevel] == "Medium")).ToList();							
							// Only patients whose risk level was set by yesterday's midnight are
							// checked, so someone set today is not marked as missing yesterday's
							// form.
							var didntFillOutYesterdaysDailyForm = eligibleForDailyQuestionnaire.Where(x => x.CovidExposureRiskLevelSetDate <= todayEarlyMonring.AddDays(-1) 
								&& !HasFilledOutYesterdaysDailyForm(x,todayEarlyMonring.AddDays(-1))).ToList();
							// Built from all site patients, not the filtered list. A difference in
							// [0, 1) means the day after the end day is today, so follow-up ended
							// yesterday. Example: an end time of 18:00 yesterday plus one day is
							// today 18:00, which truncates to today's midnight.
							var notEligibleForDailyQuestionnaire = sitesToSearchRecursively.SelectMany(x => x.Patients, (x, y) => new {x, y})
								.Where(a => a.y.PatientUser != null 
									&& CovidDaily_Midnight.isCovidFollowupDatesValid(a.y)
									&& (a.y.CovidExposureRiskLevel == 5 || a.y.CovidExposureRiskLevel == 4)
									&& TotalDaysDifference(todayEarlyMonring,a.y.CovidDailyFollowupEnd.AddDays(1)) < 1 
									&& TotalDaysDifference(todayEarlyMonring,a.y.CovidDailyFollowupEnd.AddDays(1)) >= 0)
								.Select(a => a.y)
								.ToList();  
							// All five groups are computed before anything is sent or saved, so
							// the referrals and form changes below do not alter today's grouping.
							SendReminderToCreateAccountAndCreateReferralException(patientsWhoHaveNotCreatedAccountWithin2Days,unitOfWork);
							SendReminderToFillOutInitialFormAndCreateReferralException(patientsWhoHaveNotFilledOutInitialFormYet,unitOfWork);
							SendLinkToFillOutForm(eligibleForDailyQuestionnaire,unitOfWork);
							CreateReferralExceptionForYesterday(didntFillOutYesterdaysDailyForm,unitOfWork);
							CreateReferralExceptionForCompletePatients(notEligibleForDailyQuestionnaire,unitOfWork);
							// Sleeping 41 minutes carries the loop past the window, so a
							// successful run happens once per night. An exception waits the same
							// span, so a failed run is not retried within the window.
							Thread.Sleep(new TimeSpan(0, 41, 0));
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged. The sleep that follows keeps the same window from
                        // being retried.
                        Log.Error(ex);
                        Thread.Sleep(new TimeSpan(0, 41, 0));
                    }
                }
				else
                {
					// Outside the window, the loop waits half an hour between checks.
					Thread.Sleep(new TimeSpan(0, 30, 0));
                }
            }
        }
		//patients - must have information set and NOT completed initial form
		private void SendReminderToFillOutInitialFormAndCreateReferralException(List<Patient> patients, UnitOfWorkScope unitOfWork)
        {
			// Each patient gets an email and/or a text, depending on which contacts
			// GetRecipientInfo returns. A "NoInitForm" referral is saved even when neither contact
			// is present.
			foreach(var patient in patients)
            {
				var info = SecondOpinion.bStrap.CovidExposureNotifications.GetRecipientInfo(patient);
				if(!string.IsNullOrEmpty(info.Email))
				{
					var link = Path.Combine(ServerURL, "bstrap/signin.aspx?usefrench=" + (patient.UseFrench ? "1" : "0"));
					// The template is chosen by UseFrench and read from disk for every patient.
					// Its "<$LinkHere>" placeholder is then replaced with the sign-in link, and
					// the site info text is appended.
					var htmlBody = patient.UseFrench ? File.ReadAllText(Path.Combine(HostingEnvironment.MapPath("~/"), "bstrap/CovidExposureInitialReminderEmail.fr-CA.htm")) 
						: File.ReadAllText(Path.Combine(HostingEnvironment.MapPath("~/"), "bstrap/CovidExposureInitialReminderEmail.htm"));
					htmlBody = htmlBody.Replace("<$LinkHere>", link);
					string email = htmlBody;
					email += SecondOpinion.bStrap.CovidExposureNotifications.GetSiteInfoText(patient);
					var req = new MailSender.MailRequest { 
						HTMLMessageString = email, 
						Recipients = new List<string>{ info.Email },
						SuccessfullSendLogPrefix = "Covid Exposure Initial Reminder sent to"
					};
					MailSender.SendMail( req );
				}
				if(!string.IsNullOrEmpty(info.Txt))
				{
					// The text message points to the notification page, with the reminder kind and
					// patient id in the query string.
					var link = Path.Combine(ServerURL, "bstrap/CovidExposureRiskNotification.aspx?usefrench=" + (patient.UseFrench ? "1" : "0") + "&notification=initialreminder" + "&pid=" + patient.PatientID.ToString());
					string body = "Please navigate to the following site for information on your Brightvale Exposure Management Health Check: " + link;

					string email = body;
					var req = new MailSender.MailRequest { 
						HTMLMessageString = email, 
						Recipients = new List<string>{ info.Txt },
						SuccessfullSendLogPrefix = "Covid Exposure Initial Reminder sent to"
					};
					MailSender.SendMail( req );
				}
				// The referral is written with the patient's account as author and the risk level
				// as urgency. The "Other" specialty is looked up with SingleOrDefault, which
				// throws if that name appears more than once. Changes are saved once per patient.
				var documentException = unitOfWork.DbContext.Create<Referral>();
                documentException.CreatedDt = DateTime.Now;
                documentException.Author = patient.PatientUser;
                documentException.Urgency = patient.CovidExposureRiskLevel;
                documentException.Specialty = unitOfWork.DbContext.Specialties.SingleOrDefault(x => x.Name == "Other");
                documentException.Ready = true;
                documentException.Summary = "NoInitForm - Covid Exposure";
                documentException.Patient = patient;
                documentException.isPublic = true;
                unitOfWork.DbContext.Add(documentException);
                unitOfWork.DbContext.SaveChanges();
			}                            
        }
		/// <summary>
		/// Sets the patient's next form to the daily-form type that HasFilledOutYesterdaysDailyForm
		/// checks for, and saves that before any message is sent. No referral is created here.
		/// </summary>
		private void SendLinkToFillOutForm(List<Patient> patients, UnitOfWorkScope unitOfWork)
        {
			foreach(var patient in patients)
            {
				patient.CovidExposureNextFormGUID = "86c6b962-5c4b-4c2c-b1b2-4ab1bfd6d0bd"; 
				unitOfWork.DbContext.SaveChanges();
				var info = SecondOpinion.bStrap.CovidExposureNotifications.GetRecipientInfo(patient);
				if(!string.IsNullOrEmpty(info.Email))
				{
					var link = Path.Combine(ServerURL, "bstrap/signin.aspx?usefrench=" + (patient.UseFrench ? "1" : "0"));
					var htmlBody = patient.UseFrench ? File.ReadAllText(Path.Combine(HostingEnvironment.MapPath("~/"), "bstrap/CovidExposureDailyReminderEmail.fr-CA.htm")) 
						: File.ReadAllText(Path.Combine(HostingEnvironment.MapPath("~/"), "bstrap/CovidExposureDailyReminderEmail.htm"));
					// The daily reminder template gets the sign-in link in place of "<$LinkHere>",
					// and the site info text is appended.
					htmlBody = htmlBody.Replace("<$LinkHere>", link);string email = htmlBody;
					email = htmlBody;
					email += SecondOpinion.bStrap.CovidExposureNotifications.GetSiteInfoText(patient);
					var req = new MailSender.MailRequest { 
						HTMLMessageString = email, 
						Recipients = new List<string>{ info.Email },
						SuccessfullSendLogPrefix = "Covid Exposure Daily Reminder sent to"
					};
					MailSender.SendMail( req );
				}
				if(!string.IsNullOrEmpty(info.Txt))
				{
					// The text link names the daily reminder and carries the patient id.
					var link = Path.Combine(ServerURL, "bstrap/CovidExposureRiskNotification.aspx?usefrench=" + (patient.UseFrench ? "1" : "0") + "&notification=dailyreminder" + "&pid=" + patient.PatientID.ToString());
					string body = "Please navigate to the following site for information on your Brightvale Exposure Management Health Check: " + link;

					string email = body;
					var req = new MailSender.MailRequest { 
						HTMLMessageString = email, 
						Recipients = new List<string>{ info.Txt },
						SuccessfullSendLogPrefix = "Covid Exposure Daily Reminder sent to"
					};
					MailSender.SendMail( req );
				}
			}                            
        }

		/// <summary>
		/// Sends the account-setup welcome while the reset token is still recent, then records a
		/// "NoAcct" referral.
		/// </summary>
		private void SendReminderToCreateAccountAndCreateReferralException(List<Patient> patients, UnitOfWorkScope unitOfWork)
		{
			foreach(var patient in patients)
			{
				var info = SecondOpinion.bStrap.CovidExposureNotifications.GetRecipientInfo(patient);
				// Any form name other than the patient questionnaire selects the "HCW" templates
				// and log prefix.
				string suffix = patient.CovidExposureForm == "Patient Exposure Management Questionnaire" ? "Patient" : "HCW";
				if(!string.IsNullOrEmpty(info.Email))
				{
					// The email link embeds the reset token, so the recipient can set a password
					// directly.
					var link = Path.Combine(ServerURL, "bstrap/SetPatientPassword.aspx?token=" + patient.PatientUser.resetToken);
					var htmlBody = patient.UseFrench ? File.ReadAllText(Path.Combine(HostingEnvironment.MapPath("~/"), "bstrap/CovidExposureWelcomeEmail" + suffix + ".fr-CA.htm")) 
						: File.ReadAllText(Path.Combine(HostingEnvironment.MapPath("~/"), "bstrap/CovidExposureWelcomeEmail" + suffix + ".htm"));
					var email = htmlBody.ToString().Replace("<$LinkHere>", link);
					email = email + SecondOpinion.bStrap.CovidExposureNotifications.GetSiteInfoText(patient);
					var req = new MailSender.MailRequest { 
						HTMLMessageString = email, 
						Recipients = new List<string>{ info.Email },
						SuccessfullSendLogPrefix = "Covid Exposure " + suffix + " Welcome sent to"
					};
					MailSender.SendMail( req );
				}
				if(!string.IsNullOrEmpty(info.Txt))
				{
					// The text link carries the suffix, token, language flag and patient id to the
					// welcome page.
					var link = Path.Combine(ServerURL, "bstrap/CovidExposureWelcomePage.aspx?suffix="+suffix + "&token="+patient.PatientUser.resetToken + "&usefrench=" + (patient.UseFrench ? "1" : "0") + "&pid=" + patient.PatientID.ToString());
					string body = "Please navigate to the following site for information on setting up a user account for the Brightvale Exposure Management Health Check: <$LinkHere>";
					var htmlBody = body.ToString().Replace("<$LinkHere>", link);
					var req = new MailSender.MailRequest { 
						HTMLMessageString = htmlBody, 
						Recipients = new List<string>{ info.Txt },
						SuccessfullSendLogPrefix = "Covid Exposure " + suffix + " Welcome sent to"
					};
					MailSender.SendMail( req );
				}
				// The referral is saved whether or not any message was sent.
				var documentException = unitOfWork.DbContext.Create<Referral>();
				documentException.CreatedDt = DateTime.Now;
				documentException.Author = patient.PatientUser;
				documentException.Urgency = patient.CovidExposureRiskLevel;
				documentException.Specialty = unitOfWork.DbContext.Specialties.SingleOrDefault(x => x.Name == "Other");
				documentException.Ready = true;
				documentException.Summary = "NoAcct - Covid Exposure";
				documentException.Patient = patient;
				documentException.isPublic = true;
				unitOfWork.DbContext.Add(documentException);
				unitOfWork.DbContext.SaveChanges();				
			}
		}
		/// <summary>
		/// Only records a "MISSED" referral for each patient; no message is sent.
		/// </summary>
		private void CreateReferralExceptionForYesterday(List<Patient> patients, UnitOfWorkScope unitOfWork)
		{
			foreach(var patient in patients)
			{
				var documentException = unitOfWork.DbContext.Create<Referral>();
				documentException.CreatedDt = DateTime.Now;
				documentException.Author = patient.PatientUser;
				documentException.Urgency = patient.CovidExposureRiskLevel;
				documentException.Specialty = unitOfWork.DbContext.Specialties.SingleOrDefault(x => x.Name == "Other");
				documentException.Ready = true;
				documentException.Summary = "MISSED - Covid Exposure";
				documentException.Patient = patient;
				documentException.isPublic = true;
				unitOfWork.DbContext.Add(documentException);
				unitOfWork.DbContext.SaveChanges();
			}		
		}

		/// <summary>
		/// Records a "COMPLETE" referral for each patient whose follow-up ended yesterday; no
		/// message is sent.
		/// </summary>
		private void CreateReferralExceptionForCompletePatients(List<Patient> patients, UnitOfWorkScope unitOfWork)
		{
			foreach(var patient in patients)
			{
				var documentException = unitOfWork.DbContext.Create<Referral>();
				documentException.CreatedDt = DateTime.Now;
				documentException.Author = patient.PatientUser;
				documentException.Urgency = patient.CovidExposureRiskLevel;
				documentException.Specialty = unitOfWork.DbContext.Specialties.SingleOrDefault(x => x.Name == "Other");
				documentException.Ready = true;
				documentException.Summary = "COMPLETE - Covid Exposure";
				documentException.Patient = patient;
				documentException.isPublic = true;
				unitOfWork.DbContext.Add(documentException);
				unitOfWork.DbContext.SaveChanges();
			}	
		}		
    }   
}
