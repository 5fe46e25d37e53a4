/*
 * Signs in as the seeded admin, builds the data each check needs through the site's own paths,
 * then asserts that dashboard pages return 200 and contain an expected string. Shares come from
 * the CreateShare and ClaimShare web methods, patients from the REST API and referrals from a
 * referral-form postback. Where no page can set a value, rows are changed directly in the MySQL
 * test database. Each test signs in before its other calls. An eight-hex-character Guid suffix
 * tags the data so only this run's rows can match.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// The dashboard lists, bulletin board, reports, fixes, error and test pages
    /// and the dashboard tabs, opened on the started site as the seeded service admin.
    /// </summary>
    [Collection("Site")]
    public class DashboardPagesTests : SiteSession
    {
        /// <summary>
        /// Posts the JSON body to the named utility.asmx web method and returns the raw response
        /// text. The method's result sits under "d", which the callers' regexes read.
        /// </summary>
        string Call(string method, string json)
        {
            return Text(Send("ws/utility.asmx/" + method, "POST", json, "application/json; charset=utf-8"));
        }

        /// <summary>Creates a share through the web method the site uses; returns its claim token.</summary>
        string NewShare(string name)
        {
            // The share never expires, is unrestricted and starts with no users or nested shares.
            string d = Call("CreateShare", "{\"request\":{\"Name\":\"" + name + "\",\"Expires\":\"0\",\"IsRestricted\":false,\"UsersByEmail\":[],\"UserIdsBySelection\":[],\"Shares\":[]}}");
            // Returns the 32 lowercase hex characters of the token, or "" when the response has no
            // such value, because a failed Regex.Match yields an empty group.
            return Regex.Match(d, "\"d\":\"([0-9a-f]{32})\"").Groups[1].Value;
        }

        string Claim(string token)
        {
            // Claims with an empty userId and pulls the numeric ShareId out of the reply, or "" if
            // none is present.
            return Regex.Match(Call("ClaimShare", "{\"ClaimToken\":\"" + token + "\",\"userId\":\"\"}"), "\"ShareId\":\"(\\d+)\"").Groups[1].Value;
        }

        /// <summary>Registers a patient through the REST API as admin; returns its id.</summary>
        string NewPatient(string unique)
        {
            // Two steps: v7 Auth returns an AuthToken, and v6 Patients uses it to create the
            // patient. The unique suffix goes into the last name and VisibleID ("DP-" + unique) so
            // every call makes a distinct patient. Returns "" if no PatientID comes back.
            string token = Regex.Match(Text(Send("api/v7/Auth", "POST", "{\"Username\":\"admin\",\"Password\":\"" + SiteFixture.Password + "\",\"DeviceId\":\"dp\",\"AppDeveloperKey\":\"APP_DEVELOPER_KEY_1\"}", "application/json")), "\"AuthToken\":\"(\\w+)\"").Groups[1].Value;
            return Regex.Match(Text(Send("api/v6/Patients", "POST", "{\"AuthToken\":\"" + token + "\",\"FirstName\":\"Dp\",\"LastName\":\"" + unique + "\",\"Email\":\"dp@patient.test\",\"Gender\":\"F\",\"DOB\":\"1980-02-03\",\"VisibleID\":\"DP-" + unique + "\",\"SiteName\":\"DpSite\"}", "application/json")), "\"PatientID\":(\\d+)").Groups[1].Value;
        }

        /// <summary>Submits the referral form for the patient with the given (URL-encoded) summary.</summary>
        void NewReferral(string pid, string summary)
        {
            // tn=New opens a blank form attached to the patient given by pidt/pid.
            string path = "forms/referral-form.aspx?pidt=Patient&pid=" + pid + "&tn=New";
            // The form is fetched first because the postback needs its hidden fields and the value
            // of the specialty option.
            string page = Text(Send(path));
            // The summary is inserted unencoded, so callers pass "+" for spaces; "Done+ab12cd34"
            // is stored as "Done ab12cd34". The specialty is the option whose text is "Other", and
            // urgency is 2.
            Text(Send(path, "POST", HiddenFields(page) + "ReferralForm%24txtSummary=" + summary + "&ReferralForm%24ddlUrgency=2&ReferralForm%24ddlSpecialty=" + Regex.Match(page, "<option[^>]*value=\"(\\d+)\">Other<").Groups[1].Value + "&ReferralForm%24btnSubmit=Submit"));
        }

        /// <summary>
        /// Each row pairs a page path with a string the page must contain. The share rows rely on
        /// the share created and claimed just above.
        /// </summary>
        [Fact]
        public void EveryPageOpensWithTheTextItsCodeWrites()
        {
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            // The random suffix makes the share name unique, so SIHaveCreated and SIHaveClaimed
            // can only match it through this run's share.
            string name = "dash share " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Creating then claiming the share by admin makes it show up under both "created" and
            // "claimed", and admin appears in its claimed-by list.
            string shareID = Claim(NewShare(name));
            var pages = new[,]
            {
                { "Dashboard/dashboard.aspx", "WReferralsIHaveCreated1.aspx" },
                { "Dashboard/WReferralsIHaveCreated1.aspx", "Anyone" },
                { "Dashboard/WReferralsAssignedToMe.aspx", "Anyone" },
                { "Dashboard/HConsultationsIHaveCreated.aspx", "Anyone" },
                { "Dashboard/ShareClaimedByList.aspx?shareid=" + shareID, "<td>admin</td>" },
                { "Dashboard/WVideoMeetings.aspx", "DetermineZoomViews();" },
                { "Dashboard/testpage.aspx", "Dashboard test page" },
                { "Dashboard/WReferralsUnassigned.aspx", "Unassigned Referrals" },
                { "Dashboard/WReferralsAssignedToPublic.aspx", "Referrals Assigned To Public" },
                { "Dashboard/SIHaveCreated.aspx", name },
                { "Dashboard/SIHaveClaimed.aspx", name },
                { "Dashboard/HReferralsIHaveCreated.aspx", "Completed Referrals I Have Created" },
                { "CommCenter/BulletinBoard.aspx", "Bulletin Board" },
                { "CommCenter/BulletinDetails.aspx", "Bulletin Not Found" },
                { "reports/Provider_Summary.aspx", "SiteName" },
                { "reports/SANEFormDataExport.aspx", "Generate Excel file" },
                { "reports/CovidExposureReport.aspx", "Covid Exposure Report" },
                { "reports/AccessLog.aspx?id=0", "Access denied" },
                { "reports/MAIDKPI.aspx", "Generate Excel file" },
                { "reports/PatientListByCreateDate.aspx", "Generate Excel file" },
                { "Fix/SchedSiteFix.aspx", "Fix applied" },
                { "Fix/ViewAccessLogFix.aspx", "Fix applied" },
                { "Fix/OrientationFix.aspx", "Orientation Fix" },
                { "Error/_404.aspx", "Page not found" },
                { "aTest.aspx", "aTest" },
                { "test3.aspx", "scheduler reminder test" },
                { "testPage.aspx", "testPage" },
                { "test/EpicIntegration.aspx", "Epic integration test" },
                { "test/bootstrap/bootstrapTesting.aspx", "Bootstrap testing" },
                { "test/cornerstoneTest/newestAnns/newestAnns.aspx", "Cornerstone annotations test" },
                { "test/cornerstoneTest/newestAnns/tAnn.aspx", "Cornerstone tAnn test" },
                { "test/test1cont2.aspx", "test1cont2" },
                { "test/testPh.aspx", "Phone numbers test" },
            };
            // GetLength(0) is the row count of the two-column table.
            for (int i = 0; i < pages.GetLength(0); i++)
            {
                var response = Send(pages[i, 0]);
                string page = Text(response);
                // The page body goes into the failure message so a server error page can be read
                // in the test output.
                Assert.True(response.StatusCode == HttpStatusCode.OK, pages[i, 0] + ": " + response.StatusCode + " " + page);
                Assert.True(page.Contains(pages[i, 1]), pages[i, 0] + " lacks " + pages[i, 1]);
            }
        }

        /// <summary>
        /// Turns admin into a doctor assigned to a referral, takes the referral through Ready to
        /// complete, and checks that default.aspx renders both before and after completion.
        /// </summary>
        [Fact]
        public void DashboardOpensForASpecialistWithACompletedAssignedReferral()
        {
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            string unique = Guid.NewGuid().ToString("N").Substring(0, 8);
            string pid = NewPatient(unique);
            // The encoded "Done+" becomes the stored summary "Done <unique>", which the database
            // lookup below matches.
            NewReferral(pid, "Done+" + unique);
            string page, path;
            // No page makes a doctor: admin is made one here, then assigned and the referral completed through the site's web methods.
            string rid, uid;
            // Direct database access; each query below depends on the previous one's result.
            using (var conn = new MySqlConnection("server=127.0.0.1;uid=secondopinion;pwd=secondopinion;database=so_test_site"))
            {
                conn.Open();
                // Inserts a doctor row for admin marked as a real doctor covering all specialties;
                // every run adds another such row.
                new MySqlCommand("INSERT INTO doctor (isRealDoctor, isAllSpecialties, CreatedDt, UpdatedDt, User_UserID) SELECT 1, 1, NOW(), NOW(), UserID FROM user WHERE UserName = 'admin'", conn).ExecuteNonQuery();
                uid = Convert.ToString(new MySqlCommand("SELECT UserID FROM user WHERE UserName = 'admin'", conn).ExecuteScalar());
                // The lookup uses the decoded summary with a space, as the form stored it.
                rid = Convert.ToString(new MySqlCommand("SELECT ReferralID FROM referral WHERE Summary = 'Done " + unique + "'", conn).ExecuteScalar());
                // A COVID exposure's High risk (urgency 5), past the four-level list of a site outside CovidExposurePSite.
                new MySqlCommand("UPDATE referral SET Urgency = 5 WHERE ReferralID = " + rid, conn).ExecuteNonQuery();
            }
            // csvUsers is a comma-separated list; here it holds only admin's UserID.
            Call("SaveAssignedDoctorChanges", "{\"referralId\":" + rid + ",\"csvUsers\":\"" + uid + "\"}");
            // Made Ready while open and holding a consultation, the referral is listed beside a patient-level link (a document with no referral).
            path = "forms/consultation-form.aspx?pidt=Referral&pid=" + rid + "&tn=New";
            // The GET supplies the hidden fields for the consultation postback, so the referral
            // gains a consultation before it is toggled Ready.
            Text(Send(path, "POST", HiddenFields(Text(Send(path))) + "ConsultationForm%24txtBody=Consult+" + unique + "&ConsultationForm%24btnSubmit=Submit"));
            // Each web-method call is checked only for "true" somewhere in its reply.
            Assert.Contains("true", Call("ToggleReferralReady", "{\"ReferralID\":" + rid + ",\"conId\":\"\",\"target\":\"\"}"));
            // IdType Patient with ObjectId set to the patient ID makes the link a patient-level
            // document, not one tied to the referral.
            Assert.Contains("true", Call("UploadDocumentLink", "{\"request\":{\"IsCommunityFile\":false,\"IdType\":\"Patient\",\"ObjectId\":" + pid + ",\"PatientId\":" + pid + ",\"URL\":\"http://link.test/" + unique + "\",\"Description\":\"Link\"}}"));
            // This request renders the dashboard while the referral is still open and alongside
            // the patient-level link.
            var open = Send("default.aspx");
            Assert.True(open.StatusCode == HttpStatusCode.OK, "default.aspx with a patient-level document: " + open.StatusCode + " " + Text(open));
            // Completion is forced after the open-state render, so the second render shows the
            // referral as completed.
            Assert.Contains("true", Call("ForceReferralComplete", "{\"ReferralID\":" + rid + ",\"conId\":\"\",\"target\":\"\"}"));
            var response = Send("default.aspx");
            page = Text(response);
            Assert.True(response.StatusCode == HttpStatusCode.OK, "default.aspx: " + response.StatusCode + " " + page);
            // The completed-and-assigned list's summary link with client index 0 must carry this
            // referral's ID in its referralID attribute.
            Assert.Matches("lstvHReferralsAssignedToMe_\\w+_lnkSummary_0\" referralID=\"" + rid + "\"", page);
        }

        /// <summary>
        /// Inserts a meeting dated NOW() for a new referral and checks the video-meetings tab shows
        /// that referral's summary.
        /// </summary>
        [Fact]
        public void VideoMeetingsTabListsATodaysMeetingWithNoAppointment()
        {
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            string unique = Guid.NewGuid().ToString("N").Substring(0, 8);
            // The referral's summary is stored as "Meet <unique>", which both the insert and the
            // assertion use.
            NewReferral(NewPatient(unique), "Meet+" + unique);
            using (var conn = new MySqlConnection("server=127.0.0.1;uid=secondopinion;pwd=secondopinion;database=so_test_site"))
            {
                conn.Open();
                // The insert fills only the meeting's own fields and the referral link: empty
                // attendee, 30 minutes, status and type 0. Its id is "m" + unique so it does not
                // clash with other runs.
                new MySqlCommand("INSERT INTO vmeeting (id, Attendee, JoinURL, Duration, DateTime, Status, Type, Referral_ReferralID) SELECT 'm" + unique + "', '', 'http://join.test/', 30, NOW(), 0, 0, ReferralID FROM referral WHERE Summary = 'Meet " + unique + "'", conn).ExecuteNonQuery();
            }
            var response = Send("Dashboard/WVideoMeetings.aspx");
            string page = Text(response);
            Assert.True(response.StatusCode == HttpStatusCode.OK, "WVideoMeetings.aspx: " + response.StatusCode + " " + page);
            // The meeting row is identified on the page by its referral's decoded summary.
            Assert.Contains("Meet " + unique, page);
        }

        /// <summary>
        /// Two referrals for one patient must both appear on the created-referrals tab.
        /// </summary>
        [Fact]
        public void ReferralsIHaveCreatedListsEveryRow()
        {
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            string unique = Guid.NewGuid().ToString("N").Substring(0, 8);
            string pid = NewPatient(unique);
            NewReferral(pid, "First+" + unique);
            NewReferral(pid, "Second+" + unique);
            string page = Text(Send("Dashboard/WReferralsIHaveCreated1.aspx"));
            Assert.Contains("First " + unique, page);
            Assert.Contains("Second " + unique, page);
        }

        /// <summary>
        /// Creates three shares and claims only two; the claimed tab must list the two and omit the
        /// third. Their names do not contain one another, so the Contains checks cannot
        /// cross-match.
        /// </summary>
        [Fact]
        public void SharesIHaveClaimedTabListsTheClaimedSharesOnly()
        {
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            Claim(NewShare("claimed one " + tag));
            Claim(NewShare("claimed two " + tag));
            NewShare("unclaimed " + tag);
            string page = Text(Send("Dashboard/SIHaveClaimed.aspx"));
            Assert.Contains("claimed one " + tag, page);
            Assert.Contains("claimed two " + tag, page);
            Assert.DoesNotContain("unclaimed " + tag, page);
        }
    }
}
