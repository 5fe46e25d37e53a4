/*
 * Checks that an anonymous hit on the X-ray form and on the reporting home page registers the
 * plug-ins' rows in the site database, and does so only once. The scenario deletes those rows,
 * then twice sets up an anonymous request, runs each page's Page_Load and snapshots the rows with
 * Registered. The test compares the concatenated snapshots, together with the form's redirect,
 * against one expected string.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using FormPlugin_XRay;
using SecondOpinion;
using SecondOpinion.Reporting;
using Xunit;
using static Plugins.Tests.XRayReportingWeb;

namespace Plugins.Tests
{
    /// <summary>
    /// Runs inside the site's domain; each method returns what its test checks.
    /// </summary>
    public static class XRayReportingInstallScenarios
    {
        /// <summary>
        /// A request of no one signed in.
        /// </summary>
        static HttpContext Anonymous(string page)
        {
            // This is the same request and session setup as Web.Context, but it sets no session
            // values and no User.
            var ctx = new HttpContext(new SimpleWorkerRequest(page, "", new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer("s" + Guid.NewGuid().ToString("N"), new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = ctx;
            return ctx;
        }

        static string Registered()
        {
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                var db = uow.DbContext;
                // Single throws when a row is missing or duplicated, so a second registration
                // fails here instead of passing.
                PAssembly pa = db.PAssemblys.Single(p => p.Namespece == "FormPlugin_XRay");
                DocumentType type = db.DocumentTypes.Single(t => t.GUID == "259dd4e2-d508-4b84-87b5-c201c20c0094");
                PPlugin plugin = db.PPlugins.Single(p => p.Page == "Reporting.aspx");
                // Fields are joined with ';' and relationships with ','. One relationship from
                // Document.DocumentID to XRay.DocumentID renders as
                // "Document.DocumentID=XRay.DocumentID", and the Radiology count is 1 after a
                // single registration.
                return pa.DLL + ";" + pa.DbContextClass + ";" + pa.FormClass + ";" + string.Join(",", pa.Relationships.Select(r => r.Table1 + "." + r.Table1Field + "=" + r.Table2 + "." + r.Table2Field)) + ";"
                    + type.Name + ";" + type.ViewPageName + ";" + type.ParentIDType + ";" + type.isPlugin + ";" + (type.PAssembly.PAssemblyID == pa.PAssemblyID) + ";"
                    + db.Specialties.Count(s => s.Name == "Radiology") + ";" + plugin.Name + ";" + plugin.ButtonImage;
            }
        }

        /// <summary>
        /// On a site database that does not know the X-ray and reporting plug-ins, someone not
        /// signed in opens the X-ray form and the reporting home, twice; returns the form's redirect
        /// and what each round registered.
        /// </summary>
        public static string AnonymousHitsRegisterThePlugins()
        {
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                var db = uow.DbContext;
                db.Remove(db.DocumentTypes.Single(t => t.GUID == "259dd4e2-d508-4b84-87b5-c201c20c0094"));
                PAssembly pa = db.PAssemblys.Single(p => p.Namespece == "FormPlugin_XRay");
                // The relationships are copied with ToList and removed before their assembly,
                // because removing them can change the navigation collection being walked.
                foreach (PRelationship r in pa.Relationships.ToList())
                    db.Remove(r);
                db.Remove(pa);
                db.Remove(db.Specialties.Single(s => s.Name == "Radiology"));
                db.Remove(db.PPlugins.Single(p => p.Page == "Reporting.aspx"));
                uow.SaveChanges();
            }

            string result = "";
            // The second round must register nothing new, so both rounds yield the same snapshot.
            for (int round = 0; round < 2; round++)
            {
                HttpContext ctx = Anonymous("forms/Plugins/XRay/XRayForm.aspx");
                Invoke(Page<XRayForm>(), "Page_Load", null, EventArgs.Empty);
                // This is read before the next Anonymous call replaces HttpContext.Current.
                string redirect = ctx.Response.RedirectLocation;
                Anonymous("forms/Plugins/Reporting/default.aspx");
                Invoke(Page<Reporting2>(), "Page_Load", null, EventArgs.Empty);
                result += redirect + "|" + Registered() + "|";
            }
            return result;
        }
    }

    public class XRayReportingInstallHost : PluginHost { public XRayReportingInstallHost() : base("so_test_plugins_inst") { } }

    public class XRayReportingInstallTests : IClassFixture<XRayReportingInstallHost>
    {
        /// <summary>
        /// One host per test class is shared by its tests through IClassFixture.
        /// </summary>
        readonly XRayReportingInstallHost _Site;
        public XRayReportingInstallTests(XRayReportingInstallHost site) { _Site = site; }

        [Fact]
        public void AnonymousHitsRegisterXRayFormAndReportingOnce()
        {
            // The result reads redirect|snapshot| twice, with "/signin.aspx" as the redirect for a
            // visitor who is not signed in.
            string registered = "FormPlugin-XRay.dll;fpXRayDbContext;XRayForm;Document.DocumentID=XRay.DocumentID;XRay Form;Plugins/XRay/XRayForm.aspx;Referral;True;True;1;Reporting;btnReporting.png";
            Assert.Equal("/signin.aspx|" + registered + "|/signin.aspx|" + registered + "|",
                _Site.Run(typeof(XRayReportingInstallScenarios), "AnonymousHitsRegisterThePlugins"));
        }
    }
}
