/*
 * Builds, when the form loads, a list of calendar entries for specialists: recurring availability
 * windows drawn as background blocks, and individual appointments. Each entry is an
 * AvailabilityInfo whose times serverTimeToLocal has shifted from server time. The load handler
 * opens one UnitOfWorkScope and takes the sites the "admin" user can access, optionally widening
 * them with GetAllSubSitesRecursive. It then collects the specialists of those sites that the user
 * can reach by team, and converts first their availabilities, then their appointments, into one
 * result list. GetAuthorName and the VMeetings lookups use the same scope, so they must run before
 * the using block ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SecondOpinion;

namespace WindowsFormsApplication47
{

    /// <summary>
    /// Form whose only work happens in its Load handler; InitializeComponent gives it a size and
    /// title but no controls.
    /// </summary>
    public class SpeedOfScheduler : Form
    {
        #region Properties & Attributes
        /// <summary>
        /// Designer container that stays null, because InitializeComponent adds no components, so
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Designer
        /// <summary>
        /// Releases the designer container only on an explicit dispose (disposing true), then hands
        /// over to Form.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets font-based scaling and a 284×262 client area, and wires the Load event that does
        /// all the data work.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 262);
            this.Name = "SpeedOfScheduler";
            this.Text = "SpeedOfScheduler";
            this.Load += new EventHandler(this.SpeedOfScheduler_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructor
        public SpeedOfScheduler()
        {
            InitializeComponent();
        }

        #region Timezone Server-time sync

        /// <summary>
        /// Shifts a server timestamp by subtracting both the requested offset and this machine's
        /// current UTC offset. With an offset of 480 and a local offset of 60, 20:00 becomes 11:00
        /// on the same day.
        /// </summary>
        DateTime serverTimeToLocal(DateTime serverDateTime, double localOffSetInMinutes)
        {
            // The local offset is read for the current instant, so the same input can give
            // different results on either side of a daylight-saving change.
            var ds = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes;
            DateTime result = new DateTime();
            try
            {
                result = serverDateTime.AddMinutes((localOffSetInMinutes * -1) + (ds * -1));
            }
            catch (Exception)
            {

                // AddMinutes throws when the result falls outside DateTime's range; the input then
                // moves one day forward and is shifted again, and a second failure escapes to the
                // caller. For example, 0001-01-01 06:00 shifted by -540 minutes underflows, so the
                // retry yields 0001-01-01 21:00.
                serverDateTime = serverDateTime.AddDays(1);
                result = serverDateTime.AddMinutes((localOffSetInMinutes * -1) + (ds * -1));
            }
            return result;
        }
        #endregion

        #region getAllSubsites recursively
        /// <summary>
        /// Returns every descendant of site, depth first: each child is followed by its own
        /// descendants, and Union drops entries already in the list. A site without children yields
        /// an empty list, and site itself is never included.
        /// </summary>
        private IEnumerable<Site> GetAllSubSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            IList<Site> siteList = new List<Site>();
            foreach (Site subSite in site.Sites)
            {
                siteList.Add(subSite);
                var subSitesOfSubSite = GetAllSubSitesRecursive(subSite, unitOfWork);
                // A leaf child skips the Union, which saves a list copy.
                if(subSitesOfSubSite.Count()>0)
                    siteList = siteList.Union(subSitesOfSubSite).ToList();
            }
            return siteList;
        }
        #endregion

        #region Author Name
        /// <summary>
        /// Formats the appointment author as "LastName, FirstName", or as whichever of the two is
        /// present. Returns an empty string when AutherID is 0 or negative, when no user has that
        /// id, or when both names are empty.
        /// </summary>
        public string GetAuthorName(UnitOfWorkScope unitOfWork, ScheduleAppointment a)
        {
            string authorName = "";
            if (a.AutherID > 0)
            {
                // Runs one database query per call, and the load handler calls this once for each
                // appointment.
                var theUser = unitOfWork.DbContext.Users.Where(x => x.UserID == a.AutherID).FirstOrDefault();
                if (theUser != null)
                {
                    if (!string.IsNullOrEmpty(theUser.LastName))
                    {
                        authorName = theUser.LastName;
                    }
                    if (!string.IsNullOrEmpty(theUser.FirstName))
                    {
                        if (string.IsNullOrEmpty(authorName))
                        {
                            authorName = theUser.FirstName;
                        }
                        else
                        {
                            authorName = authorName + ", " + theUser.FirstName;
                        }
                    }
                }
            }
            return authorName;
        }
        #endregion

        #endregion

        private void SpeedOfScheduler_Load(object sender, EventArgs e)
        {

            // One scope serves every query below, including those in GetAuthorName and the
            // VMeetings lookups.
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                var CurrentUser = unitOfWork.DbContext.Users.Where(x => x.UserName == "admin").FirstOrDefault();
                schedulerCUAvailabalSpecialistsRequest request = new schedulerCUAvailabalSpecialistsRequest();
                // A siteId of "-1" means no site filter. A positive timeZoneOffsetMinutes moves
                // times earlier: 480 subtracts eight hours, and the machine offset is removed as
                // well. day stays 0, so appointments are chosen by date rather than by day of
                // month.
                request.includeSubSites = false; request.month = 2; request.year = 2022; request.siteId = "-1"; request.timeZoneOffsetMinutes = 480;
                var result = new List<AvailabilityInfo>();

                #region Get User Available Sites
                IEnumerable<Site> lstUserWorkingSites = SecondOpinionBus.Instance.GetUserAccessibleSites(CurrentUser);
                #endregion

                #region Filters SiteId
                // Compares the id as text against the string form of SiteID; an id that is not
                // among the accessible sites leaves the list empty.
                if (request.siteId != "-1")
                    lstUserWorkingSites = lstUserWorkingSites.Where(a => a.SiteID.ToString() == request.siteId).ToList();
                #endregion

                #region Add Subsites if Requested
                if (request.includeSubSites == true)
                {
                    // foreach keeps enumerating the sequence it started with, so the reassignment
                    // adds descendants of the originally accessible sites only. Union removes
                    // sites already present, and the combined sequence is evaluated lazily when
                    // the users are collected.
                    foreach (var item in lstUserWorkingSites)
                    {
                        lstUserWorkingSites = lstUserWorkingSites.Union(GetAllSubSitesRecursive(item, unitOfWork));
                    }
                }
                #endregion

                #region Get Users
                var allUsers = new List<User>();
                // Keeps users of the selected sites who are flagged Specialist and whom
                // CurrentUser can reach through a team. Distinct collapses repeats of the same
                // user object found under several sites.
                allUsers = lstUserWorkingSites
                    .SelectMany(x => x.Users
                        .Where(b => SecondOpinionBus.Instance.UserHasAccessToUserByTeam(CurrentUser, b)), (x, y) => new { x = x, y = y })
                    .Where(a => a.y.Specialist == true)
                    .Select(a => a.y).Distinct().ToList();
                #endregion

                #region Get Users Availabilities and Traint into Availability Info
                result = new List<AvailabilityInfo>();
                // Flattens every specialist's ScheduleAvailabilities and drops null entries.
                var userAvailabilities = allUsers.SelectMany(s => s.ScheduleAvailabilities, (s, availability) => new { s = s, availability = availability }).Where(a => a.availability != null).Select(a => a.availability).ToList();
                foreach (var sa in userAvailabilities)
                {
                    var aiInfo = new AvailabilityInfo();
                    aiInfo.id = sa.ScheduleAvailabilityID.ToString();
                    // Appointments build resourceId the same way, so both kinds of entry carry the
                    // same resourceId for one user.
                    aiInfo.resourceId = "s" + sa.User.UserID.ToString();
                    aiInfo.rendering = "background";
                    // Only the clock part of the shifted HourStart and HourEnd is kept, with
                    // seconds forced to 00.
                    aiInfo.start = serverTimeToLocal(sa.HourStart, request.timeZoneOffsetMinutes).ToString("HH:mm") + ":00";
                    aiInfo.end = serverTimeToLocal(sa.HourEnd, request.timeZoneOffsetMinutes).ToString("HH:mm") + ":00";
                    // Days is inserted between brackets unchanged.
                    aiInfo.dow = "[" + sa.Days + "]";

                    var aiRange = new AvailabilityDateRanges();
                    // The date range uses the shifted DateStart and DateEnd, so a shift across
                    // midnight can move either date by a day.
                    aiRange.start = serverTimeToLocal(sa.DateStart, request.timeZoneOffsetMinutes).ToString("MM/dd/yyyy");
                    aiRange.end = serverTimeToLocal(sa.DateEnd, request.timeZoneOffsetMinutes).ToString("MM/dd/yyyy");
                    List<AvailabilityDateRanges> lst = new List<AvailabilityDateRanges>();
                    lst.Add(aiRange);
                    aiInfo.ranges = lst;

                    DateTime _st = serverTimeToLocal(sa.HourStart, request.timeZoneOffsetMinutes);
                    DateTime _ed = serverTimeToLocal(sa.HourEnd, request.timeZoneOffsetMinutes);

                    // Shifting both values by the same amount keeps their order. So _ed < _st
                    // happens when HourEnd's clock time precedes HourStart's on the same date, or
                    // when serverTimeToLocal retried only one of them: 06:00 and 10:00 on
                    // 0001-01-01, shifted by 540 minutes, become 21:00 and 01:00 of that date. The
                    // window is then split into start–24:00:00 and 00:00:00–end.
                    if (_ed < _st)
                    {
                        var aiInfoAfterMidnight = new AvailabilityInfo();
                        aiInfoAfterMidnight.id = sa.ScheduleAvailabilityID.ToString();
                        aiInfoAfterMidnight.resourceId = "s" + sa.User.UserID.ToString();
                        aiInfoAfterMidnight.rendering = "background";
                        aiInfoAfterMidnight.start = "00:00:00";
                        aiInfoAfterMidnight.end = aiInfo.end;

                        aiInfo.end = "24:00:00";

                        aiInfoAfterMidnight.dow = aiInfo.dow;
                        // Both halves share one id, one dow and the same ranges list instance, so
                        // a change to the list through one entry shows in the other.
                        aiInfoAfterMidnight.ranges = aiInfo.ranges;
                        // The after-midnight part is added to the result before the evening part.
                        result.Add(aiInfoAfterMidnight);
                    }
                    result.Add(aiInfo);
                }
                #endregion

                #region GetUsersSchedules
                #region Filter by Date
                List<ScheduleAppointment> userSchedules = null;
                // With a day set, appointments match on month and day in any year; otherwise they
                // are matched on date only.
                if (request.day > 0)
                {
                    userSchedules = allUsers.SelectMany(user => user.ScheduleAppointments, (user, appointment) => new { user = user, appointment = appointment })
                        .Where(a => a.appointment.Date.Month == request.month && a.appointment.Date.Day == request.day)
                        .Select(a => a.appointment).ToList();
                }
                else
                {
                    // A month outside 1–12 makes this constructor throw.
                    var NothingBeforeMeDate = new DateTime(request.year, request.month, 1, 0, 0, 0);
                    userSchedules = allUsers.SelectMany(user => user.ScheduleAppointments, (user, appointment) => new { user = user, appointment = appointment })
                        .Where(a => a.appointment.Date.Month == request.month)
                        .Select(a => a.appointment).ToList();
                    // This second query replaces the month filter above. The list that goes on
                    // therefore holds every appointment dated on or after the first of
                    // request.month in request.year, across all later months.
                    userSchedules = allUsers.SelectMany(user => user.ScheduleAppointments, (user, appointment) => new { user = user, appointment = appointment })
                                .Where(a => a.appointment.Date >= NothingBeforeMeDate)
                                .Select(a => a.appointment).ToList();
                }
                #endregion

                #region Filter By User Access to Site
                // An appointment with a site is kept when CurrentUser can access that site.
                // Without a site, it is kept when the user can access its patient, and with
                // neither it is always kept.
                userSchedules = userSchedules.Where(x =>
                                  {
                                      if (x.Site == null)
                                      {
                                          if (x.Patient == null)
                                          {
                                              return true;
                                          }
                                          return SecondOpinionBus.Instance.UserHasAccessToPatient(CurrentUser, x.Patient);
                                      }
                                      else
                                      {
                                          return SecondOpinionBus.Instance.UserHasAccessToSite(CurrentUser, x.Site, true);
                                      }
                                  }).ToList();
                #endregion
                foreach (var sa in userSchedules)
                {
                    var aiInfo = new AvailabilityInfo();
                    var aiRange = new AvailabilityDateRanges();

                    // Start and end combine the appointment's Date with the clock parts of
                    // TimeStart and TimeEnd before shifting, so any date those two hold is
                    // dropped.
                    var st = serverTimeToLocal(new DateTime(sa.Date.Year, sa.Date.Month, sa.Date.Day, sa.TimeStart.Hour, sa.TimeStart.Minute, sa.TimeStart.Second), request.timeZoneOffsetMinutes);
                    var ed = serverTimeToLocal(new DateTime(sa.Date.Year, sa.Date.Month, sa.Date.Day, sa.TimeEnd.Hour, sa.TimeEnd.Minute, sa.TimeEnd.Second), request.timeZoneOffsetMinutes);

                    // The "e" prefix keeps appointment ids apart from availability ids, which are
                    // bare numbers. An empty rendering marks a normal event rather than a
                    // background block.
                    aiInfo.id = "e" + sa.ScheduleAppointmentID.ToString();
                    aiInfo.resourceId = "s" + sa.User.UserID.ToString();
                    aiInfo.rendering = "";
                    aiInfo.start = st.ToString("HH:mm") + ":00";
                    aiInfo.end = ed.ToString("HH:mm") + ":00";
                    // -1 stands for no site; the patient and referral fields below use -1 the same
                    // way.
                    aiInfo.siteId = sa.Site == null ? -1 : sa.Site.SiteID;
                    aiInfo.authorId = sa.AutherID;

                    // st and ed are built on the same date and shifted alike, so this is only
                    // reached when TimeEnd is earlier than TimeStart. ed moves one day forward so
                    // the range ends on the next day.
                    if (st > ed)
                    {
                        ed = ed.AddDays(1);
                    }

                    aiRange.start = st.ToString("MM/dd/yyyy");
                    aiRange.end = ed.ToString("MM/dd/yyyy");
                    List<AvailabilityDateRanges> lst = new List<AvailabilityDateRanges>();
                    lst.Add(aiRange);
                    aiInfo.ranges = lst;

                    aiInfo.title = sa.Title;
                    aiInfo.description = sa.Description;
                    aiInfo.patientId = sa.Patient == null ? -1 : sa.Patient.PatientID;
                    aiInfo.referralId = sa.Referral == null ? -1 : sa.Referral.ReferralID;
                    aiInfo.Attendees = sa.Attendees;

                    aiInfo.groupIds = sa.Groups.Select(x => x.GroupID).ToList();

                    // ViSit information
                    aiInfo.vMeetingType = unitOfWork.DbContext.VMeetings.Where(v => v.SchedAppt.ScheduleAppointmentID == sa.ScheduleAppointmentID).Select(v => (VMeetingType)v.Type).FirstOrDefault();
                    if (aiInfo.vMeetingType != VMeetingType.None)
                    {
                        var meeting = unitOfWork.DbContext.VMeetings.Where(v => v.SchedAppt.ScheduleAppointmentID == sa.ScheduleAppointmentID).FirstOrDefault();
                        if (meeting != null)
                        {
                            // Only Zoom and Other copy meeting fields; any other type value leaves
                            // them null.
                            switch (aiInfo.vMeetingType)
                            {
                                case VMeetingType.Other:
                                    aiInfo.OtherJoinURL = meeting.JoinURL;
                                    aiInfo.OtherMeetingId = meeting.id;
                                    break;
                                case VMeetingType.Zoom:
                                    aiInfo.ZoomJoinURL = meeting.JoinURL;
                                    aiInfo.ZoomHostKey = meeting.HostKey;
                                    aiInfo.ZoomPassword = meeting.MeetingPassword;
                                    break;
                            }
                        }
                    }

                    // A null or empty color falls back to "transparent".
                    aiInfo.StatusColor = String.IsNullOrEmpty(sa.StatusColor) ? "transparent" : sa.StatusColor;


                    aiInfo.authorName = GetAuthorName(unitOfWork, sa);

                    result.Add(aiInfo);
                }
                #endregion

                // AvailabilityInfo does not override Equals or GetHashCode, so Distinct compares
                // references and removes only repeated instances.
                var resultEnd = result.Distinct().ToList();
            }

        }

        #region Helpers
        /// <summary>
        /// Request parameters. siteId is text, with "-1" meaning every accessible site, and month,
        /// year and day drive the appointment date filter.
        /// </summary>
        public class schedulerCUAvailabalSpecialistsRequest
        {
            public string siteId { get; set; }
            public int month { get; set; }
            public double timeZoneOffsetMinutes { get; set; }
            public bool includeSubSites { get; set; }
            public string date { get; set; }
            public int day { get; set; }
            public int patientId { get; set; }
            public int referralId { get; set; }
            public int year { get; set; }
        }

        /// <summary>
        /// One calendar entry, either an availability background block or an appointment. start and
        /// end hold "HH:mm:ss" text, and ranges hold "MM/dd/yyyy" dates.
        /// </summary>
        public class AvailabilityInfo
        {
            public string id { get; set; }
            public string resourceId { get; set; }
            public string rendering { get; set; }
            public string start { get; set; }
            public string end { get; set; }
            public string dow { get; set; }
            public string className { get; set; }
            public List<AvailabilityDateRanges> ranges { get; set; }
            public string title { get; set; }
            public string description { get; set; }
            public int patientId { get; set; }
            public int referralId { get; set; }
            public VMeetingType vMeetingType { get; set; }
            public string OtherMeetingId { get; set; }
            public string OtherJoinURL { get; set; }
            public string Attendees { get; set; }
            public string ZoomJoinURL { get; set; }

            public string _start { get; set; }
            public DateTime _startdatetime { get; set; }
            public string _end { get; set; }

            public List<int> groupIds { get; set; }
            public string ZoomHostKey { get; set; }
            public string ZoomPassword { get; set; }
            public int authorId { get; set; }
            public int siteId { get; set; }
            public string StatusColor { get; set; }

            public string authorName { get; set; }
        }

        public class AvailabilityDateRanges
        {
            public string start { get; set; }
            public string end { get; set; }
        }

        /// <summary>
        /// The handler casts the integer Type stored on a VMeeting to this enum. None is 0, so it
        /// is also the value FirstOrDefault gives when no meeting exists.
        /// </summary>
        public enum VMeetingType
        {
            None = 0,
            Zoom = 1,
            Other = 2
        }
        #endregion
    }
}
