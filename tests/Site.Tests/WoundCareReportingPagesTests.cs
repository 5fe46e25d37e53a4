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
    /// The WoundCARE protocol and Reporting plug-in pages, opened as the site opens them
    /// (the installer, a new wound care form and the saved one by document id, its discharge print;
    /// the reporting home, designer, save-report page, viewer and filters) as the seeded service admin.
    /// </summary>
    [Collection("Site")]
    public class WoundCareReportingPagesTests : SiteSession
    {
        /// <summary>Every field a browser posts back from the page, with the given ones changed.</summary>
        static string Form(string page, params string[] set)
        {
            var f = new Dictionary<string, string>();
            Func<string, string, string> attr = (tag, name) => WebUtility.HtmlDecode(Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
            foreach (Match m in Regex.Matches(page, "<input [^>]*>"))
                if (attr(m.Value, "name") != "" && (attr(m.Value, "type") == "text" || attr(m.Value, "type") == "hidden"))
                    f[attr(m.Value, "name")] = attr(m.Value, "value");
            foreach (Match m in Regex.Matches(page, "<textarea [^>]*>([^<]*)</textarea>"))
                f[attr(m.Value, "name")] = WebUtility.HtmlDecode(m.Groups[1].Value).Trim();
            // The rich-text editors show their text decoded and encode it once before the form is sent, as the browser does.
            foreach (var k in f.Keys.Where(k => k.EndsWith("Body")).ToList()) f[k] = WebUtility.HtmlDecode(f[k]);
            for (int i = 0; i < set.Length; i += 2) f[set[i]] = set[i + 1];
            foreach (var k in f.Keys.Where(k => k.EndsWith("Body")).ToList()) f[k] = WebUtility.HtmlEncode(f[k]);
            return string.Join("&", f.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value)));
        }

        string Open(string path, string expected, string body = null, string contentType = "application/x-www-form-urlencoded")
        {
            var response = Send(path, body == null ? "GET" : "POST", body, contentType);
            string page = Text(response);
            Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + response.StatusCode + " " + page);
            Assert.True(page.Contains(expected), path + " lacks " + expected);
            return page;
        }

        [Fact]
        public void EveryPageOpensWithTheTextItsCodeWrites()
        {
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            string id = "WC-" + Guid.NewGuid().ToString("N").Substring(0, 8), wc = "forms/Plugins/WoundCAREProtocol/", R = "RegistrationCNewPat$";
            Open(wc + "Install.aspx", "Install WoundCARE Protocol");
            Open(wc + "testPh.aspx", "ScriptManager1");
            // A new form opened from a referral registers a new patient; saving it makes the patient,
            // referral and document, and the form goes on with the wound sections in edit mode.
            string form = wc + "default.aspx?tn=New&pidt=Referral&pid=1";
            string page = Open(form, "--Choose a site--");
            page = Open(form, "parent.ObjHandler.navigate('Referral',", Form(page, R + "lstSites", "1", R + "txtVisibleID", id, R + "txtFirstName", "Wren",
                R + "txtLastName", id, R + "txtDateOfBirth", "02/03/1950", R + "txtGender", "F", R + "txtRegBody", "Leg ulcer", "btnSubmit", "Submit"));
            string doc = Regex.Match(page, "id=\"hidDocumentID\"[^>]*value=\"(\\d+)\"").Groups[1].Value;
            Assert.NotEqual("", doc);
            Open(form, id, Form(page, "WoundCharsC$txtWoundDimens", "3 x 2 cm", "WoundHistC$txtChanges", "Smaller",
                "DischargeInfoAltC$txtDiscInfoAltBody", "Keep it dry", "btnSubmit", "Submit"));
            Open(wc + "default.aspx?id=" + doc + "&tn=Document_" + doc, "3 x 2 cm");
            Open(wc + "PrintDischargeInfo.aspx?id=" + doc + "&tn=Document_" + doc, "Keep it dry");

            // The designer and viewer load the DLL of every registered plug-in; the seed registers
            // eight whose DLLs are not in this repository, so they are unregistered here first.
            using (var conn = new MySqlConnection("server=127.0.0.1;uid=secondopinion;pwd=secondopinion;database=so_test_site"))
            {
                conn.Open();
                const string absent = "(SELECT PAssemblyID FROM passembly WHERE DLL NOT IN ('FormPlugin-XRay.dll', 'DalneTra.dll', 'WoundCAREProtocol.dll'))";
                new MySqlCommand("UPDATE documenttype SET PAssembly_PAssemblyID = NULL WHERE PAssembly_PAssemblyID IN " + absent + "; DELETE FROM prelationship WHERE PAssembly_PAssemblyID IN "
                    + absent + "; DELETE FROM passembly WHERE DLL NOT IN ('FormPlugin-XRay.dll', 'DalneTra.dll', 'WoundCAREProtocol.dll')", conn).ExecuteNonQuery();
            }
            string rp = "forms/Plugins/Reporting/";
            Open(rp + "default.aspx", "ReportDesigner.aspx");
            Open(rp + "test.aspx", "form1");
            // A report of the specialties' names designed, run, saved (as the save-report page does
            // through the reporting web service) and run again from the viewer by its ID.
            page = Open(rp + "ReportDesigner.aspx", "Specialty.Name");
            page = Open(rp + "ReportDesigner.aspx", "FROM `so_test_site`.`specialty`", Form(page, "__EVENTTARGET", "EntitiesPanel1", "__EVENTARGUMENT", "columns") + "&EntitiesPanel1%24sel=Specialty.Name");
            Open(rp + "ReportDesigner.aspx", "Radiology", Form(page, "btnUpdateResult", "Update result"));
            string sql = WebUtility.HtmlDecode(Regex.Match(page, "<textarea [^>]*name=\"SqlTextBox\"[^>]*>([^<]*)</textarea>").Groups[1].Value).Trim();
            Open(rp + "savereport.aspx", "Reporting1.asmx/SaveReport");
            Open(rp + "Reporting1.asmx/SaveReport", "\"d\"", "{\"request\":{\"Name\":\"" + id + "\",\"Query\":\"" + sql.Replace("\r", "").Replace("\n", "\\n") + "\"}}", "application/json; charset=utf-8");
            string rid = Regex.Match(Open(rp + "reportviewer.aspx", id), "rid=(\\d+)&rName=" + id).Groups[1].Value;
            Assert.Contains("Radiology", Open(rp + "reportviewer.aspx?rid=" + rid + "&rName=" + id, "<h2>" + id + "</h2>"));
            Open(rp + "Filters.aspx?patientFilter=True&referralFilter=False&isDateFound=False", ">All</option>");
        }
    }
}
