/*
 * Integration tests that run the forms' own event handlers against the shared seeded test
 * database. Each test first adds rows inside a UnitOfWorkScope and saves them, because the forms
 * read the database through contexts of their own. It then invokes a handler by reflection on
 * either a fully built form or a bare, uninitialized one. Finally it checks what the handler
 * produced: the form's output text, captured debug lines, a written report file, or rows re-read
 * in a fresh scope. The tests rely on the seeded "Demo Site" site and "admin" user being present.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SecondOpinion;
using WindowsFormsApplication47;
using Xunit;

namespace WinForms.Tests
{
    /// <summary>
    /// Builders that only add new entities to the scope's context and never save, so each caller
    /// must call scope.SaveChanges before any form can see the rows.
    /// </summary>
    static class Data
    {
        public static Site Site(UnitOfWorkScope scope, string name, Site parent = null)
        {
            // With no parent given, the site hangs under the seeded "Demo Site"; Single throws
            // unless exactly one site has that name.
            var site = new Site { Name = name, Status = "Active", ParentSite = parent ?? scope.DbContext.Sites.Single(s => s.Name == "Demo Site") };
            scope.DbContext.Add(site);
            return site;
        }

        public static User User(UnitOfWorkScope scope, string userName, string status, params Site[] sites)
        {
            var user = new User { UserName = userName, FirstName = userName, LastName = "Test", Status = status };
            // Each site passed is linked to the user, so passing two sites makes a user shared
            // between them, as the Form1 test needs.
            foreach (var s in sites) user.Sites.Add(s);
            scope.DbContext.Add(user);
            return user;
        }

        public static Patient Patient(UnitOfWorkScope scope, Site site, string visibleId, string first, string last)
        {
            // Gender and birth date are fixed so that only the visible ID and the names differ
            // between patients.
            var patient = new Patient { VisibleID = visibleId, FirstName = first, LastName = last, Gender = "F", DateOfBirth = new DateTime(1970, 1, 1), Site = site };
            scope.DbContext.Add(patient);
            return patient;
        }
    }

    /// <summary>Collects what the code writes with Debug.WriteLine.</summary>
    class DebugLines : TraceListener
    {
        /// <summary>
        /// Holds one entry per WriteLine call; Write is ignored, so text written without a line end
        /// is not collected.
        /// </summary>
        public readonly List<string> Lines = new List<string>();
        public DebugLines() { Trace.Listeners.Add(this); }
        public override void Write(string message) { }
        public override void WriteLine(string message) => Lines.Add(message);
        /// <summary>
        /// Removing the listener on dispose keeps later tests from feeding lines into a list nobody
        /// reads.
        /// </summary>
        protected override void Dispose(bool disposing) { Trace.Listeners.Remove(this); base.Dispose(disposing); }
    }

    /// <summary>
    /// Classes in this collection share one TestDatabase fixture, and xUnit runs them one after
    /// another, not in parallel.
    /// </summary>
    [Collection("Database")]
    public class Form6Tests
    {
        [Fact]
        public void LoadFindsReadingsRepeatedOnOneDevice()
        {
            var at = new DateTime(2024, 3, 1, 8, 0, 0);
            using (var scope = new UnitOfWorkScope())
            {
                var p = Data.Patient(scope, scope.DbContext.Sites.Single(s => s.Name == "Demo Site"), "V-6", "Ann", "Dup");
                var cuff = new VitalDevice { SerialNumber = "BP-1", Model = "UA-651", Patient = p };
                var other = new VitalDevice { SerialNumber = "BP-2", Model = "UA-651", Patient = p };
                // Every reading has the same blood pressure, 120/80, so only the device, heart
                // rate and time tell readings apart.
                Vital Reading(VitalDevice d, int hr, DateTime time) => new Vital { Patient = p, VitalDevice = d, NIBPSYS = 120, NIBPDIA = 80, HR = hr, UpdatedDt = time, CreatedDt = time };
                // Only the first two readings match in device, time and every value; each other
                // one differs in exactly one of these, so the load is expected to report those two
                // alone.
                foreach (var v in new[] {
                    Reading(cuff, 70, at), Reading(cuff, 70, at),  // the same reading twice
                    Reading(cuff, 75, at),                         // same time, another heart rate
                    Reading(cuff, 70, at.AddMinutes(5)),           // same values, another time
                    Reading(other, 70, at) })                      // the only reading of its device
                    scope.DbContext.Add(v);
                // Another patient's readings each share a field with two others, but all fields with none.
                var q = Data.Patient(scope, scope.DbContext.Sites.Single(s => s.Name == "Demo Site"), "V-7", "Bea", "Near");
                var meter = new VitalDevice { SerialNumber = "BP-3", Model = "UA-651", Patient = q };
                // The pairs (70,98) and (70,95) share a heart rate, and (70,98) and (72,98) share
                // an SpO2, yet no two pairs match in both, so none of Bea's readings counts as
                // repeated.
                foreach (var (hr, spo2) in new[] { (70, 98), (70, 95), (72, 98), (72, 95) })
                    scope.DbContext.Add(new Vital { Patient = q, VitalDevice = meter, HR = hr, SPO2 = spo2, UpdatedDt = at, CreatedDt = at });
                scope.SaveChanges();
            }
            using (var debug = new DebugLines())
            {
                // A bare form is enough here because the load handler reports through
                // Debug.WriteLine, not through controls.
                Forms.Raise(Forms.Bare<Form6>(), "Form6_Load");
                Assert.Equal(2, debug.Lines.Count);
                // Each line must start with a number and name Ann Dup and device BP-1, never BP-2
                // or Bea's meter.
                Assert.All(debug.Lines, l => Assert.Matches(@"^\d+ Ann Dup .+ BP-1 UA-651$", l));
            }
        }
    }

    [Collection("Database")]
    public class Form1Tests
    {
        [Fact]
        public void DeleteSiteRemovesItsOwnUsersAndUnlinksShared()
        {
            // Form1 is built with real controls, so an X display has to exist first.
            Forms.NeedDisplay();
            int siteId;
            using (var scope = new UnitOfWorkScope())
            {
                var demo = scope.DbContext.Sites.Single(s => s.Name == "Demo Site");
                // The new site carries a user of its own who has an address and a doctor row, a
                // user shared with Demo Site, and a group that uses it as its default site.
                var site = Data.Site(scope, "Moncton City");
                var own = Data.User(scope, "moncton.only", "Active", site);
                own.Addresses.Add(new Address { AddressType = "Home", City = "Moncton" });
                scope.DbContext.Add(new Doctor { User = own });
                Data.User(scope, "moncton.shared", "Active", site, demo);
                scope.DbContext.Add(new Group { Name = "Moncton Team", DefaultSite = site });
                scope.SaveChanges();
                // SiteID is read only after SaveChanges, once the database has assigned it.
                siteId = site.SiteID;
            }
            string output;
            using (var form = new Form1())
            {
                Forms.Raise(form, "btnDeleteSite_Click");
                output = Forms.Field<TextBox>(form, "txtOutput").Text;
            }
            // The handler writes its failures into the text box rather than throwing them, so the
            // absence of "Error" is the success check.
            Assert.DoesNotContain("Error", output);
            // The last line written must name the site saved above.
            Assert.EndsWith("Removing SiteID: " + siteId + Environment.NewLine, output);
            using (var scope = new UnitOfWorkScope())
            {
                Assert.False(scope.DbContext.Sites.Any(s => s.Name == "Moncton City"));
                Assert.False(scope.DbContext.Users.Any(u => u.UserName == "moncton.only"));
                Assert.False(scope.DbContext.Doctors.Any(d => d.User.UserName == "moncton.only"));
                Assert.False(scope.DbContext.Addresses.Any(a => a.City == "Moncton"));
                Assert.False(scope.DbContext.Groups.Any(g => g.Name == "Moncton Team"));
                // The shared user must survive, linked now only to Demo Site.
                Assert.Equal(new[] { "Demo Site" }, scope.DbContext.Users.Single(u => u.UserName == "moncton.shared").Sites.Select(s => s.Name));
            }
        }

        [Fact]
        public void DeleteSiteRemovesEveryMeetingOfItsAppointments()
        {
            Forms.NeedDisplay();
            using (var scope = new UnitOfWorkScope())
            {
                var site = Data.Site(scope, "Moncton City");
                var doc = Data.User(scope, "moncton.sched", "Active", scope.DbContext.Sites.Single(s => s.Name == "Demo Site"));
                var day = new DateTime(2022, 2, 10);
                var appt = new ScheduleAppointment { Title = "Visit", Date = day, TimeStart = day.AddHours(9), TimeEnd = day.AddHours(10), Site = site };
                doc.ScheduleAppointments.Add(appt);
                // Two meetings point at one appointment, so deleting the site has to clear more
                // than one dependent row before the appointment itself can go.
                scope.DbContext.Add(new VMeeting { SchedAppt = appt, DateTime = day });
                scope.DbContext.Add(new VMeeting { SchedAppt = appt, DateTime = day });
                scope.SaveChanges();
            }
            string output;
            using (var form = new Form1())
            {
                Forms.Raise(form, "btnDeleteSite_Click");
                output = Forms.Field<TextBox>(form, "txtOutput").Text;
            }
            Assert.DoesNotContain("Error", output);
            using (var scope = new UnitOfWorkScope())
            {
                Assert.False(scope.DbContext.Sites.Any(s => s.Name == "Moncton City"));
                Assert.False(scope.DbContext.ScheduleAppointments.Any(a => a.Title == "Visit"));
            }
        }
    }

    [Collection("Database")]
    public class Form7Tests
    {
        [Fact]
        public void DeleteUsersRemovesOnlyTheDisabledOnesOfTheSite()
        {
            Forms.NeedDisplay();
            using (var scope = new UnitOfWorkScope())
            {
                // Of the three users only the disabled one at Example Site should be removed; the
                // active user at the same site and the disabled user at Demo Site must stay.
                var site = Data.Site(scope, "Example Site");
                var gone = Data.User(scope, "example.disabled", "Disabled", site);
                gone.Addresses.Add(new Address { AddressType = "Work", City = "Halifax" });
                scope.DbContext.Add(new Doctor { User = gone });
                Data.User(scope, "example.active", "Active", site);
                Data.User(scope, "demo.disabled", "Disabled", scope.DbContext.Sites.Single(s => s.Name == "Demo Site"));
                scope.SaveChanges();
            }
            string output;
            using (var form = new Form7())
            {
                Forms.Raise(form, "btnDeleteUsers_Click");
                output = Forms.Field<TextBox>(form, "txtOutput").Text;
            }
            Assert.DoesNotContain("Error", output);
            using (var scope = new UnitOfWorkScope())
            {
                var left = scope.DbContext.Users.Select(u => u.UserName).ToList();
                Assert.DoesNotContain("example.disabled", left);
                Assert.Contains("example.active", left);
                Assert.Contains("demo.disabled", left);
                Assert.False(scope.DbContext.Doctors.Any(d => d.User.UserName == "example.disabled"));
                // The deleted user's doctor row and Halifax address have to go with it.
                Assert.False(scope.DbContext.Addresses.Any(a => a.City == "Halifax"));
            }
        }
    }

    [Collection("Database")]
    public class Form13Tests
    {
        [Fact]
        public void LoadWritesTheExposureReportBySite()
        {
            int parentId;
            using (var scope = new UnitOfWorkScope())
            {
                // This builds a tree: Exposure Region above North Clinic, which is above North
                // Annex, plus Quiet Clinic under the region with no patients.
                var parent = Data.Site(scope, "Exposure Region");
                var north = Data.Site(scope, "North Clinic", parent);
                var annex = Data.Site(scope, "North Annex", north);
                Data.Site(scope, "Quiet Clinic", parent);
                void Exposed(Site s, string id, int risk, string form)
                {
                    var p = Data.Patient(scope, s, id, "Pat", id);
                    p.CovidExposureRiskLevel = risk;
                    p.CovidExposureForm = form;
                    p.CovidDailyFollowupStart = new DateTime(2021, 1, 4);
                    p.CovidDailyFollowupEnd = new DateTime(2021, 1, 18);
                }
                // Traced through the assertions below, risk 6 prints as Positive, 3 as Low and 5
                // counts as High, while EmployeeExposure prints HCW and PatientExposure prints
                // Patient.
                Exposed(north, "E1", 6, "EmployeeExposure");
                Exposed(north, "E2", 3, "PatientExposure");
                Exposed(annex, "E3", 5, "EmployeeExposure");
                scope.SaveChanges();
                parentId = parent.SiteID;
            }
            string report = null;
            // While this lasts, the bus reads CovidExposurePSite as the new region's id; disposing
            // restores the previous configuration.
            using (new Settings("CovidExposurePSite", parentId.ToString()))
                Files.InFolder(() =>
                {
                    // This creates the folder that the form's fixed path C:\abc.html maps to; the
                    // report must be read inside InFolder, because the folder is deleted
                    // afterwards.
                    Files.Local(@"C:\abc.html");
                    Forms.Raise(Forms.Bare<Form13>(), "Form13_Load");
                    report = File.ReadAllText("C:/abc.html");
                });
            // The newlines are swapped for Environment.NewLine so that the expected text uses the
            // same line ends as the written report.
            Assert.Contains("<td>E1, Pat (E1)</td>\n<td>Positive</td>\n<td>HCW</td>\n<td>01/04/2021 - 01/18/2021</td>".Replace("\n", Environment.NewLine), report);
            Assert.Contains("<td>E2, Pat (E2)</td>" + Environment.NewLine + "<td>Low</td>" + Environment.NewLine + "<td>Patient</td>", report);
            Assert.Contains("North Annex Totals</b>&nbsp&nbsp&nbspPatients: 1&nbsp&nbsp&nbspPositive: 0&nbsp&nbsp&nbspHigh: 1", report);
            // North Clinic's grand totals include its annex: 3 patients (E1, E2, E3), Positive 1
            // (E1), High 1 (E3), Low 1 (E2).
            Assert.Contains("North Clinic Grand Totals</b>&nbsp&nbsp&nbspPatients: 3&nbsp&nbsp&nbspPositive: 1&nbsp&nbsp&nbspHigh: 1&nbsp&nbsp&nbspMedium: 0&nbsp&nbsp&nbspLow: 1", report);
            // A site without exposed patients gets no section at all.
            Assert.DoesNotContain("Quiet Clinic", report);
            Assert.Contains("All Grand Totals</b>&nbsp&nbsp&nbspPatients: 3&nbsp", report);
        }
    }

    [Collection("Database")]
    public class V4AuthTests
    {
        [Fact]
        public void DeviceTokenHoldsForOneDay()
        {
            using (var scope = new UnitOfWorkScope())
            {
                var admin = scope.DbContext.Users.Single(u => u.UserName == "admin");
                // UpdatedDt is 23 hours old here and 25 hours old on the next device, one on each
                // side of a one-day limit; both CreatedDt values are now, so only UpdatedDt
                // separates the two cases.
                scope.DbContext.Add(new RstDevice { ClientDeviceId = "d-1", AuthToken = "fresh", AuthorizedUser = admin, CreatedDt = DateTime.Now, UpdatedDt = DateTime.Now.AddHours(-23) });
                scope.DbContext.Add(new RstDevice { ClientDeviceId = "d-2", AuthToken = "stale", AuthorizedUser = admin, CreatedDt = DateTime.Now, UpdatedDt = DateTime.Now.AddHours(-25) });
                scope.SaveChanges();
            }
            using (var scope = new UnitOfWorkScope())
            {
                Assert.Equal("admin", v4AuthTest.Auth("fresh", scope).UserName);
                Assert.Null(v4AuthTest.Auth("stale", scope));
                Assert.Null(v4AuthTest.Auth("unknown", scope));
                // An empty token must match no device, just like an unknown one.
                Assert.Null(v4AuthTest.Auth("", scope));
            }
        }
    }

    [Collection("Database")]
    public class Form3Tests
    {
        [Fact]
        public void LoadReadsTheFollowUpPatientsOfSite72()
        {
            Forms.NeedDisplay();
            using (var scope = new UnitOfWorkScope())
            {
                ((SecondOpinionDbContext)scope.DbContext).Database.ExecuteSqlCommand("ALTER TABLE site AUTO_INCREMENT = 72");
                // The ALTER TABLE above makes MySQL hand this site the id 72, which the assertion
                // after SaveChanges checks.
                var site = Data.Site(scope, "Covid Follow-up");
                var p = Data.Patient(scope, site, "F1", "Fay", "Follow");
                p.PatientUser = Data.User(scope, "fay.follow", "Active", site);
                // The follow-up window runs from two days ago to five days ahead, so it covers the
                // moment the form loads.
                p.CovidDailyFollowupStart = DateTime.Now.AddDays(-2);
                p.CovidDailyFollowupEnd = DateTime.Now.AddDays(5);
                scope.SaveChanges();
                Assert.Equal(72, site.SiteID);
            }
            using (var form = new Form3())
            {
                Forms.Raise(form, "Form3_Load");
                // An empty log is the success check for this load.
                Assert.Equal("", Forms.Field<RichTextBox>(form, "log").Text);
            }
        }
    }

    [Collection("Database")]
    public class SpeedOfSchedulerTests
    {
        [Fact]
        public void LoadGathersTheSpecialistsAvailabilityAndAppointments()
        {
            using (var scope = new UnitOfWorkScope())
            {
                var demo = scope.DbContext.Sites.Single(s => s.Name == "Demo Site");
                var doc = Data.User(scope, "dr.sched", "Active", demo);
                doc.Specialist = true;
                var day = new DateTime(2022, 2, 10);
                // The availability runs from 22:00 to 23:00 on days "1,3" over the week that
                // starts on the same day as the appointment.
                doc.ScheduleAvailabilities.Add(new ScheduleAvailability { HourStart = day.AddHours(22), HourEnd = day.AddHours(23), DateStart = day, DateEnd = day.AddDays(7), Days = "1,3" });
                doc.ScheduleAppointments.Add(new ScheduleAppointment { Title = "Consult", Date = day, TimeStart = day.AddHours(9), TimeEnd = day.AddHours(10), Site = demo, AutherID = doc.UserID });
                scope.SaveChanges();
            }
            // There is no assertion: the test passes when the load runs without an exception,
            // since Raise rethrows the handler's own exception instead of the reflection wrapper.
            Forms.Raise(Forms.Bare<SpeedOfScheduler>(), "SpeedOfScheduler_Load");
        }
    }
}
