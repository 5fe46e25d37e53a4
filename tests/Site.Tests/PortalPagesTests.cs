using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// The pages of the patient portals bStrap and bStrap2, the integration pages and the
    /// appointment reminders, opened on the started site: the patient pages as a patient who
    /// registered through the kiosk page patientvisit.aspx (the code's way of making a patient user)
    /// and signed in at bStrap/signin.aspx, the staff pages as the seeded service admin.
    /// </summary>
    [Collection("Site")]
    public class PortalPagesTests : SiteSession
    {
        /// <summary>The posted name of the control whose ID ends the name (nested controls carry prefixes).</summary>
        static string Name(string page, string id)
        {
            return Regex.Match(page, "name=\"([^\"]*\\b" + id + ")\"").Groups[1].Value;
        }

        string Post(string path, string page, string fields)
        {
            foreach (Match m in Regex.Matches(fields, "([A-Za-z0-9]+)=([^&]*)"))
                fields = fields.Replace(m.Value, Uri.EscapeDataString(Name(page, m.Groups[1].Value)) + "=" + m.Groups[2].Value);
            return Text(Send(path, "POST", HiddenFields(page) + fields));
        }

        void Check(string[,] pages)
        {
            for (int i = 0; i < pages.GetLength(0); i++)
            {
                var response = Send(pages[i, 0]);
                string page = Text(response);
                Assert.True(response.StatusCode == HttpStatusCode.OK, pages[i, 0] + ": " + response.StatusCode + " " + page);
                Assert.True(page.Contains(pages[i, 1]), pages[i, 0] + " lacks " + pages[i, 1]);
            }
        }

        [Fact]
        public void EveryPortalPageOpensWithTheTextItsCodeWrites()
        {
            // appt_reminders reads its fixed C:\ file, which Mono (MONO_IOMAP=all) opens below the site's working folder.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "scripts", "start.sh")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            string csv = Path.Combine(root, "run", "site-test", "C:", "Users", "devuser", "Desktop", "Projects", "telemedicine.example", "ApptParse");
            Directory.CreateDirectory(csv);
            File.WriteAllText(Path.Combine(csv, "APPTCREATED_Test.CSV.txt"), "Date,Time,First,Last,HomePhone,Clinic,Language,Cell,Email,Status,Facility\n12/20/2030,0930,Rita,Ray,5550100,Main,English,5550101,rita@example.com,APPT,CALAO EHRA\n");
            string user = "portal" + Guid.NewGuid().ToString("N").Substring(0, 8), password = "Portal#Pass1";
            // A visitor registers at the kiosk page of site 1 with a user name and password.
            string kiosk = "patientvisit.aspx?siteID=1";
            string page = Text(Send(kiosk));
            Post(kiosk, page, "txtFirstName=Rita&txtLastName=" + user + "&txtGender=F&txtDateOfBirth=01/02/1980&txtEAdd=" + user + "%40example.com&txtCreateUsername=" + user
                + "&txtCreatePassword=" + Uri.EscapeDataString(password) + "&txtConfirmPassword=" + Uri.EscapeDataString(password) + "&btnSubmit=Submit&InstantMeeting=rbDontStartInstant&WeightUnit=rbWeightLBS&TemperatureUnit=rbTemperatureF");
            SignIn(user, password, "bStrap/signin.aspx").Close();
            string home = Text(Send("bStrap/patientPortal/PatientPortal.aspx"));
            Assert.Contains(user + ", Rita", home);
            string patientID = Regex.Match(home, "id=\"hfPatientID\" value=\"(\\d+)\"").Groups[1].Value;
            Assert.NotEqual("", patientID);
            // The patient saves blood pressure and pulse at once as the vitals page's script posts them (with the time of the
            // readings, as the browser's toISOString writes it); the graph lists them.
            string readAt = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", System.Globalization.CultureInfo.InvariantCulture);
            string saved = Text(Send("ws/utility.asmx/AddVitals", "POST", "{\"VitalData\":{\"patientID\":" + patientID + ",\"CreatedDtTm\":\"" + readAt
                + "\",\"NIBPSYS\":121,\"NIBPDIA\":81,\"PULS\":72,\"SPO2\":0,\"WeightLBS\":0,\"TemperatureF\":0}}", "application/json; charset=utf-8"));
            // The documents page's script posts the file to UploadHandler; the forms cookie carries the sign-in.
            string userID = Regex.Match(home, "id=\"hfCurrentUserID\" value=\"(\\d+)\"").Groups[1].Value;
            string uploaded = Text(Send("forms/UploadHandler.aspx?IdType=Patient&patId=" + patientID + "&objId=" + patientID + "&userId=" + userID + "&propagate=0&name=note.txt", "POST",
                "--b\r\nContent-Disposition: form-data; name=\"file\"; filename=\"note.txt\"\r\nContent-Type: text/plain\r\n\r\nPortal note\r\n--b--\r\n", "multipart/form-data; boundary=b"));
            string documentID = Regex.Match(uploaded, "\"result\" : \"(\\d+)\"").Groups[1].Value;
            using (var conn = new MySqlConnection("server=127.0.0.1;uid=secondopinion;pwd=secondopinion;database=so_test_site"))
            {
                conn.Open();
                var document = new MySqlCommand("SELECT Patient_PatientID FROM document WHERE DocumentID = @id", conn);
                document.Parameters.AddWithValue("@id", documentID);
                Assert.Equal(patientID, Convert.ToString(document.ExecuteScalar()));
                // One save is one vital row holding both readings (its session shows both).
                var vital = new MySqlCommand("SELECT CONCAT(COUNT(*), ' ', MAX(NIBPSYS), ' ', MAX(PULS)) FROM vital WHERE Patient_PatientID = @id", conn);
                vital.Parameters.AddWithValue("@id", patientID);
                Assert.Equal("1 121 72", Convert.ToString(vital.ExecuteScalar()));
            }
            Check(new[,]
            {
                { "bStrap/patientPortal/DocumentManagement.aspx", "UploadHandler.aspx" },
                { "bStrap/patientPortal/FitbitVitals.aspx", "Fitbit vitals" },
                { "bStrap/patientPortal/OuraringVitals.aspx", "Oura ring vitals" },
                { "bStrap/patientPortal/MessageManagement.aspx?topicId=1", "id=\"hfTopicId\" value=\"1\"" },
                { "bStrap/patientPortal/ResourcesDecision.aspx", "Resources" },
                { "bStrap/patientPortal/VitalManagement.aspx", "AddVitals" },
                { "bStrap/patientPortal/vitalsSession.aspx", "GetVitalSessionByVitalID" },
                { "bStrap/patientPortal/vitalsessiondecision.aspx", "Vitals session" },
                { "bStrap2/dashboard.aspx", "id=\"hfUserFirstName\" value=\"Rita\"" },
                { "bStrap2/account.aspx", "value=\"" + user + "@example.com\"" },
                { "bStrap2/documents.aspx", "id=\"hfPatientID\" value=\"" + patientID + "\"" },
                { "bStrap2/Messages.aspx?topicId=2", "id=\"hfTopicId\" value=\"2\"" },
                { "bStrap2/mysensors.aspx", "My sensors" },
                { "bStrap2/VitalManagement.aspx", "id=\"hfPatientID\" value=\"" + patientID + "\"" },
                { "bStrap2/TestStarted.aspx", "id=\"hfPatientID\" value=\"" + patientID + "\"" },
                { "bStrap2/VideosAndArticles.aspx", "Videos and articles" },
                { "bStrap2/helpdisclaimer.aspx", "Help" },
                { "bStrap2/helpdecision.aspx", "Help" },
                { "bStrap2/help/devicenotworking.aspx", "not working" },
                { "bStrap2/help/howjoindocsappointment.aspx", "join" },
                { "bStrap2/help/howmakeappointment.aspx", "make an appointment" },
                { "bStrap2/sensorinstructions/bloodpressure.aspx", "Blood pressure" },
                { "bStrap2/sensorinstructions/pulseoximeter.aspx", "Pulse oximeter" },
                { "bStrap2/sensorinstructions/temperature.aspx", "Thermometer" },
                { "bStrap2/sensorinstructions/weightscale.aspx", "Weight scale" },
                { "bStrap2/epic/oauth2-nonprod.aspx", "No query string parameters received." },
                { "bStrap2/whithings/test.aspx", "Withings" },
                { "integrations/Fitbit/FitbitAuthorization.aspx", "Something went wrong, please try again" },
                { "integrations/Ouraring/OuraringAuthorization.aspx", "Something went wrong, please try again" },
                { "integrations/Ouraring/test.aspx", "Authorize" },
                { "integrations/ClockwiseMD/confirmationRedirect.aspx", "Appointment confirmation" },
                { "bStrap/CovidExposureRiskNotification.aspx?usefrench=0&notification=dailyreminder&pid=" + patientID, "exposure notification" },
                { "bStrap/PatientPasswordSuccess.aspx", "Password set" },
                { "bstrap/SetPatientPassword.aspx?token=unknown", "This link is not valid" },
                { "External/RalneNo/ApptReminders/appt_reminders.aspx", "Appointment reminders" },
                // the last: the exposure page signs the patient out
                { "bStrap/CovidExposureNotInRange.aspx", "The exposure follow-up form is open from" },
            });
            SignIn(user, password, "bStrap/signin.aspx").Close();
            Check(new[,] { { "bStrap/CovidDailyNotInRange.aspx", "The daily follow-up form is open from" } });
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            string graph = "?Print=1&id=VM_Graph_Patient_" + patientID + "&Columns=Blood%20Pressure,Pulse&tn=VM_Graph_Patient_" + patientID;
            Check(new[,]
            {
                { "bStrap/patientPortal/vm_graph_form.aspx" + graph, "121/81 mmHg" },
                { "bStrap2/vm_graph.aspx" + graph, "Patient: Rita " + user },
            });
            Assert.Equal("{\"d\":true}", saved);
            // The patient's exposure form with a positive test within 90 days saves risk 7 (Prior PCR Positive) and reads its
            // e-mail template; the redirect after it needs CovidExposurePSite, which the test site's Web.config leaves out.
            SignIn(user, password, "bStrap/signin.aspx").Close();
            string exposure = "forms/CovidExposureToColleagueForm.aspx";
            Post(exposure, Text(Send(exposure)), "rbTestedPositiveWith90Days=rbTestedPositiveWith90DaysYes&btnSubmit=Submit");
            using (var conn = new MySqlConnection("server=127.0.0.1;uid=secondopinion;pwd=secondopinion;database=so_test_site"))
            {
                conn.Open();
                Assert.Equal(7, Convert.ToInt32(new MySqlCommand("SELECT CovidExposureRiskLevel FROM patient WHERE PatientID = " + patientID, conn).ExecuteScalar()));
            }
        }
    }
}
