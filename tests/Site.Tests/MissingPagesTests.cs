/*
 * Runs one chained scenario in which each step uses IDs from earlier ones. A patient comes from
 * the REST API and a referral from referral-form. A general note and a consultation are added, and
 * the consultation is reopened, listed and deleted through deleteObj. A user template is then put
 * into a consultation through the template picker, and a chunked image upload is opened in
 * uploadfile-form. Scalar reads the test database directly to confirm what the pages stored, while
 * Open and Post assert the HTTP status and page text.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// The pages that had no code: each opens once with the query strings its callers
    /// pass, and referral-form, generalnotes-form and deleteObj do their jobs.
    /// </summary>
    [Collection("Site")]
    public class MissingPagesTests : SiteSession
    {
        /// <summary>
        /// Opens a fresh connection per query and returns the first column of the first row, or
        /// null when no row matches; Convert.ToString then gives "".
        /// </summary>
        static object Scalar(string sql)
        {
            using (var conn = new MySqlConnection("server=127.0.0.1;uid=secondopinion;pwd=secondopinion;database=so_test_site"))
            {
                conn.Open();
                return new MySqlCommand(sql, conn).ExecuteScalar();
            }
        }

        /// <summary>
        /// Fails on a non-200 status or when the expected text is missing, and returns the page for
        /// later regexes and postbacks.
        /// </summary>
        string Open(string path, string expected)
        {
            var response = Send(path);
            Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + response.StatusCode);
            string page = Text(response);
            Assert.Contains(expected, page);
            return page;
        }

        /// <summary>Posts the page back with its hidden fields, the fields given and the button.</summary>
        string Post(string path, string page, string fields)
        {
            // Prefixes the page's hidden fields so the postback carries its state; the fields
            // given must already be URL-encoded.
            var response = Send(path, "POST", HiddenFields(page) + fields);
            // Only the status is checked here; callers assert on the returned text.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return Text(response);
        }

        [Fact]
        public void MissingPagesOpenAndDoTheirJobs()
        {
            string unique = Guid.NewGuid().ToString("N").Substring(0, 8);
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            // Token first, then the patient; the token is used only for the Patients call.
            string token = Regex.Match(Text(Send("api/v7/Auth", "POST", "{\"Username\":\"admin\",\"Password\":\"" + SiteFixture.Password + "\",\"DeviceId\":\"mp\",\"AppDeveloperKey\":\"APP_DEVELOPER_KEY_1\"}", "application/json")), "\"AuthToken\":\"(\\w+)\"").Groups[1].Value;
            string patient = Text(Send("api/v6/Patients", "POST", "{\"AuthToken\":\"" + token + "\",\"FirstName\":\"Mp\",\"LastName\":\"" + unique + "\",\"Email\":\"mp@patient.test\",\"Gender\":\"F\",\"DOB\":\"1980-02-03\",\"VisibleID\":\"MP-" + unique + "\",\"SiteName\":\"MpSite\"}", "application/json"));
            string pid = Regex.Match(patient, "\"PatientID\":(\\d+)").Groups[1].Value;

            // A referral created for the patient through referral-form.
            string path = "forms/referral-form.aspx?pidt=Patient&pid=" + pid + "&tn=New";
            // "1-Low Urgency" confirms the urgency list rendered before the form is posted.
            string page = Open(path, "1-Low Urgency");
            // Urgency 3 and the "Other" specialty are submitted, with the summary stored as
            // "Referral <unique>".
            page = Post(path, page, "ReferralForm%24txtSummary=Referral+" + unique + "&ReferralForm%24ddlUrgency=3&ReferralForm%24ddlSpecialty=" + Regex.Match(page, "<option[^>]*value=\"(\\d+)\">Other<").Groups[1].Value + "&ReferralForm%24btnSubmit=Submit");
            Assert.Contains("3-High Urgency", page);
            // Filtering on Urgency = 3 as well as the summary proves the posted urgency was saved,
            // not just the text.
            string rid = Convert.ToString(Scalar("SELECT ReferralID FROM referral WHERE Urgency = 3 AND Summary = 'Referral " + unique + "'"));
            // Reopening by id with tn=Referral_<id> must show the saved summary.
            Open("forms/referral-form.aspx?id=" + rid + "&tn=Referral_" + rid, "Referral " + unique);

            // A general note of the referral saved through generalnotes-form.
            path = "forms/generalnotes-form.aspx?pidt=Referral&pid=" + rid + "&tn=New";
            // This form's fields are posted under their plain names, without a naming-container
            // prefix.
            page = Post(path, Open(path, "General Note"), "txtSummary=Note+" + unique + "&txtBody=Body+" + unique + "&btnSubmit=Submit");
            Assert.Contains("Body " + unique, page);
            // The body is read through the note's document row tied to the referral; the referral
            // is new, so this is its only general note.
            Assert.Equal("Body " + unique, Scalar("SELECT g.Body FROM generalnote g JOIN document d ON d.DocumentID = g.Document_DocumentID WHERE d.Referral_ReferralID = " + rid));

            // A consultation of the referral, saved through consultation-form, listed in the consultation history, deleted through deleteObj.
            path = "forms/consultation-form.aspx?pidt=Referral&pid=" + rid + "&tn=New";
            Post(path, Open(path, "Consultation"), "ConsultationForm%24txtBody=Consult+" + unique + "&ConsultationForm%24btnSubmit=Submit");
            // The consultation's document ID is found by its unique body and drives the reopen and
            // delete steps that follow.
            string did = Convert.ToString(Scalar("SELECT Document_DocumentID FROM consultation WHERE Body = 'Consult " + unique + "'"));
            Open("forms/consultation-form.aspx?id=" + did + "&tn=Document_" + did, "Consult " + unique);
            // The consultation list shows the patient's VisibleID in parentheses, "MP-" + unique.
            Open("Dashboard/HConsultationsIHaveCreated.aspx", "(MP-" + unique + ")");
            Assert.Contains("true", Text(Send("ws/utility.asmx/deleteObj", "POST", "{\"request\":{\"id\":" + did + ",\"idType\":\"Document\"}}", "application/json")));
            // MySQL returns COUNT(*) as a 64-bit value, so it is compared with 0L.
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM document WHERE DocumentID = " + did)));

            // A template of the user's, used from the picker (whose "Use" posts the consultation form's
            // SelTemplateControl back with the template's body), fills a consultation that saves it.
            Post("template.aspx?parentId=1&data=1", Open("template.aspx?parentId=1&data=1", "Template"), "Propagate=rbCurSite&txtName=Tpl" + unique
                + "&ddlType=Consultation&hfcsvTemplateSpecialties=0&txtBody=Plan%3A+rest+%26amp%3B+" + unique + "&btnSubmit=Save");
            // The form's "Select from templates" opens the picker, whose "my templates" frame lists it.
            page = Open(path, "Select from templates");
            // The picker link in the page is HTML-encoded, with &amp; between parameters, so it is
            // decoded. Its leading slash is left out of the captured path, like the other paths
            // passed to Send.
            string picker = WebUtility.HtmlDecode(Regex.Match(page, "href=\"/(selectFromTemplates\\.aspx\\?[^\"]+)\"").Groups[1].Value);
            // The picker page holds an ifrMyTemplates iframe whose src is the results page listing
            // the user's templates.
            string results = WebUtility.HtmlDecode(Regex.Match(Open(picker, "ifrMyTemplates"), "<iframe id=\"ifrMyTemplates\"[^>]* src=\"/([^\"]+)\"").Groups[1].Value);
            // The body cell of the template posted above is taken from the results row that has a
            // "Use" link, then HTML-decoded into the text to post.
            string body = WebUtility.HtmlDecode(Regex.Match(Open(results, ">Use</a>"), "<td>(Plan: rest [^<]*)</td>").Groups[1].Value);
            // The page's own __EVENTTARGET and __EVENTARGUMENT name attributes are removed first,
            // so the values sent are the ones given here: the template control as the target and
            // the escaped body as the argument.
            page = Post(path, Regex.Replace(page, "name=\"__EVENT(TARGET|ARGUMENT)\"", ""), "__EVENTTARGET=ConsultationForm%24SelTemplateControl&__EVENTARGUMENT=" + Uri.EscapeDataString(body));
            // After the postback the consultation textarea holds the template body, HTML-encoded.
            Assert.Contains("Plan: rest &amp; " + unique + "</textarea>", page);
            Post(path, page, "ConsultationForm%24txtBody=" + Uri.EscapeDataString(body) + "&ConsultationForm%24btnSubmit=Submit");
            // The stored body has a plain ampersand, so the text posted from the picker
            // round-trips decoded.
            Assert.Equal("Plan: rest & " + unique, Convert.ToString(Scalar("SELECT Body FROM consultation WHERE Referral_ReferralID = " + rid)).Trim());

            // An uploaded file of the referral (the site's own chunked upload) opened through uploadfile-form.
            Assert.Contains("true", Text(Send("ws/utility.asmx/SaveCapturedFileChunk", "POST", "{\"request\":{\"UploadId\":\"mp" + unique + "\",\"ChunkIndex\":0,\"ChunkBase64\":\"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC\"}}", "application/json")));
            // Finalizing with the same UploadId turns the chunk into a document for this patient
            // and referral. The current user ID is read straight from the database.
            Assert.Contains("true", Text(Send("ws/utility.asmx/FinalizeCapturedFileChunk", "POST", "{\"request\":{\"UploadId\":\"mp" + unique + "\",\"CreatedDatetTimeMS\":1700000000000,\"MimeType\":\"image/jpeg\",\"CurrentUserId\":" + Scalar("SELECT UserID FROM user WHERE UserName = 'admin'") + ",\"PatientId\":" + pid + ",\"ReferralId\":" + rid + "}}", "application/json")));
            // MAX(DocumentID) picks the newest image document on the referral, which is the one
            // just finalized.
            string fid = Convert.ToString(Scalar("SELECT MAX(DocumentID) FROM document WHERE FileName LIKE 'image_%' AND Referral_ReferralID = " + rid));
            // The page must reference the image by its document ID at size "l", with the ampersand
            // HTML-encoded.
            Open("forms/uploadfile-form.aspx?id=" + fid + "&tabIndex=3&tn=Document_" + fid, "did=" + fid + "&amp;size=l");

            // Each picker must render a results link carrying its site, template type and
            // specialty, with siteTemplates=1.
            Open("selectFromTemplates.aspx?siteID=1&templateType=Consultation&specialtyID=1&showMyTemplates=1", "templateResults.aspx?siteID=1&amp;templateType=Consultation&amp;specialtyID=1&amp;siteTemplates=1");
            Open("DynamicSelectFromTemplates.aspx?siteID=1&templateType=General&specialtyID=1&showMyTemplates=0", "DynamicTemplateResults.aspx?siteID=1&amp;templateType=General&amp;specialtyID=1&amp;siteTemplates=1");
            // The welcome page must link to SetPatientPassword with the token it was given.
            Open("bStrap/CovidExposureWelcomePage.aspx?suffix=Patient&token=t" + unique + "&usefrench=0&pid=" + pid, "SetPatientPassword.aspx?token=t" + unique);
        }
    }
}
