/*
 * Builds a report of scheduled appointment time for a date range taken from the query string, only
 * on the first, non-postback load. GenerateSchedReport loads the appointments in range. It skips
 * those without a patient site or whose site the current user cannot access. For each remaining
 * appointment it computes the duration and whether the patient has any appointment on an earlier
 * date. It then adds the duration into three dictionaries: per specialist and site, per site, and
 * per specialist. Each total is split into new-patient and follow-up time. The dictionary values
 * are finally bound to the three list views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using log4net;

namespace SecondOpinion
{
    public partial class SchedReport : SOBasePage
    {
        /// <summary>
        /// One row of the detailed report: totals for a single specialist at a single patient site.
        /// </summary>
        class ReportDetailsInfo
        {
            #region properties
            /// <summary>
            /// get/set patient site name 
            /// </summary>
            public string PatientSitename { get; set; }
            /// <summary>
            /// get/set specialist  Name
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// get/set appointment time total
            /// </summary>
            public TimeSpan SchedTime { get; set; }
            /// <summary>
            /// get/set appointment time for the after the first encounter patients
            /// </summary>
            public TimeSpan SchedTimeFollowup { get; set; }

            /// <summary>
            /// Time of appointments for which the patient had no appointment on an earlier date,
            /// the counterpart of SchedTimeFollowup; SchedTime is the sum of the two.
            /// </summary>
            public TimeSpan SchedTimeNewPatients { get; set; }
            #endregion
        }

        /// <summary>
        /// Dictionary key pairing specialist and patient site, so each pair gets its own detailed
        /// row.
        /// </summary>
        class ReportDetailsInfoDictKey
        {
            public int UserId { get; set; }
            public int PatientSiteId { get; set; }

            /// <summary>
            /// Hashing on UserId alone stays consistent with Equals, because equal keys always
            /// share a UserId; one specialist's rows at different sites share a hash and are told
            /// apart by Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return this.UserId.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                var key = obj as ReportDetailsInfoDictKey;
                return key != null
                    && key.UserId == this.UserId
                    && key.PatientSiteId == this.PatientSiteId;
            }
        }

        /// <summary>
        /// Totals across all specialists for one patient site.
        /// </summary>
        class ReportBySiteInfo
        {
            /// <summary>
            /// get/set patient site name 
            /// </summary>
            public string PatientSitename { get; set; }
            /// <summary>
            /// get/set appointment time total
            /// </summary>
            public TimeSpan SchedTime { get; set; }
            /// <summary>
            /// get/set appointment time for the after the first encounter patients
            /// </summary>
            public TimeSpan SchedTimeFollowup { get; set; }

            public TimeSpan SchedTimeNewPatients { get; set; }
        }


        /// <summary>
        /// Totals across all sites for one specialist.
        /// </summary>
        class ReportBySpecialistInfo
        {
            /// <summary>
            /// get/set appointment specialist  Name
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// get/set appointment time total
            /// </summary>
            public TimeSpan SchedTime { get; set; }
            /// <summary>
            /// get/set appointment time for the after the first encounter patients
            /// </summary>
            public TimeSpan SchedTimeFollowup { get; set; }

            public TimeSpan SchedTimeNewPatients { get; set; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The sign-in check runs on every request, postbacks included, before any report data
            // is read.
            Security.VerifyUserSignedIn();
            if (IsPostBack == false)
            {
                // Both dates start at a 1900 sentinel, and a failed TryParse sets them to
                // DateTime.MinValue; either way they fall below the 1950 cutoff further down.
                DateTime dateFrom = new DateTime(1900,1,1);
                DateTime dateTo = new DateTime(1900,1,1);
    
                if (Request["fromDate"] != null)
                {
                    string inValueFrom = Request["fromDate"].ToString();
                    DateTime.TryParse(inValueFrom, out dateFrom);
                }

                if (Request["toDate"] != null)
                {
                   string inValueTo = Request["toDate"].ToString();
                   DateTime.TryParse(inValueTo, out dateTo); 
                }

                // A missing or unparsable date ends the load here without binding, so all three
                // list views stay empty.
                if (dateFrom.Year < 1950 || dateTo.Year < 1950)
                {
                    return;
                }

                GenerateSchedReport(dateFrom, dateTo);
               
                
            }


        }

        /// <summary>
        /// Adds one appointment into the specialist-and-site totals and returns the same
        /// dictionary, changed in place. Example: a 30-minute follow-up and then a 45-minute first
        /// visit for the same pair give SchedTime 75, SchedTimeFollowup 30 and SchedTimeNewPatients
        /// 45 minutes.
        /// </summary>
        private Dictionary<ReportDetailsInfoDictKey, ReportDetailsInfo> GetDetailedReport(ScheduleAppointment x, TimeSpan schedTime,
            int patSiteId, bool isFirstPatientAppointment,
            Dictionary<ReportDetailsInfoDictKey, ReportDetailsInfo> rDInfo)
        {

            ReportDetailsInfoDictKey rdikey = new ReportDetailsInfoDictKey{UserId = x.User.UserID, PatientSiteId = patSiteId};
            
            ReportDetailsInfo item;
                            
            if (rDInfo.ContainsKey(rdikey) == true)
            {
                item = rDInfo[rdikey];
                item.SchedTime += schedTime;
                item.SchedTimeFollowup += isFirstPatientAppointment == false ? schedTime : new TimeSpan();
                item.SchedTimeNewPatients += isFirstPatientAppointment == false ? new TimeSpan() : schedTime;
                
            }
            else
            {
                item = new ReportDetailsInfo();
                // The name and site name come from the first appointment seen for the key; later
                // appointments only add time.
                item.Name = x.User.LastName + ", " + x.User.FirstName;
                item.PatientSitename = x.Patient.Site.Name;
                item.SchedTime = schedTime;
                item.SchedTimeFollowup = isFirstPatientAppointment == false ? schedTime : new TimeSpan();
                item.SchedTimeNewPatients = isFirstPatientAppointment == false ? new TimeSpan() : schedTime ;
                rDInfo.Add(rdikey, item);
            }

            return rDInfo;
        }

        /// <summary>
        /// Same accumulation as GetDetailedReport, but keyed by patient site id alone, so all
        /// specialists at a site add into one row.
        /// </summary>
        private Dictionary<int, ReportBySiteInfo> GetBySiteReport(ScheduleAppointment x, TimeSpan schedTime,
            int patSiteId, bool isFirstPatientAppointment,
            Dictionary<int, ReportBySiteInfo> rSInfo)
        {
            int key = patSiteId;
            
            ReportBySiteInfo item;

            if (rSInfo.ContainsKey(key) == true)
            {
                item = rSInfo[key];
                item.SchedTime += schedTime;
                item.SchedTimeFollowup += isFirstPatientAppointment == false ? schedTime : new TimeSpan();
                item.SchedTimeNewPatients += isFirstPatientAppointment == false ? new TimeSpan() : schedTime;
                
            }
            else
            {
                item = new ReportBySiteInfo();
                item.PatientSitename = x.Patient.Site.Name;
                item.SchedTime = schedTime;
                item.SchedTimeFollowup = isFirstPatientAppointment == false ? schedTime : new TimeSpan();
                item.SchedTimeNewPatients = isFirstPatientAppointment == false ? new TimeSpan() : schedTime;
                rSInfo.Add(key, item);
            }

            return rSInfo;

        }

        /// <summary>
        /// Same accumulation keyed by the specialist's UserID alone, so one specialist's time at
        /// every accessible site adds into one row.
        /// </summary>
        private Dictionary<int, ReportBySpecialistInfo> GetBySpecialistReport(ScheduleAppointment x, TimeSpan schedTime,
            bool isFirstPatientAppointment,
            Dictionary<int, ReportBySpecialistInfo> rSpInfo)
        {

            int key = x.User.UserID;

            ReportBySpecialistInfo item;

            if (rSpInfo.ContainsKey(key) == true)
            {
                item = rSpInfo[key];
                item.SchedTime += schedTime;
                item.SchedTimeFollowup += isFirstPatientAppointment == false ? schedTime : new TimeSpan();
                item.SchedTimeNewPatients += isFirstPatientAppointment == false ? new TimeSpan() : schedTime;

            }
            else
            {
                item = new ReportBySpecialistInfo();
                item.Name = x.User.LastName + ", " + x.User.FirstName;
                item.SchedTime = schedTime;
                item.SchedTimeFollowup = isFirstPatientAppointment == false ? schedTime : new TimeSpan();
                item.SchedTimeNewPatients = isFirstPatientAppointment == false ? new TimeSpan() : schedTime;
                rSpInfo.Add(key, item);
            }

            return rSpInfo;

        }

        /// <summary>
        /// Rows are bound in the dictionary's enumeration order; no sorting is applied.
        /// </summary>
        private void BindReportDetailsInfo(Dictionary<ReportDetailsInfoDictKey, ReportDetailsInfo> rDInfo)
        {
            List<ReportDetailsInfo> al = new List<ReportDetailsInfo>();
            foreach (var item in rDInfo)
            {
                al.Add(item.Value);
            }

            this.lstvReportSchedDetails.DataSource = al;
            this.lstvReportSchedDetails.DataBind();
        }

        private void BindReportBySiteInfo(Dictionary<int, ReportBySiteInfo> rSInfo)
        {
            List<ReportBySiteInfo> al = new List<ReportBySiteInfo>();
            foreach (var item in rSInfo)
            {
                al.Add(item.Value);
            }

            this.lstvSchedBySite.DataSource = al;
            this.lstvSchedBySite.DataBind();
        }

        private void BindReportBySpecialistInfo(Dictionary<int, ReportBySpecialistInfo> rSpInfo)
        {
            List<ReportBySpecialistInfo> al = new List<ReportBySpecialistInfo>();
            foreach (var item in rSpInfo)
            {
                al.Add(item.Value);
            }

            this.lstvSchedBySpecialist.DataSource = al;
            this.lstvSchedBySpecialist.DataBind();
        }

        /// <summary>
        /// Runs one database query per appointment. It compares only the Date property, so an
        /// appointment earlier on the same date does not count; two same-date appointments of a new
        /// patient are both treated as first.
        /// </summary>
        private bool IsFirstPatientAppointment(ScheduleAppointment appt, UnitOfWorkScope UnitOfWork)
        {
            List<ScheduleAppointment> patSchedules = UnitOfWork.DbContext.ScheduleAppointments
                .Where(x => (x.Patient.PatientID == appt.Patient.PatientID) && (x.Date < appt.Date)).ToList();
            return patSchedules.Count <= 0;
        }

        /// <summary>
        /// Everything is read inside one UnitOfWorkScope, which IsFirstPatientAppointment also uses
        /// for its query, and binding happens before the scope is disposed.
        /// </summary>
        private void GenerateSchedReport(DateTime dateFrom, DateTime dateTo)
        {
            using (UnitOfWorkScope UnitOfWork = new UnitOfWorkScope())
            {
                // Both ends of the range are inclusive on the Date property.
                List<ScheduleAppointment> schedules = UnitOfWork.DbContext.ScheduleAppointments
                    .Where(x => (x.Date >= dateFrom) && (x.Date <= dateTo)).ToList();

                Dictionary<ReportDetailsInfoDictKey, ReportDetailsInfo> rDInfo = new Dictionary<ReportDetailsInfoDictKey, ReportDetailsInfo>();
                Dictionary<int, ReportBySiteInfo> rSInfo = new Dictionary<int, ReportBySiteInfo>();
                Dictionary<int, ReportBySpecialistInfo> rSpInfo = new Dictionary<int, ReportBySpecialistInfo>();

                foreach (ScheduleAppointment x in schedules)
                {
                    // TimeStart and TimeEnd are added to Date as offsets. For example, TimeStart
                    // 09:00 and TimeEnd 09:45 give a schedTime of 45 minutes.
                    DateTime schedStart = x.Date.AddTicks(x.TimeStart.Ticks);
                    DateTime schedEnd = x.Date.AddTicks(x.TimeEnd.Ticks);

                    TimeSpan schedTime = schedEnd - schedStart;
                    // Appointments without a patient get site id 0 and are left out by the check
                    // below.
                    int patSiteId = (x.Patient == null ? 0 : x.Patient.Site.SiteID);

                    if (patSiteId > 0)
                    {
                        // Appointments at sites the signed-in user cannot access are left out of
                        // all three reports.
                        if (Bus.UserHasAccessToSite(this.CurrentUser, x.Patient.Site) == true)
                        {
                            bool isFirstPatientAppointment = IsFirstPatientAppointment(x, UnitOfWork);

                            // check if the record exists
                            rDInfo = GetDetailedReport(x, schedTime, patSiteId, isFirstPatientAppointment, rDInfo);

                            // sites summary
                            rSInfo = GetBySiteReport(x,schedTime, patSiteId,  isFirstPatientAppointment, rSInfo);

                            // specialists summary
                            rSpInfo = GetBySpecialistReport(x, schedTime, isFirstPatientAppointment, rSpInfo);
                        }
                    }
                }

                // Binding happens after the loop, so every row shows its final totals.
                BindReportDetailsInfo(rDInfo);
                BindReportBySiteInfo(rSInfo);
                BindReportBySpecialistInfo(rSpInfo);
            }



        }
    }
}
