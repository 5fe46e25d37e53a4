/*
 * Builds and sends the mails of the sessionless topic API, and supplies the small types and
 * extension methods that API calls. Each public EmailManager entry point picks one recipient list
 * from a SessionlessTopicResponseClass and passes it to Send. Send composes one subject and HTML
 * body, then calls SendDynamicEmail once for each non-empty address, so every recipient gets a
 * separate MailSender request. The configuration getters read application settings on each access,
 * and the two rewriters fill the double-brace tokens of the chat-update template. The extensions
 * find the latest open referral or active doctor, pull bracketed file names from message text and
 * build the topic link without its scheme.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

namespace SecondOpinion.ws
{
    // Request/response classes and the names the sessionless API (utility.ChatTopics) uses but no piece
    // declared, written from their callers (members only as used); its mails go out through
    // MailSender, its links point at this site's topic page (reviewex2.aspx, as in utility.TopicMessaging).
    public partial class utility
    {
        public class BaseResponse
        {
        }

        public class EmailResponseClass
        {
            public EmailResponseClass() { }
            public EmailResponseClass(string email) { Email = email; }
            public string Email { get; set; }
        }

        public class PreOpQuestionnaireSummaryAndRecommendationsResponse
        {
            public int RequestedReferralID { get; set; }
            public int PatientID { get; set; }
            public int DocID { get; set; }
            public EncryptionPatient PqqToken { get; set; }
        }

        // The roles a sessionless caller names in its request.
        public static class Roles
        {
            public const string Coordinator = "Coordinator";
            public const string Specialist = "Specialist";
            public const string PACAdmin = "PACAdmin";
        }

        public static class SecondOpinionUIConfig
        {
            /// <summary>
            /// Read from AppSettings on every call, with no caching. A missing key gives null,
            /// which concatenation in Send treats as empty, so the subject then starts with a
            /// space.
            /// </summary>
            public static string SITE_HOST_FULLNAME { get { return ConfigurationManager.AppSettings["server"]; } }
            public static string EMAIL_SUBJECTLINK { get { return ConfigurationManager.AppSettings["SOETitle"]; } }
            // The seeded service administrator.
            public const string ADMIN_LOGIN = "admin@clinicportal.example";
            // The site keeps no mail template files: this is the chat-update template itself.
            public const string NOTIFICATIONS_EMAIL_TEMPLATE_CHAT_UPDATE = "{{defaultNonLinkSubject}}<br />{{topicIDs}}<br />{{link}}";
        }

        public class DynamicEmailMessage
        {
            public string Subject { get; set; }
            public string Body { get; set; }
        }

        public static class NGINX
        {
            public static string RewriteClickableIDsTopic(string body, Topic topic)
            {
                // Replace fills every occurrence of the token, and topic.Patient must be set or
                // this throws. TopicID 5 with VisibleID "P-9" gives "Topic 5, patient P-9".
                return body.Replace("{{topicIDs}}", "Topic " + topic.TopicID + ", patient " + topic.Patient.VisibleID);
            }

            public static string RewriteLink(string body, string link)
            {
                // The link is inserted as given, with no HTML encoding, into both the href
                // attribute and the anchor text.
                return body.Replace("{{link}}", "<a href='" + link + "'>" + link + "</a>");
            }
        }

        public static class EmailManager
        {
            public static void GetNewTopicCCEmailToReferringUser(SessionlessTopicResponseClass topic, string specialistEmails, Dictionary<string, int> files, string sitePrefixLink)
            {
                Send(topic.CCReferrers.Select(x => x.Email), "new topic", topic, specialistEmails, files, sitePrefixLink);
            }

            public static void GetNewTopicCCEmailToPatient(SessionlessTopicResponseClass topic, string specialistEmails, Dictionary<string, int> files, string sitePrefixLink)
            {
                Send(topic.CCPatients.Select(x => x.Email), "new topic", topic, specialistEmails, files, sitePrefixLink);
            }

            public static void GetTopicOpenedEmailToPatient(SessionlessTopicResponseClass topic)
            {
                // Passes null for specialists, files and link prefix, so this body holds only
                // patient and description, with no specialist line, file list or link.
                Send(new[] { topic.PatientEmail }, "topic opened", topic, null, null, null);
            }

            public static void GetNewReportEmailToReferringUserContainingIntakeForm(SessionlessTopicResponseClass topic, string specialistEmails, Dictionary<string, int> files, string sitePrefixLink)
            {
                Send(topic.RecipientSpecialists.Select(x => x.Email), "new report", topic, specialistEmails, files, sitePrefixLink);
            }

            /// <summary>
            /// Returns its argument unchanged, because the template constant already holds the
            /// template text.
            /// </summary>
            public static string getTemplate(string template)
            {
                return template;
            }

            public static void SendDynamicEmail(DynamicEmailMessage message, string email, Dictionary<string, int> files)
            {
                // Only the dictionary keys are listed. Keys "a.pdf" and "b.png" add "<br />Files:
                // a.pdf, b.png" in enumeration order. A null or empty dictionary adds nothing.
                string fileList = files == null || files.Count == 0 ? "" : "<br />Files: " + string.Join(", ", files.Keys);
                MailSender.SendMail(new MailSender.MailRequest
                {
                    HTMLMessageString = message.Body + fileList,
                    Recipients = new List<string> { email },
                    SubjectOverride = message.Subject,
                    SuccessfullSendLogPrefix = "MailTo for " + message.Subject
                });
            }

            static void Send(IEnumerable<string> emails, string what, SessionlessTopicResponseClass topic, string specialistEmails, Dictionary<string, int> files, string sitePrefixLink)
            {
                DynamicEmailMessage message = new DynamicEmailMessage();
                // With SOETitle "T", what "new topic" and Title "Knee", the subject is "T new
                // topic: Knee".
                message.Subject = SecondOpinionUIConfig.EMAIL_SUBJECTLINK + " " + what + ": " + topic.Title;
                // The path and query are URL-encoded as one string before they are appended to the
                // prefix. The specialist line needs a non-empty string, and the link needs a
                // non-null prefix.
                message.Body = "Patient: " + topic.Patient + "<br />" + topic.Description
                    + (string.IsNullOrEmpty(specialistEmails) ? "" : "<br />Specialists: " + specialistEmails)
                    + (sitePrefixLink == null ? "" : "<br />" + sitePrefixLink + HttpUtility.UrlEncode("/reviewex2.aspx?topicid=" + topic.TopicID));
                // The same message object goes to every address. Null or empty addresses are
                // skipped, but a null collection throws when it is enumerated.
                foreach (string email in emails.Where(x => !string.IsNullOrEmpty(x)))
                    SendDynamicEmail(message, email, files);
            }
        }
    }

    internal static class Utility48Extensions
    {
        public static void Each<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
                action(item);
        }

        // The file names a message links as [name_id] (the chat's attachment form,
        // utility.SchedulerPatientAccess); Value is null when there is none.
        public static KeyValuePair<string, List<string>> FindFileNamesOnInputOrOutput(this string text)
        {
            // The lazy pattern takes bracketed text that holds an underscore, so "see [scan_12]
            // and [note]" yields only "scan_12". Null text is matched as empty.
            var names = Regex.Matches(text ?? "", @"\[(.*?_.*?)\]").Cast<Match>().Select(x => x.Groups[1].Value).ToList();
            return new KeyValuePair<string, List<string>>(text, names.Count == 0 ? null : names);
        }

        // The latest referral that is not complete.
        public static Referral BackActiveReferral(this ICollection<Referral> referrals)
        {
            // Sorting by ReferralID before LastOrDefault makes "latest" mean the highest ID. The
            // result is null when the collection is empty or every referral is complete.
            return referrals.OrderBy(x => x.ReferralID).LastOrDefault(x => !x.Complete);
        }

        // The doctor of the latest active ("A") referral doctor.
        public static Doctor BackActiveDoctor(this IEnumerable<ReferralDoctors> doctors)
        {
            // Applies the same highest-ID rule to ReferralDoctorsID. Each entry's Doctor must be
            // non-null, because Status is read during the search.
            var last = doctors.OrderBy(x => x.ReferralDoctorsID).LastOrDefault(x => x.Doctor.Status == "A");
            return last == null ? null : last.Doctor;
        }

        // The sign-in link (without its scheme) that opens the topic.
        public static string GetBodyMessagingLink(this Topic topic, string sitePrefixLink, string roles)
        {
            return sitePrefixLink.Substring(sitePrefixLink.IndexOf("://") + 3) + HttpUtility.UrlEncode("/reviewex2.aspx?topicid=" + topic.TopicID);
        }
    }
}
