/*
 * Web methods that feed a scheduling calendar: they list the specialists a caller may book, turn
 * stored availability windows and appointments into calendar events, and change an appointment's
 * status colour. Each method first checks UserIsAuthenticated and returns an empty list or false
 * if that fails, and all database reads and writes happen inside a UnitOfWorkScope. Specialists
 * are identified to the client as "s" plus their UserID, and schedulerSUAvailability strips that
 * prefix again to find the user. Access to another specialist's data goes through
 * CanAccessSpecialist, which compares the specialist's sites against the caller's accessible sites
 * and all their subsites. When an availability window ends before it starts in client time, it is
 * reported as two background events, one on each side of midnight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using SecondOpinion.DataModel;
using SecondOpinion.Bus;
using System.Web.Script.Serialization;

using AjaxControlToolkit;

namespace SecondOpinion.ws
{
    /// <summary>
    /// Summary description for utility
    /// </summary>
    public partial class utility : System.Web.Services.WebService
    { 
        #region scheduler services

        //used in scheduler
        [WebMethod(EnableSession = true)]
        public List<utility.ResourceInfo> schedulerCUAvailabalSpecialists(utility.schedulerCUAvailabalSpecialistsRequest request)
        {
            var result = new List<utility.ResourceInfo>();

            // Unauthenticated callers get the empty list created above, and no query runs.
            if (UserIsAuthenticated())
            {
                using(var scope = new UnitOfWorkScope())
                {
                    Patient aPatient = null;

                    // -1 means "not given" for both ids, and patientId wins when both are set. If
                    // neither is set or no row matches, aPatient stays null and specialists are
                    // not filtered by specialty below.
                    if (request.patientId > -1)
                        aPatient = scope.DbContext.Patients.Where(x => x.PatientID == request.patientId).FirstOrDefault();
                    else
                    if (request.referralId > -1)
                        aPatient = scope.DbContext.Referrals.Where(x => x.ReferralID == request.referralId).Select(x => x.Patient).FirstOrDefault();

                    IEnumerable<Site> userSites = Bus.GetUserAccessibleSites(CurrentUser);

                    // "-1" keeps every accessible site. Otherwise sites are matched on the string
                    // form of SiteID, so "7" keeps only site 7, and an id the caller can't reach
                    // leaves no sites and an empty result.
                    if (request.siteId != "-1")
                    {
                        userSites = userSites.Where(x => x.SiteID.ToString() == request.siteId);
                    }

                    if (request.includeSubSites == true)
                    {
                        // The foreach walks the sequence userSites held when the loop began, so
                        // reassigning it inside the loop only grows the set read later. Union
                        // leaves out sites equal to ones already in the set.
                        foreach (var site in userSites)
                        {
                            var subsites = GetAllSubSitesRecursive(site, scope);
                            userSites = userSites.Union(subsites);
                        }
                    }

                    List<User> users = new List<User>();

                    foreach (var site in userSites)
                    {
                        // Only users flagged Specialist are kept. With a patient, a specialist
                        // also has to pass Bus.GetRestrictedBySpecialtyMatch. A specialist who
                        // belongs to several listed sites is added once for each of those sites.
                        users.AddRange(site.Users.Where(u => u.Specialist && (aPatient == null ? true : Bus.GetRestrictedBySpecialtyMatch(u, aPatient))).Distinct());
                    }

                    // The "s" prefix on id is the form schedulerSUAvailability expects back.
                    // Whether Distinct merges repeated specialists depends on how ResourceInfo
                    // defines equality. Results are sorted by "First Last".
                    result = users.Select(u => new utility.ResourceInfo() { id = "s" + u.UserID.ToString(), title = u.FirstName + " " + u.LastName, type = "Specialist", csvSites = GetCSVSites(u.Sites) }).Distinct().OrderBy(x => x.title).ToList();
                }
            }

            return result;
        }

        //used in scheduler
        [WebMethod(EnableSession = true)]
        public List<utility.AvailabilityInfo> schedulerCUAvailability(utility.schedulerCUAvailabilityrequestclass request)
        {
            var av = new List<utility.AvailabilityInfo>();

            if (UserIsAuthenticated())
            {
                // The client's IANA zone is used only for appointment times. Availability hours
                // are shifted with timeZoneOffsetMinutes instead.
                TimeZoneInfo localzone = IanaWindowsTimeZoneMap.FindTimeZoneInfo(request.IANA);

                using (var scope = new UnitOfWorkScope())
                {
                    // The request names no specialist, so only the caller's own availabilities and
                    // appointments are returned.
                    foreach (ScheduleAvailability s in CurrentUser.ScheduleAvailabilities)
                    {
                        var entry = new utility.AvailabilityInfo();
                        entry.id = s.ScheduleAvailabilityID.ToString();
                        entry.resourceId = string.Concat("s", s.User.UserID.ToString());
                        entry.rendering = "background";
                        // Seconds are dropped and replaced with ":00", so 09:30:45 is sent as
                        // "09:30:00".
                        entry.start = serverTimeToLocal(s.HourStart, request.timeZoneOffsetMinutes).ToString("HH:mm")+ ":00";
                        entry.end = serverTimeToLocal(s.HourEnd, request.timeZoneOffsetMinutes).ToString("HH:mm")+ ":00";
                        entry.dow = "[" + s.Days + "]";
                        entry.className = "data-eventid-" + entry.id;

                        // Each availability has a single date range, sent as MM/dd/yyyy strings
                        // and shifted with the same offset as the hours.
                        var drg = new utility.AvailabilityDateRanges();
                        drg.start = serverTimeToLocal(s.DateStart, request.timeZoneOffsetMinutes).ToString("MM/dd/yyyy");
                        drg.end = serverTimeToLocal(s.DateEnd, request.timeZoneOffsetMinutes).ToString("MM/dd/yyyy");
                        var dl = new List<utility.AvailabilityDateRanges>();
                        dl.Add(drg);
                        entry.ranges = dl;

                        //if the END time is السابق to START time then two events reported
                        //First one represents the beginning of the day untill a specific point
                        DateTime sd, ed;
                        sd = serverTimeToLocal(s.HourStart, request.timeZoneOffsetMinutes);
                        ed = serverTimeToLocal(s.HourEnd, request.timeZoneOffsetMinutes);
                        // Example: a local start of 22:00 and end of 06:00 gives ed < sd, so
                        // entry2 covers 00:00–06:00 and entry is widened to 22:00–24:00.
                        if (ed < sd)
                        {
                            var entry2 = new utility.AvailabilityInfo();
                            entry2.id = s.ScheduleAvailabilityID.ToString();
                            entry2.resourceId = string.Concat("s", s.User.UserID.ToString());
                            entry2.rendering = "background";
                            entry2.start = "00:00:00";
                            entry2.end = entry.end;
                            // "24:00:00" stretches the original entry to the end of the day,
                            // because its end time has moved to entry2.
                            entry.end = "24:00:00";
                            entry2.dow = entry.dow;
                            entry2.ranges = entry.ranges;
                            // Both halves share the id and className, so the client can treat them
                            // as the same availability.
                            entry2.className = entry.className;
                            av.Add(entry2);
                        }
                        av.Add(entry);
                    }

                    foreach (ScheduleAppointment a in CurrentUser.ScheduleAppointments)
                    {
                        var entry = new utility.AvailabilityInfo();
                        var drg = new utility.AvailabilityDateRanges();

                        // Date and time of day are combined with Kind Local, so ToUniversalTime
                        // below reads them as server-local time before they are converted to the
                        // client's zone.
                        DateTime start = new DateTime(a.Date.Year, a.Date.Month, a.Date.Day, a.TimeStart.Hour, a.TimeStart.Minute, a.TimeStart.Second, DateTimeKind.Local);
                        DateTime end = new DateTime(a.Date.Year, a.Date.Month, a.Date.Day, a.TimeEnd.Hour, a.TimeEnd.Minute, a.TimeEnd.Second, DateTimeKind.Local);
                        start = IanaWindowsTimeZoneMap.UtcToClientLocal(start.ToUniversalTime(), localzone);
                        end = IanaWindowsTimeZoneMap.UtcToClientLocal(end.ToUniversalTime(), localzone);
                        // An end earlier than the start is moved to the next day. Example:
                        // 23:00–01:00 on 03/05 becomes a range from "03/05/yyyy" to "03/06/yyyy",
                        // while the HH:mm strings stay 23:00 and 01:00.
                        if (start > end) {
                            end = end.AddDays(1);
                        }

                        // The "e" prefix keeps appointment ids apart from availability ids, which
                        // are plain numbers.
                        entry.id = "e" + a.ScheduleAppointmentID.ToString(); //e meanst that is an event with extra info
                        entry.resourceId = string.Concat("s", a.User.UserID.ToString());
                        entry.rendering = "";
                        entry.start = start.ToString("HH:mm") + ":00";
                        entry.end = end.ToString("HH:mm") + ":00";
                        // -1 stands for an appointment with no site, as with patientId and
                        // referralId below.
                        entry.siteId = (a.Site == null) ? -1 : a.Site.SiteID;
                        entry.authorId = a.AutherID;

                        drg.start = start.ToString("MM/dd/yyyy");
                        drg.end = end.ToString("MM/dd/yyyy");
                        var dl = new List<utility.AvailabilityDateRanges>();
                        dl.Add(drg);
                        entry.ranges = dl;

                        entry.title = a.Title;
                        entry.description = a.Description;
                        entry.patientId = (a.Patient == null) ? -1 : a.Patient.PatientID;
                        entry.referralId = (a.Referral == null) ? -1 : a.Referral.ReferralID;
                        entry.Attendees = a.Attendees; 
                        entry.groupIds = a.Groups.Select(x => x.GroupID).ToList();
                        // If no VMeeting row exists, FirstOrDefault returns the enum's zero value.
                        entry.vMeetingType = scope.DbContext.VMeetings.Where(v => v.SchedAppt.ScheduleAppointmentID == a.ScheduleAppointmentID).Select(v => (VMeetingType)v.Type).FirstOrDefault();

                        if(entry.vMeetingType != VMeetingType.None)
                        {
                            // A second query loads the whole row, because the link details are
                            // needed only when a meeting type was found.
                            VMeeting vmeeting = scope.DbContext.VMeetings.Where(v => v.SchedAppt.ScheduleAppointmentID == a.ScheduleAppointmentID).FirstOrDefault();

                            if (vmeeting != null)
                            {
                                // Meeting types other than Other and Zoom leave every link field
                                // unset.
                                switch (entry.vMeetingType)
                                {
                                    case VMeetingType.Other:
                                        entry.OtherJoinURL = vmeeting.JoinURL;
                                        entry.OtherMeetingId = vmeeting.id;
                                        break;
                                    case VMeetingType.Zoom:
                                        entry.ZoomJoinURL = vmeeting.JoinURL;
                                        entry.ZoomHostKey = vmeeting.HostKey;
                                        entry.ZoomPassword = vmeeting.MeetingPassword;
                                        // The nested conditional gives "" when the linked
                                        // appointment or its ZCallout is null.
                                        entry.ZCallout = vmeeting.SchedAppt == null ? "" : vmeeting.SchedAppt.ZCallout == null ? "" : vmeeting.SchedAppt.ZCallout;
                                        break;
                                }
                            }
                           
                        }
                 

                        // An empty or null status colour is sent as "transparent", so the client
                        // always gets a usable colour value.
                        if (string.IsNullOrEmpty(a.StatusColor)) { entry.StatusColor = "transparent"; } else { entry.StatusColor = a.StatusColor; }


                        // GetAuthorName receives the open scope so it can read within the same
                        // unit of work.
                        entry.authorName = GetAuthorName(scope, a);

                        av.Add(entry);
                    }
                }
            }

            // Whether repeated entries are merged depends on how AvailabilityInfo defines
            // equality.
            av = av.Distinct().ToList();

            return av;
        }

        //used in scheduler
        //Returns Schedule Availabilities and Appointments of selected specialist
        [WebMethod(EnableSession = true)]
        public List<utility.AvailabilityInfo> schedulerSUAvailability(utility.schedulerSpecialistsAvailRequest request)
        {
            var av = new List<utility.AvailabilityInfo>();

            if (UserIsAuthenticated())
            {
                //convert IANA to TimeZoneInfo
                TimeZoneInfo localzone = IanaWindowsTimeZoneMap.FindTimeZoneInfo(request.IANA);

                using (var scope = new UnitOfWorkScope())
                {
                    
                    int specialistId = -1;

                    // The first character is dropped because resource ids arrive as "s" plus
                    // UserID. If parsing fails, TryParse sets specialistId to 0, not -1, and the
                    // query then looks for UserID 0.
                    int.TryParse(request.specialistId.Substring(1), out specialistId); // should probably use regex

                    //get the specialist
                    var users = scope.DbContext.Users.Where(u => u.UserID == specialistId).ToList().Where(u => CanAccessSpecialist(u, scope)).ToList();

                    // The query loads the users matching the id, then CanAccessSpecialist filters
                    // them in memory. A specialist the caller may not see leaves the list empty,
                    // so the result is empty.
                    foreach (var user in users)
                    {
                        foreach (ScheduleAvailability s in user.ScheduleAvailabilities)
                        {
                            var entry = new utility.AvailabilityInfo();
                            entry.id = s.ScheduleAvailabilityID.ToString();
                            entry.resourceId = string.Concat("s", s.User.UserID.ToString()); //again, specialist userid
                            entry.rendering = "background"; //this field makes this event a background event
                            entry.start = serverTimeToLocal(s.HourStart, request.timeZoneOffsetMinutes).ToString("HH:mm") + ":00"; 
                            entry.end = serverTimeToLocal(s.HourEnd, request.timeZoneOffsetMinutes).ToString("HH:mm") + ":00";
                            entry.dow = "[" + s.Days + "]";
                            var drg = new utility.AvailabilityDateRanges();
                            drg.start = serverTimeToLocal(s.DateStart, request.timeZoneOffsetMinutes).ToString("MM/dd/yyyy");
                            drg.end = serverTimeToLocal(s.DateEnd, request.timeZoneOffsetMinutes).ToString("MM/dd/yyyy");
                            var dl = new List<utility.AvailabilityDateRanges>();
                            dl.Add(drg);
                            entry.ranges = dl;

                            //if the END time is السابق to START time then two events reported
                            //First one represents the beginning of the day untill a specific point
                            DateTime sd, ed;
                            sd = serverTimeToLocal(s.HourStart, request.timeZoneOffsetMinutes);
                            ed = serverTimeToLocal(s.HourEnd, request.timeZoneOffsetMinutes);
                            // The midnight split works as in schedulerCUAvailability, but neither
                            // half carries a className here.
                            if (ed < sd)
                            {
                                var entry2 = new utility.AvailabilityInfo();
                                entry2.id = s.ScheduleAvailabilityID.ToString();
                                entry2.resourceId = string.Concat("s", s.User.UserID.ToString());
                                entry2.rendering = "background";
                                entry2.start = "00:00:00";
                                entry2.end = entry.end;
                                entry.end = "24:00:00";
                                entry2.dow = entry.dow;
                                entry2.ranges = entry.ranges;
                                av.Add(entry2); 
                            }
                            av.Add(entry);
                        }

                        foreach (ScheduleAppointment a in user.ScheduleAppointments)
                        {
                            var entry = new utility.AvailabilityInfo();
                            var drg = new utility.AvailabilityDateRanges();

                            DateTime start = new DateTime(a.Date.Year, a.Date.Month, a.Date.Day, a.TimeStart.Hour, a.TimeStart.Minute, a.TimeStart.Second, DateTimeKind.Local);
                            DateTime end = new DateTime(a.Date.Year, a.Date.Month, a.Date.Day, a.TimeEnd.Hour, a.TimeEnd.Minute, a.TimeEnd.Second, DateTimeKind.Local);
                            // Unlike schedulerCUAvailability, the end is not moved to the next day
                            // when it comes before the start, so both range dates come from their
                            // own converted times.
                            start = IanaWindowsTimeZoneMap.UtcToClientLocal(start.ToUniversalTime(), localzone);
                            end = IanaWindowsTimeZoneMap.UtcToClientLocal(end.ToUniversalTime(), localzone);

                            entry.id = "e" + a.ScheduleAppointmentID.ToString(); //e meanst that is an event with extra info
                            entry.resourceId = string.Concat("s", a.User.UserID.ToString());
                            entry.rendering = "";
                            entry.start = start.ToString("HH:mm") + ":00";
                            entry.end = end.ToString("HH:mm") + ":00";
                            entry.authorId = a.AutherID;

                            drg.start = start.ToString("MM/dd/yyyy");
                            drg.end = end.ToString("MM/dd/yyyy");
                            var dl = new List<utility.AvailabilityDateRanges>();
                            dl.Add(drg);
                            entry.ranges = dl;

                            entry.title = a.Title;
                            entry.description = a.Description;
                            entry.patientId = (a.Patient == null) ? -1 : a.Patient.PatientID;
                            entry.referralId = (a.Referral == null) ? -1 : a.Referral.ReferralID;
                            entry.Attendees = a.Attendees;
                            entry.groupIds = a.Groups.Select(x => x.GroupID).ToList();
                            entry.vMeetingType = scope.DbContext.VMeetings.Where(v => v.SchedAppt.ScheduleAppointmentID == a.ScheduleAppointmentID).Select(v => (VMeetingType)v.Type).FirstOrDefault();

                            // The VMeeting lookups and link fields match those in
                            // schedulerCUAvailability.
                            if(entry.vMeetingType != VMeetingType.None)
                            {
                                VMeeting vmeeting = scope.DbContext.VMeetings.Where(v => v.SchedAppt.ScheduleAppointmentID == a.ScheduleAppointmentID).FirstOrDefault();

                                if (vmeeting != null)
                                {
                                    switch (entry.vMeetingType)
                                    {

                                        case VMeetingType.Other:
                                            entry.OtherJoinURL = vmeeting.JoinURL;
                                            entry.OtherMeetingId = vmeeting.id;
                                            break;
                                        case VMeetingType.Zoom:
                                            entry.ZoomJoinURL = vmeeting.JoinURL;
                                            entry.ZoomHostKey = vmeeting.HostKey;
                                            entry.ZoomPassword = vmeeting.MeetingPassword;
                                            entry.ZCallout = vmeeting.SchedAppt == null ? "" : vmeeting.SchedAppt.ZCallout == null ? "" : vmeeting.SchedAppt.ZCallout;
                                            break;
                                    }
                                }
                            }
                            if (string.IsNullOrEmpty(a.StatusColor)) { entry.StatusColor = "transparent"; } else { entry.StatusColor = a.StatusColor; }


                            entry.authorName = GetAuthorName(scope, a);

                            av.Add(entry);
                        }
                    }
                }
            }
            // Whether duplicates are removed again depends on how AvailabilityInfo defines
            // equality.
            av = av.Distinct().ToList();
            return av;
        }

        [WebMethod(EnableSession = true)]
        public bool schedulerSetAppointmentStatus(utility.schedulerSetAppointmentStatusRequestClass request)
        {
            if (UserIsAuthenticated())
            {
                using (var scope = new UnitOfWorkScope())
                {
                    // An id with no matching appointment gives null, and the method falls through
                    // to false.
                    var ent = scope.DbContext.ScheduleAppointments.Where(x => x.ScheduleAppointmentID == request.AppointmentId).FirstOrDefault();

                    // Only an appointment that has a specialist the caller may access is changed.
                    // The colour is saved exactly as sent, and readers turn an empty one into
                    // "transparent".
                    if (ent != null && ent.User != null && CanAccessSpecialist(ent.User, scope))
                    {
                        ent.StatusColor = request.StatusColor;
                        // Saving inside the scope writes the single StatusColor change before true
                        // is returned.
                        scope.DbContext.SaveChanges();
                        return true;
                    }
                }
            }

            // A missing appointment, a missing user, failed authentication and denied access all
            // return the same false.
            return false;
        }

        private bool CanAccessSpecialist(User specialist, UnitOfWorkScope scope)
        {
            // Callers can always reach their own data without any site lookup.
            if (specialist.UserID == CurrentUser.UserID)
                return true;

            var sites = Bus.GetUserAccessibleSites(CurrentUser).ToList();
            // The caller's accessible sites are combined with every subsite below them, so access
            // granted at a parent site covers the specialists of its children.
            sites = sites.Union(sites.SelectMany(x => GetAllSubSitesRecursive(x, scope))).ToList();
            // Sites are compared by SiteID, not by reference. A specialist with no sites is
            // reachable only by themselves.
            return specialist.Sites.Any(s => sites.Any(a => a.SiteID == s.SiteID));
        }
        #endregion
    }
}
