/*
 * Provides session-enabled web methods for scheduling and for patient discussion topics, within a
 * partial web service class. Each public method first checks UserIsAuthenticated, then works
 * inside its own UnitOfWorkScope and gates patient data through the Bus access checks. The
 * scheduler methods store a user's availability after shifting client-local times to server time,
 * and list patients or referrals for pickers. The topic methods flip a topic's completion flag or
 * store a new message, then push SignalR updates to dashboards. Dashboard pushes for toggles run
 * on a background task that opens its own unit of work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Net.Mail;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using log4net;
using log4net.Config;
using LanraZo;
using LanraZo.Util;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using S3DSEncDec;
using Spire.Pdf;

using MiteRen.Bus;


using MiteRen.DataModel;

using System.Threading;
using System.Threading.Tasks;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        #region Scheduler

        [WebMethod(EnableSession = true)]
        public int schedulerAddAvailability(AddAvailabilityRequest request)
        {
            int scheduleAvailabilityId = -1;

            // Unlike the other methods here, which return an empty or false result, this one
            // throws when the caller has no authenticated session.
            if (!UserIsAuthenticated())
            {
                throw new ApplicationException("User is not authenticated.");
            }

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // The client-local hours are saved before conversion because the date combination
                // below needs the local time of day, not the server-shifted one.
                DateTime localHourStart = request.hourStart;
                DateTime localHourEnd = request.hourEnd;
                request.hourStart = localTimeToServer(request.hourStart, request.timeZoneOffsetMinutes);
                request.hourEnd = localTimeToServer(request.hourEnd, request.timeZoneOffsetMinutes);

                // If the conversion pushed the end hour past the first day of the month (for
                // example day 2 at 01:00), it is pulled back one day to day 1 at 01:00; the start
                // hour gets no such correction.
                if (request.hourEnd.Day > 1)
                {
                    request.hourEnd = request.hourEnd.AddDays(-1);
                }

                // adding date
                if (request.dateStart.Year > 1900)
                {
                    // Years of 1900 or earlier are treated as "no date" and left untouched.
                    // Otherwise the date goes back to local time, the local hour's ticks are
                    // added, and the sum returns to server time. The hour's Ticks equals its time
                    // of day only when the hour value sits on 0001-01-01.
                    request.dateStart = serverTimeToLocal(request.dateStart, request.timeZoneOffsetMinutes);
                    request.dateStart = request.dateStart.AddTicks(localHourStart.Ticks);
                    request.dateStart = localTimeToServer(request.dateStart, request.timeZoneOffsetMinutes);
                }

                if (request.dateEnd.Year > 1900)
                {
                    request.dateEnd = serverTimeToLocal(request.dateEnd, request.timeZoneOffsetMinutes);
                    request.dateEnd = request.dateEnd.AddTicks(localHourEnd.Ticks);
                    request.dateEnd = localTimeToServer(request.dateEnd, request.timeZoneOffsetMinutes);
                }

                ScheduleAvailability tempAvailability = new ScheduleAvailability();

                tempAvailability.Days = request.days;
                tempAvailability.HourStart = request.hourStart;
                tempAvailability.HourEnd = request.hourEnd;
                tempAvailability.DateStart = request.dateStart;
                tempAvailability.DateEnd = request.dateEnd;
                tempAvailability.User = CurrentUser;

                unitOfWork.DbContext.Add(tempAvailability);
                unitOfWork.DbContext.SaveChanges();

                // The key is only known after SaveChanges has inserted the row.
                scheduleAvailabilityId = tempAvailability.ScheduleAvailabilityID;
            }

            return scheduleAvailabilityId;
        }

        [WebMethod(EnableSession = true)]
        public List<SpecialistPatients> schedulerSpecialistPatientAccess(SpecialistPatientAccessRequest request)
        {
            List<Patient> tempPatients = new List<Patient>();
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // This is the user named in the request, kept in a local whose name differs
                    // only in case from the session's CurrentUser property. Both users are
                    // compared below.
                    User currentUser = unitOfWork.DbContext.Users.Where(u => u.UserID == request.userId).FirstOrDefault();

                    if (currentUser != null)
                    {
                        List<Site> sites = new List<Site>();

                        // A positive siteId limits the search to that one site; if the site is not
                        // found, it falls back to every site the requested user can reach.
                        if (request.siteId > 0)
                        {
                            Site site = unitOfWork.DbContext.Sites.Where(x => x.SiteID == request.siteId).FirstOrDefault();

                            if (site != null)
                            {
                                sites.Add(site);
                            }
                        }

                        if (sites.Count == 0)
                        {
                            sites = Bus.GetUserAccessibleSites(currentUser).ToList();
                        }

                        List<Site> currentUserSites = Bus.GetUserAccessibleSites(CurrentUser).ToList();
                        // Only sites reachable by both the requested user and the session user
                        // remain, compared by the Site type's default equality.
                        List<Site> commonSites = sites.Intersect(currentUserSites).ToList();

                        // The condition reduces to (A || !B). A is true when the session user is
                        // restricted by patient or by groups; B is true when the requested user
                        // has no restriction groups. When it holds, each patient is checked;
                        // otherwise every patient at the common sites is returned.
                        if (!(!(CurrentUser.RestrictedByPatient || (CurrentUser.RestrictedByGroups != null && CurrentUser.RestrictedByGroups.Count > 0)) && (currentUser.RestrictedByGroups == null || !(currentUser.RestrictedByGroups.Count > 0))))
                        {
                            foreach (Site siteItem in commonSites)
                            {
                                foreach (Patient pat in siteItem.Patients)
                                {
                                    // A patient is kept only if the session user passes
                                    // _Bus.UserHasAccessToPatient and the requested user passes
                                    // the team check.
                                    if (_Bus.UserHasAccessToPatient(CurrentUser, pat) &&
                                        Bus.UserHasAccessToPatientByTeam(currentUser, pat))
                                    {
                                        tempPatients.Add(pat);
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (Site siteItem in commonSites)
                            {
                                tempPatients.AddRange(siteItem.Patients);
                            }
                        }

                    }
                }
            }

            // Labels take the form "Last, First (VisibleID)", dropping the parenthesis when
            // VisibleID is empty. The list is sorted by label and is empty when authentication or
            // user lookup fails.
            List<SpecialistPatients> patients = tempPatients.Select(p => new SpecialistPatients { id = p.PatientID, name = string.Concat(p.LastName, ", ", p.FirstName, string.IsNullOrEmpty(p.VisibleID) ? "" : string.Concat(" (", p.VisibleID, ")")), siteID = p.Site.SiteID }).ToList().OrderBy(x => x.name).ToList();

            return patients;
        }

        [WebMethod(EnableSession = true)]
        public List<PatientReferrals> schedulerPatientReferrals(PatientReferralsRequest request)
        {
            List<PatientReferrals> referrals = new List<PatientReferrals>();

            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    Patient patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == request.patientId).FirstOrDefault();

                    if (patient != null && Bus.UserHasAccessToPatient(CurrentUser, patient))
                    {
                        // Each label is "Summary (SecondaryID) | date", with the date formatted by
                        // getDateFormat for that referral. The newest UpdatedDt comes first. The
                        // list stays empty for an unknown patient or one the session user cannot
                        // access.
                        referrals = patient.Referrals.Select(r => new PatientReferrals { id = r.ReferralID, name = string.Concat(r.Summary, string.IsNullOrEmpty(r.SecondaryID) ? "" : string.Concat(" (", r.SecondaryID, ")"), " | ", r.UpdatedDt.ToString(getDateFormat(r.ReferralID, "Referral"))), updatedDt = r.UpdatedDt }).ToList().OrderByDescending(x => x.updatedDt).ToList();
                    }
                }
            }

            return referrals;
        }
        #endregion

        #region save topic messages

        #region this function creates and attaches an .ICS file to an email
        /// <summary>
        /// Builds an iCalendar VEVENT from the iCal values and the mail's subject, so Subject must
        /// be set before the call. It attaches the event to the passed MailMessage as a
        /// text/calendar alternate view, using METHOD REQUEST or, with isCancel, CANCEL. The
        /// response only wraps the same mail object, which is changed in place. Timestamps are
        /// written as UTC in the form yyyyMMddTHHmmssZ; StartDate and EndDate go through
        /// ToUniversalTime, so their DateTimeKind affects the result.
        /// </summary>
        private createAndAttachICSResponseClass createAndAttachICS(System.Net.Mail.MailMessage mail, iCal iCal, bool isCancel = false)
        {
            createAndAttachICSResponseClass response = new createAndAttachICSResponseClass();
            response.mail = mail;

            //create the string
            string[] iCalStr = new string[] {
                "BEGIN:VCALENDAR",
                "VERSION:2.0",
                "PRODID:-//MiteRen Telemedicine Solutions Inc.//MiteRen Enterprise//EN",
                "METHOD:" + (isCancel ? "CANCEL" : "REQUEST"),
                "BEGIN:VEVENT",
                "DTSTAMP:" + DateTime.UtcNow.ToString("yyyyMMdd\\THHmmss\\Z"),
                "TRANSP:OPAQUE",
                "UID:" + iCal.ID,
                "ORGANIZER:" + iCal.Organizer,
                "SEQUENCE:" + iCal.Sequence.ToString(),
                "DTSTART:" + iCal.StartDate.ToUniversalTime().ToString("yyyyMMdd\\THHmmss\\Z"),
                "DTEND:" + iCal.EndDate.ToUniversalTime().ToString("yyyyMMdd\\THHmmss\\Z"),

                "LOCATION:" + iCal.Location,
                "DESCRIPTION;ENCODING=QUOTED-PRINTABLE:" + iCal.Description,
                "SUMMARY:" + mail.Subject,
                "PRIORITY:3",
                "END:VEVENT",
                "END:VCALENDAR"
                };

            //convert to an alternate view and add it to the email    
            System.Net.Mime.ContentType contype = new System.Net.Mime.ContentType("text/calendar;method=" + (isCancel ? "CANCEL" : "REQUEST"));
            // Joins the lines with CRLF, which iCalendar requires as its line break, putting no
            // separator before the first line.
            string strbdy = "";
            foreach (string strCal in iCalStr)
            {
                if (string.IsNullOrEmpty(strbdy))
                {
                    strbdy = strCal;
                }
                else
                {
                    strbdy += "\r\n" + strCal;
                }
            }
            AlternateView avCal = AlternateView.CreateAlternateViewFromString(strbdy, contype);
            // Seven-bit transfer encoding sends the calendar body as plain text rather than
            // re-encoding it as base64 or quoted-printable.
            avCal.TransferEncoding = System.Net.Mime.TransferEncoding.SevenBit;
            mail.AlternateViews.Add(avCal);

            return response;
        }
        #endregion

        /// <summary>
        /// Loads every SignalR connection registered to the "tabPR" dashboard group. For each
        /// connection whose user may see the topic's patient, it removes the topic's row under both
        /// id forms, for example 't42' and t42 for topic 42. When the topic is still open, it adds
        /// a fresh row built for that user.
        /// </summary>
        private void SendSignalRForMessagingTopicDashboard(Topic topic, UnitOfWorkScope unitOfWork, string currentUserRole)
        {
            Microsoft.AspNet.SignalR.IHubContext chat = Microsoft.AspNet.SignalR.GlobalHost.ConnectionManager.GetHubContext<SignalRHubs.ReviewHub>();
            IList<SigRConnection> dashList = unitOfWork.DbContext.SigRConnections.Where(x => x.DashGroup == "tabPR").ToList();
            foreach (SigRConnection dashItem in dashList)
            {
                if (Bus.UserHasAccessToPatient(dashItem.User, topic.Patient))
                {
                    if (topic.IsComplete)
                    {
                        chat.Clients.Client(dashItem.ConnectionId).removeDashRow("tabPR", "'t" + topic.TopicID + "'");
                        chat.Clients.Client(dashItem.ConnectionId).removeDashRow("tabPR", "t" + topic.TopicID);
                    }
                    else
                    {
                        chat.Clients.Client(dashItem.ConnectionId).removeDashRow("tabPR", "'t" + topic.TopicID + "'");
                        chat.Clients.Client(dashItem.ConnectionId).removeDashRow("tabPR", "t" + topic.TopicID);
                        chat.Clients.Client(dashItem.ConnectionId).addDashRow(dashItem.DashGroup, Dashboard.CDM.newRowForWRATM_PR_UR(topic, dashItem.User));
                    }
                }
            }
        }

        /// <summary>
        /// Roles are read on the request thread before the task starts. The task opens its own
        /// UnitOfWorkScope, since the caller's scope is disposed once the web method returns. The
        /// web method does not wait for the task, so errors inside it never reach the caller.
        /// </summary>
        private void SendSignalRForMessagingTopicToggle(Topic topic)
        {
            String currentUserRole = CurrentUser.Roles;

            Task.Factory.StartNew(() =>
            {
                using (UnitOfWorkScope unitOfWorkThread = new UnitOfWorkScope())
                {
                    SendSignalRForMessagingTopicDashboard(topic, unitOfWorkThread, currentUserRole);
                }
            },
            CancellationToken.None,
            TaskCreationOptions.LongRunning,
            TaskScheduler.Default);
        }

        /// <summary>
        /// Flips IsComplete and saves before notifying, so dashboards rebuild their rows from the
        /// stored state. It returns false when the caller is unauthenticated, the topic is missing,
        /// or patient access is denied.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ToggleTopicStatus(ToggleTopicStatusRequestClass request)
        {
            if (!UserIsAuthenticated())
            {
                return false;
            }

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Topic topic = unitOfWork.DbContext.Topics.FirstOrDefault(x => x.TopicID == request.TopicId);
                if (topic != null && Bus.UserHasAccessToPatient(CurrentUser, topic.Patient))
                {
                    topic.IsComplete = !topic.IsComplete;
                    unitOfWork.DbContext.SaveChanges();
                    SendSignalRForMessagingTopicToggle(topic);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rewrites the message text first for links and then for file tokens, and stores it with
        /// identical created and updated times. It then notifies listeners with the site root URL.
        /// It returns true only after the save succeeds.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool Save_TopicMessages(Save_TopicMessagesRequestClass request)
        {
            bool iRet = false;

            if (!UserIsAuthenticated())
            {
                return iRet;
            }

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Topic topic = unitOfWork.DbContext.Topics.FirstOrDefault(x => x.TopicID == request.TopicId);
                if (topic != null && Bus.UserHasAccessToPatient(CurrentUser, topic.Patient))
                {
                    string Message = AdjustTextWithAnchoredURLS(request.Message);
                    Message = AdjustTextWithFilesAndAssociateFilesWithPatient(Message, request.TopicId);

                    TopicMessage newMessage = new TopicMessage();
                    newMessage.Topic = topic;
                    newMessage.Author = CurrentUser;
                    newMessage.CreatedDt = newMessage.UpdatedDt = DateTime.Now;
                    newMessage.Message = Message;
                    unitOfWork.DbContext.Add(newMessage);
                    unitOfWork.DbContext.SaveChanges();
                    iRet = true;
                    // The site root is the absolute request URI with its path and query replaced
                    // by a single slash, leaving only scheme, host and port.
                    string url = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");
                    SendSignalRForMessaging(topic, newMessage, url);
                }
            }

            return iRet;
        }
        #endregion

        /// <summary>
        /// Replaces each bracketed token containing an underscore with an HTML link to an
        /// attachment file created through Bus.CreateAttachmentFile for the topic. Both groups
        /// match lazily, so "[a_b_c]" gives group 1 "a" and group 2 "b_c".
        /// </summary>
        private string AdjustTextWithFilesAndAssociateFilesWithPatient(string message, int topicId)
        {
            string patternWithUID = @"\[(.*?)_(.*?)\]";

            string newMessage = Regex.Replace(message, patternWithUID, (match) =>
            {
                // For the file lookup, &quot; becomes a space and &amp; becomes &, while the link
                // text keeps the raw, still-encoded group value.
                String filename = match.Groups[1].Value
                                    .Replace("&quot;", " ")
                                    .Replace("&amp;", "&");

                return " <a href='" + Bus.CreateAttachmentFile(topicId, null, ParentPageUrl, filename) + "' > " + match.Groups[1].Value + " </a>";
            });

            return newMessage;
        }
    }
}
