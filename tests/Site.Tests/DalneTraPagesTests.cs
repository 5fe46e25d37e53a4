using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// The DalneTra plug-in pages, opened as the site opens a plug-in form (its installer, a new
    /// exam on a site, the saved exam by document id, its discharge print) as the seeded service admin.
    /// </summary>
    [Collection("Site")]
    public class DalneTraPagesTests : SiteSession
    {
        /// <summary>Every field a browser posts back from the page, with the given ones changed.</summary>
        static string Form(string page, Dictionary<string, string> set)
        {
            var f = new Dictionary<string, string>();
            Func<string, string, string> attr = (tag, name) => WebUtility.HtmlDecode(Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
            foreach (Match m in Regex.Matches(page, "<input [^>]*>"))
            {
                string type = attr(m.Value, "type"), name = attr(m.Value, "name");
                if (name != "" && (type == "text" || type == "hidden" || m.Value.Contains("checked=\"checked\"")))
                    f[name] = attr(m.Value, "value");
            }
            foreach (Match m in Regex.Matches(page, "<textarea [^>]*>([^<]*)</textarea>"))
                f[attr(m.Value, "name")] = WebUtility.HtmlDecode(m.Groups[1].Value).Trim();
            foreach (Match m in Regex.Matches(page, "<select [^>]*>([\\s\\S]*?)</select>"))
            {
                Match o = Regex.Match(m.Groups[1].Value, "selected=\"selected\" value=\"([^\"]*)\"");
                if (!o.Success) o = Regex.Match(m.Groups[1].Value, "value=\"([^\"]*)\"");
                if (o.Success) f[attr(m.Value, "name")] = WebUtility.HtmlDecode(o.Groups[1].Value);
            }
            foreach (var kv in set) f[kv.Key] = kv.Value;
            // The rich-text editors show their text decoded and encode it once before the form is sent, as the browser does.
            foreach (var k in f.Keys.Where(k => k.EndsWith("Body")).ToList()) f[k] = WebUtility.HtmlEncode(set.ContainsKey(k) ? f[k] : WebUtility.HtmlDecode(f[k]));
            return string.Join("&", f.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value)));
        }

        string Open(string path, string expected, string body = null)
        {
            var response = Send(path, body == null ? "GET" : "POST", body);
            string page = Text(response);
            Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + response.StatusCode + " " + page);
            Assert.True(page.Contains(expected), path + " lacks " + expected);
            return page;
        }

        [Fact]
        public void EveryPageOpensWithTheTextItsCodeWrites()
        {
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            string id = "DT-" + Guid.NewGuid().ToString("N").Substring(0, 8), root = "forms/Plugins/DalneTra/";
            Open(root + "Install.aspx", "DalneTra plug-in");
            Open(root + "testPh.aspx", "ScriptManager1");
            // A new exam on site 1 lists the user's sites; registering the child (with an address row from
            // Add address) saves the patient and the exam document, and the form goes on with every section in edit mode.
            string newExam = root + "default.aspx?pidt=Site&pid=1&tn=New";
            string page = Open(newExam, "Second Opinion");
            string R = "RegistrationCNewPat$", A = "AddressesControl$lstvAddresses$";
            page = Open(newExam, "btnDeleteAddress", Form(page, new Dictionary<string, string> { { "hidEditClicked", "T" }, { "__EVENTTARGET", R + A + "ctl00$btnNewAddress" } }));
            page = Open(newExam, "PatientSocialHistoryC$txtRespAddr", Form(page, new Dictionary<string, string> {
                { R + "lstSites", "1" }, { R + "txtVisibleID", id }, { R + "txtFirstName", "Dana" }, { R + "txtLastName", id },
                { R + "txtDateOfBirth", "02/03/2014" }, { R + "txtGender", "F" }, { R + "lstUrgency", "1" }, { R + "txtExaminer", "Dr Kept" },
                { R + A + "ctl01$txtStreet1", "3 Oak St" }, { R + A + "ctl01$txtCity", "Austin" }, { "btnSubmit", "Submit" } }));
            string doc = Regex.Match(page, "id=\"hidDocumentID\"[^>]*value=\"(\\d+)\"").Groups[1].Value;
            Assert.NotEqual("", doc);
            // Submitted at once (after the registration's startup script has failed in the browser), the
            // exam stores its sections, the rich-text ones with their default text encoded once.
            page = Open(newExam, "PatientSocialHistoryC$txtRespAddr", Form(page, new Dictionary<string, string> { { "btnSubmit", "Submit" } }));
            using (var conn = new MySqlConnection("server=127.0.0.1;uid=secondopinion;pwd=secondopinion;database=so_test_site_dalnetra"))
            {
                conn.Open();
                var stored = new MySqlCommand("SELECT GenExAsses FROM genitalexamassessment WHERE DocumentID = @doc", conn);
                stored.Parameters.AddWithValue("@doc", int.Parse(doc));
                Assert.Equal("&lt;font face=&quot;verdana&quot; size=&quot;3&quot;&gt;", stored.ExecuteScalar());
            }
            // Saving the sections, then the saved exam opened by its document id and its discharge print.
            Open(newExam, id, Form(page, new Dictionary<string, string> {
                { "PatientSocialHistoryC$txtRespAddr", "12 Elm St" }, { "DischargeInfoAltC$txtDiscInfoAltBody", "Rest at home" }, { "btnSubmit", "Submit" } }));
            string saved = root + "default.aspx?id=" + doc + "&tn=Document_" + doc;
            page = Open(saved, "12 Elm St");
            Assert.Contains(id, page);
            // An edit cancelled stores nothing: Cancel flags its postback as Edit does.
            page = Open(saved, "btnCancel", Form(page, new Dictionary<string, string> { { "hidEditClicked", "T" }, { "btnEdit", "Edit" } }));
            Assert.Contains("getElementById('hidEditClicked').value='T'", WebUtility.HtmlDecode(Regex.Match(page, "<input[^>]*name=\"btnCancel\"[^>]*>").Value));
            page = Open(saved, id, Form(page, new Dictionary<string, string> { { "DischargeInfoAltC$txtDiscInfoAltBody", "Cancelled" }, { "hidEditClicked", "T" }, { "btnCancel", "Cancel" } }));
            // Remove flags its postback as Edit does: it takes the address off the list and stores nothing.
            page = Open(saved, "btnDeleteAddress", Form(page, new Dictionary<string, string> { { "hidEditClicked", "T" }, { "btnEdit", "Edit" } }));
            Assert.Contains("getElementById('hidEditClicked').value='T'", WebUtility.HtmlDecode(Regex.Match(page, "<a[^>]*btnDeleteAddress[^>]*>").Value));
            page = Open(saved, "btnCancel", Form(page, new Dictionary<string, string> { { "RegistrationC$txtExaminer", "Dr Changed" }, { "hidEditClicked", "T" }, { "__EVENTTARGET", "RegistrationC$" + A + "ctl01$btnDeleteAddress" } }));
            Assert.DoesNotContain("btnDeleteAddress", page);
            using (var conn = new MySqlConnection("server=127.0.0.1;uid=secondopinion;pwd=secondopinion;database=so_test_site"))
            {
                conn.Open();
                var stored = new MySqlCommand("SELECT CONCAT(p.Examiner, ' ', COUNT(a.AddressID)) FROM patient p LEFT JOIN address a ON a.Patient_PatientID = p.PatientID WHERE p.VisibleID = @id GROUP BY p.PatientID", conn);
                stored.Parameters.AddWithValue("@id", id);
                Assert.Equal("Dr Kept 1", stored.ExecuteScalar());
            }
            Open(root + "PrintDischargeInfo.aspx?id=" + doc + "&tn=Document_" + doc, "Rest at home");
        }
    }
}
