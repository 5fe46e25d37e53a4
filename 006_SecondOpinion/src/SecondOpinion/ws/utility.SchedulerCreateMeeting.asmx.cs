/*
 * Builds the HTML body of appointment notifications and creates or removes the virtual meetings
 * tied to scheduled appointments. schedulerCreateMeeting chooses a path by VMeetingType:
 * createZoomMeeting and createOtherMeeting each store a VMeeting linked to the new appointment,
 * and the None path stores nothing. The resulting SchedInfo then feeds
 * generateEmailForCreateAppointment, which writes a body tailored to each kind of recipient. The
 * methods share CurrentUser as the sender and acting user, and HttpContext.Current as the source
 * of the site's base URL. The isWithinAvailability overloads check a new appointment against a
 * user's availability windows, splitting windows that cross midnight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Web.Services;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using log4net;
using S3DSEncDec;
using System.Web.UI;
using System.Data.SqlClient;
using Microsoft.AspNet.SignalR;
using System.Data;
using SecondOpinion.Dal;
namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns an HTML string whose sections depend on userType. It reads through the caller's
        /// unitOfWork and never saves. It always starts with a title, the HTML-encoded description,
        /// date, time and duration, then adds reference, join and signature parts per recipient. An
        /// unmatched userType returns only that opening block. isReminder only swaps MainTitle for
        /// MainReminderTitle.
        /// </summary>
        public string generateEmailForCreateAppointment(UnitOfWorkScope unitOfWork, User user, CreateAppointmentRequest request, ZoomMeetingHelper.SchedInfo schedInfo, ScheduleAppointment appointment, string userType, bool isReminder = false)
        {
            NotificationStrings ns = new NotificationStrings();

            // A positive siteId is looked up first. If no siteId is given, or no row matches it,
            // Bus.GetDefaultSite supplies the site, and its DateFormat is read below without a
            // null check.
            Site site = null;
            if (request.siteId > 0)
                site = unitOfWork.DbContext.Sites.Where(x => x.SiteID == request.siteId).FirstOrDefault();
            if (site == null)
                site = Bus.GetDefaultSite(user);

            // The sender is CurrentUser, not the user argument. The first phone of type "Mobile"
            // supplies the signature phone line, and a missing mobile leaves that line empty.
            var curUserWork = CurrentUser.PhoneNumbers.Where(p => p.PhoneNumberType == "Mobile").FirstOrDefault();

            var userWork = user.PhoneNumbers.Where(p => p.PhoneNumberType == "Mobile").FirstOrDefault();

            string userPhoneEmail = (curUserWork == null) ? "" : curUserWork.Number + "@" + curUserWork.Domain;

            // An empty site DateFormat falls back to US month/day/year, for example 03/07/2025 for
            // 7 March.
            string dateFormat = string.IsNullOrEmpty(site.DateFormat) ? "MM/dd/yyyy" : site.DateFormat;

            // The label is followed by the enum name, so a Zoom request yields ns.MeetingType
            // followed by "Zoom".
            string meetingTypeAndId = ns.MeetingType + request.VMeetingType.ToString() + " ";

            // None gives an empty string. Zoom and Other give schedInfo.JoinURL followed by a
            // break. Any other enum value gives just the break.
            string joinUrl = request.VMeetingType == VMeetingType.None ? "" :
                ((request.VMeetingType == VMeetingType.Zoom ? schedInfo.JoinURL :
                (request.VMeetingType == VMeetingType.Other ? schedInfo.JoinURL : "")) + "<br />");
            // For a non-empty value, the break added above is stripped, the URL is HTML-encoded,
            // and it is wrapped in an anchor. The anchor's href and its visible text are both the
            // encoded URL, so quotes or ampersands in the URL cannot end the single-quoted
            // attribute early.
            if (!string.IsNullOrEmpty(joinUrl))
            {
                joinUrl = joinUrl.Replace("<br />","");
                string encodedJoinUrl = HttpUtility.HtmlEncode(joinUrl);
                joinUrl = "<a href='" + encodedJoinUrl + "'>" + encodedJoinUrl + "</a>";
            }
            // A break is appended in every case, including None, so the next section starts on a
            // new line.
            joinUrl += "<br />";

            // Signature lines for the sender each end in a break. A missing mobile or empty email
            // drops that line instead of leaving a blank label.
            string curUserName = CurrentUser.FirstName + " " + CurrentUser.LastName + "<br />";

            string curUserPhone = (curUserWork == null) ? "" : curUserWork.PhoneNumberType + ": " + curUserWork.Number + "<br />";

            string curUserEmail = string.IsNullOrEmpty(CurrentUser.Email) ? "" : CurrentUser.Email + "<br />";

            string moreInfo = "<br /><br />" + ns.MoreInfo + "<br />";

            string sender = curUserName + curUserPhone + curUserEmail;

            string siteByline = "";

            string reference = "";

            // Replacing the path and query of the current request URL with "/" leaves scheme, host
            // and port plus a trailing slash. This gives the site root that all links below build
            // on.
            string baseUrl = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");

            string reviewUrl = "";

            // With a patient, the byline and fallback reference come from the patient's own site.
            // Otherwise they come from the site resolved above. The site's Description is
            // preferred, with its newlines turned into breaks, and Name is used only when
            // Description is empty. The site phone number follows.
            if (request.patientId > 0)
            {
                Patient patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == request.patientId).FirstOrDefault();
                if (patient != null)
                {
                    siteByline = (string.IsNullOrEmpty(patient.Site.Description) ? patient.Site.Name : patient.Site.Description.Replace(Environment.NewLine, "<br />")) + "<br />"
                        + patient.Site.PhoneNumber;
                    reference = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") + "reviewex2.aspx?PatientForm=1&id=" + patient.PatientID;
                }
            }
            else
            {
                if (site != null)
                {
                    siteByline = (string.IsNullOrEmpty(site.Description) ? site.Name : site.Description.Replace(Environment.NewLine, "<br />")) + "<br />"
                        + site.PhoneNumber;
                }
            }
            // A referral that exists produces a review link to the referral form. Below, that link
            // takes precedence over the patient link.
            if (request.referralId > 0)
            {
                Referral referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == request.referralId).FirstOrDefault();
                if (referral != null)
                {
                    reviewUrl = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/") + "reviewex2.aspx?ReferralForm=1&id=" + referral.ReferralID;
                }
            }
            // The reference link is chosen in this order: referral form, then patient form, then
            // the bare base URL. For example, patientId 5 with referralId 0 gives ns.Reference
            // plus the patient form URL for id 5.
            reference = ns.Reference + (string.IsNullOrEmpty(reviewUrl) ? (string.IsNullOrEmpty(reference) ? baseUrl : reference) : reviewUrl);

            string meetingPassword = "";
            string meetingHostKey = "";
            // The password and host key lines are added only when the global setting is on and the
            // value is non-empty. Otherwise they stay empty strings and add nothing when
            // concatenated.
            if (Bus.GetShowZoomPassword())
            {
                if (!String.IsNullOrEmpty(schedInfo.MeetingPassword))
                {
                    meetingPassword = "Meeting Password: " + schedInfo.MeetingPassword + "<br />";
                }
            }

            if (Bus.GetShowZoomHostKey())
            {
                if (!String.IsNullOrEmpty(schedInfo.HostKey))
                {
                    meetingHostKey = "Meeting Host_Key: " + schedInfo.HostKey + "<br />";
                }
            }

            string mDate = "";
            string mTime = "";
            string mDuration = "";

            // The request's IANA zone wins over the appointment author's. When neither is set, the
            // server's local zone is used and the displayed time is request.date unchanged. When a
            // zone is found, request.date's ticks are read as server-local time, converted to UTC,
            // and passed with that zone to UtcToClientLocal for display.
            DateTime requestedDateTime = request.date;
            DateTime adjustedDateTime = requestedDateTime;
            TimeZoneInfo ianaTimeZone = TimeZoneInfo.Local;
            if (!string.IsNullOrEmpty(request.IANA))
            {
                ianaTimeZone = IanaWindowsTimeZoneMap.FindTimeZoneInfo(request.IANA);
                DateTime localTime = new DateTime(request.date.Ticks, DateTimeKind.Local);
                DateTime universalTime = localTime.ToUniversalTime();
                requestedDateTime = universalTime.ToLocalTime();
                adjustedDateTime = IanaWindowsTimeZoneMap.UtcToClientLocal(universalTime, ianaTimeZone);
            }
            else if (!string.IsNullOrEmpty(appointment.AuthorTZIANA))
            {
                ianaTimeZone = IanaWindowsTimeZoneMap.FindTimeZoneInfo(appointment.AuthorTZIANA);
                DateTime localTime = new DateTime(request.date.Ticks, DateTimeKind.Local);
                DateTime universalTime = localTime.ToUniversalTime();
                requestedDateTime = universalTime.ToLocalTime();
                adjustedDateTime = IanaWindowsTimeZoneMap.UtcToClientLocal(universalTime, ianaTimeZone);
            }
            DateTime adjustedEndDateTime = requestedDateTime.Add(request.timeEnd - request.timeStart);
            // A meetingDateTime before 1900, such as a DateTime never assigned, means schedInfo
            // has no meeting time. In that case the duration comes from the appointment's TimeEnd
            // minus TimeStart: 09:00 to 09:45 gives "45 Minutes". Otherwise schedInfo.duration is
            // used.
            if (schedInfo.meetingDateTime.Year < 1900)
            {
                mDate = (adjustedDateTime.Date).ToString(dateFormat);
                mTime = adjustedDateTime.ToString("HH:mm") + " " + TimeZoneAbbreviation.TimeZoneAbbr(ianaTimeZone);
                // Adding the negated TimeStart ticks to TimeEnd is a subtraction, so the result is
                // the span between the two, expressed in minutes.
                mDuration = TimeSpan.FromTicks(appointment.TimeEnd.AddTicks(appointment.TimeStart.Ticks * -1).Ticks).TotalMinutes.ToString() + " Minutes";
            }
            else
            {
                mDate = adjustedDateTime.ToString(dateFormat);
                mTime = adjustedDateTime.ToString("HH:mm") + " " + TimeZoneAbbreviation.TimeZoneAbbr(ianaTimeZone);
                mDuration = schedInfo.duration.ToString() + " Minutes";
            }

            // The free-text description is HTML-encoded because it is placed directly into an HTML
            // body.
            string message = HttpUtility.HtmlEncode(request.description);
            string smsmessagebody = "";
            if (isReminder)
            {
                smsmessagebody = ns.MainReminderTitle + "<br />" + message + "<br /><br />" +
                    ns.Date + mDate + "<br />" +
                    ns.Time + mTime + "<br />" +
                    ns.Duration + mDuration + "<br />";
            }
            else
            {
                smsmessagebody = ns.MainTitle + "<br />" + message + "<br /><br />" +
                    ns.Date + mDate + "<br />" +
                    ns.Time + mTime + "<br />" +
                    ns.Duration + mDuration + "<br />";
            }

            string zCallout = "";
            
            // Callout instructions are built only when zCallout is set to something other than
            // "-1", the meeting type is Zoom, and a VMeeting row matches schedInfo.MeetingId. Any
            // other case leaves zCallout empty.
            if (!string.IsNullOrEmpty(request.zCallout) && request.zCallout != "-1")
            {
                if (request.VMeetingType == VMeetingType.Zoom)
                {
                    // The heading gains a suffix only when the configured callout list generator
                    // equals that exact string.
                    string listNote = "Zoom Callout Instructions" +
                        ((Bus.GetZoomCalloutListGenerator() == "HorizonLanguageLine")
                        ? " for Language Line"
                        : "");



                    S3DSEncDec.S3DS encDec = new S3DSEncDec.S3DS();

                    VMeeting zoomMeeting = unitOfWork.DbContext.VMeetings.Where(x => x.id == schedInfo.MeetingId).FirstOrDefault();
                    if (zoomMeeting != null)
                    {

                        // The token is the VMeeting id encrypted by S3DS and then URL-encoded, so
                        // the characters of the encrypted text survive inside the query string.
                        string zoomCalloutUrl = baseUrl + "ZoomCallout/initiatezoommeetingcallout.aspx?token=" + HttpUtility.UrlEncode(encDec.EncryptData(zoomMeeting.id));
                        zoomCalloutUrl = "<a href='" + zoomCalloutUrl + "'>here</a>";
                        string webPortalURL = "<a href='" + baseUrl + "'>here</a>";
                        // Without a shown host key, two callout options are listed. When the host
                        // key line is present, a third "Claim Host" option comes first, since the
                        // recipient can then take host rights with that key.
                        if (string.IsNullOrEmpty(meetingHostKey))
                        {
                            zCallout = "<br />" + listNote + 
                                                            "<br />After joining the meeting, you have two convenient options to initiate a Zoom Callout:" +
                                                            "<br />&nbsp&nbsp&nbsp&nbsp&nbsp1. Quick Access: Click " + zoomCalloutUrl + " to initiate the callout." +
                                                            "<br />&nbsp&nbsp&nbsp&nbsp&nbsp2. Video Meetings Dashboard: Log in to your portal " + webPortalURL + ", then initiate the callout from your Video Meetings Dashboard.";

                        }
                        else
                        {
                            zCallout = "<br />" + listNote +
                                                            "<br />After joining the meeting, you have three convenient options to initiate a Zoom Callout" +
                                                            "<br />&nbsp&nbsp&nbsp&nbsp&nbsp1. Claim Host: Use the Meeting Host_Key in the Zoom application by clicking \"Participants\"->\"Claim Host\"." +
                                                            "<br />&nbsp&nbsp&nbsp&nbsp&nbsp2. Quick Access: Click " + zoomCalloutUrl + " to initiate the callout." +
                                                            "<br />&nbsp&nbsp&nbsp&nbsp&nbsp3. Video Meetings Dashboard: Log in to your portal " + webPortalURL + ", then initiate the callout from your Video Meetings Dashboard.";
                        }
                    }
                }
            }

            // This one setting decides, for specialist, User and txt recipients, whether the
            // reference link is included.
            bool includeReferenceLinkInNotifications = Bus.GetIncludeReferenceLinkInAppointmentNotifications();

            // The match is case-sensitive, so "User" must be capitalised while the others are
            // lower case. specialist gets reference, join details, host key, callout, byline and
            // sender. User gets the same but without host key and callout. patient and attendee
            // get join details only when their request flag is set, and a byline but no sender or
            // reference. txt discards the body built so far and keeps only the title and the
            // optional reference.
            switch (userType)
            {
                case "specialist":
                    smsmessagebody = smsmessagebody + (!includeReferenceLinkInNotifications ? "" : reference + "<br />") + meetingTypeAndId + joinUrl + meetingPassword + meetingHostKey;
                    smsmessagebody += zCallout;
                    smsmessagebody = smsmessagebody + moreInfo + (string.IsNullOrEmpty(siteByline) ? "" : siteByline + "<br />") + sender;
                    break;
                case "patient":
                    smsmessagebody += (request.IncludeJoinURLPatient) ? (meetingTypeAndId + joinUrl + meetingPassword) : "";
                    smsmessagebody += string.IsNullOrEmpty(siteByline) ? "" : moreInfo + siteByline;
                    break;
                case "User":
                    smsmessagebody = smsmessagebody + (!includeReferenceLinkInNotifications ? "" : reference + "<br />");
                    smsmessagebody = smsmessagebody + meetingTypeAndId + joinUrl + meetingPassword;
                    smsmessagebody = smsmessagebody + moreInfo + (string.IsNullOrEmpty(siteByline) ? "" : siteByline + "<br />") + sender;
                    break;
                case "attendee":
                    smsmessagebody += (request.IncludeJoinURLAttendee) ? (meetingTypeAndId + joinUrl + meetingPassword) : "";
                    smsmessagebody += string.IsNullOrEmpty(siteByline) ? "" : moreInfo + siteByline;
                    break;
                case "txt":
                    smsmessagebody = (isReminder ? ns.MainReminderTitle : ns.MainTitle) + "<br />";
                    smsmessagebody = smsmessagebody + (!includeReferenceLinkInNotifications ? "" : reference + "<br />");
                    break;
                default:
                    break;
            }

            return smsmessagebody;
        }

        /// <summary>
        /// Maps English day names, in any letter case, to 0 for Sunday through 6 for Saturday, the
        /// same numbering as DayOfWeek. Any other text also gives 0, the same as Sunday.
        /// </summary>
        private int dayOfWeekToInt(string dayOfWeek)
        {
            int ret = 0;
            switch (dayOfWeek.ToLower())
            {
                case "monday":
                    ret = 1;
                    break;
                case "tuesday":
                    ret = 2;
                    break;
                case "wednesday":
                    ret = 3;
                    break;
                case "thursday":
                    ret = 4;
                    break;
                case "friday":
                    ret = 5;
                    break;
                case "saturday":
                    ret = 6;
                    break;
                case "sunday":
                    ret = 0;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Checks one availability window. Coordinators pass at once. The appointment's weekday
        /// number must be present in Days: for example, a Wednesday appointment needs "3" in Days.
        /// Comparisons use full DateTime values, so the times only line up when the window and the
        /// appointment share the same date part.
        /// </summary>
        private bool isWithinAvailability(ScheduleAvailability userAvailability, ScheduleAppointment newAppointment)
        {
            if (CurrentUser.CoordinatorAttr)
            {
                return true;
            }
            var dayOfWeekAsInt = dayOfWeekToInt((newAppointment.Date.DayOfWeek).ToString());
            if (userAvailability.Days.Contains(dayOfWeekAsInt.ToString()))
            {
                // Year 1 is the default DateTime, so an unset DateStart or DateEnd means that side
                // has no limit. Only the date parts are compared.
                if (userAvailability.DateStart.Year != 1)
                {
                    if (newAppointment.Date.Date < userAvailability.DateStart.Date) { return false; }
                }
                if (userAvailability.DateEnd.Year != 1)
                {
                    if (newAppointment.Date.Date > userAvailability.DateEnd.Date) { return false; }
                }
                bool istomorrow = false;
                // A window whose end is before its start runs past midnight. Its end is moved one
                // day later so a simple range test works: 22:00 to 02:00 becomes 22:00 to 02:00
                // the next day. The caller's object is changed here, so every return path below
                // takes the extra day back off.
                if (userAvailability.HourEnd < userAvailability.HourStart)
                {
                    istomorrow = true;
                    userAvailability.HourEnd = userAvailability.HourEnd.AddDays(1);
                }
                // The start must fall in [HourStart, HourEnd) and the end in (HourStart, HourEnd].
                // With a 09:00–17:00 window, 16:30–17:00 passes, while 16:30–17:30 fails on its
                // end.
                if (   !(newAppointment.TimeStart >= userAvailability.HourStart
                    && newAppointment.TimeStart < userAvailability.HourEnd)
                    )
                {
                    if (istomorrow)
                    {
                        userAvailability.HourEnd = userAvailability.HourEnd.AddDays(-1);
                    }
                    return false;
                }
                else
                if (   !(newAppointment.TimeEnd > userAvailability.HourStart
                    && newAppointment.TimeEnd <= userAvailability.HourEnd)
                    )
                {
                    if (istomorrow)
                    {
                        userAvailability.HourEnd = userAvailability.HourEnd.AddDays(-1);
                    }
                    return false;
                }
                else
                {
                    if (istomorrow)
                    {
                        userAvailability.HourEnd = userAvailability.HourEnd.AddDays(-1);
                    }
                    return true;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Returns true as soon as any window accepts the appointment. Each stored window is first
        /// shifted by timeZoneOffsetMinutes through serverTimeToLocal into a fresh copy, so the
        /// stored rows are never altered.
        /// </summary>
        private bool isWithinAvailability(List<ScheduleAvailability> userAvailabilities, ScheduleAppointment newAppointment, double timeZoneOffsetMinutes)
        {
            foreach (ScheduleAvailability ua in userAvailabilities)
            {
                DateTime adjustedHourStart = serverTimeToLocal(ua.HourStart, timeZoneOffsetMinutes);
                DateTime adjustedHourEnd = serverTimeToLocal(ua.HourEnd, timeZoneOffsetMinutes);

                ScheduleAvailability userAvailability = new ScheduleAvailability();
                ScheduleAvailability possibleMidnightAvailability = null;
                userAvailability.Days = ua.Days;
                userAvailability.DateStart = serverTimeToLocal(ua.DateStart, timeZoneOffsetMinutes);
                userAvailability.DateEnd = serverTimeToLocal(ua.DateEnd, timeZoneOffsetMinutes);
                userAvailability.HourStart = adjustedHourStart;
                userAvailability.HourEnd = adjustedHourEnd;
                // A shifted window that crosses midnight is split in two, a morning part from
                // 00:00 to the original end and an evening part from the start to the next
                // midnight. For example, 22:00–02:00 becomes 00:00–02:00 and 22:00–24:00, and
                // either part may accept the appointment.
                if (userAvailability.HourEnd < userAvailability.HourStart)
                {
                    possibleMidnightAvailability = new ScheduleAvailability();
                    possibleMidnightAvailability.Days = userAvailability.Days;
                    possibleMidnightAvailability.DateStart = userAvailability.DateStart;
                    possibleMidnightAvailability.DateEnd = userAvailability.DateEnd;
                    possibleMidnightAvailability.HourStart = new DateTime(userAvailability.HourStart.Year, userAvailability.HourStart.Month, userAvailability.HourStart.Day, 0, 0, 0);
                    possibleMidnightAvailability.HourEnd = userAvailability.HourEnd;
                    // The evening part ends at midnight of the following day, built by adding one
                    // to the day number of HourStart.
                    userAvailability.HourEnd = new DateTime(userAvailability.HourStart.Year, userAvailability.HourStart.Month, userAvailability.HourStart.Day + 1, 0, 0, 0);
                    if (isWithinAvailability(possibleMidnightAvailability, newAppointment))
                    {
                        return true;
                    }
                }
                if (isWithinAvailability(userAvailability, newAppointment))
                {
                    return true;
                }
            }
            // When no window matches, coordinators and the three admin roles are still allowed.
            // Everyone else is refused.
            if (CurrentUser.CoordinatorAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin" || CurrentUser.Roles == "siteadmin")
            {
                return true;
            }
            else
                return false;
        }

        private bool isConflictingAppointment(ScheduleAppointment userAppointment, ScheduleAppointment newAppointment)
        {
            return false;
        }
        [WebMethod(EnableSession = true)]
        public bool RemoveHUMeeting(string meetingURL)
        {
            // Removes a meeting, and the appointment linked to it, identified by its join URL. It
            // returns true only after both are deleted, and false when the caller is not
            // authenticated, no row matches, or the caller did not author the appointment.
            if (UserIsAuthenticated())
            {
                string meetingId = "";
                try
                {
                    // The meeting id is the text after the first "/j/". A null URL throws, the
                    // exception is caught, and the id stays empty, so nothing is removed.
                    int pos = meetingURL.IndexOf("/j/") + 3;
                    meetingId = meetingURL.Substring(pos);
                }
                catch (Exception e)
                {
                    meetingId = "";
                }
                if (!string.IsNullOrEmpty(meetingId))
                {
                    using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                    {
                        // The lookup uses the full join URL, not the extracted id. The extracted
                        // id is used only for the dashboard notification.
                        VMeeting vmeeting = unitOfWork.DbContext.VMeetings.Where(x => x.JoinURL == meetingURL).FirstOrDefault();
                        if (vmeeting != null)
                        {
                            ScheduleAppointment appointment = unitOfWork.DbContext.ScheduleAppointments.Where(x => x.ScheduleAppointmentID == vmeeting.SchedAppt.ScheduleAppointmentID).FirstOrDefault();
                            if (appointment != null && appointment.AutherID == CurrentUser.UserID)
                            {
                                ZoomMeetingHelper.SchedInfo schedInfo = new ZoomMeetingHelper.SchedInfo();
                                schedInfo.MeetingId = meetingId;
                                // Dashboard listeners are notified with the removal flag before
                                // the rows are deleted. The VMeeting, which points to the
                                // appointment through SchedAppt, is deleted and saved before the
                                // appointment.
                                SendSignalRForDashboardWVM(schedInfo, meetingId, true);
                                unitOfWork.DbContext.Remove(vmeeting);
                                unitOfWork.DbContext.SaveChanges();
                                unitOfWork.DbContext.Remove(appointment);
                                unitOfWork.DbContext.SaveChanges();
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        [WebMethod(EnableSession = true)]
        public string CreateNewHUMeeting(DateTime dateTime, int siteId, int patientId)
        {
            // Creates a 60-minute meeting titled "HU Meeting" at dateTime for the current user,
            // stores an appointment and its VMeeting, and returns the join URL. It returns an
            // empty string when the caller is not authenticated.
            string ret = "";
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    User user = unitOfWork.DbContext.Users.Where(u => u.UserID == CurrentUser.UserID).FirstOrDefault();
                    Site site = unitOfWork.DbContext.Sites.Where(x => x.SiteID == siteId).FirstOrDefault();
                    Patient patient = unitOfWork.DbContext.Patients.Where(x => x.PatientID == patientId).FirstOrDefault();
                    ZoomMeetingHelper zm = new ZoomMeetingHelper(user, dateTime, siteId.ToString());
                    ZoomMeetingHelper.SchedInfo schedInfo = zm.createZoomMeeting(dateTime, 60, "HU Meeting", "");

                    // TimeStart and TimeEnd keep only the time of day, placed on
                    // DateTime.MinValue, which matches what the availability checks compare. 14:30
                    // gives 14:30 and 15:30 on day 1. 23:30 ends at 00:30 on day 2 because the
                    // TimeSpan carries past 24 hours.
                    ScheduleAppointment newAppointment = new ScheduleAppointment()
                    {
                        AutherID = user.UserID,
                        User = user,
                        Description = "HU Meeting",
                        Title = "HU Meeting",
                        Site = site,
                        Patient = patient,
                        Date = dateTime,
                        TimeStart = DateTime.MinValue.Add(dateTime.TimeOfDay),
                        TimeEnd = DateTime.MinValue.Add(dateTime.TimeOfDay.Add(TimeSpan.FromMinutes(60))),
                    };

                    // The appointment is saved first so it exists before the VMeeting that
                    // references it is added. The meeting's security context is encrypted before
                    // it is stored.
                    unitOfWork.DbContext.Add(newAppointment);
                    unitOfWork.DbContext.SaveChanges();
                    VMeetingHelper.addVMeeting(new VMeetingHelper.vMeetingInfo()
                    {
                        Duration = schedInfo.duration,
                        Attendee = schedInfo.Attendee,
                        JoinURL = schedInfo.JoinURL,
                        MeetingDateTime = dateTime,
                        MeetingId = schedInfo.MeetingId,
                        ScheduleAppointment = newAppointment,
                        Referral = null,
                        SecurityContext = Bus.encryptVMeetingCredentials(zm.getSecurityContext()),
                        Type = VMeetingType.Zoom,
                        MeetingPassword = schedInfo.MeetingPassword,
                        HostKey = schedInfo.HostKey
                    });
                    unitOfWork.DbContext.SaveChanges();

                    ret = schedInfo.JoinURL;
                    // Dashboards are notified only after both saves, this time with the removal
                    // flag set to false.
                    SendSignalRForDashboardWVM(schedInfo, "", false);
                }
            }
            return ret;
        }

        /// <summary>
        /// Creates the meeting for the user named by request.userId, not for CurrentUser. When that
        /// user does not exist, an empty SchedInfo is returned and nothing is stored.
        /// newAppointment.Site must be set, because its SiteID is read.
        /// </summary>
        private ZoomMeetingHelper.SchedInfo createZoomMeeting(CreateAppointmentRequest request, ScheduleAppointment newAppointment)
        {
            ZoomMeetingHelper.SchedInfo schedInfo = new ZoomMeetingHelper.SchedInfo();

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                User user = unitOfWork.DbContext.Users.Where(u => u.UserID == request.userId).FirstOrDefault();
                if (user != null)
                {
                    ZoomMeetingHelper zoomMeeting = new ZoomMeetingHelper(user, newAppointment.Date.Date, newAppointment.Site.SiteID.ToString());
                    TimeZoneInfo ianaTimeZone = IanaWindowsTimeZoneMap.FindTimeZoneInfo(request.IANA);
                    // As in generateEmailForCreateAppointment, request.date's ticks are taken as
                    // server-local time and converted to UTC and back. The result is the start
                    // time passed to createZoomMeeting.
                    DateTime localTime = new DateTime(request.date.Ticks, DateTimeKind.Local);
                    DateTime universalTime = localTime.ToUniversalTime();
                    DateTime requestedDateTime = universalTime.ToLocalTime();
                    DateTime adjustedEndDateTime = requestedDateTime.Add(request.timeEnd - request.timeStart);
                    // The duration is truncated to whole minutes: 09:00 to 10:30 gives 90, and a
                    // span of 45.5 minutes gives 45.
                    System.TimeSpan duration = request.timeEnd - request.timeStart;
                    schedInfo = zoomMeeting.createZoomMeeting(requestedDateTime, (int)duration.TotalMinutes, request.title, newAppointment.Attendees);

                    // The stored VMeeting takes its time, id, URL, password and host key from the
                    // created meeting. The referral is null when referralId matches no row.
                    VMeetingHelper.addVMeeting(new VMeetingHelper.vMeetingInfo()
                    {
                        Duration = schedInfo.duration,
                        Attendee = schedInfo.Attendee,
                        JoinURL = schedInfo.JoinURL,
                        MeetingDateTime = schedInfo.meetingDateTime,
                        MeetingId = schedInfo.MeetingId,
                        ScheduleAppointment = newAppointment,
                        Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == request.referralId).FirstOrDefault(),
                        SecurityContext = Bus.encryptVMeetingCredentials(zoomMeeting.getSecurityContext()),
                        Type = request.VMeetingType,
                        MeetingPassword = schedInfo.MeetingPassword,
                        HostKey = schedInfo.HostKey
                    });
                    unitOfWork.DbContext.SaveChanges();
                    return schedInfo;
                }
            }
            return schedInfo;
        }

        /// <summary>
        /// Creates no external meeting. It copies the meeting id and join URL that the request
        /// supplied, works out the duration like the Zoom path, and stores a VMeeting with an empty
        /// security context and no password or host key. A missing user returns an empty SchedInfo.
        /// </summary>
        private ZoomMeetingHelper.SchedInfo createOtherMeeting(CreateAppointmentRequest request, ScheduleAppointment newAppointment)
        {
            ZoomMeetingHelper.SchedInfo schedInfo = new ZoomMeetingHelper.SchedInfo();

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                User user = unitOfWork.DbContext.Users.Where(u => u.UserID == request.userId).FirstOrDefault();
                if (user != null)
                {
                    TimeZoneInfo ianaTimeZone = IanaWindowsTimeZoneMap.FindTimeZoneInfo(request.IANA);
                    DateTime localTime = new DateTime(request.date.Ticks, DateTimeKind.Local);
                    DateTime universalTime = localTime.ToUniversalTime();
                    DateTime requestedDateTime = universalTime.ToLocalTime();
                    DateTime adjustedEndDateTime = requestedDateTime.Add(request.timeEnd - request.timeStart);

                    schedInfo.MeetingId = request.OtherMeetingId;
                    schedInfo.duration = (int)(request.timeEnd - request.timeStart).TotalMinutes;
                    schedInfo.JoinURL = request.OtherJoinURL;
                    schedInfo.meetingDateTime = requestedDateTime;
                    schedInfo.StartURL = "";
                    schedInfo.Attendee = newAppointment.Attendees;
                    schedInfo.Subject = request.title;

                    VMeetingHelper.addVMeeting(new VMeetingHelper.vMeetingInfo()
                    {
                        Duration = schedInfo.duration,
                        Attendee = schedInfo.Attendee,
                        JoinURL = schedInfo.JoinURL,
                        MeetingDateTime = schedInfo.meetingDateTime,
                        MeetingId = schedInfo.MeetingId,
                        ScheduleAppointment = newAppointment,
                        Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == request.referralId).FirstOrDefault(),
                        SecurityContext = "",
                        Type = request.VMeetingType
                    });
                    unitOfWork.DbContext.SaveChanges();
                    return schedInfo;
                }
            }
            return schedInfo;
        }

        private bool isConflictingAppointment(List<ScheduleAppointment> userAppointments, ScheduleAppointment newAppointment)
        {
            return false;
        }
        /// <summary>
        /// Returns the SchedInfo used for the email and for storage. Only the Zoom and Other paths
        /// create VMeeting rows.
        /// </summary>
        private ZoomMeetingHelper.SchedInfo schedulerCreateMeeting(CreateAppointmentRequest request, ScheduleAppointment newAppointment)
        {
            var schedInfo = new ZoomMeetingHelper.SchedInfo();
            switch (request.VMeetingType)
            {
                // With no virtual meeting, the SchedInfo is filled locally with empty strings and
                // no row is stored. Because meetingDateTime is set here,
                // generateEmailForCreateAppointment takes the duration from schedInfo.duration.
                case VMeetingType.None:
                    {
                        TimeZoneInfo ianaTimeZone = IanaWindowsTimeZoneMap.FindTimeZoneInfo(request.IANA);
                        DateTime localTime = new DateTime(request.date.Ticks, DateTimeKind.Local);
                        DateTime universalTime = localTime.ToUniversalTime();
                        DateTime requestedDateTime = universalTime.ToLocalTime();
                        System.TimeSpan duration = request.timeEnd - request.timeStart;
                        DateTime adjustedEndDateTime = requestedDateTime.Add(request.timeEnd - request.timeStart);

                        schedInfo = new ZoomMeetingHelper.SchedInfo();
                        schedInfo.MeetingId = "";
                        schedInfo.duration = (int)duration.TotalMinutes;
                        schedInfo.JoinURL = "";
                        schedInfo.meetingDateTime = requestedDateTime;
                        schedInfo.StartURL = "";
                        schedInfo.Attendee = request.Attendees;
                        schedInfo.Subject = request.title;
                        schedInfo.Error = "";
                        schedInfo.MeetingPassword = "";
                        schedInfo.HostKey = "";
                        return schedInfo;
                    }
                case VMeetingType.Zoom:
                    {
                        schedInfo = createZoomMeeting(request, newAppointment);
                        return schedInfo;
                    }
                case VMeetingType.Other:
                    {
                        schedInfo = createOtherMeeting(request, newAppointment);
                        return schedInfo;
                    }
                // Any other meeting type gets a fresh SchedInfo with no fields assigned.
                default:
                    return schedInfo;
            }
        }
    }
}
