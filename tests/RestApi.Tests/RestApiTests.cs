/*
 * Integration tests drive the site's Web API routes through an in-memory HttpServer against a
 * MySQL database that is rebuilt from the model. RestDatabase is an xUnit class fixture, so it is
 * built once for RestApiTests and shared by every test in it. It drops and reinitializes the
 * database, seeds one site, one administrator and two application rows, then wraps the site's own
 * route registration in an HttpClient. Tests get tokens through the sign-in endpoints, post JSON
 * with Send, and check the stored rows through short Db queries. Because the database is shared,
 * each test uses its own VisibleIDs and serial numbers so rows from other tests cannot collide
 * with them.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using LanraZo.Util;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SecondOpinion;
using Xunit;

namespace RestApi.Tests
{
    /// <summary>
    /// The REST API as the site serves it: an in-memory HttpServer over the site's own route
    /// registration (WebApiConfig.Register), on so_test_rest created from the model, with a site,
    /// a clinician of that site and an application registered twice under one name with two keys.
    /// </summary>
    public class RestDatabase
    {
        /// <summary>
        /// The helpers sign in with these values, and UserName is also the key every direct lookup
        /// of the seeded user goes by.
        /// </summary>
        public const string UserName = "drsmith";
        public const string Password = "Rest#Pass1";
        public const string AppName = "ClinicApp";
        public const string AppKey = "clinic-app-key";
        /// <summary>
        /// Both keys are stored under AppName, so a user token signed with either application's key
        /// can be checked.
        /// </summary>
        public const string SecondAppKey = "clinic-app-key-2";

        /// <summary>
        /// Requests go to the in-memory server with no socket, and BaseAddress lets the tests use
        /// relative paths such as api/v4/Auth.
        /// </summary>
        public readonly HttpClient Client;

        public RestDatabase()
        {
            // Recreate and Seed run before the server is configured, so the very first request
            // already finds the seeded rows.
            Recreate(ConfigurationManager.ConnectionStrings["DbContext"].ConnectionString);
            Seed();
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            // With error details always included, a failing response body carries the exception
            // text that assertion messages show.
            config.IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always;
            Client = new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/") };
        }

        /// <summary>
        /// Connects to the server with no database selected, drops the test database if it exists,
        /// then has Entity Framework rebuild the schema from the model.
        /// </summary>
        static void Recreate(string connectionString)
        {
            var builder = new MySqlConnectionStringBuilder(connectionString);
            var database = builder.Database;
            // Clearing the database name lets the connection open even when the test database does
            // not exist yet.
            builder.Database = "";
            using (var conn = new MySqlConnection(builder.ConnectionString))
            {
                conn.Open();
                // MySql.Data 6.9.12 fails on the warning of DROP DATABASE IF EXISTS, so it asks first.
                var exists = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @db", conn);
                // The existence check can use a parameter, but the DROP cannot take an identifier
                // as a parameter, so the name is quoted with backticks there instead.
                exists.Parameters.AddWithValue("@db", database);
                if (Convert.ToInt32(exists.ExecuteScalar()) > 0)
                    new MySqlCommand("DROP DATABASE `" + database + "`", conn).ExecuteNonQuery();
            }
            // Initialize(true) runs the initializer even if it already ran in this process, so the
            // schema is recreated after the drop.
            using (var db = new SecondOpinionDbContext())
                db.Database.Initialize(true);
        }

        /// <summary>
        /// A site, its super site administrator (password Password) and the application ClinicApp.
        /// </summary>
        static void Seed()
        {
            // Everything is saved together, in one unit of work.
            using (var uow = new UnitOfWorkScope())
            {
                var db = uow.DbContext;
                var now = DateTime.Now;
                // The site is created first so the user's Sites list and DefaultSite can point to
                // it.
                var site = new Site { Name = "Clinic", Password = "x", UseGlobalZoomCredentials = true, CreatedDt = now, UpdatedDt = now };
                db.Add(site);
                var user = new User { UserName = UserName, FirstName = "Ann", LastName = "Smith", Email = "ann@clinic.test", Roles = "supersiteadmin", Status = "Active", ViewAttr = true, CreatedDt = now, UpdatedDt = now };
                // Only a salted hash is stored, so the sign-in tests must send the plain Password
                // constant for the site to hash and match.
                user.PasswordSalt = Util.CreatePasswordSalt();
                user.Password = Util.CreateHashedPassword(user.PasswordSalt, Password);
                user.Sites.Add(site);
                user.DefaultSite = site;
                db.Add(user);
                // The two application rows share AppName and DeveloperName and differ only in
                // their key.
                db.Add(new RstAppDeveloper { AppName = AppName, DeveloperName = "Clinic", AppDeveloperKey = AppKey, CreatedDt = now, UpdatedDt = now });
                db.Add(new RstAppDeveloper { AppName = AppName, DeveloperName = "Clinic", AppDeveloperKey = SecondAppKey, CreatedDt = now, UpdatedDt = now });
                uow.SaveChanges();
            }
        }
    }

    /// <summary>
    /// xUnit makes a new instance for each test but passes the same RestDatabase, so the client and
    /// the database persist across tests.
    /// </summary>
    public class RestApiTests : IClassFixture<RestDatabase>
    {
        readonly HttpClient _Client;

        public RestApiTests(RestDatabase db)
        {
            _Client = db.Client;
        }

        /// <summary>
        /// Serializes body as JSON only when one is given, and blocks on Result so every test runs
        /// synchronously.
        /// </summary>
        HttpResponseMessage Send(HttpMethod method, string url, object body = null, string authorization = null)
        {
            var request = new HttpRequestMessage(method, url);
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            // TryAddWithoutValidation passes a value such as "Basic other" through unchanged
            // instead of having header parsing reject it.
            if (authorization != null)
                request.Headers.TryAddWithoutValidation("Authorization", authorization);
            return _Client.SendAsync(request).Result;
        }

        /// <summary>
        /// Reads the whole body and parses it, so a body that is not JSON throws here.
        /// </summary>
        static JToken Json(HttpResponseMessage response)
        {
            return JToken.Parse(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Signs in through the v4 device endpoint with a fixed DeviceId and asserts OK, so a
        /// failed sign-in fails the calling test at this point.
        /// </summary>
        string AuthToken()
        {
            var response = Send(HttpMethod.Post, "api/v4/Auth", new { Username = RestDatabase.UserName, Password = RestDatabase.Password, DeviceId = "tablet-1", AppDeveloperKey = RestDatabase.AppKey });
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return (string)Json(response)["AuthToken"];
        }

        /// <summary>
        /// The key defaults to the first application, and callers pass SecondAppKey to get a token
        /// signed for the other row.
        /// </summary>
        string UserJWT(string appKey = RestDatabase.AppKey)
        {
            var response = Send(HttpMethod.Post, "api/v10/UserJWTAuth", new { Username = RestDatabase.UserName, Password = RestDatabase.Password, AppDeveloperKey = appKey });
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return (string)Json(response)["JWTToken"];
        }

        /// <summary>
        /// Each call opens its own UnitOfWorkScope, so the query reads what the requests have
        /// stored, apart from any earlier scope.
        /// </summary>
        static T Db<T>(Func<ISecondOpinionDbContext, T> query)
        {
            using (var uow = new UnitOfWorkScope())
                return query(uow.DbContext);
        }

        [Fact]
        public void DeviceTokenSignInGivesATokenThatSignsInLater()
        {
            // The v3 sign-in takes no DeviceId, unlike v4.
            var v3 = Send(HttpMethod.Post, "api/v3/Auth", new { Username = RestDatabase.UserName, Password = RestDatabase.Password, AppDeveloperKey = RestDatabase.AppKey });
            Assert.Equal(HttpStatusCode.OK, v3.StatusCode);
            Assert.False(string.IsNullOrEmpty((string)Json(v3)["AuthToken"]));

            string token = AuthToken();
            // The v4 GET looks the token up from the query string and answers with the same token
            // and its user.
            var get = Json(Send(HttpMethod.Get, "api/v4/Auth?AuthToken=" + token));
            Assert.Equal(token, (string)get["AuthToken"]);
            Assert.Equal(Db(db => db.Users.Single(u => u.UserName == RestDatabase.UserName).UserID), (int)get["UserID"]);
            Assert.False((bool)get["IsPatient"]);
            // The class shares one database, so this exact count holds only while no other test
            // leaves a SignIn audit with this source.
            Assert.Equal(1, Db(db => db.Audits.Count(a => a.Action == "SignIn" && a.Source == "RESTApiV3")));
        }

        [Fact]
        public void DeviceTokenSignInRefusesAWrongPasswordOrToken()
        {
            // A DeviceId different from the one AuthToken uses keeps this failed attempt apart
            // from the successful sign-ins.
            var wrong = Send(HttpMethod.Post, "api/v4/Auth", new { Username = RestDatabase.UserName, Password = "nope", DeviceId = "tablet-2", AppDeveloperKey = RestDatabase.AppKey });
            Assert.Equal(HttpStatusCode.Unauthorized, wrong.StatusCode);
            // A refused sign-in still returns a JSON body, with a null AuthToken.
            Assert.Null((string)Json(wrong)["AuthToken"]);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Get, "api/v4/Auth?AuthToken=unknown").StatusCode);
        }

        [Fact]
        public void JwtSignInSignsSystemAndUserTokensWithTheApplicationKey()
        {
            // For the system token, APIKey carries the application name and APISecret carries its
            // key.
            var system = Send(HttpMethod.Post, "api/v9/JWTAuth", new { APIKey = RestDatabase.AppName, APISecret = RestDatabase.AppKey });
            Assert.Equal(HttpStatusCode.OK, system.StatusCode);
            string systemToken = (string)Json(system)["JWTToken"];
            // A JWT has three dot-separated parts, the header, the payload and the signature, so
            // three pieces means the response is token-shaped.
            Assert.Equal(3, systemToken.Split('.').Length);
            // A wrong secret is answered with BadRequest, not Unauthorized.
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Post, "api/v9/JWTAuth", new { APIKey = RestDatabase.AppName, APISecret = "guess" }).StatusCode);

            string userToken = UserJWT();
            var sites = Send(HttpMethod.Get, "api/v10/Sites?UserJWTToken=" + userToken);
            Assert.Equal(HttpStatusCode.OK, sites.StatusCode);
            Assert.Contains("Clinic", Json(sites)["Sites"].Select(s => (string)s["Name"]));
            // A token signed with the key of the second application of that name is accepted too.
            Assert.Equal(HttpStatusCode.OK, Send(HttpMethod.Get, "api/v10/Sites?UserJWTToken=" + UserJWT(RestDatabase.SecondAppKey)).StatusCode);

            // A token whose signature does not match its application's key is refused.
            string forged = userToken.Substring(0, userToken.LastIndexOf('.') + 1) + "AAAA";
            // LastIndexOf('.') + 1 keeps the header and payload with their trailing dot, so only
            // the signature segment differs from the genuine token.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Get, "api/v10/Sites?UserJWTToken=" + forged).StatusCode);
            // The system token names no user.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Get, "api/v10/Sites?UserJWTToken=" + systemToken).StatusCode);
        }

        [Fact]
        public void PatientRegistrationCreatesThePatientAndItsSite()
        {
            // SiteName names a site that does not exist yet, and the stored rows below show it is
            // created as a child of the user's Clinic site.
            var response = Send(HttpMethod.Post, "api/v6/Patients", new { AuthToken = AuthToken(), FirstName = "Jo", LastName = "Reg", Email = "jo@patient.test", Gender = "F", DOB = "1980-02-03", VisibleID = "MRN-601", SiteName = "Satellite" });
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var patient = Json(response)["Patient"];
            Assert.Equal("MRN-601", (string)patient["VisibleID"]);
            // DOB goes in as year-month-day and comes back as month/day/year.
            Assert.Equal("02/03/1980", (string)patient["DOB"]);
            // The names are projected in one query, so the lazy Site and ParentSite navigations
            // are never touched after the scope closes.
            var stored = Db(db => db.Patients.Where(p => p.VisibleID == "MRN-601").Select(p => new { p.FirstName, Site = p.Site.Name, Parent = p.Site.ParentSite.Name }).Single());
            Assert.Equal("Jo", stored.FirstName);
            Assert.Equal("Satellite", stored.Site);
            Assert.Equal("Clinic", stored.Parent);

            // The same VisibleID again in that site is refused with its reason.
            var again = Send(HttpMethod.Post, "api/v6/Patients", new { AuthToken = AuthToken(), FirstName = "Jo", LastName = "Reg", Email = "jo@patient.test", Gender = "F", DOB = "1980-02-03", VisibleID = "MRN-601", SiteName = "Satellite" });
            Assert.Equal(HttpStatusCode.BadRequest, again.StatusCode);
            Assert.Equal("VisibleID is not unique within the site.", (string)Json(again)["Error"]);
            // A registration without DOB is refused.
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Post, "api/v6/Patients", new { AuthToken = AuthToken(), FirstName = "No", LastName = "Dob", Email = "n@patient.test", Gender = "M", SiteName = "Satellite" }).StatusCode);
        }

        [Fact]
        public void PatientLookupsFindTheSitesPatients()
        {
            // AddPatient writes straight to the database, so the lookups here do not depend on the
            // registration endpoint.
            int patientId = AddPatient("MRN-LOOK", "Lookup");

            var byId = Json(Send(HttpMethod.Get, "api/v4/Patients?AuthToken=" + AuthToken() + "&id=" + patientId));
            Assert.Equal("MRN-LOOK", (string)byId.Single()["VisibleID"]);

            // The search's given SQL names the table "Patient"; it finds both patients of the name.
            AddPatient("MRN-TWIN1", "Twinsearch");
            AddPatient("MRN-TWIN2", "Twinsearch");
            // The lowercase search text must still find both "Twinsearch" patients, and the
            // patient named "Lookup" must not appear among the results.
            var found = Send(HttpMethod.Get, "api/v4/Patients?AuthToken=" + AuthToken() + "&id=" + patientId + "&By=Search-twinsearch");
            Assert.Equal(HttpStatusCode.OK, found.StatusCode);
            // Sorting first makes the check independent of the order the search returns rows in.
            Assert.Equal(new[] { "MRN-TWIN1", "MRN-TWIN2" }, Json(found).Select(p => (string)p["VisibleID"]).OrderBy(v => v));

            int siteId = Db(db => db.Sites.Single(s => s.Name == "Clinic").SiteID);
            // The v9 lookup lists a site's patients for a user JWT.
            var v9 = Send(HttpMethod.Get, "api/v9/Patients?UserJWTToken=" + UserJWT() + "&SiteId=" + siteId);
            Assert.Equal(HttpStatusCode.OK, v9.StatusCode);
            Assert.Contains("MRN-LOOK", Json(v9)["Patients"].Select(p => (string)p["VisibleID"]));
            // A malformed token gives Unauthorized rather than an error status.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Get, "api/v9/Patients?UserJWTToken=x.y.z").StatusCode);
        }

        [Fact]
        public void DeviceAssignmentGivesTheDeviceToThePatientAndReleasesIt()
        {
            int patientId = AddPatient("MRN-DEV", "Device");
            string jwt = UserJWT();

            // No device with this serial is seeded, so this first post has to create the device
            // row that the query further down finds.
            var assigned = Send(HttpMethod.Post, "api/v10/Device", new { UserJWTToken = jwt, PatientId = patientId, SerialNumber = "BP-1001" });
            Assert.Equal(HttpStatusCode.OK, assigned.StatusCode);
            Assert.Equal(patientId, (int)Json(assigned)["PatientID"]);
            // The GET passes an empty SystemJWTToken alongside the user token.
            var found = Json(Send(HttpMethod.Get, "api/v10/Device?SerialNumber=BP-1001&UserJWTToken=" + jwt + "&SystemJWTToken="));
            Assert.Equal(patientId, (int)found["PatientID"]);

            // PatientId 0 asks for the device to be released from its patient.
            var released = Send(HttpMethod.Post, "api/v10/Device", new { UserJWTToken = jwt, PatientId = 0, SerialNumber = "BP-1001" });
            Assert.Equal(HttpStatusCode.OK, released.StatusCode);
            // A RemovedDt later than year 1800 tells a set removal time apart from the default
            // DateTime, whose year is 1.
            Assert.True(Db(db => db.VitalDevices.Single(d => d.SerialNumber == "BP-1001").RemovedDt.Year > 1800));
            // A device that is already released cannot be released again.
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Post, "api/v10/Device", new { UserJWTToken = jwt, PatientId = 0, SerialNumber = "BP-1001" }).StatusCode);
        }

        [Fact]
        public void ZoomWebhookUpdatesTheMeeting()
        {
            // The meeting starts with Status false, so the STARTED notice must be the thing that
            // sets it.
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Add(new VMeeting { id = "987654321", DateTime = DateTime.Now, Status = false });
                uow.SaveChanges();
            }
            var notice = new { id = "987654321", uuid = "u-1", status = "STARTED", host_id = "h-1" };

            // Wrong Basic credentials are refused, and the check that follows confirms the meeting
            // is left unchanged.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "api/ZoomPNotifications", notice, "Basic other").StatusCode);
            Assert.False(Db(db => db.VMeetings.Single(m => m.id == "987654321").Status));

            Assert.Equal(HttpStatusCode.OK, Send(HttpMethod.Post, "api/ZoomPNotifications", notice, "Basic <BASIC_AUTH_CREDENTIALS>").StatusCode);
            Assert.True(Db(db => db.VMeetings.Single(m => m.id == "987654321").Status));
        }

        [Fact]
        public void SOPLogAnswersTheSupportExpiry()
        {
            // A past expiry gives ResponseCode 3, a future one gives 2, and an unknown code gives
            // 1.
            var expired = new DateTime(2020, 6, 30);
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Add(new SOPSiteCodeAsset { SiteCode = "SC-OLD", ExpirationDt = expired, AccountName = "Old Clinic" });
                uow.DbContext.Add(new SOPSiteCodeAsset { SiteCode = "SC-NEW", ExpirationDt = DateTime.Now.AddYears(1), AccountName = "New Clinic" });
                uow.SaveChanges();
            }

            var old = Json(Send(HttpMethod.Post, "api/SOPLog", new { DatagroupID = "SC-OLD", Sites = "SC-OLD:1", CDriveCompID = "PC-1", Version = 7 }));
            Assert.Equal(3, (int)old["ResponseCode"]);
            // The answer also returns the stored expiry and account name.
            Assert.Equal(expired, (DateTime)old["ExpirationDt"]);
            Assert.Equal("Old Clinic", (string)old["AccountName"]);
            Assert.Equal(2, (int)Json(Send(HttpMethod.Post, "api/SOPLog", new { DatagroupID = "SC-NEW", Sites = "SC-NEW:1", CDriveCompID = "PC-2", Version = 7 }))["ResponseCode"]);
            // An unknown site code is recorded as such.
            Assert.Equal(1, (int)Json(Send(HttpMethod.Post, "api/SOPLog", new { DatagroupID = "SC-NONE", Sites = "SC-NONE:1", CDriveCompID = "PC-3", Version = 7 }))["ResponseCode"]);
            // Posting an unknown site code creates an asset row flagged IsUnknown.
            Assert.True(Db(db => db.SOPSiteCodeAssets.Single(a => a.SiteCode == "SC-NONE").IsUnknown));
        }

        [Fact]
        public void SOPLogContactInfoUpdateAnswersTrue()
        {
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Add(new SOPSiteCodeAsset { SiteCode = "SC-CONTACT", ExpirationDt = DateTime.Now.AddYears(1), AccountName = "Contact Clinic" });
                uow.SaveChanges();
            }
            // The contacts travel as a JSON string inside one field of the request.
            string contacts = "[{\"firstname\":\"Ann\",\"lastname\":\"Lee\",\"email\":\"ann@clinic.test\",\"phone\":\"555-0100\"}]";

            var answer = Send(HttpMethod.Post, "api/SOPLogContactInfoUpdated", new { DatagroupID = "SC-CONTACT", Sites = "SC-CONTACT:1", ContactsJSON = contacts });
            // The whole body is a bare JSON boolean.
            Assert.True((bool)Json(answer));
            Assert.True(Db(db => db.SOPSiteCodeAssets.Single(a => a.SiteCode == "SC-CONTACT").IsContactsPending));
        }

        [Fact]
        public void PatientUpdateAddsNoAddress()
        {
            int patientId = AddPatient("MRN-UPD", "Update");

            // A request that carries only PatientID and FirstName updates that one field and must
            // not add an address row.
            var response = Send(HttpMethod.Post, "api/v6/Patients", new { AuthToken = AuthToken(), PatientID = patientId, FirstName = "Jan" });
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("Jan", Db(db => db.Patients.Single(p => p.PatientID == patientId).FirstName));
            Assert.Equal(0, Db(db => db.Patients.Single(p => p.PatientID == patientId).Addresses.Count));
        }

        /// <summary>
        /// Creates a patient at the seeded Clinic site, authored by the seeded user, in its own
        /// scope.
        /// </summary>
        static int AddPatient(string visibleId, string lastName)
        {
            using (var uow = new UnitOfWorkScope())
            {
                var db = uow.DbContext;
                var user = db.Users.Single(u => u.UserName == RestDatabase.UserName);
                var patient = new Patient { FirstName = "Pat", LastName = lastName, VisibleID = visibleId, Email = visibleId + "@patient.test", Gender = "M", DateOfBirth = new DateTime(1970, 1, 1), Site = db.Sites.Single(s => s.Name == "Clinic"), Author = user, CreatedDt = DateTime.Now, UpdatedDt = DateTime.Now };
                db.Add(patient);
                uow.SaveChanges();
                // PatientID is read only after SaveChanges, once the database has assigned it.
                return patient.PatientID;
            }
        }
    }
}
