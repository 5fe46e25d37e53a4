/*
 * Serves a specialist scheduler view as a flat list of AvailabilityInfo entries, and deletes one
 * of the caller's availabilities on request. schedulerSUsAvailability narrows the caller's
 * accessible sites by siteId, optionally adds their sub-sites, and collects the specialists the
 * caller may reach by team. It then loads their recurring availabilities and their appointments
 * for the requested day or month, converting stored server-local times to the client's zone.
 * Availabilities become "background" entries, split in two when they wrap past midnight;
 * appointments carry "e"-prefixed ids plus patient, referral, group and meeting details.
 * schedulerSUsAvailabilityMAYBEBETTERNEEDTEST builds the same shape from navigation properties
 * using serverTimeToLocal and the client offset. schedulerDeleteAvailability removes an
 * availability owned by the caller once canDeleteAvailability allows it.
 */
using MiteRen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using Newtonsoft.Json;
using MiteRen.DataModel;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Web.SessionState;
using System.Web.Script.Services;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        [WebMethod(EnableSession = true)]
        public List<AvailabilityInfo> schedulerSUsAvailability(schedulerCUAvailabalSpecialistsRequest request)
        {
            // An unauthenticated caller gets an empty list rather than an error. The list is
            // filled with availability entries first and appointment entries after.
            var apptList = new List<AvailabilityInfo>();
            if (!UserIsAuthenticated()) return apptList;

            // tz is resolved once from request.IANA and drives every conversion from server time
            // to client wall time below.
            var tz = IanaWindowsTimeZoneMap.FindTimeZoneInfo(request.IANA);
            using (var uow = new UnitOfWorkScope())
            {
                // localNow is the server clock; a request year of 0 means the server's current
                // year.
                var localNow = DateTime.Now;
                var localToday = localNow.Date;
                var year = request.year == 0 ? localNow.Year : request.year;

                var userAccessibleSites = Bus.GetUserAccessibleSites(CurrentUser).ToList();
                // "-1" keeps every accessible site. Any other value goes through int.Parse, which
                // throws FormatException for non-numeric text. If the caller cannot access that
                // site the list becomes empty, no specialists are found, and the method returns an
                // empty list.
                if (request.siteId != "-1")
                {
                    userAccessibleSites = userAccessibleSites.Where(site => site.SiteID == int.Parse(request.siteId)).ToList();
                }

                if (request.includeSubSites)
                {
                    // seenSiteIds admits each SiteID once, so overlapping sub-site trees, or a
                    // sub-site that was already selected, add no duplicates. Null entries from
                    // GetAllSubSitesRecursive are skipped.
                    var allSitesWithSubSites = new List<Site>(userAccessibleSites);
                    var seenSiteIds = new HashSet<int>(allSitesWithSubSites.Select(x => x.SiteID));

                    foreach (var site in userAccessibleSites.ToList())
                    {
                        var subSites = GetAllSubSitesRecursive(site, uow);
                        foreach (var subSite in subSites)
                        {
                            if (subSite != null && seenSiteIds.Add(subSite.SiteID))
                            {
                                allSitesWithSubSites.Add(subSite);
                            }
                        }
                    }

                    userAccessibleSites = allSitesWithSubSites;
                }

                // Each site is paired with each of its users, and only specialists the caller can
                // reach by team are kept. Grouping by UserID makes a specialist who belongs to
                // several sites appear once.
                var specialists = userAccessibleSites.SelectMany(site => site.Users,
                                                                 (site, user) => new { site, user })
                                                     .Where(a => a.user.Specialist && Bus.UserHasAccessToUserByTeam(CurrentUser, a.user))
                                                     .GroupBy(a => a.user.UserID)
                                                     .Select(g => g.FirstOrDefault())
                                                     .Select(a => a.user)
                                                     .ToList();

                if (specialists.Count == 0) return apptList;

                var specialistIds = specialists.Select(x => x.UserID).Distinct().ToList();
                // Maps each UserID to its scheduler resource key, e.g. 42 gives "s42", so
                // availability and appointment entries of one specialist share a resource. The
                // lookups further down cannot miss, because both queries filter on specialistIds.
                var specialistResourceIds = specialistIds.ToDictionary(x => x, x => "s"+x);

                // Availabilities are loaded with no date filter, so every recurring slot of these
                // specialists is returned whatever month is requested.
                var schedAv = uow.DbContext.ScheduleAvailabilities
                                           .Where(x => x.User != null && specialistIds.Contains(x.User.UserID))
                                           .ToList();

                DateTime appointmentRangeStart, appointmentRangeEnd;
                // A positive day selects a one-day window that starts at the client's midnight;
                // otherwise the window is the whole month in server-local time. For example, month
                // 3 with day 0 gives the first of March up to, but not including, the first of
                // April.
                if (request.day > 0)
                {
                    // The constructor throws ArgumentOutOfRangeException for an invalid month or
                    // day, e.g. day 31 in a 30-day month. The client's midnight is turned into UTC
                    // using tz and the request offset, then into server local time, the same frame
                    // the month branch uses.
                    var clientSelectedDay = new DateTime(year, request.month, request.day, 0, 0, 0, DateTimeKind.Unspecified);
                    var utcStart = IanaWindowsTimeZoneMap.ClientLocalToUtc(clientSelectedDay, tz, (int)request.timeZoneOffsetMinutes);

                    appointmentRangeStart = utcStart.ToLocalTime();
                    appointmentRangeEnd = appointmentRangeStart.AddDays(1);
                }
                else
                {
                    // Month 0 or above 12 throws here as well.
                    appointmentRangeStart = new DateTime(year, request.month, 1, 0, 0, 0, DateTimeKind.Local);
                    appointmentRangeEnd = appointmentRangeStart.AddMonths(1);
                }

                // The window is half-open, so an appointment dated exactly at the next midnight
                // belongs to the following day or month, not to this one.
                var appointments = uow.DbContext.ScheduleAppointments
                                      .Where(x => x.User != null
                                               && specialistIds.Contains(x.User.UserID)
                                               && x.Date >= appointmentRangeStart
                                               && x.Date < appointmentRangeEnd)
                                      .ToList();

                // This filter runs in memory after loading. A site-less appointment is visible
                // when it has no patient or the caller can access its patient; an appointment with
                // a site is decided by site access alone.
                appointments = appointments.Where(x => x.Site == null
                            ? (x.Patient == null || Bus.UserHasAccessToPatient(CurrentUser, x.Patient))
                            : Bus.UserHasAccessToSite(CurrentUser, x.Site, true))
                        .ToList();

                // All meetings for the loaded appointments are fetched in one query, and the query
                // is skipped when no appointment is left. If several meetings point to one
                // appointment, only the first is kept.
                var appointmentIds = appointments.Select(x => x.ScheduleAppointmentID).Distinct().ToList();
                var meetingByAppt = new Dictionary<int, VMeeting>();

                if (appointmentIds.Count > 0)
                {
                    meetingByAppt = uow.DbContext.VMeetings
                            .Where(v => v.SchedAppt != null && appointmentIds.Contains(v.SchedAppt.ScheduleAppointmentID)).ToList()
                            .GroupBy(v => v.SchedAppt.ScheduleAppointmentID).ToDictionary(g => g.Key, g => g.First());
                }

                // Each availability yields one background entry, or two when its client-local
                // hours wrap past midnight.
                foreach (var sched in schedAv)
                {
                    if (sched.User == null) continue;

                    // Only the time of day of HourStart and HourEnd is used. Both are anchored to
                    // the server's today, so the conversion uses today's offsets. A slot such as
                    // 22:00 to 02:00 has start above end, so its end is placed on the next day.
                    bool spansMidNight = sched.HourStart > sched.HourEnd;
                    var avStartClientLocal = localToday + sched.HourStart.TimeOfDay;
                    var avEndClientLocal = localToday.AddDays(spansMidNight ? 1 : 0) + sched.HourEnd.TimeOfDay;

                    // The anchored times are treated as server-local, converted to UTC, then to
                    // the client's wall time.
                    var startLocal = IanaWindowsTimeZoneMap.UtcToClientLocal(avStartClientLocal.ToUniversalTime(), tz);
                    var endLocal = IanaWindowsTimeZoneMap.UtcToClientLocal(avEndClientLocal.ToUniversalTime(), tz);

                    // dow wraps the stored Days text in brackets, e.g. "1,3,5" becomes "[1,3,5]".
                    // Times are sent as HH:mm with ":00" seconds appended.
                    var appt = new AvailabilityInfo
                    {
                        id = sched.ScheduleAvailabilityID.ToString(),
                        resourceId = specialistResourceIds[sched.User.UserID],
                        rendering = "background",
                        start = startLocal.ToString("HH:mm") + ":00",
                        end = endLocal.ToString("HH:mm") + ":00",
                        dow = "[" + sched.Days + "]"
                    };

                    // The ticks of DateStart and DateEnd are kept and marked Local, so
                    // ToUniversalTime shifts them by the server offset before they are converted
                    // to client dates for the MM/dd/yyyy range.
                    var sDateUtc = new DateTime(sched.DateStart.Ticks, DateTimeKind.Local);
                    var eDateUtc = new DateTime(sched.DateEnd.Ticks, DateTimeKind.Local);
                    var sClientLocal = IanaWindowsTimeZoneMap.UtcToClientLocal(sDateUtc.ToUniversalTime(), tz);
                    var eClientLocal = IanaWindowsTimeZoneMap.UtcToClientLocal(eDateUtc.ToUniversalTime(), tz);

                    var ranges = new AvailabilityDateRanges { start = sClientLocal.ToString("MM/dd/yyyy"), end = eClientLocal.ToString("MM/dd/yyyy") };
                    appt.ranges = new List<AvailabilityDateRanges> { ranges };

                    // When the client end clock time falls before the start, e.g. a server slot of
                    // 20:00–23:00 that a client three hours ahead sees as 23:00–02:00, the slot is
                    // split. appt2 covers 00:00 to the end, and appt runs from the start to
                    // "24:00:00". Both share the id, dow and the same ranges list instance, and
                    // appt2 is added first.
                    if (endLocal < startLocal)
                    {
                        var appt2 = new AvailabilityInfo
                        {
                            id = sched.ScheduleAvailabilityID.ToString(),
                            resourceId = appt.resourceId,
                            rendering = "background",
                            start = "00:00:00",
                            end = appt.end,
                            dow = appt.dow,
                            ranges = appt.ranges
                        };
                        appt.end = "24:00:00";
                        apptList.Add(appt2);
                    }

                    apptList.Add(appt);
                }

                // Appointments become foreground entries, marked by an empty rendering value.
                foreach (var sa in appointments)
                {
                    if (sa.User == null) continue;

                    // The day comes from Date and the clock time from TimeStart and TimeEnd. The
                    // combined value is treated as server-local before conversion to client time.
                    var localUtcStart = new DateTime(sa.Date.Year, sa.Date.Month, sa.Date.Day, sa.TimeStart.Hour, sa.TimeStart.Minute, sa.TimeStart.Second, DateTimeKind.Local);
                    var localUtcEnd = new DateTime(sa.Date.Year, sa.Date.Month, sa.Date.Day, sa.TimeEnd.Hour, sa.TimeEnd.Minute, sa.TimeEnd.Second, DateTimeKind.Local);

                    var startLocal = IanaWindowsTimeZoneMap.UtcToClientLocal(localUtcStart.ToUniversalTime(), tz);
                    var endLocal = IanaWindowsTimeZoneMap.UtcToClientLocal(localUtcEnd.ToUniversalTime(), tz);

                    // An end that lands before the start after conversion is moved to the next
                    // day. This changes only the range end date; the end string stays a clock
                    // time.
                    if (startLocal > endLocal)
                    {
                        endLocal = endLocal.AddDays(1);
                    }

                    // The "e" prefix keeps appointment ids distinct from availability ids, which
                    // are plain numbers. siteId is -1 for an appointment with no site.
                    var appt = new AvailabilityInfo
                    {
                        id = "e" + sa.ScheduleAppointmentID.ToString(),
                        resourceId = specialistResourceIds[sa.User.UserID],
                        rendering = "",
                        start = startLocal.ToString("HH:mm") + ":00",
                        end = endLocal.ToString("HH:mm") + ":00",
                        siteId = sa.Site == null ? -1 : sa.Site.SiteID,
                        authorId = sa.AutherID
                    };

                    var ranges = new AvailabilityDateRanges { start = startLocal.ToString("MM/dd/yyyy"), end = endLocal.ToString("MM/dd/yyyy") };
                    appt.ranges = new List<AvailabilityDateRanges> { ranges };

                    appt.title = sa.Title;
                    appt.description = sa.Description;
                    appt.patientId = sa.Patient == null ? -1 : sa.Patient.PatientID;
                    appt.referralId = sa.Referral == null ? -1 : sa.Referral.ReferralID;
                    appt.Attendees = sa.Attendees;
                    // A null Groups collection yields an empty list, not null.
                    appt.groupIds = (sa.Groups == null ? new List<int>() : sa.Groups.Select(x => x.GroupID).ToList());

                    VMeeting meeting = null;
                    // With a meeting found, its Type is cast to VMeetingType. Other fills the join
                    // URL and meeting id, and Zoom fills the join URL, host key, password and
                    // ZCallout, using "" when ZCallout is null. Any other type sets only
                    // vMeetingType.
                    if (meetingByAppt.TryGetValue(sa.ScheduleAppointmentID, out meeting) && meeting != null)
                    {
                        appt.vMeetingType = (VMeetingType)meeting.Type;

                        switch (appt.vMeetingType)
                        {
                            case VMeetingType.Other:
                                appt.OtherJoinURL = meeting.JoinURL;
                                appt.OtherMeetingId = meeting.id;
                                break;
                            case VMeetingType.Zoom:
                                appt.ZoomJoinURL = meeting.JoinURL;
                                appt.ZoomHostKey = meeting.HostKey;
                                appt.ZoomPassword = meeting.MeetingPassword;
                                appt.ZCallout = sa.ZCallout == null ? "" : sa.ZCallout;
                                break;
                        }
                    }
                    else
                    {
                        appt.vMeetingType  = VMeetingType.None;
                    }

                    // An empty or null status color is sent as "transparent".
                    appt.StatusColor = string.IsNullOrEmpty(sa.StatusColor) ? "transparent" : sa.StatusColor;
                    // GetAuthorName is called once per appointment with the open unit of work.
                    appt.authorName = GetAuthorName(uow, sa);

                    apptList.Add(appt);
                }
            }
            return apptList;
        }

        /// <summary>
        /// Returns the same entry shape from navigation properties instead of filtered queries,
        /// with times converted by serverTimeToLocal and the client offset rather than the IANA
        /// zone.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<AvailabilityInfo> schedulerSUsAvailabilityMAYBEBETTERNEEDTEST(schedulerCUAvailabalSpecialistsRequest request)
        {
            var apptList = new List<AvailabilityInfo>();
            if (UserIsAuthenticated())
            {
                using (var uow = new UnitOfWorkScope())
                {
                    IEnumerable<Site> sites = MiteRenBus.Instance.GetUserAccessibleSites(CurrentUser);

                    if (request.siteId != "-1")
                    {
                        sites = sites.Where(site =>site.SiteID == int.Parse(request.siteId)).ToList();
                    }

                    // foreach evaluates sites once, so only sub-sites of the originally selected
                    // sites are added. Union drops duplicates by the Site type's equality.
                    if (request.includeSubSites)
                    {
                        foreach (var site in sites)
                        {
                            sites = sites.Union(GetAllSubSitesRecursive(site, uow));
                        }
                    }

                    var specialists = new List<User>();
                    // Users are filtered by team access per site, then flattened. The list is
                    // reduced to specialists and passed through Distinct using User's equality.
                    specialists = sites.Select(x => x.Users.Where(b => MiteRenBus.Instance.UserHasAccessToUserByTeam(CurrentUser, b)))
                        .SelectMany(site => site, (x, y) => new { x, y })
                        .Select(a => a.y)
                        .Where(a => a.Specialist)
                        .Distinct().ToList();

                    apptList = new List<AvailabilityInfo>();

                    // Flattens every specialist's availabilities and drops null entries; no date
                    // filter applies.
                    var scheduled = specialists.Select(s => s.ScheduleAvailabilities).SelectMany(availabilities => availabilities, (s, availability) => new { s, availability }).Where(a => a.availability != null).Select(a => a.availability).ToList();
                    foreach (var sched in scheduled)
                    {
                        var av = new AvailabilityInfo();
                        av.id = sched.ScheduleAvailabilityID.ToString();
                        av.resourceId = "s" + sched.User.UserID.ToString(); av.rendering = "background";
                        av.start = serverTimeToLocal(sched.HourStart, request.timeZoneOffsetMinutes).ToString("HH:mm") + ":00";
                        av.end = serverTimeToLocal(sched.HourEnd, request.timeZoneOffsetMinutes).ToString("HH:mm") + ":00";
                        av.dow = "[" + sched.Days + "]";
                        var ranges = new AvailabilityDateRanges();
                        ranges.start = serverTimeToLocal(sched.DateStart, request.timeZoneOffsetMinutes).ToString("MM/dd/yyyy");
                        ranges.end = serverTimeToLocal(sched.DateEnd, request.timeZoneOffsetMinutes).ToString("MM/dd/yyyy");
                        av.ranges = new System.Collections.Generic.List<AvailabilityDateRanges>();
                        av.ranges.Add(ranges);

                        // s and e repeat the start and end conversions so they can be compared; an
                        // end before the start means the slot wraps past midnight.
                        var s = serverTimeToLocal(sched.HourStart, request.timeZoneOffsetMinutes);
                        var e = serverTimeToLocal(sched.HourEnd, request.timeZoneOffsetMinutes);
                        // The split matches the one in schedulerSUsAvailability: av2 covers 00:00
                        // to the end, av ends at "24:00:00", and av2 is added first.
                        if (e < s)
                        {
                            //This availability overlaps midnight... needs to be cut in two.
                            var av2 = new AvailabilityInfo();
                            av2.id = sched.ScheduleAvailabilityID.ToString();
                            av2.resourceId = "s" + sched.User.UserID.ToString();
                            av2.rendering = "background";
                            av2.start = "00:00:00";
                            av2.end = av.end;
                            av.end = "24:00:00";
                            av2.dow = av.dow;
                            av2.ranges = av.ranges;
                            apptList.Add(av2);
                        }

                        apptList.Add(av);
                    }

                    List<ScheduleAppointment> appts = null;
                    var year = request.year == 0 ? DateTime.Now.Year : request.year;
                    // A positive day matches appointments whose stored Date has exactly that year,
                    // month and day.
                    if (request.day > 0)
                    {
                        appts = specialists.Select(specialist => specialist.ScheduleAppointments).SelectMany(appointments => appointments, (appointments, appointment) => new { appointments, appointment })
                            .Where(a => a.appointment.Date.Month == request.month && a.appointment.Date.Year == year && a.appointment.Date.Day == request.day).Select(a => a.appointment).ToList();   
                    }
                    else
                    {
                        // Without a day, every appointment strictly after midnight on the first of
                        // the month is taken, with no upper bound. An appointment dated exactly at
                        // that midnight is left out.
                        var NothingBeforeMeDate = new DateTime(year, request.month, 1, 0, 0, 0);

                        appts = specialists.Select(specialist => specialist.ScheduleAppointments).SelectMany(appointments => appointments, (appointments, appointment) => new { appointments, appointment }).Where(a => a.appointment.Date > NothingBeforeMeDate).Select(a => a.appointment).ToList();
                    }

                    // The access rule is the same as in schedulerSUsAvailability: patient access
                    // for site-less appointments, site access otherwise.
                    appts = appts.Where(x => x.Site == null
                            ? (x.Patient == null || MiteRenBus.Instance.UserHasAccessToPatient(CurrentUser, x.Patient))
                            : MiteRenBus.Instance.UserHasAccessToSite(CurrentUser, x.Site, true))
                        .ToList();

                    foreach (var sa in appts)
                    {
                        var appt = new AvailabilityInfo();
                        var newRange = new AvailabilityDateRanges();
                        var localStart = serverTimeToLocal(new DateTime(sa.Date.Year, sa.Date.Month, sa.Date.Day, sa.TimeStart.Hour, sa.TimeStart.Minute, sa.TimeStart.Second), request.timeZoneOffsetMinutes);
                        var localEnd = serverTimeToLocal(new DateTime(sa.Date.Year, sa.Date.Month, sa.Date.Day, sa.TimeEnd.Hour, sa.TimeEnd.Minute, sa.TimeEnd.Second), request.timeZoneOffsetMinutes);
                        appt.id = "e" + sa.ScheduleAppointmentID.ToString();
                        appt.resourceId = "s" + sa.User.UserID.ToString();
                        appt.rendering = "";
                        appt.start = localStart.ToString("HH:mm") + ":00";
                        appt.end = localEnd.ToString("HH:mm") + ":00";
                        appt.siteId = sa.Site == null ? -1 : sa.Site.SiteID;
                        appt.authorId = sa.AutherID;
                        // This adjustment runs after start and end are formatted, so only the
                        // range end date shows the following day.
                        if (localStart > localEnd) localEnd = localEnd.AddDays(1);
                        newRange.start = localStart.ToString("MM/dd/yyyy");
                        newRange.end = localEnd.ToString("MM/dd/yyyy");
                        appt.ranges = new System.Collections.Generic.List<AvailabilityDateRanges>();
                        appt.ranges.Add(newRange);
                        appt.title = sa.Title;
                        appt.description = sa.Description;
                        appt.patientId = sa.Patient == null ? -1 : sa.Patient.PatientID;
                        appt.referralId = sa.Referral == null ? -1 : sa.Referral.ReferralID;
                        appt.Attendees = sa.Attendees;
                        appt.groupIds = sa.Groups.Select(x => x.GroupID).ToList();

                        // The first query reads only the meeting type. The meeting row is loaded
                        // by a second query only when that type is not None. ZCallout is read
                        // through the meeting's SchedAppt, with "" when either is null.
                        appt.vMeetingType = uow.DbContext.VMeetings.Where(v => v.SchedAppt.ScheduleAppointmentID == sa.ScheduleAppointmentID).Select(v => (VMeetingType)v.Type).FirstOrDefault();
                        if (appt.vMeetingType != VMeetingType.None)
                        {
                            var m = uow.DbContext.VMeetings.Where(v => v.SchedAppt.ScheduleAppointmentID == sa.ScheduleAppointmentID).FirstOrDefault();
                            if (m != null)
                            {
                                switch (appt.vMeetingType)
                                {
                                    case VMeetingType.Other:
                                        appt.OtherJoinURL = m.JoinURL;
                                        appt.OtherMeetingId = m.id;
                                        break;
                                    case VMeetingType.Zoom:
                                        appt.ZoomJoinURL = m.JoinURL;
                                        appt.ZoomHostKey = m.HostKey;
                                        appt.ZoomPassword = m.MeetingPassword;
                                        appt.ZCallout = m.SchedAppt == null ? "" : (m.SchedAppt.ZCallout == null ? "" : m.SchedAppt.ZCallout);
                                        break;
                                }
                            }
                        }
                        appt.StatusColor = string.IsNullOrEmpty(sa.StatusColor) ? "transparent" : sa.StatusColor;
                        appt.authorName = GetAuthorName(uow, sa);
                        apptList.Add(appt);
                    }
                }
            }
            return apptList.Distinct().ToList();
        }

        /// <summary>
        /// Walks the appointments in order and skips any dated before DateTime.Now. The first
        /// future appointment that lies inside deletingAvailability decides the result on its own:
        /// true if another availability with a different id also contains it, false otherwise. If
        /// no future appointment lies inside, or the list is empty, the result is true.
        /// </summary>
        private bool canDeleteAvailability(ScheduleAvailability deletingAvailability, List<ScheduleAppointment> appointments, List<ScheduleAvailability> availabilities)
        {
            foreach (var a in appointments)
            {
                if (a.Date >= DateTime.Now)
                {
                    if (isWithinAvailability(deletingAvailability, a))
                    {
                        foreach (var av in availabilities)
                        {
                            if (av.ScheduleAvailabilityID != deletingAvailability.ScheduleAvailabilityID)
                            {
                                if (isWithinAvailability(av, a))
                                {
                                    return true; // another available slot overlaps so we can delete.
                                }
                            }
                        }
                        return false; // false no more availabilities overlap, can't delete.
                    }
                }
            }
            return true; // no appointments are overlapped so we can delete.
        }

        [WebMethod(EnableSession = true)]
        public DeleteAvailabilityClassResponse schedulerDeleteAvailability(DeleteAvailabilityRequest request)
        {
            // The response starts as an error, and msg is overwritten at each step passed. A
            // failure therefore reports the last check reached.
            DeleteAvailabilityClassResponse response = new DeleteAvailabilityClassResponse();
            response.error = true;
            response.msg = "Not Authenticated";
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope uow = new UnitOfWorkScope())
                {
                    var availability = uow.DbContext.ScheduleAvailabilities.Where(s => s.ScheduleAvailabilityID == request.editAppointmentId).FirstOrDefault();
                    response.msg = "Unable to locate availability to delete.";
                    
                    // Only an availability owned by the current user may be deleted. One owned by
                    // someone else gets the same "Unable to locate" message as a missing one.
                    if (availability != null && availability.User != null && availability.User.UserID == CurrentUser.UserID)
                    {
                        response.msg = "Unable to delete availability: There is currently an appointment scheduled for this availability.";
                        // The check uses the current user's own appointments and availabilities.
                        // The availability being deleted is among them and is skipped by id inside
                        // canDeleteAvailability.
                        if (canDeleteAvailability(availability, CurrentUser.ScheduleAppointments.ToList(), CurrentUser.ScheduleAvailabilities.ToList()))
                        {
                            // Remove only marks the row; SaveChanges commits the delete before
                            // success is reported.
                            uow.DbContext.Remove(availability);
                            uow.DbContext.SaveChanges();

                            response.msg = "Availability deleted successfully.";
                            response.error = false;
                        }
                    }
                }
            }
            return response;
        }


    }
}
