/*
 * Sets up dashboard data in units of work, then processes dashboard pages for a signed-in user and
 * reads what their list views were bound to. Rows are read by reflection on property names, since
 * the bound items' types are not referenced here. The created-referrals scenario checks that only
 * the viewer's open referrals are listed. The share scenario runs for the author and for a third
 * user. The history scenario takes two requests in order: the first binds the list with a row
 * template built in code and leaves a list of buttons in the session, and the second request
 * carries that list before one button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;
using Xunit;

namespace Pages.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// A site user's dashboard list "referrals I have created" with an open and a completed
        /// referral of theirs and another author's open one; returns the listed rows.
        /// </summary>
        public static string ReferralsIHaveCreated()
        {
            User me = AddUser("dashme", "siteuser");
            User other = AddUser("dashother", "siteuser");
            Site site = AddSite("Dash Site");
            Patient patient = AddPatient(site, "Dan", "Cole", "D-1");
            using (var uow = new UnitOfWorkScope())
            {
                Site s = uow.DbContext.Sites.Single(x => x.SiteID == site.SiteID);
                // Assigns the site to the viewing user inside the same unit of work that creates
                // the referrals, so everything is saved by the one SaveChanges below.
                uow.DbContext.Users.Single(u => u.UserID == me.UserID).Sites.Add(s);
                // A single specialty is created and shared by all three referrals.
                Specialty specialty = uow.DbContext.Create<Specialty>();
                specialty.Name = "Orthopedics";
                specialty.CreatedDt = specialty.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(specialty);
                // Three referrals, listed as summary, author and complete flag: the viewer's open
                // one, the viewer's completed one, and another author's open one. The expectation
                // lists only the first.
                foreach (var r in new[] { new { Summary = "Open knee", Author = me.UserID, Complete = false }, new { Summary = "Done hip", Author = me.UserID, Complete = true }, new { Summary = "Other's", Author = other.UserID, Complete = false } })
                {
                    Referral referral = uow.DbContext.Create<Referral>();
                    referral.Summary = r.Summary;
                    referral.Urgency = 2;
                    referral.Complete = r.Complete;
                    // The patient and author are loaded again in this unit of work for each
                    // referral, not taken from the helper's returned objects.
                    referral.Patient = uow.DbContext.Patients.Single(p => p.PatientID == patient.PatientID);
                    referral.Author = uow.DbContext.Users.Single(u => u.UserID == r.Author);
                    referral.Specialty = specialty;
                    // A fixed created date keeps the listed CreatedDt text stable from run to run.
                    referral.CreatedDt = referral.UpdatedDt = new DateTime(2024, 3, 4);
                    uow.DbContext.Add(referral);
                }
                uow.SaveChanges();
            }
            var ctx = Web.Context("Dashboard/WReferralsIHaveCreated1.aspx", "", null, me);
            var page = Web.Page<SecondOpinion.Dashboard.WReferralsIHaveCreated1>();
            Web.Process(page, ctx);
            var rows = ((System.Collections.IEnumerable)Web.Field<ListView>(page, "lstvReferralsIHaveCreated").DataSource).Cast<object>();
            // Each bound row is rendered as its Summary, Patient, SiteName, CreatedDt and Urgency
            // values joined by ';', and rows are joined by '|'. GetProperty returns null, and
            // GetValue then throws, if a row type lacks one of these names.
            return string.Join("|", rows.Select(o => string.Join(";", new[] { "Summary", "Patient", "SiteName", "CreatedDt", "Urgency" }.Select(n => o.GetType().GetProperty(n).GetValue(o)))));
        }

        /// <summary>
        /// The list of who claimed a share, opened by the share's author or by another user;
        /// returns the listed rows (user name; name), without the users' unique tag.
        /// </summary>
        public static string ShareClaimedBy(string by)
        {
            // A six-character tag from a new Guid is added to the user names, so the two runs of
            // this scenario in one fixture add users with different names. It is removed from the
            // result at the end.
            string t = Guid.NewGuid().ToString("N").Substring(0, 6);
            User author = AddUser("sa" + t, "siteuser");
            User claimer = AddUser("sc" + t, "siteuser");
            int shareID;
            using (var uow = new UnitOfWorkScope())
            {
                Share share = uow.DbContext.Create<Share>();
                share.Name = "Second look";
                share.AuthorId = author.UserID;
                share.Active = true;
                share.ClaimToken = Guid.NewGuid().ToString("N");
                share.Expiration = DateTime.Now.AddDays(7);
                share.CreatedDt = share.UpdatedDt = DateTime.Now;
                // The claimer is added to the share's users, which is what the claimed-by list
                // should show.
                share.Users.Add(uow.DbContext.Users.Single(u => u.UserID == claimer.UserID));
                uow.DbContext.Add(share);
                uow.SaveChanges();
                shareID = share.ShareID;
            }
            // The viewer is the share's author, or else a third, newly added user with no tie to
            // the share.
            User viewer = by == "author" ? author : AddUser("so" + t, "siteuser");
            var ctx = Web.Context("Dashboard/ShareClaimedByList.aspx", "shareid=" + shareID, null, viewer);
            var page = Web.Page<SecondOpinion.Dashboard.ShareClaimedByList>();
            Web.Process(page, ctx);
            // Removing the tag turns the claimer's name into the fixed text the author's test
            // expects. For a third user the expected result is empty.
            return Rows((System.Collections.IEnumerable)Web.Field<ListView>(page, "lstvShareClaimedBy").DataSource).Replace(t, "");
        }

        /// <summary>
        /// A doctor's "referrals assigned to me, history" list with a referral holding the doctor's
        /// open consultation: the first request binds the list as its markup's row does (the
        /// referral link and the consultations panel), which stores the buttons in the in-process
        /// session; the next request re-adds them, and the complete button is clicked once.
        /// Returns whether the consultation is then complete.
        /// </summary>
        public static string HistoryConsultationCompletedByOneClick()
        {
            User me = AddUser("hratmdoc", "siteuser");
            Site site = AddSite("History Site");
            Patient patient = AddPatient(site, "Hal", "Hart", "H-1");
            int referralID, consultationID;
            using (var uow = new UnitOfWorkScope())
            {
                User u = uow.DbContext.Users.Single(x => x.UserID == me.UserID);
                Specialty specialty = uow.DbContext.Create<Specialty>();
                specialty.Name = "Cardiology";
                specialty.CreatedDt = specialty.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(specialty);
                Doctor doctor = uow.DbContext.Create<Doctor>();
                doctor.User = u;
                doctor.CreatedDt = doctor.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(doctor);
                Referral referral = uow.DbContext.Create<Referral>();
                referral.Summary = "Closed heart";
                // The referral is both ready and complete, and the doctor created just above is
                // assigned to it.
                referral.Ready = referral.Complete = true;
                referral.Patient = uow.DbContext.Patients.Single(p => p.PatientID == patient.PatientID);
                referral.Author = u;
                referral.Specialty = specialty;
                referral.CreatedDt = referral.UpdatedDt = DateTime.Now;
                referral.Doctors.Add(doctor);
                uow.DbContext.Add(referral);
                Document document = uow.DbContext.Create<Document>();
                document.Patient = referral.Patient;
                document.Referral = referral;
                document.Author = u;
                // Single needs a document type row with id 2 to exist already in the test
                // database; it throws otherwise.
                document.DocumentType = uow.DbContext.DocumentTypes.Single(t => t.DocumentTypeID == 2);
                document.CreatedDt = document.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(document);
                // The consultation's Complete flag is never set here. The only change the test
                // expects comes from the button click.
                Consultation consultation = uow.DbContext.Create<Consultation>();
                consultation.Document = document;
                consultation.Body = "Seen";
                consultation.CreatedDt = consultation.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(consultation);
                uow.SaveChanges();
                referralID = referral.ReferralID;
                consultationID = consultation.ConsultationID;
            }

            // The first request, with the history list expanded as the client's cookie records it.
            var ctx = Web.Context("DashboardStaff.aspx", "", null, me);
            // The expanded-section cookie is sent on both requests, since the history list is only
            // dealt with when its section is open.
            ctx.Request.Cookies.Add(new HttpCookie("ExpandedDiv", "divHReferralsAssignedToMe"));
            var page = Web.Page<SecondOpinion.dashboard>();
            ListView list = Web.Field<ListView>(page, "lstvHReferralsAssignedToMe");
            // The row template is built in code with the two controls the item-bound handler looks
            // for: a link carrying the referral id as an attribute, and the consultations panel,
            // which holds one literal control.
            list.ItemTemplate = new CompiledTemplateBuilder(row =>
            {
                var lnkSummary = new LinkButton { ID = "lnkSummary" };
                lnkSummary.Attributes["referralID"] = referralID.ToString();
                var panel = new Panel { ID = "pnlHRATMReferralConsultations" };
                panel.Controls.Add(new LiteralControl(" "));
                row.Controls.Add(lnkSummary);
                row.Controls.Add(panel);
            });
            // The page's item-bound handler is private, so it is attached by reflection as the
            // markup would attach it.
            list.ItemDataBound += (s, e) => Web.Invoke(page, "lstvHReferralsAssignedToMe_ItemDataBound", s, e);
            Web.Process(page, ctx);
            // After the first request the session holds the consultation buttons built while
            // binding; the cast throws if something else was stored under that key.
            var buttons = (IList<SecondOpinion.Dashboard.WReferralsAssignedToMe.ButtonInfo>)ctx.Session["HRATMConsultationButtons"];

            // The next request: the page re-adds the stored buttons, and the complete button is clicked.
            ctx = Web.Context("DashboardStaff.aspx", "", null, me);
            ctx.Request.Cookies.Add(new HttpCookie("ExpandedDiv", "divHReferralsAssignedToMe"));
            // A new context starts with a new session, so the stored button list is copied into it
            // before the page is processed.
            ctx.Session["HRATMConsultationButtons"] = buttons;
            Web.Process(Web.Page<SecondOpinion.dashboard>(), ctx);
            // The complete button's OnClick is invoked exactly once. The Complete value read back
            // after that single click is the result.
            Web.Invoke(buttons.Single(b => b.imgBtn.CommandName == "completeConsult").imgBtn, "OnClick", new ImageClickEventArgs(0, 0));
            using (var uow = new UnitOfWorkScope())
                return uow.DbContext.Consultations.Single(c => c.ConsultationID == consultationID).Complete.ToString();
        }
    }

    public class DashboardHost : SiteHost { public DashboardHost() : base("so_test_pages_dashboard") { } }

    public class DashboardTests : IClassFixture<DashboardHost>
    {
        readonly DashboardHost _Site;
        public DashboardTests(DashboardHost site) { _Site = site; }

        [Fact]
        public void ListsMyOpenReferralsOnly()
        {
            // Only the viewer's open referral is listed, with its patient label, site, fixed date
            // and urgency text.
            Assert.Equal("Open knee;Cole, Dan (D-1);Dash Site;03/04/2024;2-Medium Urgency", _Site.Run("ReferralsIHaveCreated"));
        }

        [Fact]
        public void ShareAuthorSeesWhoClaimedTheShare()
        {
            // After the tag is removed, the author sees the claimer's user name and name.
            Assert.Equal("sc;Lastsc, Firstsc", _Site.Run("ShareClaimedBy", "author"));
        }

        [Fact]
        public void OtherUserCannotSeeWhoClaimedTheShareOfAnother()
        {
            // A third user gets an empty list.
            Assert.Equal("", _Site.Run("ShareClaimedBy", "other"));
        }

        [Fact]
        public void HistoryConsultationButtonStoredInSessionTogglesCompleteOnce()
        {
            // The consultation reads as complete after one click on the button carried over in the
            // session.
            Assert.Equal("True", _Site.Run("HistoryConsultationCompletedByOneClick"));
        }
    }
}
