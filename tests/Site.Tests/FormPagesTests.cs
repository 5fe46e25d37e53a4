using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// The clinical forms under forms/ (and their master page), opened on the started site
    /// as the seeded service admin with the query strings their callers pass: a patient is created
    /// through the intake page, then each form opens a new document for it.
    /// </summary>
    [Collection("Site")]
    public class FormPagesTests : SiteSession
    {
        const string P = "ctl00$ContentPlaceHolder1$";

        string Page(string path, string expected)
        {
            var response = Send(path);
            string page = Text(response);
            Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + response.StatusCode + " " + page);
            Assert.True(page.Contains(expected), path + " lacks " + expected);
            return page;
        }

        [Fact]
        public void EveryFormOpensWithTheTextItsCodeWrites()
        {
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            string last = "Form" + Guid.NewGuid().ToString("N").Substring(0, 8);

            // The intake page creates the patient (its job) and writes its ID back.
            string intake = "forms/Intake_form.aspx?pidt=Site&pid=2&tn=New";
            string page = Page(intake, "--Choose a site--");
            string site = Regex.Match(page, "<option[^>]*value=\"([1-9]\\d*)\"").Groups[1].Value;
            page = Text(Send(intake, "POST", HiddenFields(page) + P + "lstSites=" + site + "&" + P + "txtVisibleID=" + last + "&" + P + "txtFirstName=Ann&"
                + P + "txtLastName=" + last + "&" + P + "txtDateOfBirth=01/02/1980&" + P + "txtGender=F&" + P + "txtAddtnlInfo=&" + P + "btnSubmit=Submit"));
            string pid = Regex.Match(page, "hfPatientID\" value=\"(\\d+)\"").Groups[1].Value;
            Assert.True(pid != "", "no patient created: " + page);
            Page("forms/Intake_form.aspx?id=" + pid + "&tn=Patient_" + pid, last);
            // Opened with edit=1, the intake page shows the edit boxes and saves nothing.
            Page("forms/Intake_form.aspx?id=" + pid + "&tn=Patient_" + pid + "&edit=1", "value=\"Ann\" name=\"" + P + "txtFirstName\"");

            string create = ".aspx?pidt=Patient&pid=" + pid + "&tn=New";
            foreach (var form in new[] { "SleepRecord", "SleepWakeQuestionnaire", "SleepWitnessQuestionnaire", "BilingualSpeechQuestionnaire", "CRTIntakeQuestionnaire",
                "BRISATRAPatientIntakeForm", "VALBELIOPatientFollowUpForm", "PreOPQuestionnaireForm", "SANEForm", "MAIDForm", "MAIDChecklistForPrescribedMeds", "MAIDClinicalNote" })
                Page("forms/" + form + create, "hfPatientID\" value=\"" + pid + "\"");
            Page("forms/EpworthSleepinessScale" + create, "hfHasRightToLock\" value=\"True\"");
            Page("forms/BralatraReleaseForm" + create, last);
            Page("forms/consent_form" + create, "Ann " + last);
            Page("forms/site-form.aspx?id=" + site + "&tn=Site_" + site, "lblSiteID\">" + site + "<");
            Page("forms/CommunityForms.aspx?SiteID=" + site, "data-siteid='" + site + "'");
            foreach (var covid in new[] { "CovidDailyForm", "CovidExposureToColleagueForm", "CovidExposureToPatientForm" })
                Page("forms/" + covid + ".aspx", "ValidationError");
            Page("forms/PatientACL.aspx", "Patient access");
            Page("forms/ComplianceForm.aspx", "txtExpirationDt");
            Page("forms/quarantined_file.aspx", "Quarantined file");
            Page("forms/mental_restraining_order.aspx", "Restraining order");

            // A web-method form saves through the page's script (SaveSleepWakeQ), then its submit postback reloads it.
            string wake = "forms/SleepWakeQuestionnaire" + create;
            page = Page(wake, "soSave");
            string id = Regex.Match(Text(Send("ws/utility.asmx/SaveSleepWakeQ", "POST", "{\"request\":{\"DocumentID\":-1,\"PatientID\":" + pid
                + ",\"ReferralID\":-1,\"IsDraft\":false,\"SleepProblem\":\"" + last + "\"}}", "application/json; charset=utf-8")), "\"d\":(\\d+)").Groups[1].Value;
            page = Text(Send(wake, "POST", HiddenFields(page) + "hfId=" + id + "&btnSubmitFinal=Submit"));
            Assert.Contains("hfId\" value=\"" + id + "\"", page);
            Assert.Contains(last, Text(Send("ws/utility.asmx/LoadSleepWakeQ", "POST", "{\"Id\":" + id + "}", "application/json; charset=utf-8")));
        }
    }
}
