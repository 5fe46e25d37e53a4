using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DalneTra;
using SecondOpinion;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>
    /// Runs inside the site's domain; each method returns what its test checks.
    /// </summary>
    public static class DalneTraScenarios
    {
        /// <summary>
        /// The plug-in installed, and an exam document on a new referral made as the form makes it;
        /// returns the document's ID.
        /// </summary>
        static int NewExam(User user, string visibleID)
        {
            int referralID = Web.AddReferral("Forensic Clinic " + visibleID, visibleID);
            Web.Context("forms/Plugins/DalneTra/default.aspx", "tn=New&pidt=Referral&pid=" + referralID, user);
            new Install().installPlugin();
            var page = Web.Create<_default>();
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                page.Referral = uow.DbContext.Referrals.Single(r => r.ReferralID == referralID);
                page.Patient = page.Referral.Patient;
                Document doc = page.CreateDoc(uow, "d417f045-2242-489a-b369-b74da227f03d", string.Empty, "Referral");
                uow.SaveChanges();
                return doc.DocumentID;
            }
        }

        /// <summary>
        /// A section of the exam saved from the page that opened the document, then read back by a
        /// later request whose page knows only the document's ID.
        /// </summary>
        public static string SectionSavedAndReadBack()
        {
            User examiner = Web.AddUser("examiner", "siteuser");
            int documentID = NewExam(examiner, "DT-1");

            Web.Context("forms/Plugins/DalneTra/default.aspx", "tn=Doc&id=" + documentID, examiner);
            var page = Web.Create<_default>();
            page.Document = SecondOpinionBus.Instance.Dal.GetDocumentByDocumentID(documentID);
            var section = Web.Create<PatientSocialHistory>(page);
            Web.Field<TextBox>(section, "txtRespAddr").Text = "12 Elm St";
            Web.Field<HiddenField>(section, "hidLAPLAH").Value = "Mother";
            bool saved = section.submit();

            Web.Context("forms/Plugins/DalneTra/default.aspx", "tn=Doc&id=" + documentID, examiner);
            var again = Web.Create<_default>();
            again.DocumentID = documentID;
            var read = Web.Create<PatientSocialHistory>(again);
            read.load();
            return saved + ";" + Web.Field<Label>(read, "lblRespAddr").Text + ";"
                + Web.Field<HiddenField>(read, "hidLAPLAH").Value + ";" + Web.Field<Panel>(read, "pnlRead").Visible;
        }

        /// <summary>
        /// A QA reviewer's comment on a saved section through the plug-in's web service, then the
        /// section as the page loads it.
        /// </summary>
        public static string QACommentOnSection()
        {
            User reviewer = Web.AddUser("reviewer", "siteuser,qa");
            int documentID = NewExam(reviewer, "DT-2");
            Web.Context("forms/Plugins/DalneTra/default.aspx", "tn=Doc&id=" + documentID, reviewer);
            var page = Web.Create<_default>();
            page.DocumentID = documentID;
            Web.Create<PatientSocialHistory>(page).submit();

            Web.Context("forms/Plugins/DalneTra/ws/ws.asmx", "", reviewer);
            var ws = new DalneTra.ws.ws();
            bool added = ws.AddNewQAComment(new DalneTra.ws.ws.AddNewQACommentQACommentRequest { DocumentID = documentID, Table = "PatientSocialHistory", Comment = "Ask about the address" });
            bool unknownTable = ws.AddNewQAComment(new DalneTra.ws.ws.AddNewQACommentQACommentRequest { DocumentID = documentID, Table = "Nothing", Comment = "x" });

            Web.Context("forms/Plugins/DalneTra/default.aspx", "tn=Doc&id=" + documentID, reviewer);
            var again = Web.Create<_default>();
            again.DocumentID = documentID;
            var read = Web.Create<PatientSocialHistory>(again);
            read.load();
            int author;
            using (var db = new fpDalneTraDbContext())
                author = db.SocialHistories.Single(s => s.DocumentID == documentID).QAAuther;
            return added + ";" + unknownTable + ";" + Web.Field<Label>(read, "lblQA").Text + ";" + (author == reviewer.UserID);
        }

        /// <summary>
        /// A stored address in the registration's address list (its rows as the markup makes them),
        /// its city changed in the row, then the changes the registration saves.
        /// </summary>
        public static string AddressEditedInTheList()
        {
            Web.Context("forms/Plugins/DalneTra/default.aspx", "tn=New", Web.AddUser("registrar", "siteuser"));
            var control = AddressList();
            var list = Web.Field<ListView>(control, "lstvAddresses");
            control.LoadAddresses(new[] { new Address { AddressID = 7, AddressType = "Home", Country = "Canada", Street1 = "3 Oak St", Street2 = "", City = "Austin", State = "", PostalCode = "" } }, 0);
            ListViewItem row = list.Items[0];
            ((TextBox)row.FindControl("txtStreet1")).Text = "3 Oak St";
            ((TextBox)row.FindControl("txtCity")).Text = "Dallas";
            var changes = control.GetAddressChanges();
            return string.Join(",", changes.Updated.Select(a => a.AddressID + " " + a.City)) + ";" + changes.Deleted.Count() + ";" + changes.Added.Count();
        }

        /// <summary>
        /// Two tabs of one session each open a patient's address list (rows as the markup makes
        /// them); the first tab then posts back, its list's view state with it, the city changed in
        /// its row; returns the changes its registration saves.
        /// </summary>
        public static string AddressListsOfTwoTabs()
        {
            Web.Context("forms/Plugins/DalneTra/default.aspx", "tn=New", Web.AddUser("twotabs", "siteuser"));
            var first = AddressList();
            XRayReportingWeb.Invoke(first, "TrackViewState");
            first.LoadAddresses(new[] { new Address { AddressID = 7, AddressType = "Home", Country = "Canada", Street1 = "3 Oak St", Street2 = "", City = "Austin", State = "", PostalCode = "" } }, 0);
            object state = XRayReportingWeb.Invoke(first, "SaveViewState");
            AddressList().LoadAddresses(new[] { new Address { AddressID = 9, AddressType = "Home", Country = "Canada", Street1 = "5 Elm St", Street2 = "", City = "Boston", State = "", PostalCode = "" } }, 0);

            var posted = AddressList();
            XRayReportingWeb.Invoke(posted, "LoadViewState", state);
            var list = Web.Field<ListView>(posted, "lstvAddresses");
            list.DataSource = new[] { new Address() };
            list.DataBind();
            ((TextBox)list.Items[0].FindControl("txtStreet1")).Text = "3 Oak St";
            ((TextBox)list.Items[0].FindControl("txtCity")).Text = "Dallas";
            var changes = posted.GetAddressChanges();
            return string.Join(",", changes.Updated.Select(a => a.AddressID + " " + a.City)) + ";" + changes.Deleted.Count() + ";" + changes.Added.Count();
        }

        /// <summary>
        /// An address list on a page of the current request, its rows as the markup makes them.
        /// </summary>
        static DalneTra.AddressesControl AddressList()
        {
            var control = Web.Create<DalneTra.AddressesControl>(Web.Create<_default>());
            var list = Web.Field<ListView>(control, "lstvAddresses");
            list.LayoutTemplate = new CompiledTemplateBuilder(c => c.Controls.Add(new PlaceHolder { ID = "itemPlaceholder" }));
            list.ItemTemplate = new CompiledTemplateBuilder(c =>
            {
                foreach (string id in new[] { "lstAddressType", "lstCountry" })
                    c.Controls.Add(new DropDownList { ID = id, DataSource = new[] { id == "lstCountry" ? "Canada" : "Home" } });
                foreach (string id in new[] { "txtStreet1", "txtStreet2", "txtCity", "txtState", "txtPostalCode" })
                    c.Controls.Add(new TextBox { ID = id });
            });
            return control;
        }
    }

    public class DalneTraHost : PluginHost { public DalneTraHost() : base("so_test_plugins_dt") { } }

    public class DalneTraTests : IClassFixture<DalneTraHost>
    {
        readonly DalneTraHost _Site;
        public DalneTraTests(DalneTraHost site) { _Site = site; }

        [Fact]
        public void ExamSectionIsSavedInThePluginDatabaseAndReadBack()
        {
            Assert.Equal("True;12 Elm St;Mother;True", _Site.Run(typeof(DalneTraScenarios), "SectionSavedAndReadBack"));
        }

        [Fact]
        public void QACommentLandsOnTheSectionAndShowsWhenLoaded()
        {
            Assert.Equal("True;False;Ask about the address;True", _Site.Run(typeof(DalneTraScenarios), "QACommentOnSection"));
        }

        [Fact]
        public void AddressEditedInTheListIsSavedAsAnUpdate()
        {
            Assert.Equal("7 Dallas;0;0", _Site.Run(typeof(DalneTraScenarios), "AddressEditedInTheList"));
        }

        [Fact]
        public void AddressListPostedFromOneTabKeepsItsOwnAddresses()
        {
            Assert.Equal("7 Dallas;0;0", _Site.Run(typeof(DalneTraScenarios), "AddressListsOfTwoTabs"));
        }
    }
}
