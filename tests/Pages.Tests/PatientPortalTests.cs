/*
 * Runs patient portal pages and web services as a signed-in account. Most scenarios first tie a
 * patient row to a user through PatientUser, each in its own saved unit of work, and then build
 * the request context for that user before calling the page or service. AddVital and AddFile each
 * save one row in their own unit of work, so the rows exist before any service reads them. Results
 * are joined into delimited strings that the facts of the class compare. The fixture's host gets
 * an extra setting line with a title, which the home page test expects to see in the navigation
 * bar.
 */
using System;
using System.Linq;
using System.Web.UI.HtmlControls;
using SecondOpinion;
using SecondOpinion.bStrap.patientPortal;
using SecondOpinion.bStrap.patientPortal.ws;
using Xunit;

namespace Pages.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// A patient with a portal account of the given role opens the portal home; returns the
        /// name and user name it shows, or the HTTP status it refuses with.
        /// </summary>
        public static string PortalHome(string role)
        {
            // The role goes into the site name, user name and record number, so the two runs of
            // this scenario in one fixture do not add the same names twice.
            Site site = AddSite("Portal Clinic " + role);
            User user = AddUser("portal" + role, role);
            Patient patient = AddPatient(site, "Rita", "Ray", "PP-" + role);
            using (var uow = new UnitOfWorkScope())
            {
                // Makes the user the patient's portal account. The home page is expected to show
                // this patient only when the account's role is the patient one.
                uow.DbContext.Patients.Single(p => p.PatientID == patient.PatientID).PatientUser = uow.DbContext.Users.Single(u => u.UserID == user.UserID);
                uow.SaveChanges();
            }
            var ctx = Web.Context("bStrap/patientPortal/PatientPortal.aspx", "", null, user);
            var page = Web.Page<PatientPortal>();
            Web.Process(page, ctx);
            // a refused account ends the response with its status
            if (ctx.Response.StatusCode != 200)
                return ctx.Response.StatusCode.ToString();
            // Patient label, user name and navigation title are read from the page's controls. The
            // title should come from the setting the host added.
            return Web.Field<HtmlGenericControl>(page, "lblPatientName").InnerText + ";" + Web.Field<HtmlGenericControl>(page, "lblPatientUsername").InnerText
                + ";" + Web.Field<HtmlAnchor>(page, "SONavbarTitle").InnerText;
        }

        /// <summary>
        /// A staff account, linked to no patient, opens the bStrap2 dashboard; returns the first
        /// name the page hands its script.
        /// </summary>
        public static string Bstrap2DashboardOfStaff()
        {
            User user = AddUser("b2staff", "siteuser");
            var ctx = Web.Context("bStrap2/dashboard.aspx", "", null, user);
            var page = Web.Page<SecondOpinion.bStrap2.dashboard>();
            Web.Process(page, ctx);
            // The page's output is taken from the bytes Web.Sent holds, decoded as UTF-8. The
            // regex picks the hidden first-name input, and an empty value is expected because no
            // patient is linked to this staff account.
            return ctx.Response.StatusCode + ";" + System.Text.RegularExpressions.Regex.Match(System.Text.Encoding.UTF8.GetString(Web.Sent), "id=\"hfUserFirstName\" value=\"[^\"]*\"").Value;
        }

        /// <summary>
        /// The set callback fills only the fields of one kind of reading, before the row is added.
        /// Patient and dates are set for every reading.
        /// </summary>
        static void AddVital(Patient patient, DateTime at, Action<Vital> set)
        {
            using (var uow = new UnitOfWorkScope())
            {
                Vital v = uow.DbContext.Create<Vital>();
                v.Patient = uow.DbContext.Patients.Single(p => p.PatientID == patient.PatientID);
                v.CreatedDt = v.UpdatedDt = at;
                set(v);
                uow.DbContext.Add(v);
                uow.SaveChanges();
            }
        }

        /// <summary>
        /// Vitals of a patient over a week (and a later one of another patient); returns the
        /// portal's latest value of each kind, then the blood pressure reading before and after a date.
        /// </summary>
        public static string PortalVitals()
        {
            Site site = AddSite("Vitals Clinic");
            Patient patient = AddPatient(site, "Val", "Vit", "V-1");
            Patient other = AddPatient(site, "Otto", "Other", "V-2");
            // Readings on the first, third and fifth day of one week: blood pressure and pulse
            // first, then oxygen saturation, then a second blood pressure. The other patient's
            // blood pressure is later still and must not count as this patient's latest.
            AddVital(patient, new DateTime(2024, 3, 1, 8, 0, 0), v => { v.NIBPSYS = 120; v.NIBPDIA = 80; v.NIBPUnits = "mmHg"; v.PULS = 70; v.PULSUnits = "bpm"; });
            AddVital(patient, new DateTime(2024, 3, 3, 8, 0, 0), v => { v.SPO2 = 97; v.SPO2Units = "%"; });
            AddVital(patient, new DateTime(2024, 3, 5, 8, 0, 0), v => { v.NIBPSYS = 130; v.NIBPDIA = 85; v.NIBPUnits = "mmHg"; });
            AddVital(other, new DateTime(2024, 3, 9, 8, 0, 0), v => { v.NIBPSYS = 150; v.NIBPDIA = 95; v.NIBPUnits = "mmHg"; });

            // The portal account is added and linked only after the vitals exist. The service
            // context then runs under this account.
            User user = AddUser("vitals", "patientuser");
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Patients.Single(p => p.PatientID == patient.PatientID).PatientUser = uow.DbContext.Users.Single(u => u.UserID == user.UserID);
                uow.SaveChanges();
            }
            Web.Context("bStrap/patientPortal/ws/VitalsWS.asmx", "", null, user);
            var ws = new VitalsWS();
            var latest = ws.GetEachLatestVitals(new VitalsWS.GetEachLatestVitalsRequestClass { PatientID = patient.PatientID });
            // The latest of each kind, as value and date: the fifth-day blood pressure, the
            // first-day pulse, the third-day oxygen reading, and glucose as No Data because no
            // glucose reading was added.
            string result = string.Join(";", new[] { latest.BP, latest.PR, latest.SPO2, latest.Glucose }.Select(i => i.Value + " " + i.Date));
            // The previous reading before the fifth-day blood pressure is expected to be the
            // first-day one. Stepping forward from the first day is expected to give the fifth-day
            // one, in each case with its date as NewEndDate.
            var before = ws.GetWeeklySet(new VitalsWS.GetPreviousWeeklySetRequestClass { PatientID = patient.PatientID, LastUsedDate = "03/05/2024", VitalsSection = "Blood Pressure", IsForPrevious = true });
            var after = ws.GetWeeklySet(new VitalsWS.GetPreviousWeeklySetRequestClass { PatientID = patient.PatientID, LastUsedDate = "03/01/2024", VitalsSection = "Blood Pressure", IsForPrevious = false });
            return result + "|" + before.NewEndDate + " " + before.VitalInfo.Value + "|" + after.NewEndDate + " " + after.VitalInfo.Value;
        }

        /// <summary>
        /// A null site or owner leaves that link empty. The description is used as the name too,
        /// and propagate is set as given.
        /// </summary>
        static void AddFile(string description, Site site, User owner, bool propagate)
        {
            using (var uow = new UnitOfWorkScope())
            {
                CommunityFile f = uow.DbContext.Create<CommunityFile>();
                f.Name = f.Description = description;
                f.propagate = propagate;
                f.Site = site == null ? null : uow.DbContext.Sites.Single(s => s.SiteID == site.SiteID);
                f.MyOwner = owner == null ? null : uow.DbContext.Users.Single(u => u.UserID == owner.UserID);
                f.CreatedDt = f.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(f);
                uow.SaveChanges();
            }
        }

        /// <summary>
        /// Files of the patient's clinic, of its region (passed down or not), of another clinic and
        /// of users; returns the portal's message list of the patient's account.
        /// </summary>
        public static string PortalMessages()
        {
            Site region = AddSite("Region R");
            Site clinic = AddSite("Clinic C");
            Site elsewhere = AddSite("Clinic O");
            using (var uow = new UnitOfWorkScope())
            {
                // The clinic gets the region as its parent site, so the region's files can reach
                // the clinic's patients.
                uow.DbContext.Sites.Single(s => s.SiteID == clinic.SiteID).ParentSite = uow.DbContext.Sites.Single(s => s.SiteID == region.SiteID);
                uow.SaveChanges();
            }
            User user = AddUser("messages", "patientuser");
            User nurse = AddUser("messagesnurse", "siteuser");
            Patient patient = AddPatient(clinic, "Mia", "Mess", "M-1");
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Patients.Single(p => p.PatientID == patient.PatientID).PatientUser = uow.DbContext.Users.Single(u => u.UserID == user.UserID);
                uow.SaveChanges();
            }
            // Six files: the region's passed-down one and its unpassed one, the clinic's, another
            // clinic's, one owned by the portal account and one owned by a nurse.
            AddFile("Regional leaflet", region, null, true);
            AddFile("Regional memo", region, null, false);
            AddFile("Clinic hours", clinic, null, false);
            AddFile("Other hours", elsewhere, null, false);
            AddFile("My notes", null, user, false);
            AddFile("Nurse notes", null, nurse, false);

            Web.Context("bStrap/patientPortal/ws/MessageManagementWS.asmx", "", null, user);
            // The current user id sent is the signed-in account's own id here.
            var files = new MessageManagementWS().GetAllCommunityFiles(new MessageManagementWS.GetAllCommunityFilesRequestClass { CurrentUserID = user.UserID });
            // The expected list is the account's own file, shown under the site name My and
            // deletable, then the clinic's file, then the region file that is passed down. The
            // unpassed region file, the other clinic's file and the nurse's file are left out.
            return string.Join("|", files.Select(f => f.SiteName + ";" + f.Description + ";" + f.CanDelete));
        }

        /// <summary>
        /// A portal account and another user with a site, each with a private file; the portal
        /// account's message list asked with the other user's id as the current user.
        /// </summary>
        public static string PortalMessagesOfAnotherUserId()
        {
            Site clinic = AddSite("Clinic PA");
            Site otherSite = AddSite("Clinic PB");
            User user = AddUser("pamessages", "patientuser");
            User other = AddUser("paother", "siteuser");
            Patient patient = AddPatient(clinic, "Pia", "Part", "PA-1");
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Patients.Single(p => p.PatientID == patient.PatientID).PatientUser = uow.DbContext.Users.Single(u => u.UserID == user.UserID);
                // The other user is given a site, so a list worked out for that user could bring
                // in a site too.
                uow.DbContext.Users.Single(u => u.UserID == other.UserID).Sites.Add(uow.DbContext.Sites.Single(s => s.SiteID == otherSite.SiteID));
                uow.SaveChanges();
            }
            AddFile("Pia notes", null, user, false);
            AddFile("Other notes", null, other, false);

            Web.Context("bStrap/patientPortal/ws/MessageManagementWS.asmx", "", null, user);
            // The request names the other user as the current user while the context is signed in
            // as the portal account. The expectation still lists only the portal account's own
            // file.
            var files = new MessageManagementWS().GetAllCommunityFiles(new MessageManagementWS.GetAllCommunityFilesRequestClass { CurrentUserID = other.UserID });
            return string.Join("|", files.Select(f => f.SiteName + ";" + f.Description));
        }

        /// <summary>
        /// A user's private community file; the access log page of it opened by someone signed
        /// out, by another user and by the owner; returns what each is shown.
        /// </summary>
        public static string AccessLogOfCommunityFile()
        {
            User owner = AddUser("alowner", "siteuser");
            User other = AddUser("alother", "siteuser");
            // The file has an owner and no site, so it is private to that owner.
            AddFile("Access leaflet", null, owner, false);
            int fileId;
            using (var uow = new UnitOfWorkScope())
                fileId = uow.DbContext.CommunityFiles.Single(f => f.Description == "Access leaflet").CommunityFileID;
            // The log page is opened three times for the same file: signed out (null user), by
            // another user and by the owner. Any page text without the file line is returned as it
            // stands, and Access denied is expected for the first two.
            return string.Join("|", new[] { null, other, owner }.Select(u =>
            {
                var ctx = Web.Context("reports/AccessLog.aspx", "id=" + fileId + "&idType=CommunityFile", null, u);
                var page = Web.Page<SecondOpinion.reports.AccessLog>();
                Web.Process(page, ctx);
                string shown = Web.Field<HtmlGenericControl>(page, "docInfo").InnerHtml;
                return shown.Contains("Community File: Access leaflet") ? "shown" : shown;
            }));
        }

        /// <summary>
        /// A portal account changes its password on the account page, first with a wrong current
        /// password, then with the right one; returns both answers and whether the new one is stored.
        /// </summary>
        public static string PortalPassword()
        {
            User user = AddUser("pwpatient", "patientuser");
            // Both password calls run under this one context.
            Web.Context("bStrap2/ws/account.asmx", "", "", user);
            var ws = new SecondOpinion.bStrap2.ws.accountWS();
            // The same new password is tried first with a wrong current password and then with the
            // one the account was created with. Only the second call is expected to succeed.
            var wrong = ws.UpdatePassword(new SecondOpinion.bStrap2.ws.accountWS.UpdatePasswordRequestClass { CurrentPassword = "Wrong#123", NewPassword = "N3w#Passw0rd!x" });
            var right = ws.UpdatePassword(new SecondOpinion.bStrap2.ws.accountWS.UpdatePasswordRequestClass { CurrentPassword = "Secret#123", NewPassword = "N3w#Passw0rd!x" });
            using (var uow = new UnitOfWorkScope())
            {
                User stored = uow.DbContext.Users.Single(u => u.UserID == user.UserID);
                // The check hashes the new password with the stored salt and compares it with the
                // stored hash, so it holds only if the second call saved it.
                return wrong.IsSuccess + ";" + wrong.Message + "|" + right.IsSuccess + ";" + right.Message + "|"
                    + (stored.Password == LanraZo.Util.Util.CreateHashedPassword(stored.PasswordSalt, "N3w#Passw0rd!x"));
            }
        }
    }

    /// <summary>
    /// Passes the scenario group's name string and an app setting line for the portal title.
    /// </summary>
    public class PatientPortalHost : SiteHost { public PatientPortalHost() : base("so_test_pages_portal", "<add key=\"SOETitle\" value=\"Portal Title\" />") { } }

    public class PatientPortalTests : IClassFixture<PatientPortalHost>
    {
        readonly PatientPortalHost _Site;
        public PatientPortalTests(PatientPortalHost site) { _Site = site; }

        [Fact]
        public void HomeShowsThePatientOfTheSignedInAccount()
        {
            // Patient label with record number, account user name and the configured title.
            Assert.Equal("Ray, Rita (PP-patientuser);portalpatientuser;Portal Title", _Site.Run("PortalHome", "patientuser"));
        }

        [Fact]
        public void HomeRefusesAnAccountThatIsNoPatientUser()
        {
            // An account of the staff role is refused with 403.
            Assert.Equal("403", _Site.Run("PortalHome", "siteuser"));
        }

        [Fact]
        public void Bstrap2DashboardOpensForAnAccountWithNoPatient()
        {
            // Status 200 with an empty first name in the hidden field.
            Assert.Equal("200;id=\"hfUserFirstName\" value=\"\"", _Site.Run("Bstrap2DashboardOfStaff"));
        }

        [Fact]
        public void VitalsShowTheLatestOfEachKindAndStepThroughReadings()
        {
            // Latest value and date of each kind, then the readings found stepping back and
            // stepping forward.
            Assert.Equal("130/85 mmHg 03/05/2024;70 bpm 03/01/2024;97 % 03/03/2024;No Data "
                + "|03/01/2024 120/80 mmHg|03/05/2024 130/85 mmHg", _Site.Run("PortalVitals"));
        }

        [Fact]
        public void AccountPasswordChangeNeedsTheCurrentPassword()
        {
            // Message of the refused attempt, an empty message on success, and the stored hash
            // that matches the new password.
            Assert.Equal("False;Your current password is incorrect. Please try again.|True;|True", _Site.Run("PortalPassword"));
        }

        [Fact]
        public void MessagesListOwnFilesThenClinicAndPassedDownRegionFiles()
        {
            // Own file first, then the clinic's, then the passed-down region file.
            Assert.Equal("My;My notes;True|Clinic C;Clinic hours;False|Region R;Regional leaflet;False", _Site.Run("PortalMessages"));
        }

        [Fact]
        public void MessagesListTheSignedInAccountsFilesWhateverUserIdIsSent()
        {
            // Only the signed-in account's file, even though another user's id was sent.
            Assert.Equal("My;Pia notes", _Site.Run("PortalMessagesOfAnotherUserId"));
        }

        [Fact]
        public void CommunityFileAccessLogIsShownToTheFilesOwnerOnly()
        {
            // Denied when signed out and to another user, shown to the owner.
            Assert.Equal("Access denied|Access denied|shown", _Site.Run("AccessLogOfCommunityFile"));
        }
    }
}
