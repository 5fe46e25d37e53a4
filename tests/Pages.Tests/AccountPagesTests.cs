/*
 * Page scenarios for account-related pages, each returning one string that the tests compare. A
 * scenario adds its own user, patient or site, builds a request context for that user and
 * processes the page. It then reads either controls on the page or the rows stored afterwards.
 * AccountPagesTests calls the scenarios by name through the fixture's Run, and names built from
 * the arguments keep one call's data apart from another's.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using SecondOpinion;
using Xunit;

namespace Pages.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// A user stores OpenEMR credentials on editaccountoemr.aspx; returns what is stored and
        /// where the page sends the browser.
        /// </summary>
        public static string EditOEMR()
        {
            User user = AddUser("oemruser", "siteuser");
            var ctx = Web.Context("editaccountoemr.aspx", "", null, user);
            var page = Web.Page<editaccountoemr>();
            Web.Process(page, ctx);
            Web.Field<TextBox>(page, "txtOEMRAddress").Text = "https://emr.test/";
            Web.Field<TextBox>(page, "txtOEMRUsername").Text = "doc1";
            Web.Field<TextBox>(page, "txtOEMRPassword").Text = "pw1";
            // The submit handler is called directly once the text boxes are filled, as a click on
            // postback would.
            Web.Invoke(page, "btnSubmit_Click", page, EventArgs.Empty);
            using (var uow = new UnitOfWorkScope())
            {
                User u = uow.DbContext.Users.Single(x => x.UserID == user.UserID);
                return u.OEMRURL + ";" + u.OEMRUsername + ";" + u.OEMRPassword + ";" + ctx.Response.RedirectLocation;
            }
        }

        /// <summary>
        /// users.aspx for a user of the given role: the listed user names, or the refusal.
        /// </summary>
        public static string UsersList(string roles)
        {
            User user = AddUser("lister" + roles, roles);
            var ctx = Web.Context("users.aspx", "", null, user);
            var page = Web.Page<users>();
            Web.Process(page, ctx);
            // A refused role leaves a status other than 200, such as 403 for siteadmin. Otherwise
            // the ListView's data source shows whether the new user is listed.
            if (ctx.Response.StatusCode != 200)
                return "refused " + ctx.Response.StatusCode;
            var listed = ((System.Collections.IEnumerable)Web.Field<ListView>(page, "lstvUsers").DataSource).Cast<User>().Select(u => u.UserName);
            return "listed " + listed.Contains("lister" + roles);
        }

        /// <summary>
        /// PHAPregnancyTest.aspx for a patient whose pregnancy is recorded as given ("" unknown).
        /// </summary>
        public static string PregnancyShown(string isPreg)
        {
            User user = AddUser("pha" + isPreg, "siteuser");
            Patient patient = AddPatient(AddSite("PHA " + isPreg), "Ann", "Lee", "PH-" + isPreg);
            using (var uow = new UnitOfWorkScope())
            {
                // "" is stored as null, meaning unknown; anything else is parsed, so "true"
                // becomes true.
                uow.DbContext.Patients.Single(p => p.PatientID == patient.PatientID).isPreg = isPreg == "" ? (bool?)null : bool.Parse(isPreg);
                uow.SaveChanges();
            }
            var ctx = Web.Context("PHAPregnancyTest.aspx", "PatientID=" + patient.PatientID, null, user);
            var page = Web.Page<PHAPregnancyTest>();
            Web.Process(page, ctx);
            // Joins the names of the checked radio buttons, so one checked button gives "yes",
            // "no" or "unknown". The part after ";" says whether the hidden field holds this
            // patient's ID.
            return (Web.Field<RadioButton>(page, "rbPregYes").Checked ? "yes" : "") + (Web.Field<RadioButton>(page, "rbPregNo").Checked ? "no" : "")
                + (Web.Field<RadioButton>(page, "rbPregUnknown").Checked ? "unknown" : "") + ";" + (Web.Field<HiddenField>(page, "hfPatientID").Value == patient.PatientID.ToString());
        }
    }

    /// <summary>
    /// The fixture passes SiteHost the name so_test_pages_account.
    /// </summary>
    public class AccountPagesHost : SiteHost { public AccountPagesHost() : base("so_test_pages_account") { } }

    public class AccountPagesTests : IClassFixture<AccountPagesHost>
    {
        readonly AccountPagesHost _Site;
        public AccountPagesTests(AccountPagesHost site) { _Site = site; }

        [Fact]
        public void OpenEMRCredentialsAreStoredAndTheAccountPageFollows()
        {
            Assert.Equal("https://emr.test;doc1;pw1;/account.aspx", _Site.Run("EditOEMR"));
        }

        [Fact]
        public void UserListIsForServiceAdminsOnly()
        {
            Assert.Equal("listed True", _Site.Run("UsersList", "serviceadmin"));
            Assert.Equal("refused 403", _Site.Run("UsersList", "siteadmin"));
        }

        [Fact]
        public void PregnancyResultShowsAsRecorded()
        {
            Assert.Equal("yes;True", _Site.Run("PregnancyShown", "true"));
            Assert.Equal("unknown;True", _Site.Run("PregnancyShown", ""));
        }
    }
}
