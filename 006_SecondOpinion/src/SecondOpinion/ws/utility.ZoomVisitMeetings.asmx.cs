/*
 * Holds web service methods that keep a referral's assigned doctors in step with a list from the
 * client, schedule Zoom meetings for a patient visit or for the current user, and send
 * notifications chosen by type. Most methods open a UnitOfWorkScope, change Referral or VMeeting
 * rows, save, and then push an UpdateDashVMItem message over SignalR to every stored connection
 * whose DashGroup is "tabWVM". For a patient visit, createZoomMeetingForPatVisit builds the
 * meeting and CreateAndSendZoomForPatVisit stores it on the referral's VMeeting.
 * sendMeetingEMailForPatVisit then hands the message to sendNotifications as type "ReferralReady",
 * and sendNotifications passes each request type to its own sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using myLFLib;
using System.Net.Mail;
using PayPal;
using Newtonsoft.Json;
using Microsoft.AspNet.SignalR;
using SecondOpinion.SignalRHelpers;
using System.Drawing.Imaging;
using SecondOpinion.SignalRHubs;
using SecondOpinion.ZoomCallout;
using System.Runtime.Remoting.Contexts;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// csvUsers is a comma-separated list of user IDs, in which "0" stands for public. Empty
        /// entries are skipped, and a non-numeric entry makes int.Parse throw. If no referral has
        /// referralId, nothing changes and no audit is written. For example, "12,0,15" yields the
        /// doctors of users 12 and 15 plus an in-memory public placeholder.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void SaveAssignedDoctorChanges(int referralId, string csvUsers)
        {
            using (UnitOfWorkScope dbScope = new UnitOfWorkScope())
            {
                Referral referral = dbScope.DbContext.Referrals.FirstOrDefault(r => r.ReferralID == referralId);
                if (referral != null)
                {
                    IList<Doctor> doctors = new List<Doctor>();
                    string[] users = csvUsers.Split(',');
                    foreach (string u in users)
                    {
                        if (!string.IsNullOrEmpty(u) && u != "0")
                        {
                            User thisUser = Bus.Dal.GetUserByUserID(int.Parse(u));
                            // The whole Doctors table is loaded into memory, and the first doctor
                            // whose User matches the looked-up user is taken.
                            doctors.Add(UnitOfWorkScope.Current.DbContext.Doctors.ToList().Where(l => l.User.UserID == thisUser.UserID).FirstOrDefault());
                        }
                        else if(u == "0")
                        {
                            //this is public
                            Doctor pdoc = new Doctor();
                            // DoctorID 0 marks the public placeholder. It is never attached to the
                            // referral; it only controls the public flag and the check that keeps
                            // doctors during the removal pass.
                            pdoc.DoctorID = 0; //indicates public
                            pdoc.User = new User();
                            pdoc.User.FirstName = "Public";
                            pdoc.User.LastName = "";
                            doctors.Add(pdoc);
                        }
                    }
                    if (referralId > 0)
                    {
                        //if the request is for editing existing referral, remove all of the doctors that were not passed
                        List<Doctor> removeDoctor = new List<Doctor>();
                        // Doctors to drop are gathered into a separate list first, because
                        // removing from referral.Doctors while enumerating it would throw.
                        foreach (Doctor doctor in referral.Doctors)
                        {
                            // Doctors are matched by user ID. If the referral holds users 12 and
                            // 20 and the input is "12,0,15", the doctor for user 20 is removed.
                            if (doctors.FirstOrDefault(l => l.User.UserID == doctor.User.UserID) == null)
                                removeDoctor.Add(doctor);
                        }
                        foreach (var doc in removeDoctor)
                        {
                            Doctor d = doc;
                            referral.Doctors.Remove(d);
                        }
                    }
                    //sets referral public or private by if doctor list contains zero
                    bool isItAPubRef = false;
                    foreach (var doc in doctors)
                    {
                        Doctor d = doc;
                        if (d.DoctorID != 0)
                        {
                            // Each real doctor is loaded again by DoctorID and added only if the
                            // referral does not already hold that ID. Resending an already
                            // assigned doctor therefore does not create a duplicate.
                            Doctor _doc = Bus.Dal.GetDoctorByDoctorID(d.DoctorID);
                            if (referral.Doctors.FirstOrDefault(l => l.DoctorID == _doc.DoctorID) == null)
                                referral.Doctors.Add(_doc);
                            isItAPubRef = false;
                        }
                        else
                        {
                            isItAPubRef = true;
                        }
                    }
                    // The referral is public exactly when the input contained a "0" entry,
                    // whatever the order of the entries.
                    referral.isPublic = doctors.Any(x => x.DoctorID == 0);
                    dbScope.SaveChanges();

                    // The referral's VMeeting is looked up after saving. The dashboard is notified
                    // only when the meeting falls on today's server-local date.
                    VMeeting vmeeting = dbScope.DbContext.VMeetings.Where(v => v.Referral != null && v.Referral.ReferralID == referral.ReferralID).FirstOrDefault();
                    if (vmeeting != null && DateTime.Now.Date == vmeeting.DateTime.Date)
                    {
                        //Notify Signalr connections for dashboard updates
                        var hubContextVM = GlobalHost.ConnectionManager.GetHubContext<SecondOpinion.SignalRHubs.ReviewHub>();
                        IList<SigRConnection> sigRConnectionsVM = dbScope.DbContext.SigRConnections.ToList();
                        foreach (SigRConnection sigRConnectionVM in sigRConnectionsVM)
                        {
                            // Only connections in the "tabWVM" dashboard group get the update. The
                            // user ID string starts with a comma: users 12 and 15 give ",12,15".
                            if (sigRConnectionVM.DashGroup == "tabWVM")
                            {
                                List<int> assignedUserIds = referral.Doctors.Select(d => d.User.UserID).ToList();
                                string arrayUserIds = "";
                                foreach (int uId in assignedUserIds)
                                {
                                    arrayUserIds += "," + uId.ToString();
                                }
                                // The meeting time uses the referral's date format from
                                // getDateFormat followed by " HH:mm". The last argument tells the
                                // client whether a callout list currently exists.
                                hubContextVM.Clients.Client(sigRConnectionVM.ConnectionId).UpdateDashVMItem(vmeeting.id, vmeeting.HostKey, vmeeting.MeetingPassword, vmeeting.DateTime.ToString(getDateFormat(referral.ReferralID, "Referral") + " HH:mm"), vmeeting.JoinURL, vmeeting.Duration, referral.Summary, referral.Specialty.Name, referral.ReferralID, referral.Patient.PatientID, referral.Patient.FirstName + " " + referral.Patient.LastName + " (" + referral.Patient.VisibleID + ")", arrayUserIds, CalloutListFactoryController.GetCalloutList() != null);
                            }
                        }
                    }

                    //SignalR Item Update
                    bool ready = referral.Ready;
                    // Ready is flipped and the helper is called, then Ready is set back and the
                    // helper is called again. Two messages go out, one with the inverted state and
                    // one with the real state, and the property ends with its original value.
                    referral.Ready = !(ready);
                    SignalRHelper.signalRforToggleReferralReady("", referral.Ready, referral);
                    referral.Ready = ready;
                    SignalRHelper.signalRforToggleReferralReady("", referral.Ready, referral);

                    // The audit entry stores ReferralID as 0 and records the referral through
                    // ObjectType and ObjectID. The raw csvUsers input is kept as ObjectAddtnl.
                    Bus.AuditEntry(new AuditParams
                    {
                        Action = "SaveAssignedDocChanged",
                        Source = "Form",
                        CUID = this.CurrentUser.UserID,
                        CUUsername = this.CurrentUser.UserName,
                        SiteID = referral.Patient.Site.SiteID,
                        SiteName = referral.Patient.Site.Name,
                        PatientID = referral.Patient.PatientID,
                        PatientVisibleID = referral.Patient.VisibleID,
                        ReferralID = 0,
                        ReferralVisibleID = "",
                        ObjectType = "Referral",
                        ObjectID = referral.ReferralID,
                        ObjectAddtnl = csvUsers
                    });
                }
            }
        }

        /// <summary>
        /// HasError starts true and becomes false only after the meeting is saved, the patient is
        /// notified and the dashboards are updated. A missing referral or any exception along the
        /// way returns HasError true with no JoinURL, because the catch block is empty.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public PatVisitInfoResponseClass CreateAndSendZoomForPatVisit(PatVisitInfoRequestClass request)
        {
            var ret = new PatVisitInfoResponseClass();
            ret.HasError = true;
            using (UnitOfWorkScope dbScope = new UnitOfWorkScope())
            {
                Referral referral = dbScope.DbContext.Referrals.Where(r => r.ReferralID == request.ReferralID).FirstOrDefault();
                if (referral != null)
                {
                    ZoomMeetingHelper.SchedInfo zoomMeeting = new ZoomMeetingHelper.SchedInfo();
                    try
                    {
                        // The meeting starts now and runs for 60 minutes; request.emails is passed
                        // through unchanged as the attendee.
                        zoomMeeting = createZoomMeetingForPatVisit(referral, request.emails);
                        bool status = false;
                        VMeeting vmeeting = dbScope.DbContext.VMeetings.Where(v => v.Referral != null && v.Referral.ReferralID == referral.ReferralID).FirstOrDefault();
                        // Each referral has at most one VMeeting, found by the query above. It is
                        // created on first use, and on later calls its existing Status is kept
                        // while the other fields are overwritten.
                        if (vmeeting == null)
                        {
                            vmeeting = new VMeeting();
                            dbScope.DbContext.Add(vmeeting);
                        }
                        else
                        {
                            status = vmeeting.Status;
                        }
                        // If Zoom returns no join URL, the one already stored on the VMeeting is
                        // kept.
                        zoomMeeting.JoinURL = zoomMeeting.JoinURL == null ? vmeeting.JoinURL : zoomMeeting.JoinURL;
                        vmeeting.id = zoomMeeting.MeetingId;
                        vmeeting.Attendee = zoomMeeting.Attendee;
                        vmeeting.DateTime = zoomMeeting.meetingDateTime;
                        vmeeting.Duration = zoomMeeting.duration;
                        vmeeting.JoinURL = zoomMeeting.JoinURL;
                        vmeeting.Status = status;
                        dbScope.DbContext.SaveChanges();
                        // The row is saved before the notification is sent. A failure in sending
                        // therefore still returns HasError true even though the new meeting data
                        // is already stored.
                        sendMeetingEMailForPatVisit(zoomMeeting, referral);

                        //Notify Signalr connections for dashboard updates
                        if (DateTime.Now.Date == vmeeting.DateTime.Date)
                        {
                            var hubContextVM = GlobalHost.ConnectionManager.GetHubContext<SecondOpinion.SignalRHubs.ReviewHub>();
                            IList<SigRConnection> sigRConnectionsVM = dbScope.DbContext.SigRConnections.ToList();
                            foreach (SigRConnection sigRConnectionVM in sigRConnectionsVM)
                            {
                                if (sigRConnectionVM.DashGroup == "tabWVM")
                                {
                                    // This falls back to "MM/dd/yyyy" when the patient's site has
                                    // no date format of its own.
                                    string dateFormat = string.IsNullOrEmpty(referral.Patient.Site.DateFormat) ? "MM/dd/yyyy" : referral.Patient.Site.DateFormat;
                                    List<int> assignedUserIds = referral.Doctors.Select(d => d.User.UserID).ToList();
                                    string arrayUserIds = "";
                                    foreach (int uId in assignedUserIds)
                                    {
                                        arrayUserIds += "," + uId.ToString();
                                    }
                                    hubContextVM.Clients.Client(sigRConnectionVM.ConnectionId).UpdateDashVMItem(vmeeting.id, vmeeting.HostKey, vmeeting.MeetingPassword, vmeeting.DateTime.ToString(dateFormat + " HH:mm"), vmeeting.JoinURL, vmeeting.Duration, referral.Summary, referral.Specialty.Name, referral.ReferralID, referral.Patient.PatientID, referral.Patient.FirstName + " " + referral.Patient.LastName + " (" + referral.Patient.VisibleID + ")", arrayUserIds, CalloutListFactoryController.GetCalloutList() != null);
                                }
                            }
                        }

                        ret.HasError = false;
                        ret.JoinURL = zoomMeeting.JoinURL;
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds a "ReferralReady" request whose addtlEmails list starts with the patient's email,
        /// with each entry ending in ";".
        /// </summary>
        public void sendMeetingEMailForPatVisit(ZoomMeetingHelper.SchedInfo sched, Referral referral)
        {
            // send text and email to patient
            NotificationsRequest request = new NotificationsRequest();
            request.altMessage = "New meeting @ " + sched.JoinURL + " for site: " + referral.Patient.Site.Name;
            request.Type = "ReferralReady";
            request.ObjectID = referral.ReferralID;
            request.addtlEmails = referral.Patient.Email + ";";
            foreach (PhoneNumber phone in referral.Patient.PhoneNumbers)
            {
                if (phone.PhoneNumberType == "Mobile")
                {
                    // Each mobile number is reduced to its digits and addressed at that phone's
                    // Domain. For example, "(555) 123-4567" becomes "5551234567@" + Domain + ";".
                    request.addtlEmails = request.addtlEmails + new String(phone.Number.Where(n => Char.IsDigit(n)).ToArray()) + "@" + phone.Domain + ";";
                }
            }
            // The request goes through sendNotifications, so its ReferralReady branch sends the
            // message and may force the referral complete if ForceReferralComplete is set.
            this.sendNotifications(request);
        }

        /// <summary>
        /// The meeting is requested for the current moment with a fixed 60-minute length and the
        /// referral's Summary as its topic. The helper is scoped to the current user, today's date
        /// and the site ID as a string.
        /// </summary>
        private ZoomMeetingHelper.SchedInfo createZoomMeetingForPatVisit(Referral referral, string emails)
        {
            DravoFen.ZoomAPI.CreateMeetingResponse createMeetingResponse = default(DravoFen.ZoomAPI.CreateMeetingResponse);

            using (UnitOfWorkScope dbScope = new UnitOfWorkScope())
            {
                var thisSite = referral.Patient.Site;

                DateTime meetingDateTime = DateTime.Now;
                int duration = 60;
                ZoomMeetingHelper z = new ZoomMeetingHelper(this.CurrentUser, meetingDateTime.Date, thisSite.SiteID.ToString());

                string attendee = emails;
                var schedInfo = z.createZoomMeeting(meetingDateTime, duration, referral.Summary, attendee);
                
                // The returned SchedInfo is overwritten with the values passed in, so callers see
                // the same local start time, duration, attendee and subject that were used for the
                // request.
                schedInfo.duration = duration;
                schedInfo.meetingDateTime = meetingDateTime;
                schedInfo.Attendee = attendee;
                schedInfo.Subject = referral.Summary;

                return schedInfo;
            }
        }

        /// <summary>
        /// Creates an ad hoc 60-minute meeting that starts now, for the current user at that user's
        /// default site, and returns its join URL. The dashboard push that follows carries blank
        /// referral and patient fields and an empty user list.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string CreateZoomMeeting()
        {
            ZoomMeetingHelper.SchedInfo schedInfo = new ZoomMeetingHelper.SchedInfo();
            using (UnitOfWorkScope dbScope = new UnitOfWorkScope())
            {
                User user = dbScope.DbContext.Users.Where(x => x.UserID == CurrentUser.UserID).FirstOrDefault();
                DateTime currentDateTime = DateTime.Now;

                Site site = Bus.GetDefaultSite(user);
                // The request and the appointment describe the same slot with an empty title and
                // no attendees. Both are handed to the createZoomMeeting overload, and the time
                // zone fields come from the client's reported time zone.
                CreateAppointmentRequest request = new CreateAppointmentRequest
                {
                    date = currentDateTime,
                    timeStart = currentDateTime,
                    timeEnd = currentDateTime.AddMinutes(60),
                    title = "",
                    siteId = site.SiteID,
                    userId = user.UserID,
                    Attendees = "",
                    IANA = SOTimeZoneHelpers.GetClientTimeZoneInfo().clientTimeZoneIANA,
                    timeZoneOffsetMinutes = SOTimeZoneHelpers.GetClientTimeZoneInfo().clientTimeZoneOffset
                };

                ScheduleAppointment appointment = new ScheduleAppointment
                {
                    AutherID = user.UserID,
                    Date = currentDateTime,
                    Site = site,
                    Title = "",
                    User = user,
                    TimeStart = currentDateTime,
                    TimeEnd = currentDateTime.AddMinutes(60),
                    Attendees = "",
                    AuthorTZIANA = SOTimeZoneHelpers.GetClientTimeZoneInfo().clientTimeZoneIANA
                };

                schedInfo = createZoomMeeting(request, appointment);

                //Notify Signalr connections for dashboard updates
                var hubContextVM = GlobalHost.ConnectionManager.GetHubContext<SecondOpinion.SignalRHubs.ReviewHub>();
                IList<SigRConnection> sigRConnectionsVM = dbScope.DbContext.SigRConnections.ToList();
                foreach (SigRConnection sigRConnectionVM in sigRConnectionsVM)
                {
                    if (sigRConnectionVM.DashGroup == "tabWVM")
                    {
                        string dateFormat = "MM/dd/yyyy";
                        List<int> assignedUserIds = new List<int>();
                        string arrayUserIds = "";
                        foreach (int uId in assignedUserIds)
                        {
                            arrayUserIds += "," + uId.ToString();
                        }
                        // A password that is empty or the literal text "null" is sent to the
                        // dashboard as an empty string.
                        hubContextVM.Clients.Client(sigRConnectionVM.ConnectionId).UpdateDashVMItem(schedInfo.MeetingId, schedInfo.HostKey, !string.IsNullOrEmpty(schedInfo.MeetingPassword) && schedInfo.MeetingPassword != "null" ? schedInfo.MeetingPassword : "", schedInfo.meetingDateTime.ToString(dateFormat + " HH:mm"), schedInfo.JoinURL, schedInfo.duration, "", "", "", "", "", arrayUserIds, CalloutListFactoryController.GetCalloutList() != null);
                    }
                }
            }
            return schedInfo.JoinURL;
        }

        /// <summary>
        /// request.Phone may be a bare number or number@domain; the recipient keeps only the digits
        /// of the part before '@' and then adds back the domain. For example, "555-123-4567@gw"
        /// becomes "5551234567@gw", and "555 123 4567" becomes "5551234567". The method returns
        /// true whatever MailSender reports, unless something throws.
        /// </summary>
        private bool sendTestNotification(NotificationsRequest request)
        {
            string message = "Test Notification Successful.";

            string domain = "";
            string emailedattachment = request.Phone;
            if (request.Phone.Contains("@"))
            {
                // domain runs from '@' to the end of the string, so it includes the '@' itself.
                domain = request.Phone.Substring(request.Phone.IndexOf('@'), request.Phone.Length - request.Phone.IndexOf('@'));
                if (!string.IsNullOrEmpty(domain))
                {
                    // Replace strips every occurrence of the domain text, which leaves the local
                    // part.
                    emailedattachment = request.Phone.Replace(domain, "");
                }
            }

            emailedattachment = new String(emailedattachment.Where(n => Char.IsDigit(n)).ToArray()) + domain;

            MailSender.MailRequest m = new MailSender.MailRequest
            {
                HTMLMessageString = message,
                Recipients = new List<string> { emailedattachment },
                SuccessfullSendLogPrefix = "Test email"
            };
            MailSender.SuccessTrackerResponse AttemptReturns = MailSender.SendMail(m);
            return true;
        }

        [WebMethod(EnableSession = true)]
        public bool sendNotifications(NotificationsRequest request)
        {
            // Each type is passed to its own sender, and unknown types return false.
            switch (request.Type)
            {
                case "Test":
                    return this.sendTestNotification(request);
                case "ReferralReady":
                    // A referral is forced complete only when the ReferralReady send succeeds and
                    // ForceReferralComplete is set.
                    if (this.sendReferralReadyNotification(request))
                    {
                        if (request.ForceReferralComplete)
                        {
                            this.ForceReferralComplete(request.ObjectID, request.ConID, "");
                        }
                    }
                    // After the break, ReferralReady returns true even when its send failed; it is
                    // the only case that reaches the final return.
                    break;
                case "ConsultationComplete":
                    return this.sendConsultationCompleteNotification(request);
                case "UnassignedFromReferral":
                    return this.sendUnassignedFromReferralNotification(request);
                case "Specialists":
                    return this.sendSpecialistsNotification(request);
                case "Scheduler":
                    return this.sendSchedulerNotification(request);
                case "Vital":
                    return this.sendVitalNotification(request.ObjectID, request.altMessage);
                case "PublicPrivateToggle":
                    return this.sendPublicPrivateToggleToPatient(request);
                default:
                    return false;
            }
            return true;
        }
    }
}
