/*
 * Signs in as admin through the bStrap sign-in page, then drives the staff pages with raw form
 * posts. The first test makes a site through site.aspx postbacks and reads its new id from the
 * save script, then opens a table of pages whose query strings carry that id. The second test
 * saves a template ticked with one specialty and checks that only that specialty's template picker
 * lists it. Each test relies on the cookies its sign-in leaves in the session.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// The staff pages (account, sites, templates, visits, scheduling and the small pages),
    /// opened on the started site as the seeded service admin, with their callers' query strings.
    /// </summary>
    [Collection("Site")]
    public class StaffPagesTests : SiteSession
    {
        [Fact]
        public void EveryPageOpensWithTheTextItsCodeWrites()
        {
            // Only the session cookie is needed, so the redirect response is closed unread.
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            // A site made through site.aspx (its save script names the new site's id), used below as the callers pass it,
            // saved with its first contact and phone number (the empty contact list's "Add a contact" link).
            string name = "staff site " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string fields = "txtName=" + Uri.EscapeDataString(name) + "&lstCountry=US&lstState=NY&ddlDateFormat=MM%2Fdd%2Fyyyy";
            string page = Text(Send("site.aspx"));
            // Sets __EVENTTARGET to the new-contact link as __doPostBack would, so the page
            // returns with an empty contact row; the Replace works because HiddenFields writes
            // "__EVENTTARGET=&" when the field is empty.
            page = Text(Send("site.aspx", "POST", HiddenFields(page).Replace("__EVENTTARGET=&", "__EVENTTARGET=ContactsControl%24lstvContacts%24ctl00%24lnkNewContact&") + fields));
            // %24 is "$"; ctl01 is the contact row the previous postback added.
            string c = "&ContactsControl%24lstvContacts%24ctl01%24";
            page = Text(Send("site.aspx", "POST", HiddenFields(page) + fields + c + "txtFirstName=Cora" + c + "PhoneNumbersControl%24lstvPhoneNumbers%24ctl01%24txtNumber=5551234567&btnSubmit=Save"));
            // The id is taken from the parent.refreshTree(n) call in the save script; it stays
            // empty if the save failed.
            string site = Regex.Match(page, @"parent\.refreshTree\((\d+)\)").Groups[1].Value;
            Assert.True(site != "", "site.aspx did not save: " + page);
            // Reopening by id checks that the phone number was stored, not just echoed back.
            Assert.Contains("value=\"5551234567\"", Text(Send("site.aspx?id=" + site)));
            var pages = new[,]
            {
                { "account.aspx", "serviceadmin" },
                { "editaccountoemr.aspx", "RegisterFormInputElements" },
                { "accountrecovery.aspx?resetToken=none", "Invalid Token!" },
                { "users.aspx", "<td>ssadmin</td>" },
                { "site.aspx?id=" + site, "value=\"" + name + "\"" },
                { "template.aspx?parentId=" + site, name + " + Descendants" },
                { "templateResults.aspx?myTemplates=1&templateType=Referral", "value=\"1\"" },
                { "DynamicTemplateResults.aspx?myTemplates=1&templateType=Referral", "value=\"1\"" },
                { "patientvisit.aspx?siteID=" + site, "selectFromTemplates.aspx?siteID=" + site },
                { "scheduler2.aspx", "hfScheduleTimeIncrementStepMinutes" },
                { "SchedList.aspx", "hfScheduleTimeIncrementStepMinutes" },
                { "SchedReport.aspx?fromDate=01/01/2001&toDate=01/02/2001", "No appointments." },
                { "DashboardStaff.aspx", "None." },
                { "PHAPregnancyTest.aspx?PatientID=0", "RegisterFormInputElements" },
                { "SOCamera.aspx", "Version 0." },
                { "VSeeFrame.aspx?username=ann&firstname=Ann&lastname=Lee", " Ann Lee " },
                { "About.aspx", "About" },
                { "PrivacyPolicy.aspx", "Privacy Policy of" },
                { "closeTab.aspx", "id=\"lblMessage\"" },
                { "RefreshSessionState.aspx", "Session refreshed." },
                { "SMSDomainHelp.aspx", "SMS domain help" },
            };
            // Each failure message includes the path and the page body.
            for (int i = 0; i < pages.GetLength(0); i++)
            {
                var response = Send(pages[i, 0]);
                page = Text(response);
                Assert.True(response.StatusCode == HttpStatusCode.OK, pages[i, 0] + ": " + response.StatusCode + " " + page);
                Assert.True(page.Contains(pages[i, 1]), pages[i, 0] + " lacks " + pages[i, 1]);
            }
        }

        [Fact]
        public void ATemplateSavedWithASpecialtyIsListedByThePickerOfThatSpecialtyOnly()
        {
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            // Two specialties of the list template.aspx offers; the first one ticked, as its boxes fill hfcsvTemplateSpecialties.
            var ids = Regex.Matches(Text(Send("ws/utility.asmx/GetSpecialities", "POST", "{\"parentSpecialityID\":0}", "application/json; charset=utf-8")), "\"SpecialtyID\":(\\d+)");
            string name = "specialty template " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string page = Text(Send("template.aspx?data=1"));
            // The ticked specialty goes as its id followed by an encoded comma (for example 3
            // becomes "3,"), the form the checkbox script writes.
            Text(Send("template.aspx?data=1", "POST", HiddenFields(page) + "txtName=" + Uri.EscapeDataString(name) + "&ddlType=Referral&Propagate=rbCurSite&txtBody=body&hfcsvTemplateSpecialties=" + ids[0].Groups[1].Value + "%2C&btnSubmit=Save"));
            // Opens the picker for one specialty, takes the src of its ifrMyTemplates iframe
            // (HTML-decoded so &amp; becomes &, leading slash dropped to fit Send), and returns
            // that page's text.
            Func<string, string> picker = id => Text(Send(WebUtility.HtmlDecode(Regex.Match(Text(Send("selectFromTemplates.aspx?templateType=Referral&specialtyID=" + id)), "<iframe id=\"ifrMyTemplates\"[^>]* src=\"/([^\"]+)\"").Groups[1].Value)));
            Assert.Contains(name, picker(ids[0].Groups[1].Value));
            Assert.DoesNotContain(name, picker(ids[1].Groups[1].Value));
        }
    }
}
