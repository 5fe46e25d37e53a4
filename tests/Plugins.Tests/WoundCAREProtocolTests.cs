/*
 * Scenarios for the wound care plug-in, run as static methods inside the site's domain and reached
 * from WoundCAREProtocolTests through PluginHost.Run, which invokes them by name and hands back
 * the string they return. NewRecord builds the starting state: a referral, the request of a new
 * form on it, the installed plug-in and a document made by the form page's own CreateDoc.
 * SaveDiagram then stores the diagram JSON through the Diagrams control's hidden field and submit.
 * Each scenario calls Web.Context before creating the page or control it drives, so the object is
 * built under that request. All three tests share one fixture database, so each uses its own user
 * name and visible ID.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;
using WoundCAREProtocol;
using Xunit;
using PhoneNumbersControl = WoundCAREProtocol.PhoneNumbersControl;

namespace Plugins.Tests
{
    /// <summary>
    /// Runs inside the site's domain; each method returns what its test checks.
    /// </summary>
    public static class WoundCAREProtocolScenarios
    {
        /// <summary>
        /// The same string is saved and then compared by plain equality, so any change the save or
        /// the load makes to it turns the first result False.
        /// </summary>
        const string Diagram = "[{\"image\":\"leg-front\",\"marks\":[{\"x\":120,\"y\":48,\"label\":\"W1\"}]}]";

        /// <summary>
        /// The plug-in installed, and a wound care document on a new referral made as the form
        /// makes it; returns the document's ID.
        /// </summary>
        static int NewRecord(User user, string visibleID)
        {
            // Naming the clinic after the visible ID gives each call its own clinic, for example
            // "Wound Clinic WC-1".
            int referralID = Web.AddReferral("Wound Clinic " + visibleID, visibleID);
            // The query is that of a new form opened on a referral; it is set before the install
            // and before the page is created.
            Web.Context("forms/Plugins/WoundCAREProtocol/default.aspx", "tn=New&pidt=Referral&pid=" + referralID, user);
            new Install().installPlugin();
            var page = Web.Create<_default>();
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                page.Referral = uow.DbContext.Referrals.Single(r => r.ReferralID == referralID);
                page.Patient = page.Referral.Patient;
                // The GUID is the document type that InstalledAndDeletedThroughTheSite looks up
                // after install; CreateDoc is called only after Referral and Patient are set on
                // the page.
                Document doc = page.CreateDoc(uow, "f0a80305-e3e0-4c91-8138-d060ac71367f", string.Empty, "Referral");
                uow.SaveChanges();
                // The ID is read after SaveChanges, so it is the one the stored document has.
                return doc.DocumentID;
            }
        }

        static void SaveDiagram(User user, int documentID)
        {
            // A second request opens the existing document by its ID, as the form does for a saved
            // record.
            Web.Context("forms/Plugins/WoundCAREProtocol/default.aspx", "tn=Doc&id=" + documentID, user);
            var page = Web.Create<_default>();
            // DocumentID is set by hand on the page that the Diagrams control is created under.
            page.DocumentID = documentID;
            var diagrams = Web.Create<Diagrams>(page);
            // The hidden field carries the diagram posted with the form; submit saves whatever it
            // holds.
            Web.Field<HiddenField>(diagrams, "hfSerializedImageDefArray").Value = Diagram;
            diagrams.submit();
        }

        /// <summary>
        /// The diagram JSON posted with the form saved, then loaded by a later request.
        /// </summary>
        public static string DiagramSavedAndReadBack()
        {
            User nurse = Web.AddUser("woundnurse", "siteuser");
            int documentID = NewRecord(nurse, "WC-1");
            SaveDiagram(nurse, documentID);

            // A fresh context, page and control ensure the load can only see what the database
            // holds, not the objects of the saving request.
            Web.Context("forms/Plugins/WoundCAREProtocol/default.aspx", "tn=Doc&id=" + documentID, nurse);
            var page = Web.Create<_default>();
            page.DocumentID = documentID;
            var read = Web.Create<Diagrams>(page);
            read.load();
            // "True;True" means the JSON came back unchanged and the read panel is visible.
            return (Web.Field<HiddenField>(read, "hfSerializedImageDefArray").Value == Diagram) + ";" + Web.Field<Panel>(read, "pnlRead").Visible;
        }

        /// <summary>
        /// Install registers the plug-in in the main database (run twice); the site then deletes a
        /// record as its web service does, through the registered DLL, namespace and form class.
        /// </summary>
        public static string InstalledAndDeletedThroughTheSite()
        {
            User nurse = Web.AddUser("woundadmin", "siteuser");
            int documentID = NewRecord(nurse, "WC-2");
            // A second install; the expected count of 1 for the namespace shows that repeating it
            // adds no second registration.
            new Install().installPlugin();
            SaveDiagram(nurse, documentID);

            string registered;
            PAssembly plugin;
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                // The expected "Root,Site,Patient,Referral" means four types with this GUID; a
                // type not flagged isPlugin would show a trailing "?".
                var types = uow.DbContext.DocumentTypes.Where(t => t.GUID == "f0a80305-e3e0-4c91-8138-d060ac71367f").ToList();
                // The plug-in is taken from the document's own type, so the delete goes through
                // the registration that this document points to.
                plugin = uow.DbContext.Documents.Single(d => d.DocumentID == documentID).DocumentType.PAssembly;
                registered = string.Join(",", types.Select(t => t.ParentIDType + (t.isPlugin ? "" : "?"))) + ";"
                    + uow.DbContext.PAssemblys.Count(p => p.Namespece == "WoundCAREProtocol");
            }

            // The class is resolved the way the site does it, as the registered DLL in bin plus
            // the namespace and form class joined with a dot.
            Type type = Assembly.LoadFrom(Path.Combine(HttpRuntime.BinDirectory, plugin.DLL)).GetType(plugin.Namespece + "." + plugin.FormClass);
            // The class needs a parameterless constructor and a public delete method taking the
            // document ID and returning a bool.
            bool deleted = (bool)type.GetMethod("delete").Invoke(type.GetConstructor(Type.EmptyTypes).Invoke(new object[0]), new object[] { documentID });

            // Both databases are checked: "False;False" means the delete removed the main
            // database's document and the plug-in's diagram.
            bool documentLeft, diagramLeft;
            using (var uow = new SecondOpinion.UnitOfWorkScope())
                documentLeft = uow.DbContext.Documents.Any(d => d.DocumentID == documentID);
            using (var db = new fpWoundCAREProtocolDbContext())
                diagramLeft = db.WDiagrams.Any(d => d.DocumentID == documentID);
            return registered + "|" + deleted + ";" + documentLeft + ";" + diagramLeft;
        }

        /// <summary>
        /// A patient's stored phone number in the registration's phone list (its rows as the markup
        /// makes them), its number changed in the row and saved as the registration saves it;
        /// returns the patient's stored numbers.
        /// </summary>
        public static string PhoneNumberEditedInTheList()
        {
            User nurse = Web.AddUser("woundphone", "siteuser");
            int referralID = Web.AddReferral("Wound Clinic WC-3", "WC-3");
            int patientID;
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                Patient patient = uow.DbContext.Referrals.Single(r => r.ReferralID == referralID).Patient;
                // One stored number, so the list gets exactly one row.
                patient.PhoneNumbers.Add(new PhoneNumber { Number = "555-0100", PhoneNumberType = "Mobile", Domain = "", CreatedDt = DateTime.Now, UpdatedDt = DateTime.Now });
                uow.SaveChanges();
                patientID = patient.PatientID;
            }

            Web.Context("forms/Plugins/WoundCAREProtocol/default.aspx", "tn=New&pidt=Referral&pid=" + referralID, nurse);
            // The control is created under a page that has the request's context, as
            // XRayReportingWeb.Page gives it.
            var control = Web.Create<PhoneNumbersControl>(XRayReportingWeb.Page<_default>());
            var list = Web.Field<ListView>(control, "lstvPhoneNumbers");
            // The templates give the item placeholder plus the two controls the phone list finds
            // by ID; without them FindControl on a row returns null.
            list.LayoutTemplate = new CompiledTemplateBuilder(c => c.Controls.Add(new PlaceHolder { ID = "itemPlaceholder" }));
            list.ItemTemplate = new CompiledTemplateBuilder(c =>
            {
                // Only "Mobile" is offered, which is the stored number's type.
                c.Controls.Add(new DropDownList { ID = "lstPhoneNumberType", DataSource = new[] { "Mobile" } });
                c.Controls.Add(new TextBox { ID = "txtNumber" });
            });
            using (var uow = new SecondOpinion.UnitOfWorkScope())
                control.LoadPhoneNumbers(uow.DbContext.Patients.Single(p => p.PatientID == patientID).PhoneNumbers, 0);
            ((TextBox)list.Items[0].FindControl("txtNumber")).Text = "555-0199";
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                // The save runs in a new unit of work against the patient loaded there.
                control.SavePhoneNumbers(uow, uow.DbContext.Patients.Single(p => p.PatientID == patientID));
                uow.SaveChanges();
            }
            // "555-0199 Mobile" alone means the edit updated the stored row; an added row would
            // list two numbers.
            using (var uow = new SecondOpinion.UnitOfWorkScope())
                return string.Join(",", uow.DbContext.Patients.Single(p => p.PatientID == patientID).PhoneNumbers.Select(n => n.Number + " " + n.PhoneNumberType));
        }
    }

    /// <summary>
    /// The name replaces so_test_plugins in each DbContext database name, so "so_test_plugins"
    /// becomes "so_test_plugins_wc".
    /// </summary>
    public class WoundCAREProtocolHost : PluginHost { public WoundCAREProtocolHost() : base("so_test_plugins_wc") { } }

    /// <summary>
    /// One host, and so one database, is built for the class and shared by its three tests.
    /// </summary>
    public class WoundCAREProtocolTests : IClassFixture<WoundCAREProtocolHost>
    {
        readonly WoundCAREProtocolHost _Site;
        public WoundCAREProtocolTests(WoundCAREProtocolHost site) { _Site = site; }

        [Fact]
        public void DiagramJsonIsSavedInThePluginDatabaseAndReadBack()
        {
            Assert.Equal("True;True", _Site.Run(typeof(WoundCAREProtocolScenarios), "DiagramSavedAndReadBack"));
        }

        [Fact]
        public void InstallRegistersThePluginSoTheSiteCanDeleteItsRecords()
        {
            Assert.Equal("Root,Site,Patient,Referral;1|True;False;False", _Site.Run(typeof(WoundCAREProtocolScenarios), "InstalledAndDeletedThroughTheSite"));
        }

        [Fact]
        public void PhoneNumberEditedInTheListIsSavedAsAnUpdate()
        {
            Assert.Equal("555-0199 Mobile", _Site.Run(typeof(WoundCAREProtocolScenarios), "PhoneNumberEditedInTheList"));
        }
    }
}
