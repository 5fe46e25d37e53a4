/*
 * Builds the sharing, group, appointment, community file and community form scenarios that
 * SharingTests runs through SharingHost. Each scenario returns a pipe-separated string of service
 * answers and values read back from the database, and one assertion compares that string. A
 * scenario creates its own users and records, using GUID slices or Tag() suffixes so repeated runs
 * get distinct names. It then calls the web service as one user and rereads the rows with Load to
 * see what the call changed. HandlerStatus drives documenthandler.ashx directly with a hand-built
 * HttpContext rather than going through the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SecondOpinion;
using Xunit;

namespace WebService.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// Stores an active share by the given user with a fresh claim token and an expiry a week
        /// out. Every share scenario builds its share here, then attaches items to it in a separate
        /// Load.
        /// </summary>
        static Share AddShare(User author)
        {
            return Add<Share>((s, db) =>
            {
                s.Name = "Second look";
                s.AuthorId = author.UserID;
                s.Active = true;
                s.ClaimToken = Guid.NewGuid().ToString("N");
                s.Expiration = DateTime.Now.AddDays(7);
                s.CreatedDt = s.UpdatedDt = DateTime.Now;
            });
        }

        /// <summary>
        /// ToggleShareActive twice on an active share; returns both answers and the stored flag.
        /// </summary>
        public static string ToggleShare()
        {
            User user = AddUser("s" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            Share share = AddShare(user);
            var ws = Service(user);
            // The share starts active, yet the expected "False|False|True" shows the first call
            // answering False. The stored flag is then False and the second call answers True, so
            // the answer is the flag after flipping.
            bool first = ws.ToggleShareActive(share.ShareID);
            // The flag is read back between the two calls, so the database state is checked and
            // not only the service's answer.
            bool stored = Load(db => db.Shares.Single(x => x.ShareID == share.ShareID).Active);
            bool second = ws.ToggleShareActive(share.ShareID);
            return first + "|" + stored + "|" + second;
        }

        /// <summary>
        /// GetObjectContents of a share of one site (or of one patient), filtered by a text that
        /// only the site's name (or the patient's description) holds and by the specialty of the
        /// patient's referral; returns the listed sites (or patients).
        /// </summary>
        public static string ShareByTextAndSpecialty(string shared)
        {
            string t = Tag();
            User user = AddUser("h" + t, "serviceadmin");
            // In the site case only the site name carries the search text. In the patient case the
            // site stays plain and the text goes into the patient's description, so it never sits
            // in the patient's first or last name.
            Site site = AddSite(shared == "site" ? "North" + t : "Clinic");
            Specialty specialty = Add<Specialty>((s, db) => { s.Name = "Cardio" + t; s.CreatedDt = s.UpdatedDt = DateTime.Now; });
            Patient patient = AddPatient(site, "H-" + t, user);
            // This referral links the patient to the specialty, which SpecialtyFilterID has to
            // match.
            Add<Referral>((r, db) => { r.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID); r.Author = db.Users.Single(u => u.UserID == user.UserID); r.Specialty = db.Specialties.Single(x => x.SpecialtyID == specialty.SpecialtyID); r.CreatedDt = r.UpdatedDt = DateTime.Now; });
            Share share = AddShare(user);
            // Items go onto the share in a second context after the share exists; the SaveChanges
            // count that Load returns is ignored.
            Load(db =>
            {
                var stored = db.Shares.Single(x => x.ShareID == share.ShareID);
                if (shared == "site")
                    stored.Sites.Add(db.Sites.Single(x => x.SiteID == site.SiteID));
                else
                {
                    stored.Patients.Add(db.Patients.Single(x => x.PatientID == patient.PatientID));
                    // The description is set on the tracked patient and saved by the same
                    // SaveChanges as the share link.
                    db.Patients.Single(x => x.PatientID == patient.PatientID).Description = "North" + t;
                }
                return db.SaveChanges();
            });
            // CurrentViewMode stays "Sites" in both cases, and both the text filter and the
            // specialty filter must hold.
            var answer = Service(user).GetObjectContents(new SecondOpinion.ws.utility.GetObjectContentsRequest
            {
                ParentObjectID = share.ShareID, ParentObjectIDType = "Share", shareID = share.ShareID, isShare = true, CurrentViewMode = "Sites",
                Filter = new SecondOpinion.ws.utility.ObjectFilter { ContainsText = "North" + t, SpecialtyFilterID = specialty.SpecialtyID }
            });
            // The tag is stripped from listed names, so the expected "FirstH- LastH-" is the
            // patient's names without it. An error answer returns its first message instead.
            return answer.HasError ? answer.Errors[0].Message : string.Join(",", answer.ContainedObjects.Select(o => o.Name.Replace(t, "")));
        }

        /// <summary>
        /// GetObjectContents of a share of two referrals, one created at 10:00 on the end day of the
        /// date filter and one the next morning; returns the listed referrals.
        /// </summary>
        public static string ShareReferralsUpToEndDay()
        {
            string t = Tag();
            User user = AddUser("e" + t, "serviceadmin");
            Patient patient = AddPatient(AddSite("Clinic"), "E-" + t, user);
            // This referral was created mid-morning on the filter's end day and must be listed, so
            // the end date has to cover its whole day.
            Referral day = Add<Referral>((r, db) => { r.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID); r.Author = db.Users.Single(u => u.UserID == user.UserID); r.CreatedDt = r.UpdatedDt = new DateTime(2024, 3, 5, 10, 0, 0); });
            // This one was created the following morning, outside the range, and must be left out;
            // the expected answer is "day" alone.
            Referral next = Add<Referral>((r, db) => { r.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID); r.Author = db.Users.Single(u => u.UserID == user.UserID); r.CreatedDt = r.UpdatedDt = new DateTime(2024, 3, 6, 9, 0, 0); });
            Share share = AddShare(user);
            Load(db =>
            {
                var stored = db.Shares.Single(x => x.ShareID == share.ShareID);
                stored.Referrals.Add(db.Referrals.Single(x => x.ReferralID == day.ReferralID));
                stored.Referrals.Add(db.Referrals.Single(x => x.ReferralID == next.ReferralID));
                return db.SaveChanges();
            });
            var answer = Service(user).GetObjectContents(new SecondOpinion.ws.utility.GetObjectContentsRequest
            {
                ParentObjectID = share.ShareID, ParentObjectIDType = "Share", shareID = share.ShareID, isShare = true, CurrentViewMode = "Referrals",
                Filter = new SecondOpinion.ws.utility.ObjectFilter { DateRangeStart = "2024-03-01", DateRangeEnd = "2024-03-05" }
            });
            // Unknown referrals map to "?", so an extra item shows up in the result.
            return answer.HasError ? answer.Errors[0].Message : string.Join(",", answer.ContainedObjects.Select(o => o.ReferralID == day.ReferralID ? "day" : o.ReferralID == next.ReferralID ? "next" : "?"));
        }

        /// <summary>
        /// DeleteShare of a stored share and of an unknown one.
        /// </summary>
        public static string DeleteShare()
        {
            User user = AddUser("x" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            Share share = AddShare(user);
            var ws = Service(user);
            // Expected "True|False|False": the stored share is deleted and the id 1000 past it
            // answers false. The last field rereads the table to show the row is gone.
            bool deleted = ws.DeleteShare(share.ShareID);
            bool unknown = ws.DeleteShare(share.ShareID + 1000);
            return deleted + "|" + unknown + "|" + Load(db => db.Shares.Any(x => x.ShareID == share.ShareID));
        }

        /// <summary>
        /// SaveGroup of a new group with a patient and a user, then GetGroup of it.
        /// </summary>
        public static string SaveGroup()
        {
            User user = AddUser("g" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteadmin");
            Site site = AddSite("Clinic");
            Patient patient = AddPatient(site, "G-1", user);
            var ws = Service(user);
            // Each member is named as a type prefix, an underscore and an id, so one list carries
            // both patients and users.
            bool saved = ws.SaveGroup(new SecondOpinion.ws.utility.SaveGroupRequest
            {
                GroupName = "Cardiology team",
                GroupSiteId = site.SiteID,
                SelectedGroups = new[] { "Patient_" + patient.PatientID, "User_" + user.UserID }
            });
            // Single needs exactly one group with this name in the host's data.
            int groupId = Load(db => db.Groups.Single(g => g.Name == "Cardiology team").GroupID);
            var r = ws.GetGroup(new SecondOpinion.ws.utility.GetGroupRequest { GroupId = groupId });
            return saved + "|" + string.Join(",", r.Patient_Ids.Select(id => id == patient.PatientID ? "patient" : "?"))
                + "|" + string.Join(",", r.User_Ids.Select(id => id == user.UserID ? "user" : "?")) + "|" + (r.DefaultSite == site.SiteID);
        }

        /// <summary>
        /// schedulerSetAppointmentStatus of a stored appointment and of an unknown one.
        /// </summary>
        public static string AppointmentStatus()
        {
            User user = AddUser("c" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            var appointment = Add<ScheduleAppointment>((a, db) =>
            {
                a.Title = "Follow-up";
                a.User = db.Users.Single(u => u.UserID == user.UserID);
                a.Date = a.TimeStart = DateTime.Today.AddDays(1).AddHours(9);
                a.TimeEnd = a.TimeStart.AddHours(1);
                a.LastNotificationSent = DateTime.Now;
            });
            var ws = Service(user);
            // Expected "True|False|green": the known appointment takes green, and the unknown id
            // answers false without its red reaching the stored row.
            bool set = ws.schedulerSetAppointmentStatus(new SecondOpinion.ws.utility.schedulerSetAppointmentStatusRequestClass { AppointmentId = appointment.ScheduleAppointmentID, StatusColor = "green" });
            bool unknown = ws.schedulerSetAppointmentStatus(new SecondOpinion.ws.utility.schedulerSetAppointmentStatusRequestClass { AppointmentId = appointment.ScheduleAppointmentID + 1000, StatusColor = "red" });
            return set + "|" + unknown + "|" + Load(db => db.ScheduleAppointments.Single(x => x.ScheduleAppointmentID == appointment.ScheduleAppointmentID).StatusColor);
        }

        /// <summary>
        /// schedulerCreateAppointment by a site user for a specialist who has no availability.
        /// </summary>
        public static string AppointmentOutsideAvailability()
        {
            User specialist = AddUser("p" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            User user = AddUser("b" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            DateTime start = DateTime.Today.AddDays(1).AddHours(9);
            var r = Service(user).schedulerCreateAppointment(new SecondOpinion.ws.utility.CreateAppointmentRequest
            {
                editAppointmentId = -1, date = start, timeStart = start, timeEnd = start.AddHours(1), IANA = "America/Toronto",
                title = "Visit", userId = specialist.UserID, patientId = -1, referralId = -1, siteId = -1, GroupIds = new List<int>()
            });
            // A count of 0 for the specialist shows the refused request stored nothing.
            return r.error + "|" + r.msg + "|" + Load(db => db.ScheduleAppointments.Count(a => a.User.UserID == specialist.UserID));
        }

        // The status documenthandler.ashx answers the signed-in user with for the query.
        static string HandlerStatus(User user, string query)
        {
            // SimpleWorkerRequest lets the handler run in-process without a web server; the
            // response body goes to a discarded StringWriter.
            var ctx = new System.Web.HttpContext(new System.Web.Hosting.SimpleWorkerRequest("documenthandler.ashx", query, new System.IO.StringWriter()));
            // An in-process session with a fresh id and a 20-minute timeout is attached, so
            // Session can carry the user id set next.
            System.Web.SessionState.SessionStateUtility.AddHttpSessionStateToContext(ctx, new System.Web.SessionState.HttpSessionStateContainer("s" + Guid.NewGuid().ToString("N"), new System.Web.SessionState.SessionStateItemCollection(), new System.Web.HttpStaticObjectsCollection(), 20, true, System.Web.HttpCookieMode.UseCookies, System.Web.SessionState.SessionStateMode.InProc, false));
            ctx.Session["UserID"] = user.UserID;
            ctx.ApplicationInstance = new System.Web.HttpApplication();
            // HttpContext.Current is set before ProcessRequest so code reaching the ambient
            // context sees this request; each call replaces it.
            System.Web.HttpContext.Current = ctx;
            new MiteRen.documenthandler().ProcessRequest(ctx);
            return ctx.Response.StatusCode.ToString();
        }

        /// <summary>
        /// A user's private community file (an empty file on disk) and a patient document that is a
        /// shortcut to it; documenthandler.ashx asked for the file by its owner and by another user,
        /// then for the shortcut by that other user and by staff of the patient's site.
        /// </summary>
        public static string CommunityFileDownload()
        {
            string t = Tag();
            User owner = AddUser("o" + t, "siteuser"), other = AddUser("n" + t, "siteuser");
            Site site = AddSite("Shortcut clinic");
            User staff = AddSiteStaff(site);
            Patient patient = AddPatient(site, "CF-" + t, staff);
            CommunityFile file = Add<CommunityFile>((f, db) =>
            {
                f.Name = f.Description = "leaflet.txt";
                f.MyOwner = db.Users.Single(u => u.UserID == owner.UserID);
                f.CreatedDt = f.UpdatedDt = DateTime.Now;
            });
            // The empty file goes where GetCommunityFilePathName places the owner's file, with its
            // directory created first, so a 200 means the handler found it.
            string path = SecondOpinionBus.Instance.GetCommunityFilePathName(-1, "leaflet.txt", owner.UserID);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, "");
            Document shortcut = Add<Document>((d, db) =>
            {
                d.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID);
                d.Author = db.Users.Single(u => u.UserID == staff.UserID);
                // The type is chosen by a fixed GUID among document types whose parent type is
                // Patient.
                d.DocumentType = db.DocumentTypes.First(x => x.GUID == "b70cfc4f-ed90-44a6-b4b1-aaa90105d9ad" && x.ParentIDType == "Patient");
                d.CommFile = db.CommunityFiles.Single(c => c.CommunityFileID == file.CommunityFileID);
                d.FileName = d.Description = "leaflet.txt";
                d.CreatedDt = d.UpdatedDt = d.DraftDtTm = DateTime.Now;
            });
            // Expected "200|403|403|200": the owner gets the file by cfid. The other user is
            // refused both by cfid and through the shortcut by did, and the site's staff get it
            // through the shortcut.
            return HandlerStatus(owner, "cfid=" + file.CommunityFileID) + "|" + HandlerStatus(other, "cfid=" + file.CommunityFileID)
                + "|" + HandlerStatus(other, "did=" + shortcut.DocumentID) + "|" + HandlerStatus(staff, "did=" + shortcut.DocumentID);
        }

        /// <summary>
        /// SetCommunityForm taking a clinic's community form out, by the clinic's staff or by staff
        /// of another clinic; returns the answer and whether the form is still stored.
        /// </summary>
        public static string RemoveCommunityForm(string by)
        {
            Site site = AddSite("Forms clinic");
            // For "staff" the user works at the form's clinic; any other value places them at a
            // newly added clinic.
            User user = AddSiteStaff(by == "staff" ? site : AddSite("Other clinic"));
            CommunityForm form = Add<CommunityForm>((f, db) =>
            {
                f.Site = db.Sites.Single(x => x.SiteID == site.SiteID);
                f.DocumentTypeGUID = Guid.NewGuid().ToString();
                f.CreatedDt = f.UpdatedDt = DateTime.Now;
            });
            var r = Service(user).SetCommunityForm(new SecondOpinion.ws.utility.SetCommunityFormClassRequest
            {
                CommFormID = form.CommunityFormID, SiteID = site.SiteID, DocumentTypeGUID = form.DocumentTypeGUID, Include = false, Propagate = false
            });
            // Expected "True|False" for the clinic's staff (form deleted) and "False|True" for
            // another clinic's staff (form kept).
            return r.IsSuccess + "|" + Load(db => db.CommunityForms.Any(x => x.CommunityFormID == form.CommunityFormID));
        }
    }

    /// <summary>
    /// IClassFixture builds one host with this name per test class and shares it across all of that
    /// class's tests.
    /// </summary>
    public class SharingHost : WsHost { public SharingHost() : base("so_test_ws_sharing") { } }

    public class SharingTests : IClassFixture<SharingHost>
    {
        readonly SharingHost _Site;
        public SharingTests(SharingHost site) { _Site = site; }

        [Fact]
        public void ShareActiveFlagToggles()
        {
            Assert.Equal("False|False|True", _Site.Run("ToggleShare"));
        }

        [Theory]
        [InlineData("site", "North")]
        [InlineData("patient", "FirstH- LastH-")]
        public void ShareItemMatchingTheTextOutsideThePatientsNamesIsKeptForItsSpecialty(string shared, string expected)
        {
            Assert.Equal(expected, _Site.Run("ShareByTextAndSpecialty", shared));
        }

        [Fact]
        public void ShareReferralCreatedOnTheEndDayIsListed()
        {
            Assert.Equal("day", _Site.Run("ShareReferralsUpToEndDay"));
        }

        [Fact]
        public void DeleteShareRemovesOnlyAStoredShare()
        {
            Assert.Equal("True|False|False", _Site.Run("DeleteShare"));
        }

        [Fact]
        public void SavedGroupHoldsItsPatientsAndUsers()
        {
            Assert.Equal("True|patient|user|True", _Site.Run("SaveGroup"));
        }

        [Fact]
        public void AppointmentStatusIsStoredForAKnownAppointment()
        {
            Assert.Equal("True|False|green", _Site.Run("AppointmentStatus"));
        }

        [Fact]
        public void AppointmentOutsideTheSpecialistsAvailabilityIsRefused()
        {
            Assert.Equal("True|Appointment is not within the specialists availability.|0", _Site.Run("AppointmentOutsideAvailability"));
        }

        [Fact]
        public void CommunityFileIsServedToItsOwnerAndItsShortcutToThePatientsStaffOnly()
        {
            Assert.Equal("200|403|403|200", _Site.Run("CommunityFileDownload"));
        }

        [Fact]
        public void ClinicStaffTakesACommunityFormOut()
        {
            Assert.Equal("True|False", _Site.Run("RemoveCommunityForm", "staff"));
        }

        [Fact]
        public void OtherClinicsUserCannotTakeTheCommunityFormOut()
        {
            Assert.Equal("False|True", _Site.Run("RemoveCommunityForm", "other"));
        }
    }
}
