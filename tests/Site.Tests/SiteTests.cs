/*
 * Starts the site once for every test class in the "Site" collection, and gives each test a plain
 * HTTP session against it. SiteFixture's constructor runs in a fixed order: it finds the
 * repository root, stops any running copy, drops the test databases, starts the site, then sets
 * the admin password, which only works once start.sh has seeded the user table. SiteSession holds
 * one cookie jar per test instance, and every request goes through Send, so a sign-in carries over
 * to later calls in the same test. SiteTests uses these helpers to check sign-in, the content
 * type, the utility web service, the REST sign-in and the static scripts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using LanraZo.Util;
using MySql.Data.MySqlClient;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// Starts the site as the README does (scripts/start.sh; here with its own run folder, port
    /// 8091 and database so_test_site, dropped first with its plug-ins' databases, then created and
    /// seeded by the site's start), gives the seeded administrator a password with LanraZo.Util's salt
    /// and hash, and stops it with scripts/stop.sh.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        /// <summary>
        /// Send puts relative paths straight after this base, so callers write paths with no
        /// leading slash.
        /// </summary>
        public const string Url = "http://127.0.0.1:8091/";
        public const string Password = "Site#Test1";
        /// <summary>
        /// Ends at "database=", so the drop loop uses it as it stands and the seeding step appends
        /// so_test_site.
        /// </summary>
        const string Db = "server=127.0.0.1;uid=secondopinion;pwd=secondopinion;database=";
        readonly string root;

        public SiteFixture()
        {
            // BaseDirectory ends with a slash, and each turn trims it so that GetDirectoryName
            // climbs one real folder, until it reaches a folder holding scripts/start.sh.
            root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "scripts", "start.sh")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            // Stops any site left running by an earlier run before its databases are dropped under
            // it.
            Script("stop.sh");
            using (var conn = new MySqlConnection(Db))
            {
                conn.Open();
                // The site's database and its plug-ins' (their rows are keyed by the site's ids).
                foreach (string name in new[] { "so_test_site", "so_test_site_dalnetra", "so_test_site_reporting", "so_test_site_woundcare", "so_test_site_xray" })
                {
                    // The names come only from the fixed list above; each is dropped only if
                    // information_schema shows it exists, since DROP DATABASE of a missing schema
                    // raises an error.
                    var exists = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = '" + name + "'", conn);
                    if (Convert.ToInt32(exists.ExecuteScalar()) > 0)
                        new MySqlCommand("DROP DATABASE " + name, conn).ExecuteNonQuery();
                }
            }
            Script("start.sh");
            using (var conn = new MySqlConnection(Db + "so_test_site"))
            {
                conn.Open();
                // A fresh salt each run; the hash must come from the same salt, because the site
                // checks Password against PasswordSalt.
                string salt = Util.CreatePasswordSalt();
                var update = new MySqlCommand("UPDATE user SET PasswordSalt = @salt, Password = @hash WHERE UserName = 'admin'", conn);
                update.Parameters.AddWithValue("@salt", salt);
                update.Parameters.AddWithValue("@hash", Util.CreateHashedPassword(salt, Password));
                // Fails the fixture unless exactly one admin row exists, for example if seeding
                // did not run.
                Assert.Equal(1, update.ExecuteNonQuery());
            }
        }

        public void Dispose()
        {
            Script("stop.sh");
        }

        /// <summary>
        /// Runs a script from scripts/ with bash under the test's own SO_RUN, SO_PORT and SO_DB,
        /// and throws with the captured output on a nonzero exit code.
        /// </summary>
        void Script(string name)
        {
            var info = new ProcessStartInfo("bash", Path.Combine(root, "scripts", name)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            info.EnvironmentVariables["SO_RUN"] = Path.Combine(root, "run", "site-test");
            info.EnvironmentVariables["SO_PORT"] = "8091";
            info.EnvironmentVariables["SO_DB"] = "so_test_site";
            using (var p = Process.Start(info))
            {
                // Both streams are read to the end before WaitForExit, so the exception message
                // can show everything the script printed.
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new Exception(name + " failed: " + output);
            }
        }
    }

    /// <summary>
    /// Binds the name "Site" to one shared SiteFixture: xUnit builds it before the first test of
    /// the collection, disposes it after the last, and does not run the collection's tests in
    /// parallel with each other.
    /// </summary>
    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }

    /// <summary>
    /// One browser session on the started site: its own cookies, requests without following
    /// redirects, and the sign-in pages posted back as a user does.
    /// </summary>
    [Collection("Site")]
    public abstract class SiteSession
    {
        /// <summary>
        /// xUnit makes a new test class instance for each test, so each test starts with empty
        /// cookies and signed out.
        /// </summary>
        protected readonly CookieContainer cookies = new CookieContainer();

        protected HttpWebResponse Send(string path, string method = "GET", string body = null, string contentType = "application/x-www-form-urlencoded")
        {
            var request = (HttpWebRequest)WebRequest.Create(SiteFixture.Url + path);
            request.Method = method;
            request.CookieContainer = cookies;
            // Redirects are not followed, so tests can assert on a 302 and its Location header.
            request.AllowAutoRedirect = false;
            // Five minutes, in milliseconds.
            request.Timeout = 300000;
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = contentType;
                using (var s = request.GetRequestStream())
                    s.Write(bytes, 0, bytes.Length);
            }
            // Error statuses such as 404 or 500 come back as responses for the tests to assert on;
            // a WebException with no response, such as a refused connection or a timeout, still
            // propagates.
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                return (HttpWebResponse)e.Response;
            }
        }

        /// <summary>
        /// Disposes the response, so the caller must read headers and status before passing it
        /// here.
        /// </summary>
        protected static string Text(HttpWebResponse response)
        {
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        /// <summary>The page's hidden fields (view state, event validation) as form data.</summary>
        protected static string HiddenFields(string page)
        {
            var form = new StringBuilder();
            // The pattern needs the attributes in the order type, name, id, value; each value is
            // HTML-decoded and then URL-encoded (for example a&amp;b becomes a%26b), and each pair
            // ends with "&" so callers can append more fields directly.
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form.Append(m.Groups[1].Value + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value)) + "&");
            return form.ToString();
        }

        /// <summary>Posts a sign-in form (signin.aspx, or the code's other one, bStrap/signin.aspx) back with the page's hidden fields.</summary>
        protected HttpWebResponse SignIn(string userName, string password, string page = "signin.aspx")
        {
            // The GET gives the view state under this session's cookies, and the POST sends it
            // back with the credentials and the submit button's name and value.
            string form = HiddenFields(Text(Send(page)));
            return Send(page, "POST", form + "txtUsername=" + Uri.EscapeDataString(userName) + "&txtPassword=" + Uri.EscapeDataString(password) + "&btnSubmit=Sign+in");
        }
    }

    [Collection("Site")]
    public class SiteTests : SiteSession
    {
        [Fact]
        public void SignInStopsAtTheLicenceCheck()
        {
            // The password is accepted, but the site answers with a redirect to the licence page
            // instead of the dashboard.
            var response = SignIn("admin", SiteFixture.Password);
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("/licensing.aspx", response.Headers["Location"]);
            response.Close();
            Assert.Contains("no valid licence", Text(Send("licensing.aspx")));
            // Nobody was signed in: the dashboard sends back to the sign-in page.
            response = Send("default.aspx");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Contains("/signin.aspx?returnurl=", response.Headers["Location"]);
            response.Close();
        }

        [Fact]
        public void PagesDeclareUtf8()
        {
            var response = Send("signin.aspx");
            // An exact string match, so any change in case or spacing of the header fails the
            // test.
            Assert.Equal("text/html; charset=utf-8", response.Headers["Content-Type"]);
            response.Close();
        }

        [Fact]
        public void UtilityServiceListsItsOperations()
        {
            // A GET on the .asmx itself, with no operation named, returns the service's help page.
            var response = Send("ws/utility.asmx");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("getSitesCountInfo", Text(response));
        }

        [Fact]
        public void RestSignInGivesAToken()
        {
            // The JSON names must match the Auth endpoint's request fields; DeviceId and
            // AppDeveloperKey are sent with the admin's fixture password.
            var response = Send("api/v7/Auth", "POST", "{\"Username\":\"admin\",\"Password\":\"" + SiteFixture.Password + "\",\"DeviceId\":\"site-test\",\"AppDeveloperKey\":\"APP_DEVELOPER_KEY_1\"}", "application/json");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The token must be exactly 32 lowercase hexadecimal characters.
            Assert.Matches("\"AuthToken\":\"[0-9a-f]{32}\"", Text(response));
        }

        [Fact]
        public void ServesTheScriptsThePagesLoad()
        {
            // Rows of path and a text the file must contain; GetLength(0) gives the row count, 3.
            var scripts = new[,] { { "scripts/jquery.min.js", "jQuery v1.12.4" }, { "scripts/common.js", "function UtcToLocalTime" }, { "js/Global.js", "function ToggleIntermediate" } };
            for (int i = 0; i < scripts.GetLength(0); i++)
            {
                var response = Send(scripts[i, 0]);
                Assert.True(response.StatusCode == HttpStatusCode.OK, scripts[i, 0] + ": " + response.StatusCode);
                Assert.Contains(scripts[i, 1], Text(response));
            }
        }
    }
}
