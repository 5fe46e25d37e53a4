using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using FormPlugin_XRay;
using Korzh.EasyQuery.WebControls;
using SecondOpinion;
using SecondOpinion.Reporting;
using Xunit;
using static Plugins.Tests.XRayReportingWeb;

namespace Plugins.Tests
{
    /// <summary>
    /// Runs inside the site's domain; each method returns what its test checks.
    /// </summary>
    public static class ReportingScenarios
    {
        /// <summary>
        /// Puts the referrals in a root specialty.
        /// </summary>
        static void InSpecialty(string name, params int[] referralIDs)
        {
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                Specialty specialty = uow.DbContext.Specialties.Single(s => s.Name == name);
                foreach (Referral r in uow.DbContext.Referrals.Where(r => referralIDs.Contains(r.ReferralID)).ToList())
                    r.Specialty = specialty;
                uow.SaveChanges();
            }
        }

        /// <summary>
        /// Keeps registered only the plug-ins whose DLL the site has in bin (the seed names eight
        /// that are not in this repository).
        /// </summary>
        static void RegisteredPluginsOnly()
        {
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                var db = uow.DbContext;
                foreach (PAssembly pa in db.PAssemblys.ToList().Where(p => !File.Exists(Path.Combine(HttpRuntime.BinDirectory, p.DLL))))
                {
                    foreach (DocumentType type in db.DocumentTypes.Where(d => d.PAssembly.PAssemblyID == pa.PAssemblyID).ToList())
                        if (type.PAssembly != null) type.PAssembly = null;
                    foreach (PRelationship r in pa.Relationships.ToList())
                        db.Remove(r);
                    db.Remove(pa);
                }
                uow.SaveChanges();
            }
        }

        /// <summary>
        /// The designer page of a request posting the entities picked in its entities panel, after
        /// its Init and Load.
        /// </summary>
        static ReportDesigner Designer(User user, params string[] attributes)
        {
            Post("forms/Plugins/Reporting/ReportDesigner.aspx", "", string.Join("&", attributes.Select(a => "EntitiesPanel1%24sel=" + a)), user);
            var page = Page<ReportDesigner>();
            foreach (var panel in new[] { "EntitiesPanel1", "QueryColumnsPanel1", "SortColumnsPanel1", "QueryPanel1" })
                Web.Field<Control>(page, panel).Page = page;
            Invoke(page, "Page_Init", page, EventArgs.Empty);
            Invoke(page, "Page_Load", page, EventArgs.Empty);
            Web.Field<EntitiesPanel>(page, "EntitiesPanel1").RaisePostBackEvent("columns");
            return page;
        }

        static string Rows(object dataSource)
        {
            return string.Join(",", ((DataTable)dataSource).Rows.Cast<DataRow>().Select(r => string.Join(";", r.ItemArray)));
        }

        /// <summary>
        /// An analyst of one of two sites asks the designer for the patients' IDs and runs it;
        /// returns the result rows (patients of both sites have a referral in a root specialty).
        /// </summary>
        public static string DesignerResultsKeepToTheUsersSites()
        {
            User user = Web.AddUser("analyst", "siteuser");
            int mine = Web.AddReferral("North Clinic", "RP-1");
            int other = Web.AddReferral("South Clinic", "RP-2");
            Works(user, mine);
            InSpecialty("Radiology", mine, other);
            RegisteredPluginsOnly();

            ReportDesigner page = Designer(user, "Patient.VisibleID");
            Invoke(page, "UpdateResultBtn_Click", page, EventArgs.Empty);
            var grid = Web.Field<GridView>(page, "ResultGrid");
            return Web.Field<TextBox>(page, "SqlTextBox").Text.Contains("`patient`") + ";" + grid.Visible + ";" + Rows(grid.DataSource)
                + Web.Field<Label>(page, "ResultLabel").Text;
        }

        /// <summary>
        /// A restricted specialist of no site (so of no site and no specialty) asks the designer
        /// for the patients' IDs and runs it, and the test page restricts a patient query for
        /// them; returns whether the grid shows, its rows and the test page's query.
        /// </summary>
        public static string ReportsOfAUserWithoutSitesOrSpecialties()
        {
            User user = Web.AddUser("unplaced", "siteuser");
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                uow.DbContext.Users.Single(u => u.UserID == user.UserID).RestrictedSpecialist = true;
                uow.SaveChanges();
            }
            Web.AddReferral("Inland Clinic", "RN-1");
            RegisteredPluginsOnly();

            ReportDesigner page = Designer(user, "Patient.VisibleID");
            Invoke(page, "UpdateResultBtn_Click", page, EventArgs.Empty);
            var grid = Web.Field<GridView>(page, "ResultGrid");

            Web.Context("forms/Plugins/Reporting/test.aspx", "", user);
            var testPage = Page<SecondOpinion.Reporting.test>();
            var restrict = typeof(SecondOpinion.Reporting.test).GetMethod("getRestrictedQuery", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(string) }, null);
            string sql = (string)restrict.Invoke(testPage, new object[] { "select secondopinionnet.patient.visibleid from secondopinionnet.patient" });
            return grid.Visible + ";" + Rows(grid.DataSource) + Web.Field<Label>(page, "ResultLabel").Text + ";" + sql;
        }

        /// <summary>
        /// A report over the X-ray plug-in's table joined to the site's patients is designed,
        /// saved through the reporting web service and run from the viewer by its ID; returns the
        /// saved name, the viewer's title and its rows.
        /// </summary>
        public static string SavedReportRuns()
        {
            User user = Web.AddUser("reporter", "siteuser");
            int referralID = Web.AddReferral("East Clinic", "RV-1");
            Works(user, referralID);
            InSpecialty("Radiology", referralID);
            RegisteredPluginsOnly();
            int documentID;
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                Document doc = uow.DbContext.Create<Document>();
                doc.Referral = uow.DbContext.Referrals.Single(r => r.ReferralID == referralID);
                doc.Patient = doc.Referral.Patient;
                doc.Author = uow.DbContext.Users.Single(u => u.UserID == user.UserID);
                doc.DocumentType = uow.DbContext.DocumentTypes.Single(t => t.GUID == "259dd4e2-d508-4b84-87b5-c201c20c0094");
                doc.FileName = doc.Description = "XRay Form";
                doc.CreatedDt = doc.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(doc);
                uow.SaveChanges();
                documentID = doc.DocumentID;
            }
            using (var uow = new FormPlugin_XRay.UnitOfWorkScope())
            {
                uow.DbContext.Add(new XRay { DocumentID = documentID, FormType = "New", XRayRequested = "Chest PA" });
                uow.SaveChanges();
            }

            string sql = Web.Field<TextBox>(Designer(user, "Patient.VisibleID", "XRay.XRayRequested"), "SqlTextBox").Text;
            new Reporting1().SaveReport(new Reporting1.SaveReportRequest { Name = "Chest X-rays", Query = sql });
            Reporting saved;
            using (var uow = new SecondOpinion.Reporting.UnitOfWorkScope())
                saved = uow.DbContext.Reportings.Single();

            Web.Context("forms/Plugins/Reporting/reportviewer.aspx", "rid=" + saved.ReportingID + "&rName=Chest+X-rays", user);
            var viewer = Page<ReportViewer>();
            Templates(Web.Field<ListView>(viewer, "lstvReports"));
            Invoke(viewer, "Page_Init", viewer, EventArgs.Empty);
            Invoke(viewer, "Page_Load", viewer, EventArgs.Empty);
            return saved.Name + ";" + Web.Field<Literal>(viewer, "txtResult").Text + ";" + Rows(Web.Field<GridView>(viewer, "ResultGrid").DataSource);
        }

        /// <summary>
        /// A saved report of the query is opened in the viewer by the user; returns what the
        /// viewer shows. The report is removed afterwards, so the saved-report case finds its own
        /// alone.
        /// </summary>
        static string Viewed(string query, User user, Func<ReportViewer, string> shown)
        {
            var report = new Reporting { Name = "Temporary", Query = query };
            using (var uow = new SecondOpinion.Reporting.UnitOfWorkScope())
            {
                uow.DbContext.Add(report);
                uow.DbContext.SaveChanges();
            }
            try
            {
                Web.Context("forms/Plugins/Reporting/reportviewer.aspx", "rid=" + report.ReportingID, user);
                var viewer = Page<ReportViewer>();
                Templates(Web.Field<ListView>(viewer, "lstvReports"));
                Invoke(viewer, "Page_Init", viewer, EventArgs.Empty);
                Invoke(viewer, "Page_Load", viewer, EventArgs.Empty);
                return shown(viewer);
            }
            finally
            {
                using (var uow = new SecondOpinion.Reporting.UnitOfWorkScope())
                {
                    uow.DbContext.Remove(uow.DbContext.Reportings.Single(r => r.ReportingID == report.ReportingID));
                    uow.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// A saved report whose query the database cannot run is opened in the viewer; returns
        /// whether the grid shows and the start of the viewer's message.
        /// </summary>
        public static string FailingSavedReportShowsItsError()
        {
            User user = Web.AddUser("misreporter", "siteuser");
            Works(user, Web.AddReferral("West Clinic", "RF-1"));
            RegisteredPluginsOnly();
            return Viewed("SELECT `gone`.`Name` FROM `gone`", user, viewer =>
            {
                string message = Web.Field<Label>(viewer, "ResultLabel").Text;
                return Web.Field<GridView>(viewer, "ResultGrid").Visible + ";" + message.Substring(0, Math.Min(message.Length, 22));
            });
        }

        /// <summary>
        /// A saved report of the patients sorted by ID, with no conditions of its own, is opened in
        /// the viewer by a user of one site; returns whether the grid shows, its rows and the
        /// viewer's message.
        /// </summary>
        public static string SortedSavedReportRuns()
        {
            User user = Web.AddUser("sorter", "siteuser");
            int referralID = Web.AddReferral("Harbour Clinic", "RS-1");
            Works(user, referralID);
            InSpecialty("Radiology", referralID);
            RegisteredPluginsOnly();
            return Viewed("SELECT `patient`.`VisibleID` FROM `patient`\r\nORDER BY `patient`.`VisibleID` ASC", user, viewer =>
            {
                var grid = Web.Field<GridView>(viewer, "ResultGrid");
                return grid.Visible + ";" + (grid.DataSource == null ? "" : Rows(grid.DataSource)) + ";" + Web.Field<Label>(viewer, "ResultLabel").Text;
            });
        }
    }

    public class ReportingHost : ReportingSiteHost { public ReportingHost() : base("so_test_plugins_rep") { } }

    public class ReportingTests : IClassFixture<ReportingHost>
    {
        readonly ReportingHost _Site;
        public ReportingTests(ReportingHost site) { _Site = site; }

        string Run(string name) { return _Site.Run(typeof(ReportingScenarios), name); }

        [Fact]
        public void DesignerQueryIsRestrictedToTheUsersSites()
        {
            Assert.Equal("True;True;RP-1", Run("DesignerResultsKeepToTheUsersSites"));
        }

        [Fact]
        public void ReportsOfAUserWithNoSitesOrSpecialtiesShowNoRecords()
        {
            Assert.Equal("True;;select secondopinionnet.patient.visibleid from secondopinionnet.patient where (1 = 0 )",
                Run("ReportsOfAUserWithoutSitesOrSpecialties"));
        }

        [Fact]
        public void SavedReportOverThePluginTableRunsFromTheViewer()
        {
            Assert.Equal("Chest X-rays;Chest X-rays;RV-1;Chest PA", Run("SavedReportRuns"));
        }

        [Fact]
        public void SavedReportThatFailsShowsTheErrorInsteadOfAnEmptyGrid()
        {
            Assert.Equal("False;Error in SQL statement", Run("FailingSavedReportShowsItsError"));
        }

        [Fact]
        public void SortedSavedReportWithNoConditionsRuns()
        {
            Assert.Equal("True;RS-1;", Run("SortedSavedReportRuns"));
        }
    }
}
