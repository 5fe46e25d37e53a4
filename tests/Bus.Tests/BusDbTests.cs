/*
 * Tests the bus's licence grace period, audit writing and site and patient access against a real
 * MySQL database. Before any test runs, the BusDatabase fixture drops and recreates that database
 * from the model. The grace-period tests share one LFExtension server-variable row:
 * SetExtensionRow writes it, the bus reads and rewrites it, and StoredStart decrypts it to check
 * what the bus stored. The access tests build their users, sites and patients inside one unit of
 * work, save them, then ask the bus while that scope is still open.
 */
using System;
using System.Configuration;
using System.Linq;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using S3DSEncDec;
using SecondOpinion;
using Xunit;

namespace Bus.Tests
{
    /// <summary>Creates so_test_bus (App.config "DbContext") from the model once for the bus's database jobs.</summary>
    public class BusDatabase
    {
        public BusDatabase()
        {
            // The database name is taken from the connection string and then cleared, so the
            // connection works even when that database does not exist yet.
            var builder = new MySqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["DbContext"].ConnectionString);
            var database = builder.Database;
            builder.Database = "";
            using (var conn = new MySqlConnection(builder.ConnectionString))
            {
                conn.Open();
                // "DROP DATABASE IF EXISTS" of a missing one answers with a warning that this
                // MySql.Data (6.9.12) fails to read, so it is dropped only when it exists.
                var exists = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @db", conn);
                exists.Parameters.AddWithValue("@db", database);
                if (Convert.ToInt32(exists.ExecuteScalar()) > 0)
                    new MySqlCommand("DROP DATABASE `" + database + "`", conn).ExecuteNonQuery();
            }
            // Initialize(true) forces EF to run its initializer now, so the model's tables exist
            // in the newly created database before any test uses them.
            using (var db = new SecondOpinionDbContext())
                db.Database.Initialize(true);
        }
    }

    /// <summary>
    /// xUnit builds one BusDatabase before the first test of this class, so all tests share one
    /// database and none of them resets it.
    /// </summary>
    public class BusDbTests : IClassFixture<BusDatabase>
    {
        /// <summary>
        /// The singleton bus is shared by all tests, so SessionName set in one test stays set for
        /// the others.
        /// </summary>
        readonly ISecondOpinionBus Bus = SecondOpinionBus.Instance;

        /// <summary>
        /// Only the one property the test reads; its name must match the JSON key in the stored
        /// data, or deserializing leaves it at DateTime.MinValue.
        /// </summary>
        class ExtensionInfo { public DateTime InitialExtensionUTCDate { get; set; } }

        // Sets the LFExtension row's data (null: no row) as the licence grace handler stores it.
        static void SetExtensionRow(string data)
        {
            using (var uow = new UnitOfWorkScope())
            {
                // Every LFExtension row is removed first, so at most one remains and the Single
                // call in StoredStart can find it.
                foreach (var row in uow.DbContext.ServerVars.Where(x => x.ServerVarType == "LFExtension").ToList())
                    uow.DbContext.Remove(row);
                if (data != null)
                    uow.DbContext.Add(new ServerVar { ServerVarType = "LFExtension", Data = data });
                uow.SaveChanges();
            }
        }

        static DateTime StoredStart()
        {
            using (var uow = new UnitOfWorkScope())
            {
                var data = uow.DbContext.ServerVars.Single(x => x.ServerVarType == "LFExtension").Data;
                // The stored data is S3DS-encrypted JSON; DecryptData throws if the bus wrote
                // anything S3DS did not produce.
                return JsonConvert.DeserializeObject<ExtensionInfo>(new S3DS().DecryptData(data)).InitialExtensionUTCDate;
            }
        }

        [Fact]
        public void GracePeriodRefusesAMissingOrForeignRowAsTamper()
        {
            SetExtensionRow(null);
            // With no row at all, the grace check is expected to fail rather than start a new
            // period.
            Assert.False(Bus.LicensingHandler.IsWithinGracePeriod(false));
            SetExtensionRow("LICENSE_EXTENSION_DATA_PLACEHOLDER");
            // A row that does not decrypt as an S3DS value is refused the same way as a missing
            // one.
            Assert.False(Bus.LicensingHandler.IsWithinGracePeriod(false));
            // A licence that already passed is not re-evaluated.
            Assert.True(Bus.LicensingHandler.IsWithinGracePeriod(true));
        }

        [Fact]
        public void ResetMarkerStartsSevenDaysFromToday()
        {
            SetExtensionRow(null);
            // The test expects the reset to store a fixed marker start date rather than today's
            // date.
            Bus.LicensingHandler.ResetLFExtension();
            Assert.Equal(new DateTime(2000, 1, 1), StoredStart());

            // The first check after a reset replaces the marker with today's UTC date and passes,
            // so the seven days count from this call.
            Assert.True(Bus.LicensingHandler.IsWithinGracePeriod(false));
            Assert.Equal(DateTime.UtcNow.Date, StoredStart());
        }

        [Fact]
        public void ExpiredGracePeriodIsRefused()
        {
            // The start is set exactly seven days before today's UTC date; the check is expected
            // to fail, so the period has ended by day seven.
            string json = JsonConvert.SerializeObject(new ExtensionInfo { InitialExtensionUTCDate = DateTime.UtcNow.Date.AddDays(-7) });
            SetExtensionRow(new S3DS().EncryptData(json));
            Assert.False(Bus.LicensingHandler.IsWithinGracePeriod(false));
        }

        [Fact]
        public void AuditEntryWritesItsRow()
        {
            // The audit row is expected to keep only the part before the first hyphen:
            // "abc123-def" is stored as "abc123".
            Bus.SessionName = "abc123-def";
            Bus.AuditEntry(new AuditParams
            {
                Action = "ViewDocument", Source = "BusDbTests", CUID = 7, CUUsername = "jdoe", SiteID = 2, SiteName = "Demo Site",
                PatientID = 11, PatientVisibleID = "P11", ObjectType = "Document", ObjectID = 99, ObjectAddtnl = "page 2"
            });

            using (var uow = new UnitOfWorkScope())
            {
                var audit = uow.DbContext.Audits.Single(a => a.Source == "BusDbTests");
                Assert.Equal("abc123", audit.Session);
                Assert.Equal("ViewDocument", audit.Action);
                Assert.Equal("jdoe", audit.CUUsername);
                Assert.Equal(11, audit.PatientID);
                Assert.Equal("P11", audit.PatientVisibleID);
                Assert.Equal(99, audit.ObjectID);
                Assert.Equal("page 2", audit.ObjectAddtnl);
                // Duration gives the absolute difference, so a small clock skew in either
                // direction stays within five minutes.
                Assert.True((DateTime.UtcNow - audit.CreatedDt).Duration() < TimeSpan.FromMinutes(5));
            }
        }

        [Fact]
        public void SiteAccessFollowsRolesTreeSharesAndPatientLink()
        {
            using (var uow = new UnitOfWorkScope())
            {
                var db = uow.DbContext;
                var now = DateTime.Now;
                Func<string, Site, Site> site = (name, parent) =>
                {
                    var s = new Site { Name = name, ParentSite = parent, CreatedDt = now, UpdatedDt = now };
                    db.Add(s);
                    return s;
                };
                Func<string, string, User> user = (name, roles) =>
                {
                    var u = new User { UserName = name, Roles = roles, CreatedDt = now, UpdatedDt = now };
                    db.Add(u);
                    return u;
                };
                // A tree of three levels, A, then A/B, then A/B/C, and an unrelated root D, so
                // each rule can be checked one and two levels down.
                Site a = site("A", null), b = site("A/B", a), c = site("A/B/C", b), d = site("D", null);

                var service = user("service", "serviceadmin");
                var superAdmin = user("super", "supersiteadmin"); superAdmin.Sites.Add(a);
                var member = user("member", "siteuser"); member.Sites.Add(b);
                var shared = user("shared", "siteuser");
                var share = new Share { Name = "share A", Expiration = now.AddDays(1), CreatedDt = now, UpdatedDt = now };
                share.Sites.Add(a);
                db.Add(share);
                shared.Shares.Add(share);
                var patientUser = user("patient", "patientuser");
                db.Add(new Patient { VisibleID = "PC", FirstName = "Pat", LastName = "Ient", Gender = "F", DateOfBirth = new DateTime(1980, 1, 1),
                                     CreatedDt = now, UpdatedDt = now, Site = c, PatientUser = patientUser });
                uow.SaveChanges();

                // A serviceadmin is assigned no site at all, yet reaches D.
                Assert.True(Bus.UserHasAccessToSite(service, d));

                // A supersiteadmin reaches every site below an assigned one.
                Assert.True(Bus.UserHasAccessToSite(superAdmin, c));
                Assert.False(Bus.UserHasAccessToSite(superAdmin, d));

                // Anyone else only the assigned site itself.
                Assert.True(Bus.UserHasAccessToSite(member, b));
                // C is a child of the member's site B, but it is still refused.
                Assert.False(Bus.UserHasAccessToSite(member, c));

                // A share reaches its site and that site's direct children, unless shares are excluded.
                Assert.True(Bus.UserHasAccessToSite(shared, b));
                // C is two levels below the shared site A, so the share does not reach it.
                Assert.False(Bus.UserHasAccessToSite(shared, c));
                // The third argument excludes shares; this user has no other link to A, so access
                // is refused.
                Assert.False(Bus.UserHasAccessToSite(shared, a, true));

                // A patient user reaches the site of the linked patient.
                Assert.True(Bus.UserHasAccessToSite(patientUser, c));
                // B is the parent of the patient's site C and is not reached.
                Assert.False(Bus.UserHasAccessToSite(patientUser, b));
            }
        }

        [Fact]
        public void PatientAccessKeepsThePatientListWhenTheSpecialtyMatches()
        {
            using (var uow = new UnitOfWorkScope())
            {
                var db = uow.DbContext;
                var now = DateTime.Now;
                var site = new Site { Name = "Restricted", CreatedDt = now, UpdatedDt = now };
                db.Add(site);
                // Both restriction flags are set, so access depends on the specialty as well as on
                // the user's patient list.
                var doctorUser = new User { UserName = "restricted", Roles = "siteuser", RestrictedByPatient = true, RestrictedSpecialist = true, CreatedDt = now, UpdatedDt = now };
                doctorUser.Sites.Add(site);
                db.Add(doctorUser);
                var specialty = new Specialty { Name = "Cardiology", CreatedDt = now, UpdatedDt = now };
                specialty.Doctors.Add(new Doctor { User = doctorUser, Site = site, CreatedDt = now, UpdatedDt = now });
                db.Add(specialty);
                Func<string, Patient> patient = visibleID =>
                {
                    var p = new Patient { VisibleID = visibleID, FirstName = "Pat", LastName = visibleID, Gender = "F", DateOfBirth = new DateTime(1980, 1, 1), CreatedDt = now, UpdatedDt = now, Site = site };
                    db.Add(p);
                    // Each patient gets a referral in the doctor's specialty, so the only
                    // difference between the two patients is membership in the user's list.
                    db.Add(new Referral { Patient = p, Specialty = specialty, Author = doctorUser, CreatedDt = now, UpdatedDt = now });
                    return p;
                };
                Patient listed = patient("RL"), unlisted = patient("RU");
                doctorUser.Patients.Add(listed);
                uow.SaveChanges();

                Assert.True(Bus.UserHasAccessToPatient(doctorUser, listed));
                // The specialty matches, but the patient is not on the user's list.
                Assert.False(Bus.UserHasAccessToPatient(doctorUser, unlisted));
            }
        }
    }
}
