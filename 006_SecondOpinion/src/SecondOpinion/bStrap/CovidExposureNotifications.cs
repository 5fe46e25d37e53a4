/*
 * Sends a patient email and text notices about a COVID exposure check: a form swap, symptoms, or a
 * risk level. Each sender first gets addresses from GetRecipientInfo. For email it loads an HTML
 * template under ~/bstrap, using the .fr-CA variant when UseFrench is set, appends GetSiteInfoText
 * and sends it through MailSender. For text it builds a link to CovidExposureRiskNotification.aspx
 * and sends it through the same MailSender to the mobile number. The code reads
 * HttpContext.Current, so it must run during a web request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;

namespace SecondOpinion.bStrap
{
	public static class CovidExposureNotifications
	{
		public static string GetSiteInfoText(Patient patient)
		{
			// The site line is built before the try, so it is still returned when the username
			// lookup fails.
			var returnValue = $"<p>Notification from site: {patient.Site.Name}</p>"; // by default, fail safe with site name
			try
			{
				var username = patient.PatientUser == null ? "" : patient.PatientUser.UserName;
				if (!string.IsNullOrEmpty(username))
				{
					// Removes "-replica" followed by digits, so "name-replica3" is shown as
					// "name".
					username = System.Text.RegularExpressions.Regex.Replace(username, @"-replica\d+", "");
					returnValue += $"<p>Your current username: {username}</p>";
				}
			}
			catch (Exception)
			{
			}
			return returnValue;
		}

		public static void SendSwapFormEmailOrText(Patient patient, UnitOfWorkScope unitOfWork, string swapTo)
		{
			if(!string.IsNullOrEmpty(swapTo))
			{
				string page = "";
				// Lowercasing makes the match case-insensitive. The lowercased value also goes
				// into the text link, so "HCW" gives notification=swaptohcw.
				swapTo = swapTo.ToLower();

				switch (swapTo)
				{
					case "patient":
						page = "CovidExposureInitFormSwapToPatientEmail";
						break;
					case "hcw":
						page = "CovidExposureInitFormSwapToHCWEmail";
						break;
				}
				RecipientInfo ri = GetRecipientInfo(patient);
				if (!string.IsNullOrEmpty(ri.Email))
				{
					if (patient.UseFrench)
					{
						page = $"~/bstrap/{page}.fr-CA.htm";
					}
					else
					{
						page = $"~/bstrap/{page}.htm";
					}
					var baseHtml = File.ReadAllText(HttpContext.Current.Server.MapPath(page));
					// The site root is the absolute URI with its path and query replaced by "/". A
					// request for /bstrap/x.aspx?a=1 yields scheme and host plus "/", and then
					// bstrap/signin.aspx is appended.
					var htmlStr = baseHtml.Replace("<$LinkHere>", HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") + $"bstrap/signin.aspx");
					htmlStr += GetSiteInfoText(patient);
					var mailRequest = new MailSender.MailRequest
					{
						HTMLMessageString = htmlStr,
						Recipients = new List<string> { ri.Email },
						SuccessfullSendLogPrefix = $"Covid Exposure Swap Form Notification sent to"
					};
					SecondOpinion.MailSender.SendMail(mailRequest);
				}
				// The email and the text are independent, so a patient with both an email address
				// and a mobile number gets both.
				if (!string.IsNullOrEmpty(ri.Txt))
				{
					var link = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") + $"bstrap/CovidExposureRiskNotification.aspx?usefrench={(patient.UseFrench ? "1" : "0")}&notification=swapto{swapTo}&pid={patient.PatientID}";
					var result = $"Please navigate to the following site for information on your Contoso Exposure Management Health Check: {link}";
					var htmlStr = result;
					var mailRequest = new MailSender.MailRequest
					{
						HTMLMessageString = htmlStr,
						Recipients = new List<string> { ri.Txt },
						SuccessfullSendLogPrefix = $"Covid Exposure Swap Form Notification sent to"
					};
					SecondOpinion.MailSender.SendMail(mailRequest);
				}
			}
		}

		public static void SendSymptomsNotificationEmailOrText(Patient patient, UnitOfWorkScope unitOfWork)
		{
			// The flag limits this notice to one per patient.
			if (!patient.HasSentCovidExposureSymptomNotification)
			{
				patient.HasSentCovidExposureSymptomNotification = true; // You will be receiving one email/text for this.
				// The flag is saved before anything is sent, so an exception during sending will
				// not cause a resend on a later call.
				unitOfWork.DbContext.SaveChanges();
				string page = $"CovidExposureSymptomsEmail";
				RecipientInfo ri = GetRecipientInfo(patient);
				if (!string.IsNullOrEmpty(ri.Email))
				{
					if (patient.UseFrench)
					{
						page = $"~/bstrap/{page}.fr-CA.htm";
					}
					else
					{
						page = $"~/bstrap/{page}.htm";
					}
					var baseHtml = File.ReadAllText(HttpContext.Current.Server.MapPath(page));
					var htmlStr = baseHtml;
					htmlStr += GetSiteInfoText(patient);
					var mailRequest = new MailSender.MailRequest
					{
						HTMLMessageString = htmlStr,
						Recipients = new List<string> { ri.Email },
						SuccessfullSendLogPrefix = $"Symptoms Covid Exposure Notification sent to"
					};
					SecondOpinion.MailSender.SendMail(mailRequest);
				}
				if (!string.IsNullOrEmpty(ri.Txt))
				{
					var link = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") + $"bstrap/CovidExposureRiskNotification.aspx?usefrench={(patient.UseFrench ? "1" : "0")}&notification=symptoms&pid={patient.PatientID}";
					var result = $"Please navigate to the following site for information on your Contoso Exposure Management Health Check: {link}";
					var htmlStr = result;
					var mailRequest = new MailSender.MailRequest
					{
						HTMLMessageString = htmlStr,
						Recipients = new List<string> { ri.Txt },
						SuccessfullSendLogPrefix = $"Symptoms Covid Exposure Notification sent to"
					};
					SecondOpinion.MailSender.SendMail(mailRequest);
				}
			}
		}

		public static void SendRiskExposureEmailOrText(Patient patient, int riskLevelValue)
		{
			// riskLevelValue is the index into the urgency list, and the label found there selects
			// the template.
			var riskLevel = SecondOpinion.forms.referral_form.CovidExposureDictUrgencyList[riskLevelValue];
			string page = ""; // default so no email
			if (!string.IsNullOrEmpty(riskLevel))
			{
				// "Not Significant" becomes "notsignificant". This normalized form is also passed
				// on for the log prefix and the text link.
				riskLevel = riskLevel.ToLower().Replace(" ", "");
				switch (riskLevel)
				{
					case "high":
						page = $"CovidExposureHighRiskEmail";
						break;
					case "medium":
						page = $"CovidExposureMediumRiskEmail";
						break;
					case "low":
						page = $"CovidExposureLowRiskEmail";
						break;
					case "notsignificant":
						page = $"CovidExposureNotSignificantRiskEmail";
						break;
					case "priorpcrpositive":
						page = $"CovidExposurePriorPCRPositiveRiskEmail";
						break;
					// Undetermined and unrecognized labels leave page empty, so nothing is sent
					// and the follow-up end date is not touched.
					case "undetermined":
						page = ""; // no email here
						break;
					default:
						page = ""; // and none handled, no email.
						break;
				}
				if (!string.IsNullOrEmpty(page))
				{
					SendSelectedRiskExposureEmailOrText(patient, page, riskLevel);
				}
			}
		}

		public static RecipientInfo GetRecipientInfo(Patient patient)
		{
			var returnInfo = new RecipientInfo
			{
				Email = patient.Email
			};

			if (patient.PhoneNumbers != null && patient.PhoneNumbers.Count > 0)
			{
				try
				{
					// If no entry has type "Mobile", FirstOrDefault returns null and reading
					// Number throws. The catch then leaves Txt null, so no text is sent.
					returnInfo.Txt = patient.PhoneNumbers.FirstOrDefault(x => x.PhoneNumberType == "Mobile").Number;
				}
				catch (Exception)
				{
				}
			}
			return returnInfo;
		}

		private static void SendSelectedRiskExposureEmailOrText(Patient patient, string page, string riskLevel)
		{
			// Runs before sending, and only the in-memory patient entity is changed here.
			EvalCovidExposureEndDateChange(patient, riskLevel);
			RecipientInfo ri = GetRecipientInfo(patient);
			if (!string.IsNullOrEmpty(ri.Email))
			{
				if (patient.UseFrench)
				{
					page = $"~/bstrap/{page}.fr-CA.htm";
				}
				else
				{
					page = $"~/bstrap/{page}.htm";
				}
				var baseHtml = File.ReadAllText(HttpContext.Current.Server.MapPath(page));
				var htmlStr = baseHtml;
				htmlStr += GetSiteInfoText(patient);
				var mailRequest = new MailSender.MailRequest
				{
					HTMLMessageString = htmlStr,
					Recipients = new List<string> { ri.Email },
					SuccessfullSendLogPrefix = $"{riskLevel.ToUpper()} Covid Exposure Notification sent to"
				};
				SecondOpinion.MailSender.SendMail(mailRequest);
			}
			if (!string.IsNullOrEmpty(ri.Txt))
			{
				var link = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") + $"bstrap/CovidExposureRiskNotification.aspx?usefrench={(patient.UseFrench ? "1" : "0")}&notification={riskLevel}&pid={patient.PatientID}";
				var result = $"Please navigate to the following site for information on your Contoso Exposure --RISK LEVEL-- results: {link}";
				var htmlStr = result;
				var mailRequest = new MailSender.MailRequest
				{
					HTMLMessageString = htmlStr,
					Recipients = new List<string> { ri.Txt },
					SuccessfullSendLogPrefix = $"{riskLevel.ToUpper()} Covid Exposure Notification sent to"
				};
				SecondOpinion.MailSender.SendMail(mailRequest);
			}
		}

		private static void EvalCovidExposureEndDateChange(Patient patient, string riskLevel)
		{
			// Only these three levels end the daily follow-up. A future CovidDailyFollowupEnd is
			// moved to now, while a past one and the high and medium levels are left unchanged.
			if(riskLevel == "low" || riskLevel == "notsignificant" || riskLevel == "priorpcrpositive")
			{
				if(patient.CovidDailyFollowupEnd > DateTime.Now)
				{
					patient.CovidDailyFollowupEnd = DateTime.Now;
				}
			}
		}

		/// <summary>
		/// Txt holds the mobile number and stays null when none is found.
		/// </summary>
		public class RecipientInfo
		{
			public string Email { get; set; }
			public string Txt { get; set; }
		}
	}
}
