using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using LanraZo.Util;
using MySql.Data.MySqlClient;
using SecondOpinion;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("RestApi.Tests.ByName", "RestApi.Tests")]

namespace RestApi.Tests
{
    /// <summary>
    /// Runs the classes in the order of their names, so RestApiTests builds the model in this
    /// domain before the self-call class unloads its site's domain: Mono 6.8 often crashes
    /// (class.c) building it after that unload.
    /// </summary>
    public class ByName : ITestCollectionOrderer
    {
        public System.Collections.Generic.IEnumerable<ITestCollection> OrderTestCollections(System.Collections.Generic.IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
        }
    }

    /// <summary>
    /// A copy of the site started as the README does (scripts/start.sh; run folder run/rest-test,
    /// database so_test_rest_site, which the site's start creates), for the jobs that go through
    /// it: the vitals upload, whose controller adds the readings through the site's own
    /// ws/utility.asmx (the proxy's default address, port 40485 of this machine, so the copy runs
    /// there), and documenthandler.ashx. The REST side runs in its own domain whose configuration
    /// names the site's database.
    /// </summary>
    public class RestSite : IDisposable
    {
        public const string Url = "http://127.0.0.1:40485/";
        const string Database = "so_test_rest_site";
        readonly string _Root;
        readonly AppDomain _Domain;
        public readonly SiteRunner Runner;
        public readonly string Documents;
        public readonly int PatientId, DocumentId;

        public RestSite()
        {
            _Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(_Root, "scripts", "start.sh")))
                _Root = Path.GetDirectoryName(_Root.TrimEnd('/'));
            Documents = Path.Combine(_Root, "run", "rest-test", "data", "documents");
            Script("stop.sh");
            using (var conn = new MySqlConnection("server=127.0.0.1;uid=secondopinion;pwd=secondopinion"))
            {
                conn.Open();
                var exists = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = '" + Database + "'", conn);
                if (Convert.ToInt32(exists.ExecuteScalar()) > 0)
                    new MySqlCommand("DROP DATABASE " + Database, conn).ExecuteNonQuery();
            }
            Script("start.sh");

            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RestSite.config");
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace("database=so_test_rest\"", "database=" + Database + "\""));
            _Domain = AppDomain.CreateDomain("RestSite", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            Runner = (SiteRunner)_Domain.CreateInstanceAndUnwrap(typeof(SiteRunner).Assembly.FullName, typeof(SiteRunner).FullName);
            int[] ids = Runner.Seed("FORA-77", "report.txt", "doc-token-1");
            PatientId = ids[0];
            DocumentId = ids[1];
        }

        public void Dispose()
        {
            AppDomain.Unload(_Domain);
            Script("stop.sh");
        }

        void Script(string name)
        {
            var info = new ProcessStartInfo("bash", Path.Combine(_Root, "scripts", name)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            info.EnvironmentVariables["SO_RUN"] = Path.Combine(_Root, "run", "rest-test");
            info.EnvironmentVariables["SO_PORT"] = "40485";
            info.EnvironmentVariables["SO_DB"] = Database;
            using (var p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new Exception(name + " failed: " + output);
            }
        }
    }

    /// <summary>
    /// Lives in the domain on the site's database.
    /// </summary>
    public class SiteRunner : MarshalByRefObject
    {
        /// <summary>
        /// A service administrator (the account the vitals upload signs in with), a patient with a
        /// registered device and a document, and a sign-in token of the administrator. Returns the
        /// patient's and the document's ids.
        /// </summary>
        public int[] Seed(string serialNumber, string fileName, string token)
        {
            using (var uow = new UnitOfWorkScope())
            {
                var db = uow.DbContext;
                var now = DateTime.Now;
                var site = new Site { Name = "Home Care", Password = "x", UseGlobalZoomCredentials = true, CreatedDt = now, UpdatedDt = now };
                var admin = new User { UserName = "service", FirstName = "Service", LastName = "Account", Email = "service@clinic.test", Roles = "serviceadmin", Status = "Active", CreatedDt = now, UpdatedDt = now };
                admin.PasswordSalt = Util.CreatePasswordSalt();
                admin.Password = Util.CreateHashedPassword(admin.PasswordSalt, "Service#1");
                var patient = new Patient { FirstName = "Val", LastName = "Reading", VisibleID = "MRN-FORA", Gender = "F", DateOfBirth = new DateTime(1950, 5, 5), Site = site, Author = admin, CreatedDt = now, UpdatedDt = now };
                db.Add(site);
                db.Add(admin);
                db.Add(patient);
                db.Add(new VitalDevice { SerialNumber = serialNumber, Model = "TD-3128", Patient = patient, CreatedDt = now });
                var document = new Document { FileName = fileName, Patient = patient, Author = admin, CreatedDt = now, UpdatedDt = now };
                db.Add(document);
                uow.SaveChanges();
                db.Add(new Token { myToken = token, UserId = admin.UserID, CreatedDt = now });
                uow.SaveChanges();
                return new[] { patient.PatientID, document.DocumentID };
            }
        }

        /// <summary>
        /// Posts a gateway upload to the routed controller; returns the status code and the body.
        /// </summary>
        public string PostFora(string body)
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            config.IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always;
            using (var client = new HttpClient(new HttpServer(config)))
            {
                var response = client.PostAsync("http://localhost/api/v3/ForaDataUpload", new StringContent(body, Encoding.UTF8, "text/plain")).Result;
                return (int)response.StatusCode + " " + response.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>
        /// The patient's readings as "SYS/DIA pulse".
        /// </summary>
        public string[] Vitals(int patientId)
        {
            using (var uow = new UnitOfWorkScope())
                return uow.DbContext.Vitals.Where(v => v.Patient.PatientID == patientId).ToList()
                    .Select(v => v.NIBPSYS + "/" + v.NIBPDIA + " " + v.PULS).ToArray();
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    public class SelfCallTests : IClassFixture<RestSite>
    {
        readonly RestSite _Site;
        static readonly byte[] Content = Encoding.ASCII.GetBytes("0123456789abcdef");

        public SelfCallTests(RestSite site)
        {
            _Site = site;
        }

        [Fact]
        public void ForaUploadStoresTheReadingThroughTheSite()
        {
            string upload = "GatewayType=1\nGatewayID=GW-1\nDeviceType=2\nDeviceID=FORA-77\nExtensionID=0\nYear=2024\nMonth=5\nDay=6\nHour=7\nMinute=8\nSecond=9\nDataType=2\nValue1=128\nValue2=84\nValue3=71\n";
            Assert.Equal("200 200", _Site.Runner.PostFora(upload));
            Assert.Equal(new[] { "128/84 71" }, _Site.Runner.Vitals(_Site.PatientId));

            // A device nobody registered is answered with the gateway's code and stores nothing.
            Assert.Equal("400 2002", _Site.Runner.PostFora(upload.Replace("FORA-77", "FORA-00")));
        }

        [Fact]
        public void DocumentHandlerStreamsTheRequestedRange()
        {
            string folder = Path.Combine(_Site.Documents, _Site.PatientId.ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "report.txt"), Content);

            var request = (HttpWebRequest)WebRequest.Create(RestSite.Url + "documenthandler.ashx?did=" + _Site.DocumentId + "&token=doc-token-1");
            request.AddRange(2, 5);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var body = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(body);
                Assert.Equal(HttpStatusCode.PartialContent, response.StatusCode);
                Assert.Equal("bytes 2-5/16", response.Headers["Content-Range"]);
                Assert.Equal("2345", Encoding.ASCII.GetString(body.ToArray()));
            }

            var outside = (HttpWebRequest)WebRequest.Create(RestSite.Url + "documenthandler.ashx?did=" + _Site.DocumentId + "&token=doc-token-1");
            outside.AddRange(40, 50);
            var refused = Assert.Throws<WebException>(() => outside.GetResponse());
            Assert.Equal(HttpStatusCode.RequestedRangeNotSatisfiable, ((HttpWebResponse)refused.Response).StatusCode);
        }
    }
}
