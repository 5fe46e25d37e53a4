/*
 * Stores three appointments of one patient with one specialist and runs the scheduling report for
 * a date range covering only the first two. It then flattens the data sources of the by-specialist
 * and by-site list views with Rows. The test expects the same totals in both: 90 minutes in range,
 * split into the 30-minute and 60-minute parts.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using SecondOpinion;
using Xunit;

namespace Pages.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// Two appointments of one patient with one specialist in range (the first one is the
        /// patient's first: new patient time), one out of range; returns the by-specialist and
        /// by-site rows SchedReport.aspx binds.
        /// </summary>
        public static string SchedReport()
        {
            User admin = AddUser("schedadmin", "serviceadmin");
            User specialist = AddUser("spec", "siteuser");
            Site site = AddSite("North Clinic");
            Patient patient = AddPatient(site, "Pat", "Smith", "P-1");
            using (var uow = new UnitOfWorkScope())
            {
                // Each entry gives the day of the month, the start hour and the length in minutes;
                // days 3 and 4 fall in the requested range, day 20 does not.
                foreach (var a in new[] { new { Day = 3, From = 9, Minutes = 60 }, new { Day = 4, From = 9, Minutes = 30 }, new { Day = 20, From = 9, Minutes = 45 } })
                {
                    ScheduleAppointment appt = uow.DbContext.Create<ScheduleAppointment>();
                    appt.Title = "Visit";
                    appt.Date = new DateTime(2024, 5, a.Day);
                    // Built on DateTime.MinValue, so only the time of day is held; 9 plus 60
                    // minutes ends at 10:00.
                    appt.TimeStart = DateTime.MinValue.AddHours(a.From);
                    appt.TimeEnd = appt.TimeStart.AddMinutes(a.Minutes);
                    appt.Patient = uow.DbContext.Patients.Single(p => p.PatientID == patient.PatientID);
                    // The appointment's site is the patient's, so the by-site view groups it under
                    // "North Clinic".
                    appt.Site = appt.Patient.Site;
                    appt.User = uow.DbContext.Users.Single(u => u.UserID == specialist.UserID);
                    uow.DbContext.Add(appt);
                }
                // One save stores all three appointments together.
                uow.SaveChanges();
            }
            // The range runs from the 1st to the 10th, so the 60- and 30-minute visits count and
            // the 45-minute one does not.
            var ctx = Web.Context("SchedReport.aspx", "fromDate=2024-05-01&toDate=2024-05-10", null, admin);
            var page = Web.Page<SchedReport>();
            Web.Process(page, ctx);
            // DataSource is typed object, so it is cast before Rows; "#" separates the two lists.
            return Rows((System.Collections.IEnumerable)Web.Field<ListView>(page, "lstvSchedBySpecialist").DataSource) + "#"
                + Rows((System.Collections.IEnumerable)Web.Field<ListView>(page, "lstvSchedBySite").DataSource);
        }
    }

    /// <summary>
    /// A database of its own keeps these rows apart from other fixtures.
    /// </summary>
    public class SchedReportHost : SiteHost { public SchedReportHost() : base("so_test_pages_sched") { } }

    public class SchedReportTests : IClassFixture<SchedReportHost>
    {
        readonly SchedReportHost _Site;
        public SchedReportTests(SchedReportHost site) { _Site = site; }

        [Fact]
        public void TotalsSplitNewPatientAndFollowUpTime()
        {
            // 01:30:00 is 60 plus 30 minutes; the 45-minute visit on day 20 is not counted.
            Assert.Equal("Lastspec, Firstspec;01:30:00;00:30:00;01:00:00#North Clinic;01:30:00;00:30:00;01:00:00", _Site.Run("SchedReport"));
        }
    }
}
