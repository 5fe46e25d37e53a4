/*
 * Scheduler and notification members of the same utility web service. They notify a patient when a
 * referral or document is public-viewable, convert appointment times between server time and a
 * browser offset, and read one appointment for the calendar. They also resend or cancel
 * appointment notifications, and provide helpers for author names, a no-reply address and site
 * contact text. The appointment methods load a ScheduleAppointment and its VMeeting row inside a
 * UnitOfWorkScope. They then build a CreateAppointmentRequest and a ZoomMeetingHelper.SchedInfo,
 * pass both to GenerateNotificationRequestForScheduler, and hand the result to sendNotifications.
 * Appointments are stored as a Date plus separate TimeStart and TimeEnd values, so each method
 * combines them before shifting by the caller's timeZoneOffsetMinutes.
 */
using MiteRen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data;
using System.Data.Entity;
using System.Net.Mail;
using AjaxControlToolkit;
using System.Web.SessionState;
using log4net;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using System.Text.RegularExpressions;


using LanraZo.Util;
using MiteRen.DataModel;
using MiteRen.Bus;
using System.Web.Script.Serialization;
using Newtonsoft.Json;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {

        /// <summary>
        /// Loads the referral or document named by ObjectID and reads its isPublicViewable flag
        /// into isReferral. Messages are sent only when that flag is true, the patient exists and a
        /// PatientUser is linked; otherwise the method returns false.
        /// </summary>
        public bool sendPublicPrivateToggleToPatient(NotificationsRequest request)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                bool isReferral = false;
                Patient p = null;

                switch (request.ObjectIDType)
                {
                    case IDType.Referral:
                        Referral r = unitOfWork.DbContext.Referrals.Where(x => x.ReferralID == request.ObjectID).FirstOrDefault();
                        p = r.Patient;
                        isReferral = r.isPublicViewable;
                        break;

                    case IDType.Document:
                        Document d = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == request.ObjectID).FirstOrDefault();
                        p = d.Patient;
                        isReferral = d.isPublicViewable;
                        break;
                }

                if (p != null && isReferral != false && p.PatientUser != null)
                {
                    List<string> Recipients = new List<string>();
                    List<string> PhoneRecipients = new List<string>();

                    // Email recipients come from the patient's Email and then the PatientUser's
                    // Email. Each value is split on ';', and entries are trimmed and deduplicated
                    // with an exact, case-sensitive comparison.
                    string email = p.Email;
                    if (!string.IsNullOrEmpty(email))
                    {
                        string[] separatedRecipients = email.Split(';');
                        foreach (string rec in separatedRecipients)
                        {
                            string recTrimmed = rec;
                            if (!string.IsNullOrEmpty(recTrimmed))
                            {
                                string recVal = recTrimmed.Trim();
                                if (!Recipients.Contains(recVal))
                                {
                                    Recipients.Add(recVal);
                                }
                            }
                        }
                    }

                    email = p.PatientUser.Email;
                    if (!string.IsNullOrEmpty(email))
                    {
                        string[] separatedRecipients = email.Split(';');
                        foreach (string rec in separatedRecipients)
                        {
                            string recTrimmed = rec;
                            if (!string.IsNullOrEmpty(recTrimmed))
                            {
                                string recVal = recTrimmed.Trim();
                                if (!Recipients.Contains(recVal))
                                {
                                    Recipients.Add(recVal);
                                }
                            }
                        }
                    }

                    foreach (PhoneNumber pn in p.PhoneNumbers)
                    {
                        if (pn.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(pn.Domain))
                        {
                            string pnValue = new string(pn.Number.Where(n => char.IsDigit(n)).ToArray()) + "@" + pn.Domain;
                            if (!PhoneRecipients.Contains(pnValue))
                            {
                                PhoneRecipients.Add(pnValue);
                            }
                        }
                    }

                    foreach (PhoneNumber pn in p.PatientUser.PhoneNumbers)
                    {
                        if (pn.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(pn.Domain))
                        {
                            string pnValue = new string(pn.Number.Where(n => char.IsDigit(n)).ToArray()) + "@" + pn.Domain;
                            if (!PhoneRecipients.Contains(pnValue))
                            {
                                PhoneRecipients.Add(pnValue);
                            }
                        }
                    }

                    string siteName = p.Site.Name;
                    string sotUrl = Context.Request.Url.AbsoluteUri.Replace(Context.Request.Url.PathAndQuery, "/");

                    string innerMsg = "";
                    innerMsg = "New information has been made available for you to review." + System.Environment.NewLine + "Please log in to review your available information: " + System.Environment.NewLine + sotUrl;


                    // The contact block uses the site Description, or the Name when Description is
                    // empty, followed by the site phone number.
                    string trimMsg = innerMsg + System.Environment.NewLine + System.Environment.NewLine + "If you have questions or need more information please contact:" + System.Environment.NewLine + (string.IsNullOrEmpty(p.Site.Description) ? p.Site.Name : p.Site.Description) + System.Environment.NewLine + p.Site.PhoneNumber;

                    // A channel with no recipients starts as already sent, so only channels that
                    // have recipients can make the method return false. A channel counts as sent
                    // once MailSender reports at least one success.
                    bool emailSent = Recipients == null || !(Recipients.Count > 0);
                    bool phoneSent = PhoneRecipients == null || !(PhoneRecipients.Count > 0);

                    if (Recipients != null && Recipients.Count > 0)
                    {
                        // The email form turns newlines into <br/>; the text-message form below
                        // turns them into spaces.
                        MailSender.MailRequest mr = new MailSender.MailRequest()
                        {
                            HTMLMessageString = trimMsg.Replace(System.Environment.NewLine, "<br/>"),
                            Recipients = Recipients,
                            SuccessfullSendLogPrefix = "MailTo for PublicPrivateToggle_PatientNotification"
                        };

                        MailSender.SuccessTrackerResponse strEmail = MailSender.SendMail(mr);
                        if (strEmail.succeeded != null && strEmail.succeeded.Count > 0)
                        {
                            emailSent = true;
                        }
                    }

                    if (PhoneRecipients != null && PhoneRecipients.Count > 0)
                    {
                        MailSender.MailRequest mr = new MailSender.MailRequest()
                        {
                            HTMLMessageString = trimMsg.Replace(System.Environment.NewLine, " "),
                            Recipients = PhoneRecipients,
                            SuccessfullSendLogPrefix = "MailTo for PublicPrivateToggle_PatientNotification"
                        };


                        MailSender.SuccessTrackerResponse strPhone = MailSender.SendMail(mr);
                        if (strPhone.succeeded != null && strPhone.succeeded.Count > 0)
                        {
                            phoneSent = true;
                        }
                    }

                    return emailSent && phoneSent;

                }

                return false;


            }
        }

        /// <summary>
        /// Subtracts both the caller's offset and the server's UTC offset for that instant. For
        /// example, with a server offset of -300 and localOffSetInMinutes 480, the shift is -480 +
        /// 300 = -180 minutes, so 12:00 becomes 09:00. If the result falls outside the DateTime
        /// range, the catch moves the input one day later and tries again.
        /// </summary>
        public static DateTime serverTimeToLocal(DateTime serverDateTime, double localOffSetInMinutes)
        {
            double tzOffSetInMins = TimeZoneInfo.Local.GetUtcOffset(serverDateTime).TotalMinutes;
            DateTime localTime = new DateTime();
            try
            {
                localTime = serverDateTime.AddMinutes((localOffSetInMinutes * -1) + (tzOffSetInMins * -1));
            }
            catch (Exception)
            {
                serverDateTime = serverDateTime.AddDays(1);
                localTime = serverDateTime.AddMinutes((localOffSetInMinutes * -1) + (tzOffSetInMins * -1));
            }
            return localTime;
        }

        /// <summary>
        /// Inverse of serverTimeToLocal: it adds both offsets. With the same numbers, 09:00 + 180
        /// minutes gives 12:00.
        /// </summary>
        public static DateTime localTimeToServer(DateTime localDateTime, double localOffSetInMinutes)
        {
            double tzOffSetInMins = TimeZoneInfo.Local.GetUtcOffset(localDateTime).TotalMinutes;
            DateTime serverTime = new DateTime();
            try
            {
                serverTime = localDateTime.AddMinutes((localOffSetInMinutes) + (tzOffSetInMins));
            }
            catch (Exception)
            {
                serverTime = localDateTime.AddDays(1);
                serverTime = localDateTime.AddMinutes((localOffSetInMinutes) + (tzOffSetInMins));
            }
            return serverTime;
        }

        /// <summary>
        /// Always returns a one-item list. Unauthenticated callers get a single empty
        /// AvailabilityInfo.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<AvailabilityInfo> schedulerGetEventByID(geteventidrequestclass request)
        {
            AvailabilityInfo ai = new AvailabilityInfo();
            List<AvailabilityInfo> aiList = new List<AvailabilityInfo>();

            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    int eventid = -1;
                    // Strips the one-character prefix from the ID, so "e42" becomes 42. If parsing
                    // fails, TryParse sets eventid to 0.
                    int.TryParse(request.id.Substring(1), out eventid);

                    ScheduleAppointment sa = unitOfWork.DbContext.ScheduleAppointments.Where(ab => ab.ScheduleAppointmentID == eventid).FirstOrDefault();

                    //Create Date Range
                    AvailabilityDateRanges range = new AvailabilityDateRanges();

                    // Builds server-time start and end from the stored Date and the TimeStart and
                    // TimeEnd parts, keeping seconds, and converts them to the caller's local
                    // time.
                    DateTime start = serverTimeToLocal((new DateTime(sa.Date.Year, sa.Date.Month, sa.Date.Day,
                        sa.TimeStart.Hour, sa.TimeStart.Minute, sa.TimeStart.Second)), request.timeZoneOffsetMinutes);
                    DateTime end = serverTimeToLocal((new DateTime(sa.Date.Year, sa.Date.Month, sa.Date.Day,
                        sa.TimeEnd.Hour, sa.TimeEnd.Minute, sa.TimeEnd.Second)), request.timeZoneOffsetMinutes);


                    // The "e" prefix on the event ID matches the prefix stripped from request.id
                    // above; "s" marks the user resource.
                    ai.id = "e" + sa.ScheduleAppointmentID.ToString();
                    ai.resourceId = "s" + sa.User.UserID.ToString();
                    ai.rendering = "";
                    // Only hours and minutes are formatted, so seconds always read ":00".
                    ai.start = start.ToString("HH:mm") + ":00";
                    ai.end = end.ToString("HH:mm") + ":00";
                    ai.authorId = sa.AutherID;
                    // The dates are taken after conversion, so an appointment shifted across
                    // midnight gets different start and end dates in its range.
                    range.start = start.ToString("MM/dd/yyyy");
                    range.end = end.ToString("MM/dd/yyyy");

                    List<AvailabilityDateRanges> ranges = new List<AvailabilityDateRanges>();
                    ranges.Add(range);

                    ai.ranges = ranges;
                    ai.title = sa.Title;
                    ai.description = sa.Description;
                    ai.patientId = sa.Patient == null ? -1 : sa.Patient.PatientID;
                    ai.referralId = sa.Referral == null ? -1 : sa.Referral.ReferralID;
                    ai.Attendees = sa.Attendees;

                    // _startdatetime stays in server time with seconds zeroed. _start and _end are
                    // converted to local time and formatted "MM/dd/yyyy HH:mm".
                    ai._startdatetime = new DateTime(sa.Date.Year, sa.Date.Month, sa.Date.Day, sa.TimeStart.Hour, sa.TimeStart.Minute, 0);
                    ai._start = serverTimeToLocal(ai._startdatetime, request.timeZoneOffsetMinutes).ToString("MM/dd/yyyy HH:mm");
                    ai._end = serverTimeToLocal(new DateTime(sa.Date.Year, sa.Date.Month, sa.Date.Day, sa.TimeEnd.Hour, sa.TimeEnd.Minute, 0), request.timeZoneOffsetMinutes).ToString("MM/dd/yyyy HH:mm");


                    // VIRTUAL MEETING INFORMATION
                    ai.vMeetingType = unitOfWork.DbContext.VMeetings.Where(v => v.SchedAppt.ScheduleAppointmentID == sa.ScheduleAppointmentID).Select(v => (VMeetingType)v.Type).FirstOrDefault();
                    // When no VMeeting row exists, vMeetingType holds the enum's default value.
                    // Otherwise the row is loaded again to copy the URLs: Other copies the join
                    // URL and meeting ID; Zoom copies the join URL, host key and password, plus
                    // ZCallout, which becomes "" when null.
                    if (ai.vMeetingType != VMeetingType.None)
                    {
                        VMeeting vmgm = unitOfWork.DbContext.VMeetings.Where(v => v.SchedAppt.ScheduleAppointmentID == sa.ScheduleAppointmentID).FirstOrDefault();

                        if (vmgm != null)
                        {
                            switch (ai.vMeetingType)
                            {
                                case VMeetingType.Other:
                                    ai.OtherJoinURL = vmgm.JoinURL;
                                    ai.OtherMeetingId = vmgm.id;
                                    break;
                                case VMeetingType.Zoom:
                                    ai.ZoomJoinURL = vmgm.JoinURL;
                                    ai.ZoomHostKey = vmgm.HostKey;
                                    ai.ZoomPassword = vmgm.MeetingPassword;
                                    ai.ZCallout = vmgm.SchedAppt == null ? "" : (vmgm.SchedAppt.ZCallout == null ? "" : vmgm.SchedAppt.ZCallout);
                                    break;
                            }
                        }
                    }

                    // An empty StatusColor is sent as "transparent".
                    ai.StatusColor = string.IsNullOrEmpty(sa.StatusColor) ? "transparent" : sa.StatusColor;
                    ai.authorName = GetAuthorName(unitOfWork, sa);
                }
            }

            aiList.Add(ai);
            return aiList;
        }

        /// <summary>
        /// Returns "Last, First", or whichever name is non-empty. It returns "" when AutherID is
        /// not positive or no user has that ID.
        /// </summary>
        public string GetAuthorName(UnitOfWorkScope unitOfWork, ScheduleAppointment a)
        {
            string strResult = "";

            if (a.AutherID > 0)
            {
                User user = unitOfWork.DbContext.Users.Where(x => x.UserID == a.AutherID).FirstOrDefault();
                if (user != null)
                {
                    if (!string.IsNullOrEmpty(user.LastName))
                    {
                        strResult = user.LastName;
                    }

                    if (!string.IsNullOrEmpty(user.FirstName))
                    {
                        if (string.IsNullOrEmpty(strResult))
                        {
                            strResult = user.FirstName;
                        }
                        else
                        {
                            strResult = strResult + ", " + user.FirstName;
                        }
                    }
                }
            }

            return strResult;
        }

        public static string GetNoReplyEmailAddress()
        {
            string returnVal;
            try
            {
                string strDefaultSMTPFrom = MiteRenBus.Instance.GetSMTPUsername();
                Regex ex = new Regex("@.*");
                string domain = ex.Match(strDefaultSMTPFrom).Value;
                returnVal = "noreply" + domain;
            }
            catch (Exception)
            {
                returnVal = "noreply@mail.example";
            }

            return returnVal;
        }


        /// <summary>
        /// The response starts as a generic failure. Unauthenticated callers get "Not
        /// Authenticated", and an unknown AppointmentId returns the generic failure unchanged.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ResendAppointmentClassResponse schedulerResendAppointmentNotifications(ResendAppointmentRequest request)
        {
            ResendAppointmentClassResponse resp = new ResendAppointmentClassResponse();
            resp.error = true;
            resp.msg = "Resend Unsuccessful. Please contact an administrator for help.";

            if (!UserIsAuthenticated())
            {
                resp.msg = "Not Authenticated";
                return resp;
            }

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                ScheduleAppointment schedAppointment = unitOfWork.DbContext.ScheduleAppointments.Where(x => x.ScheduleAppointmentID == request.AppointmentId).FirstOrDefault();

                if (schedAppointment != null)
                {
                    string vMeetingId = "";
                    string joinURL = "";
                    string password = "";
                    string hostKey = "";
                    VMeetingType vmeetingType = VMeetingType.None;
                    VMeeting vmgm = unitOfWork.DbContext.VMeetings.Where(x => x.SchedAppt != null && x.SchedAppt.ScheduleAppointmentID == schedAppointment.ScheduleAppointmentID).FirstOrDefault();
                    if (vmgm != null)
                    {
                        vMeetingId = vmgm.id;
                        joinURL = vmgm.JoinURL;
                        password = vmgm.MeetingPassword;
                        hostKey = vmgm.HostKey;
                        // Maps the stored integer type: 0 to None, 1 to Zoom and 2 to Other. Any
                        // other value leaves vmeetingType as None.
                        switch (vmgm.Type)
                        {
                            case 0:
                                vmeetingType = VMeetingType.None;
                                break;
                            case 1:
                                vmeetingType = VMeetingType.Zoom;
                                break;
                            case 2:
                                vmeetingType = VMeetingType.Other;
                                break;
                        }
                    }


                    List<int> groupIds = new List<int>();
                    if(schedAppointment.Groups != null)
                    {
                        foreach (Group g in schedAppointment.Groups)
                        {
                            groupIds.Add(g.GroupID);
                        }
                    }

                    ZoomMeetingHelper.SchedInfo zmResult = new ZoomMeetingHelper.SchedInfo();
                    zmResult.MeetingId = vMeetingId;
                    // The duration is the whole-minute span between TimeEnd and TimeStart; for
                    // example 10:00 to 10:45 gives 45.
                    zmResult.duration = int.Parse((schedAppointment.TimeEnd - schedAppointment.TimeStart).TotalMinutes.ToString());
                    zmResult.JoinURL = joinURL;
                    zmResult.meetingDateTime = schedAppointment.Date;
                    zmResult.StartURL = joinURL;
                    zmResult.Attendee = zmResult.Attendee;
                    zmResult.Subject = zmResult.Subject;
                    zmResult.Error = "";
                    zmResult.MeetingPassword = password;
                    zmResult.HostKey = hostKey;

                    // The request is rebuilt from the stored appointment, with notifications
                    // always on, including to the sender and with join URLs for patient and
                    // attendees. The site falls back to request.SiteId, and patient and referral
                    // IDs fall back to -1 when absent.
                    CreateAppointmentRequest cdar = new CreateAppointmentRequest()
                    {
                        SendNotifications = true,
                        SendNotificationsToMyself = true,
                        description = schedAppointment.Title,
                        siteId = schedAppointment.Site == null ? request.SiteId : schedAppointment.Site.SiteID,
                        Attendees = schedAppointment.Attendees,
                        patientId = schedAppointment.Patient == null? -1 : schedAppointment.Patient.PatientID,
                        referralId =  schedAppointment.Referral == null? -1 : schedAppointment.Referral.ReferralID,
                        GroupIds = groupIds,
                        VMeetingType = vmeetingType,
                        IncludeJoinURLPatient = true,
                        IncludeJoinURLAttendee = true
                    };

                    // The first boolean is false here and true in schedulerDeleteAppointment's
                    // cancellation call.
                    NotificationsRequest nr = GenerateNotificationRequestForScheduler(unitOfWork, schedAppointment.User, cdar, schedAppointment, zmResult, false, false);

                    sendNotifications(nr);

                    // Success is reported as soon as sendNotifications returns; its outcome is not
                    // checked.
                    resp.error = false;
                    resp.msg = "Resend Successful";
                }
            }

            return resp;
        }

        /// <summary>
        /// The message moves from "Not Authenticated" to "Unable to locate appointment to delete."
        /// and then to success, so the returned text shows how far the method got.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public DeleteAppointmentClassResponse schedulerDeleteAppointment(DeleteAppointmentRequest request)
        {
            DeleteAppointmentClassResponse resp = new DeleteAppointmentClassResponse();
            resp.error = true;
            resp.msg = "Not Authenticated";

            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    AuditParams ap = new AuditParams();
                    ap.Action = "Delete";
                    ap.CUID = CurrentUser.UserID;
                    ap.CUUsername = CurrentUser.UserName;
                    ap.ObjectType = "VMeeting";

                    ScheduleAppointment ad = unitOfWork.DbContext.ScheduleAppointments.Where(s => s.ScheduleAppointmentID == request.editAppointmentId).FirstOrDefault();

                    string title = "Appointment Cancellation";

                    resp.msg = "Unable to locate appointment to delete.";

                    if (ad != null)
                    {
                        // start is built from the ticks of ad.Date alone, marked Local, and end
                        // adds the TimeStart-to-TimeEnd span. The future-time check below depends
                        // on start.
                        DateTime start = (new DateTime(ad.Date.Ticks, DateTimeKind.Local));
                        DateTime end = start.Add((ad.TimeEnd - ad.TimeStart));

                        //now need to send email
                        VMeeting vmgm = unitOfWork.DbContext.VMeetings.Where(v => v.SchedAppt.ScheduleAppointmentID == request.editAppointmentId).FirstOrDefault();

                        ZoomMeetingHelper.SchedInfo resCancelmeeting = new ZoomMeetingHelper.SchedInfo();
                        resCancelmeeting.meetingDateTime = start;
                        resCancelmeeting.Subject = title;

                        // With a VMeeting, an audit entry is written before the meeting is
                        // deleted. Missing patient or referral values become 0 or "". The site
                        // comes from the appointment, else from the patient, else from the current
                        // user's default site.
                        if (vmgm != null)
                        {
                            resCancelmeeting.MeetingId = vmgm.id;
                            resCancelmeeting.duration = vmgm.Duration;

                            ap.ObjectID = vmgm.VMeetingID;
                            ap.ObjectAddtnl = JsonConvert.SerializeObject(new AuditVmeetingObjectAddtnl
                            {
                                ScheduledDateTime = vmgm.DateTime,
                                MeetingID = vmgm.id
                            });
                            ap.PatientID = vmgm.SchedAppt.Patient != null ? vmgm.SchedAppt.Patient.PatientID : 0;
                            ap.PatientVisibleID = vmgm.SchedAppt.Patient != null ? vmgm.SchedAppt.Patient.VisibleID : "";
                            ap.ReferralID = vmgm.SchedAppt.Referral != null ? vmgm.SchedAppt.Referral.ReferralID : 0;
                            ap.ReferralVisibleID = vmgm.SchedAppt.Referral != null ? vmgm.SchedAppt.Referral.SecondaryID : "";
                            ap.SiteID = vmgm.SchedAppt.Site != null ? vmgm.SchedAppt.Site.SiteID : vmgm.SchedAppt.Patient != null ? vmgm.SchedAppt.Patient.Site.SiteID : Bus.GetDefaultSite(CurrentUser).SiteID;
                            ap.SiteName = vmgm.SchedAppt.Patient != null ? vmgm.SchedAppt.Patient.Site.Name : Bus.GetDefaultSite(CurrentUser).Name;
                            ap.Source = "Form";

                            Bus.AuditEntry(ap);

                            VMeetingHelper.deleteVMeeting(vmgm);
                        }
                        else
                        {
                            // Without a VMeeting, the duration comes from the start-to-end span
                            // computed above.
                            resCancelmeeting.MeetingId = "";
                            resCancelmeeting.duration = int.Parse((end - start).TotalMinutes.ToString());
                        }

                        // Cancellations are sent only for appointments that have not started.
                        // Recipients, patient, referral and description come from the request; the
                        // groups and the IANA time zone come from the stored appointment.
                        if (DateTime.Now < start)
                        {//send appointment cancellation notifications
                            
                            CreateAppointmentRequest cdar = new CreateAppointmentRequest()
                            {
                                SendNotifications = request.SendNotifications,
                                SendNotificationsToMyself = request.SendNotificationsToMyself,
                                Attendees = request.Attendees,
                                patientId = request.patientId,
                                referralId = request.referralId,
                                GroupIds = new List<int>(),
                                description = request.description,
                                IANA = ad.AuthorTZIANA
                            };

                            foreach (Group g in ad.Groups)
                            {
                                cdar.GroupIds.Add(g.GroupID);
                            }

                            cdar.date = start;

                            NotificationsRequest nr =
                                GenerateNotificationRequestForScheduler(unitOfWork, ad.User, cdar, ad, resCancelmeeting, true, false);

                            sendNotifications(nr);
                        }

                        //DELETE
                        unitOfWork.DbContext.Remove(ad);
                        // Removal and save happen after the audit and notification steps, which
                        // read ad and its related rows.
                        unitOfWork.DbContext.SaveChanges();

                        resp.msg = "Appointment deleted successfully.";
                        resp.error = false;
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Returns the patient's site Description, with newlines turned into &lt;br /&gt;, or the
        /// Name when Description is empty, followed by "&lt;br /&gt;" and the site phone. It
        /// returns "" when patientId is not positive or no patient matches.
        /// </summary>
        public static string GetQuestionsSiteInfo(UnitOfWorkScope unitOfWork, int patientId, int siteId, int userId)
        {
            NotificationStrings n = new NotificationStrings();

            string result = n.MoreInfo + "<br />";

            string strSiteInfo = "";

            if (patientId > 0)
            {
                Patient p = unitOfWork.DbContext.Patients.Where(p1 => p1.PatientID == patientId).FirstOrDefault();
                if (p != null)
                {
                    strSiteInfo = (string.IsNullOrEmpty(p.Site.Description) ? p.Site.Name : p.Site.Description.Replace(System.Environment.NewLine, "<br />")) + "<br />" + p.Site.PhoneNumber;
                }
            }

            if (string.IsNullOrEmpty(strSiteInfo))
            {
                Site s = null;
                if (siteId > 0)
                {
                    s = unitOfWork.DbContext.Sites.Where(x => x.SiteID == siteId).FirstOrDefault();
                }

                if (s == null)
                {
                    User currentUser = unitOfWork.DbContext.Users.Where(x => x.UserID == userId).FirstOrDefault();

                    if (currentUser != null)
                        s = MiteRenBus.Instance.GetDefaultSite(currentUser);
                }
            }

            return strSiteInfo;
        }


    }
}
