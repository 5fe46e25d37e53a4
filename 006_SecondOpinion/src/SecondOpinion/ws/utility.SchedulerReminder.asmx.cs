/*
 * Re-creates the video meeting of an edited appointment, builds the notification request that the
 * scheduler sends, and sends reminders for stored appointments. On an edit, schedulerEditMeeting
 * chooses a path by meeting type: with no video meeting it only fills in time and duration, and
 * for Zoom or Other it removes the stored VMeeting and then calls the matching create method.
 * GenerateNotificationRequestForScheduler turns a CreateAppointmentRequest, an appointment and a
 * SchedInfo into one NotificationsRequest, which holds message bodies for each audience,
 * comma-separated recipient ids and an iCal entry. schedulerReminder rebuilds a
 * CreateAppointmentRequest and a SchedInfo from the saved appointment and its VMeeting, sends them
 * through that builder as a reminder, and records when it was sent.
 */
using log4net;
using log4net.Config;
using Microsoft.CSharp.RuntimeBinder;
using SecondOpinion.DataModel;
using Spire.Pdf;
using S3DSEncDec;
using Spire.Pdf.Exporting.XPS.Schema;
using Spire.Pdf.FormFields.Collections;
using System;
using System.Collections;
using System.Data.Entity;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Services;
using System.Web.Script;
using System.Web.Script.Serialization;
using System.Dynamic;
using System.Xml.Serialization;
using System.Net.Mail;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Security.Cryptography;
using Org.BouncyCastle.Utilities.Encoders;
using LanraZo.Web;
using LanraZo.Util;
using System.Data.Entity.Infrastructure;
using ExifMetadata;
using System.Security.Claims;
using System.Web.Http;
using System.Net.Http;
using System.Web;
using System.Net.Http.Headers;

namespace SecondOpinion.ws
{
    ///<summary>
    /// Utilities
    ///</summary>
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Does nothing unless request.userId matches a user, and then returns the blank SchedInfo
        /// made first. Otherwise it deletes the appointment's stored VMeeting record, without
        /// calling any outside meeting service, and returns whatever createOtherMeeting builds for
        /// the new details.
        /// </summary>
        private ZoomMeetingHelper.SchedInfo editOtherMeeting(CreateAppointmentRequest request, ScheduleAppointment editedAppointment)
        {
            ZoomMeetingHelper.SchedInfo schedInfo = new ZoomMeetingHelper.SchedInfo();

            using (var unitOfWork = new UnitOfWorkScope())
            {
                User user = unitOfWork.DbContext.Users.Where(u => u.UserID == request.userId).FirstOrDefault();
                if (user != null)
                {
                    VMeeting vMeeting = VMeetingHelper.getVMeeting(editedAppointment.ScheduleAppointmentID);
                    if (vMeeting != null)
                    {
                        VMeetingHelper.deleteVMeeting(vMeeting);
                    }

                    schedInfo = createOtherMeeting(request, editedAppointment);
                }
            }

            return schedInfo;
        }

        /// <summary>
        /// Works like editOtherMeeting, but the stored record is removed only after the Zoom
        /// meeting itself is deleted.
        /// </summary>
        private ZoomMeetingHelper.SchedInfo editZoomMeeting(CreateAppointmentRequest request, ScheduleAppointment editedAppointment)
        {

            ZoomMeetingHelper.SchedInfo schedInfo = new ZoomMeetingHelper.SchedInfo();

            using (var unitOfWork = new UnitOfWorkScope())
            {

                User user = unitOfWork.DbContext.Users.Where(u => u.UserID == request.userId).FirstOrDefault();
                if (user != null)
                {
                    VMeeting vMeeting = VMeetingHelper.getVMeeting(editedAppointment.ScheduleAppointmentID);

                    if (vMeeting != null)
                    {
                        ZoomMeetingHelper zoomMeetingHelper = new ZoomMeetingHelper(vMeeting);

                        // If deleteZoomMeeting returns false, the VMeeting record is kept, yet
                        // createZoomMeeting still runs below.
                        bool deleted = zoomMeetingHelper.deleteZoomMeeting(vMeeting.id);
                        if (deleted)
                        {
                            VMeetingHelper.deleteVMeeting(vMeeting);
                        }
                    }

                    schedInfo = createZoomMeeting(request, editedAppointment);
                }
            }

            return schedInfo;

        }

        /// <summary>
        /// Any VMeetingType not listed in the switch returns an empty SchedInfo.
        /// </summary>
        private ZoomMeetingHelper.SchedInfo schedulerEditMeeting(CreateAppointmentRequest request, ScheduleAppointment editedAppointment)
        {
            ZoomMeetingHelper.SchedInfo schedInfo = new ZoomMeetingHelper.SchedInfo();

            switch (request.VMeetingType)
            {
                case VMeetingType.None:

                    TimeZoneInfo tzi = IanaWindowsTimeZoneMap.FindTimeZoneInfo(request.IANA);
                    // The date's ticks are relabelled as Local without shifting them, then
                    // converted to UTC and back. Usually this gives the same clock time with Kind
                    // Local, but a time in a daylight-saving gap or overlap can come back shifted.
                    DateTime upSpecificKind = new DateTime(request.date.Ticks, DateTimeKind.Local);
                    DateTime uct = upSpecificKind.ToUniversalTime();
                    DateTime localProper = uct.ToLocalTime();
                    // The TimeSpan is cut down to whole minutes for SchedInfo. For example, 09:00
                    // to 09:45 gives 45, and 45.5 minutes also gives 45.
                    var duration = request.timeEnd - request.timeStart;
                    var meetingDateTime = localProper.Add(request.timeEnd - request.timeStart);

                    // With no video meeting, the ID, URL, password and host key are empty strings,
                    // and only time, duration, attendees and subject carry data.
                    schedInfo = new ZoomMeetingHelper.SchedInfo()
                    {
                        MeetingId = "",
                        duration = (int)duration.TotalMinutes,
                        JoinURL = "",
                        meetingDateTime = localProper,
                        StartURL = "",
                        Attendee = request.Attendees,
                        Subject = request.title,
                        Error = "",
                        MeetingPassword = "",
                        HostKey = ""
                    };
                    break;

                case VMeetingType.Zoom:
                    schedInfo = editZoomMeeting(request, editedAppointment);
                    break;

                case VMeetingType.Other:
                    schedInfo = editOtherMeeting(request, editedAppointment);
                    break;
            }

            return schedInfo;
        }

        /// <summary>
        /// Adds, for each group in turn, the emails of its own patients, its own users, the
        /// patients of each site and the users of each site. Each address has a comma in front of
        /// it, so one group with patient a@x and user b@x gives ",a@x,b@x". An empty collection
        /// gives "". Addresses are not de-duplicated, and a null email adds only a comma.
        /// </summary>
        public static string GetCSVGroupEmails(ICollection<Group> groups, UnitOfWorkScope unitOfWork)
        {
            string encodedAttendees = "";

            foreach (Group g in groups)
            {
                var patientEmails = g.Patients.Select(y => y.Email);
                var specialistEmails = g.Users.Select(y => y.Email);

                var sitePatientsEmails = g.PatientsOfSites.Select(y => y.Patients.Select(z => z.Email));

                var siteSpecialistEmails = g.UsersOfSites.Select(y => y.Users.Select(z => z.Email));

                foreach (var email in patientEmails)
                {
                    encodedAttendees += "," + email;
                }

                foreach (var email in specialistEmails)
                {
                    encodedAttendees += "," + email;
                }

                foreach (var site in sitePatientsEmails)
                {
                    foreach (var email in site)
                    {
                        encodedAttendees += "," + email;
                    }
                }

                foreach (var site in siteSpecialistEmails)
                {
                    foreach (var email in site)
                    {
                        encodedAttendees += "," + email;
                    }
                }
            }

            return encodedAttendees;
        }

        /// <summary>
        /// Sets altMessage, altMessage2, altMessage5, altMessage3 and altMessage4 to the
        /// specialist, patient, user, attendee and "txt" bodies. A cancellation instead reuses the
        /// specialist and patient bodies for every slot.
        /// </summary>
        private NotificationsRequest GenerateNotificationRequestForScheduler(UnitOfWorkScope unitOfWork, User aSpecialist, CreateAppointmentRequest request, ScheduleAppointment appointment, ZoomMeetingHelper.SchedInfo schedInfo, bool isCancel, bool isReminder = false)
        {
            var aNotReq = new NotificationsRequest();
            aNotReq.altMessage = "";
            aNotReq.Type = "Scheduler";
            aNotReq.SendNotificationsToMyself = request.SendNotificationsToMyself;
            aNotReq.SendNotifications = request.SendNotifications;
            aNotReq.IsCancel = isCancel;
            aNotReq.IsReminder = isReminder;
            aNotReq.MeetingID = schedInfo.MeetingId;

            if (isCancel)
            {
                string saveDescription = request.description;
                // This changes the caller's request object: siteId is taken from the appointment,
                // and an empty description falls back to the stored one. Later users of the same
                // request will see these values.
                request.siteId = appointment.Site == null ? 0 : appointment.Site.SiteID;
                request.description = string.IsNullOrEmpty(request.description) ? appointment.Description : request.description;
                string aDescription = generateEmailForCreateAppointment(unitOfWork, aSpecialist, request, schedInfo, appointment, "specialist", isReminder);
                string aDescription5 = aDescription;
                string aDescription2 = generateEmailForCreateAppointment(unitOfWork, aSpecialist, request, schedInfo, appointment, "patient", isReminder).Replace("<br /> <br /><br /><br />", "<br /><br /><br />");
                // Text replacement turns the scheduling wording into a cancellation notice,
                // removes the "Video Meeting Type: None" line and cuts four line breaks down to
                // three. altMessage5 is copied before this step and gets the same replacements, so
                // it ends up equal to altMessage.
                aDescription = aDescription.Replace("A new or updated appointment has been scheduled.", "Meeting has been canceled.").Replace("Video Meeting Type: None", "").Replace("<br /> <br /><br /><br />", "<br /><br /><br />");
                aDescription2 = aDescription2.Replace("A new or updated appointment has been scheduled.", "Meeting has been canceled.").Replace("Video Meeting Type: None", "").Replace("<br /> <br /><br /><br />", "<br /><br /><br />");
                aDescription5 = aDescription5.Replace("A new or updated appointment has been scheduled.", "Meeting has been canceled.").Replace("Video Meeting Type: None", "").Replace("<br /> <br /><br /><br />", "<br /><br /><br />");
                aNotReq.altMessage = aDescription;
                aNotReq.altMessage2 = aDescription2;
                aNotReq.altMessage5 = aDescription5;
                aNotReq.altMessage3 = aNotReq.altMessage4 = aDescription2;
            }
            else
            {
                // With no specialist on a non-cancel request, the five message fields keep
                // whatever values they had, and only altMessage is known to be "".
                if (aSpecialist != null)
                {
                    aNotReq.altMessage = generateEmailForCreateAppointment(unitOfWork, aSpecialist, request, schedInfo, appointment, "specialist", isReminder);
                    aNotReq.altMessage2 = generateEmailForCreateAppointment(unitOfWork, aSpecialist, request, schedInfo, appointment, "patient", isReminder);
                    aNotReq.altMessage5 = generateEmailForCreateAppointment(unitOfWork, aSpecialist, request, schedInfo, appointment, "user", isReminder);
                    aNotReq.altMessage3 = generateEmailForCreateAppointment(unitOfWork, aSpecialist, request, schedInfo, appointment, "attendee", isReminder);
                    aNotReq.altMessage4 = generateEmailForCreateAppointment(unitOfWork, aSpecialist, request, schedInfo, appointment, "txt", isReminder);
                }
            }

            aNotReq.csvAttendees = request.Attendees;
            // The id lists always end with a comma. Patient id -1 gives "-1,", specialist 12 gives
            // "12,", a null specialist gives "", and GroupIds [3,7] give "3,7,".
            aNotReq.csvPatientIds = request.patientId + ",";
            aNotReq.aReferralId = request.referralId;
            aNotReq.csvSpecialistIds = aSpecialist == null ? "" : aSpecialist.UserID + ",";
            var specialistGroupsIds = "";
            foreach (var g in request.GroupIds)
            {
                specialistGroupsIds += g + ",";
            }

            aNotReq.csvGroupIds = specialistGroupsIds;

            var aLocation = Bus.GetApptLocation();
            var uLocation = aLocation;

            aNotReq.iCal = new iCal();
            aNotReq.iCal.StartDate = schedInfo.meetingDateTime;
            // The end time is start plus duration in minutes, so 10:00 with 30 gives 10:30.
            aNotReq.iCal.EndDate = schedInfo.meetingDateTime.AddMinutes(schedInfo.duration);
            aNotReq.iCal.Subject = schedInfo.Subject;
            aNotReq.iCal.Location = uLocation;
            // Calendar invites always carry the specialist-facing body, or the cancellation text
            // on a cancel.
            aNotReq.iCal.Description = aNotReq.altMessage;
            // The appointment ID is used as the event UID, so updates and cancellations point at
            // the same calendar entry. On a cancel the sequence goes up by one, for example 2
            // becomes 3, so clients treat it as a newer revision. The stored Sequence is not
            // changed here.
            aNotReq.iCal.ID = appointment.ScheduleAppointmentID.ToString();
            aNotReq.iCal.Organizer = GetNoReplyEmailAddress();
            aNotReq.iCal.Sequence = isCancel ? appointment.Sequence + 1 : appointment.Sequence;

            return aNotReq;
        }

        /// <summary>
        /// Returns true in every case, even when no appointment matches the requested ID.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool schedulerReminder(SchedulerReminderRequest request)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                var aSched = unitOfWork.DbContext.ScheduleAppointments.Where(x => x.ScheduleAppointmentID == request.ScheduleAppointmentID).FirstOrDefault();

                if (aSched != null)
                {
                    VMeeting vMeeting = unitOfWork.DbContext.VMeetings.Where(x => x.SchedAppt.ScheduleAppointmentID == aSched.ScheduleAppointmentID).FirstOrDefault();

                    // Time, attendees and subject always come from the appointment. Meeting ID,
                    // duration, join URL, password and host key are filled only when a VMeeting is
                    // linked.
                    ZoomMeetingHelper.SchedInfo schedInfo = new ZoomMeetingHelper.SchedInfo()
                    {
                        Attendee = aSched.Attendees,
                        Subject = aSched.Title,
                        Error = "",
                        meetingDateTime = aSched.Date
                    };

                    if (vMeeting != null)
                    {
                        schedInfo.MeetingId = vMeeting.id;
                        schedInfo.duration = vMeeting.Duration;
                        schedInfo.JoinURL = vMeeting.JoinURL;
                        schedInfo.MeetingPassword = vMeeting.MeetingPassword;
                        schedInfo.HostKey = vMeeting.HostKey;
                    }

                    DateTime upSpecificKind;
                    // The stored ticks are labelled Local as they are, and no time-zone conversion
                    // takes place.
                    upSpecificKind = new DateTime(schedInfo.meetingDateTime.Ticks, DateTimeKind.Local);

                    CreateAppointmentRequest aCAR = new CreateAppointmentRequest();
                    aCAR.Attendees = aSched.Attendees;
                    aCAR.date = upSpecificKind;
                    aCAR.description = aSched.Description;
                    // -1 marks "not an edit" here and a missing patient, referral or user below.
                    aCAR.editAppointmentId = -1;
                    aCAR.GroupIds = aSched.Groups.Select(x => x.GroupID).ToList();
                    aCAR.IncludeJoinURLAttendee = true;
                    aCAR.IncludeJoinURLPatient = true;
                    aCAR.patientId = aSched.Patient == null ? -1 : aSched.Patient.PatientID;
                    aCAR.referralId = aSched.Referral == null ? -1 : aSched.Referral.ReferralID;
                    aCAR.SendNotifications = true;
                    aCAR.SendNotificationsToMyself = true;
                    // Conflict and availability checks are skipped, and notifications are switched
                    // on for everyone, including the sender.
                    aCAR.skipAppointmentConflictCheck = true;
                    aCAR.skipSpecialistAvailabilityCheck = true;
                    aCAR.timeStart = aSched.TimeStart;
                    aCAR.timeEnd = aSched.TimeEnd;
                    aCAR.timeZoneOffsetMinutes = 0;
                    aCAR.title = aSched.Title;
                    aCAR.userId = aSched.User == null ? -1 : aSched.User.UserID;
                    // A VMeeting with Type 0 maps to Zoom and any other stored type maps to Other.
                    // With no VMeeting the type is None, and the other-meeting ID and URL are
                    // empty.
                    aCAR.VMeetingType = vMeeting == null ? VMeetingType.None : vMeeting.Type == 0 ? VMeetingType.Zoom : VMeetingType.Other;
                    aCAR.OtherMeetingId = vMeeting == null ? "" : vMeeting.id;
                    aCAR.OtherJoinURL = vMeeting == null ? "" : vMeeting.JoinURL;
                    aCAR.IANA = aSched.AuthorTZIANA; 

                    bool isReminder = true;
                    // isCancel is false, so the builder takes its non-cancel branch. If the
                    // appointment has no User, no message bodies are generated.
                    var aNotReq = GenerateNotificationRequestForScheduler(unitOfWork, aSched.User, aCAR, aSched, schedInfo, false, isReminder);

                    sendNotifications(aNotReq);

                    // The time is dropped so only today's date is saved, and only after
                    // sendNotifications returns. If sending throws, nothing is saved.
                    aSched.LastNotificationSent = DateTime.Now.Date;
                    unitOfWork.DbContext.SaveChanges();
                }

            }

            return true;
        }


    }

}
