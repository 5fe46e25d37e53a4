/*
 * Two scenarios share MAIDKPIWorkbook. It makes a coordinator of site 1 and a patient there with a
 * document and a MAID intake form filled by a callback. It then runs the MAID KPI report page,
 * invokes its generate handler, and opens the response bytes as an EPPlus workbook. One scenario
 * reads sheet names and selected patient cells, and the other reads the value under the turnaround
 * label on the summary sheet. The fixture's app setting uses the same site id, 1, that the helper
 * joins the coordinator to.
 */
using System;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using SecondOpinion;
using Xunit;

namespace Pages.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// A coordinator exports the MAID KPI workbook for all dates; returns the sheets and the
        /// patient's row cells the workbook holds.
        /// </summary>
        public static string MAIDKPI()
        {
            // The package wraps a MemoryStream of the sent bytes; disposing it ends the scenario's
            // use of them.
            using (var xlsx = MAIDKPIWorkbook("maidcoord", "Mary", "Maid", "M-7", form =>
            {
                form.MAIDRequestOutcome = "Approved";
                form.FirstAssessor = "Dr Able";
                form.FirstAssessorIsProvider = true;
                form.FirstAssessmentDate = new DateTime(2024, 2, 3);
            }))
            {
                var data = xlsx.Workbook.Worksheets["MAID Patient Data"];
                // Keeps every non-null cell as text in the order EPPlus enumerates them, which the
                // expected string in the test relies on.
                var cells = data.Cells.Where(c => c.Value != null).Select(c => c.Value.ToString()).ToList();
                // The assessor is matched by prefix because the sheet adds to the name, giving "Dr
                // Able (Provider)" when FirstAssessorIsProvider is set.
                return string.Join(",", xlsx.Workbook.Worksheets.Select(w => w.Name)) + "|"
                    + string.Join(",", cells.Where(c => c == "Maid" || c == "M-7" || c == "Approved" || c.StartsWith("Dr Able") || c == "02/03/2024"));
            }
        }

        /// <summary>
        /// A patient first contacted 4 days after the referral; returns the MAID team's average
        /// turnaround on the summary sheet.
        /// </summary>
        public static string MAIDKPITurnaround()
        {
            using (var xlsx = MAIDKPIWorkbook("maidturn", "Tom", "Turn", "M-8", form =>
            {
                // Referral and first contact are four days apart, so with this one patient the
                // average is 4.
                form.DateOfReferral = new DateTime(2024, 2, 1);
                form.DateOfFirstContact = new DateTime(2024, 2, 5);
            }))
            {
                var summary = xlsx.Workbook.Worksheets["MAID Summary"];
                // First throws if the label is absent; the value is taken from the next row,
                // column 3.
                int row = summary.Cells.First(c => Convert.ToString(c.Value) == "Turn around time(Days) MAID Team").Start.Row;
                return Convert.ToString(summary.Cells[row + 1, 3].Value);
            }
        }

        /// <summary>
        /// Makes a coordinator of site 1 and a patient there with a MAID intake form that fill
        /// sets, then returns the workbook the coordinator exports.
        /// </summary>
        static ExcelPackage MAIDKPIWorkbook(string userName, string firstName, string lastName, string visibleID, Action<MAIDIntakeForm> fill)
        {
            // AddUser commits in its own scope, so the coordinator flag and site link are set on a
            // copy loaded in a new scope.
            User coordinator = AddUser(userName, "siteuser");
            using (var uow = new UnitOfWorkScope())
            {
                // Both Single calls run in one scope and resolve to the same tracked user, so the
                // flag and the site link are saved together.
                uow.DbContext.Users.Single(u => u.UserID == coordinator.UserID).CoordinatorAttr = true;
                Site site = uow.DbContext.Sites.Single(s => s.SiteID == 1);
                uow.DbContext.Users.Single(u => u.UserID == coordinator.UserID).Sites.Add(site);
                uow.SaveChanges();
            }
            // Only the SiteID of this Site is used; AddPatient loads the real site by that id.
            Patient patient = AddPatient(new Site { SiteID = 1 }, firstName, lastName, visibleID);
            using (var uow = new UnitOfWorkScope())
            {
                Document doc = uow.DbContext.Create<Document>();
                doc.Patient = uow.DbContext.Patients.Single(p => p.PatientID == patient.PatientID);
                // Any existing document type serves; First throws if the table is empty.
                doc.DocumentType = uow.DbContext.DocumentTypes.First();
                doc.CreatedDt = doc.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(doc);
                MAIDIntakeForm form = uow.DbContext.Create<MAIDIntakeForm>();
                form.Document = doc;
                // fill runs before Add and SaveChanges, so the values it sets are stored.
                fill(form);
                uow.DbContext.Add(form);
                uow.SaveChanges();
            }
            using (var uow = new UnitOfWorkScope())
                coordinator = uow.DbContext.Users.Single(u => u.UserID == coordinator.UserID);
            var ctx = Web.Context("reports/MAIDKPI.aspx", "", null, coordinator);
            var page = Web.Page<SecondOpinion.reports.MAIDKPI>();
            Web.Process(page, ctx);
            // The workbook is built in the click handler rather than on load; Invoke absorbs a
            // thread abort from ending the response.
            Web.Invoke(page, "btnGenerate_Click", page, EventArgs.Empty);
            // Sent flushes the response and returns everything written to it.
            return new ExcelPackage(new MemoryStream(Web.Sent));
        }
    }

    /// <summary>
    /// The extra app setting is inserted into the web.config that SiteHost writes for this
    /// database.
    /// </summary>
    public class MAIDKPIHost : SiteHost { public MAIDKPIHost() : base("so_test_pages_maidkpi", "<add key=\"ReviewBar_MAID_PSite\" value=\"1\" />") { } }

    public class MAIDKPITests : IClassFixture<MAIDKPIHost>
    {
        readonly MAIDKPIHost _Site;
        public MAIDKPITests(MAIDKPIHost site) { _Site = site; }

        [Fact]
        public void WorkbookHoldsThePatientsMAIDData()
        {
            // Sheet names come first, then the patient cells the filter kept, in sheet order.
            Assert.Equal("MAID Patient Data,MAID Summary|Maid,M-7,Approved,Dr Able (Provider),02/03/2024", _Site.Run("MAIDKPI"));
        }

        [Fact]
        public void SummaryAveragesTheDaysFromReferralToFirstContact()
        {
            // Four days between referral and first contact gives "4".
            Assert.Equal("4", _Site.Run("MAIDKPITurnaround"));
        }
    }
}
