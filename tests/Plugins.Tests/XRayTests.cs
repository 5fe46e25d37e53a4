/*
 * Exercises the X-ray plug-in inside a hosted site and reports what happened as text. Each
 * XRayScenarios method runs one flow: a form page created, submitted and reopened, REST posts
 * through the controller or the site's routes, the plug-in's interop, or the site-style delete.
 * Each flow reads back what the main SecondOpinion database and the plug-in's own database hold,
 * using a separate UnitOfWorkScope type for each. The method joins these values with semicolons,
 * and separates its sections with a pipe. XRayTests runs each scenario by name through the shared
 * XRayHost fixture and compares the returned string with the expected one. In the form scenario,
 * each FormPage call comes after a Web.Context call for the page's URL.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Http;
using System.Web.UI;
using System.Web.UI.WebControls;
using FormPlugin_XRay;
using FormPlugin_XRay.RESTApi;
using FormPlugin_XRay.RESTApi.Controllers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SecondOpinion;
using Xunit;
using ContactInfoUserControl = FormPlugin_XRay.ContactInfoUserControl;
using ViewDocumentHeader = FormPlugin_XRay.ViewDocumentHeader;
using static Plugins.Tests.XRayReportingWeb;

namespace Plugins.Tests
{
    /// <summary>
    /// Runs inside the site's domain; each method returns what its test checks.
    /// </summary>
    public static class XRayScenarios
    {
        /// <summary>
        /// The form page with the document header and its contact control nested as the markup
        /// nests them, and the radio buttons' texts as the markup gives them.
        /// </summary>
        static XRayForm FormPage()
        {
            // The header and the contact control are created for the same page. The contact's
            // phone and address list views go through Templates before the contact is stored in
            // the header. Only then is the header stored in the page, so the page reaches the
            // contact through the header.
            var page = Page<XRayForm>();
            var header = Web.Create<ViewDocumentHeader>(page);
            var contact = Web.Create<ContactInfoUserControl>(page);
            Templates(Web.Field<ListView>(contact, "lstvPhoneNumbers"));
            Templates(Web.Field<ListView>(contact, "lstvAddresses"));
            // The fields are private and are set by reflection. If a field is renamed, GetField
            // returns null and SetValue throws a NullReferenceException.
            typeof(ViewDocumentHeader).GetField("ContactInfoUserControl1", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(header, contact);
            typeof(XRayForm).GetField("ViewDocumentHeader", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, header);
            // The texts are set on the page's private radio buttons. The first test expects the
            // reopened mine-work label to read "Yes: Gold mine, 5 years".
            Web.Field<RadioButton>(page, "rbFormTypeNew").Text = "New";
            Web.Field<RadioButton>(page, "rbFormTypeFollowUp").Text = "Follow Up";
            Web.Field<RadioButton>(page, "rbHistOfMineWorkYes").Text = "Yes";
            Web.Field<RadioButton>(page, "rbHistOfMineWorkNo").Text = "No";
            return page;
        }

        /// <summary>
        /// Reads any control field as an ITextControl, so labels and text boxes both work with this
        /// one helper.
        /// </summary>
        static string Text(object control, string field) { return Web.Field<ITextControl>(control, field).Text; }

        /// <summary>
        /// Casts the field to RadioButton, so it throws if the field holds any other control type.
        /// </summary>
        static bool Checked(object control, string field) { return Web.Field<RadioButton>(control, field).Checked; }

        /// <summary>
        /// A radiographer starts the form on a referral, fills it in and submits it, then opens the
        /// saved document; returns the defaults, what each database stored, and what the reopened
        /// form shows.
        /// </summary>
        public static string FormCreatedSavedAndReopened()
        {
            // The user and the referral are created, and Works is called with them, before any
            // page context is set.
            User user = Web.AddUser("radiographer", "siteuser");
            int referralID = Web.AddReferral("XRay Clinic", "XR-1");
            Works(user, referralID);

            // The query string starts a new document on a referral (pidt=Referral, pid=referral
            // id), which matches the IDType passed to CreateObject below.
            Web.Context("forms/Plugins/XRay/XRayForm.aspx", "tn=New&pidt=Referral&pid=" + referralID, user);
            XRayForm page = FormPage();
            // The test expects the started values "Chest;True;True;XR-1;True". That means the
            // requested field already reads Chest, New and the No mine-work button are checked,
            // the header shows the referral's visible id, and the page is in edit mode.
            Invoke(page, "CreateObject", IDType.Referral, referralID);
            object header = Web.Field<ViewDocumentHeader>(page, "ViewDocumentHeader");
            string started = Text(page, "txtXRayRequested") + ";" + Checked(page, "rbFormTypeNew") + ";" + Checked(page, "rbHistOfMineWorkNo") + ";"
                + Text(header, "lblVisibleID2") + ";" + page.InEditMode;

            // The submit posts back: a new page with the view state the first one kept and the
            // fields as filled in.
            Web.Context("forms/Plugins/XRay/XRayForm.aspx", "tn=New&pidt=Referral&pid=" + referralID, user);
            // The post-back page starts empty. The referral and patient ids the first page held
            // are copied over, and edit mode is set, to stand in for its view state.
            XRayForm post = FormPage();
            post.ReferralID = page.ReferralID;
            post.PatientID = page.PatientID;
            post.InEditMode = true;
            Web.Field<RadioButton>(post, "rbFormTypeNew").Checked = true;
            Web.Field<TextBox>(post, "txtXRayRequested").Text = "Chest";
            Web.Field<TextBox>(post, "txtHistory").Text = "Cough for three weeks";
            Web.Field<RadioButton>(post, "rbHistOfMineWorkYes").Checked = true;
            Web.Field<TextBox>(post, "txtHistOfMineWorkIfYes").Text = "Gold mine, 5 years";
            // The click handler is invoked directly with the page as sender. DocumentID is read
            // afterwards, so it must be set by the time the handler returns.
            Invoke(post, "btnSubmit_Click", post, EventArgs.Empty);
            int documentID = post.DocumentID;

            string stored;
            // The plug-in scope's connection database name is recorded. The test expects
            // so_test_plugins_xr_xray, not the host's so_test_plugins_xr, which shows the X-ray
            // row sits in its own database.
            using (var uow = new FormPlugin_XRay.UnitOfWorkScope())
            {
                XRay x = uow.DbContext.XRays.Single(r => r.DocumentID == documentID);
                stored = ((DbContext)uow.DbContext).Database.Connection.Database + ";" + x.FormType + ";" + x.XRayRequested + ";" + x.History + ";"
                    + x.HistOfMineWork + ";" + x.HistOfMineWorkOther;
            }
            // The document row comes from the main database. The test expects the type "XRay
            // Form", the same referral, the radiographer as author, and InEditMode false after the
            // submit.
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                Document doc = uow.DbContext.Documents.Single(d => d.DocumentID == documentID);
                stored += ";" + doc.DocumentType.Name + ";" + (doc.Referral.ReferralID == referralID) + ";" + doc.Author.UserName + ";" + post.InEditMode;
            }

            // Reopening uses tn=Doc with the document id instead of the referral parameters.
            Web.Context("forms/Plugins/XRay/XRayForm.aspx", "tn=Doc&id=" + documentID, user);
            XRayForm again = FormPage();
            // After OpenObject, the test expects the read panel visible and the edit panel hidden.
            // The history and requested X-ray shown are the values submitted above.
            Invoke(again, "OpenObject", documentID);
            string reopened = Text(again, "lblHistory") + ";" + Text(again, "lblHistOfWorkingInMine") + ";" + Checked(again, "rbHistOfMineWorkYes") + ";"
                + Text(again, "lblRequestedXRay") + ";" + Web.Field<Panel>(again, "pnlRead").Visible + ";" + Web.Field<Panel>(again, "pnlEdit").Visible + ";"
                + Text(Web.Field<ViewDocumentHeader>(again, "ViewDocumentHeader"), "lblVisibleID");
            // Three sections, in this order: the state before filling in, what was stored, and
            // what the reopened form shows.
            return started + "|" + stored + "|" + reopened;
        }

        /// <summary>
        /// A user of a site and a fresh REST token of his device.
        /// </summary>
        // A national patient lookup entry.
        static void AddLookup(string omangID, string name, string facility, DateTime dob)
        {
            // Each lookup is saved in its own scope, so it is committed before any later post
            // looks it up. CreatedDt and UpdatedDt get the same timestamp.
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                ePatientLookup lookup = uow.DbContext.Create<ePatientLookup>();
                lookup.OMANGID = omangID;
                lookup.PatientName = name;
                lookup.FacilityNumber = facility;
                lookup.DOB = dob;
                lookup.CreatedDt = lookup.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(lookup);
                uow.SaveChanges();
            }
        }

        /// <summary>
        /// Gives each scenario its own user, clinic referral and device. Callers pass distinct user
        /// names, so scenarios sharing the fixture's database do not collide.
        /// </summary>
        static string Token(string userName, out User user)
        {
            user = Web.AddUser(userName, "siteuser");
            Works(user, Web.AddReferral(userName + " Clinic", userName + "-0"));
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                // The user is loaded through this scope's context, so the device refers to an
                // entity tracked by the context that saves it.
                int userID = user.UserID;
                RstDevice device = uow.DbContext.Create<RstDevice>();
                device.ClientDeviceId = "xray-device";
                // The "N" format gives a 32-digit hex string with no hyphens, new on each call.
                device.AuthToken = Guid.NewGuid().ToString("N");
                device.CreatedDt = device.UpdatedDt = DateTime.Now;
                device.AuthorizedUser = uow.DbContext.Users.Single(u => u.UserID == userID);
                uow.DbContext.Add(device);
                uow.SaveChanges();
                return device.AuthToken;
            }
        }

        /// <summary>
        /// Only the post id and the patient's visible id vary. The urgency of 2, the "New" form
        /// type, "Chest PA" and "No" for mine work are fixed, so expected strings can quote them.
        /// </summary>
        static XRRACRequest.XRayFormRequest Request(string postID, string visibleID)
        {
            return new XRRACRequest.XRayFormRequest
            {
                PostID = postID, Patient_VisibleID = visibleID, Patient_DOB = new DateTime(1970, 1, 2), Patient_Gender = "F",
                Referral_Summary = "Chest X-ray", Referral_Urgency = 2, Referral_Body = "Cough", FormType = "New", XRayRequested = "Chest PA",
                HistOfMineWork = "No", DateTime = DateTime.Now
            };
        }

        /// <summary>
        /// The controller called as the site's Web API calls it inside a request (HttpContext set).
        /// </summary>
        static HttpResponseMessage Post(XRRACRequest.XRayFormRequest body, string token)
        {
            // The request carries an HttpConfiguration, so the controller can build its
            // HttpResponseMessage. No server or route is involved here.
            var request = new HttpRequestMessage(HttpMethod.Post, "http://localhost/api/XRayForm");
            request.SetConfiguration(new HttpConfiguration());
            return new XRayFormController { Request = request }.Post(body, token);
        }

        /// <summary>
        /// An app posts an X-ray request for a patient the site does not have yet, through the
        /// site's own routes; the patient's name comes from the national lookup. Returns the
        /// answer and what the main and the plug-in databases hold.
        /// </summary>
        public static string RestPostCreatesPatientReferralAndXRay()
        {
            User user;
            string token = Token("xrayapp", out user);
            // The lookup key is OM-77 while the post sends om-77. The test expects the patient to
            // get the lookup's names and facility F-9, and to keep the posted om-77 as its visible
            // id.
            AddLookup("OM-77", "Kago M Sello", "F-9", new DateTime(1981, 5, 6));

            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            // EnsureInitialized finishes the route setup from Register before the in-memory server
            // handles the request.
            config.EnsureInitialized();
            var client = new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/") };
            HttpResponseMessage response = client.PostAsync("api/XRayForm?AuthToken=" + token,
                new StringContent(JsonConvert.SerializeObject(Request("post-1", "om-77")), Encoding.UTF8, "application/json")).Result;
            JObject answer = JObject.Parse(response.Content.ReadAsStringAsync().Result);
            // The answer's DocumentID, PatientID and ReferralID are compared with the rows it led
            // to. The test expects both id checks to be True.
            int documentID = (int)answer["DocumentID"];

            string main;
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                Document doc = uow.DbContext.Documents.Single(d => d.DocumentID == documentID);
                Patient p = doc.Patient;
                // The test expects the referral's specialty to be Radiology, its summary to be the
                // posted one, and Ready to be True. It also expects the patient's site to include
                // the token's user.
                main = p.VisibleID + ";" + p.FirstName + ";" + p.LastName + ";" + p.SPatientID + ";" + p.DateOfBirth.ToString("yyyy-MM-dd") + ";"
                    + p.Site.Users.Any(u => u.UserID == user.UserID) + ";" + doc.Referral.Specialty.Name + ";" + doc.Referral.Summary + ";" + doc.Referral.Ready + ";"
                    + doc.DocumentType.Name + ";" + doc.Author.UserName + ";" + ((int)answer["PatientID"] == p.PatientID) + ";" + ((int)answer["ReferralID"] == doc.Referral.ReferralID);
            }
            string plugin;
            using (var uow = new FormPlugin_XRay.UnitOfWorkScope())
            {
                XRay x = uow.DbContext.XRays.Single(r => r.DocumentID == documentID);
                // The request sets no LNMP, and the test expects that column to come back as an
                // empty string.
                plugin = x.PostID + ";" + x.FormType + ";" + x.XRayRequested + ";" + x.HistOfMineWork + ";" + x.LNMP;
            }
            return (int)response.StatusCode + ";" + answer["XRayRequested"] + "|" + main + "|" + plugin;
        }

        /// <summary>
        /// The app posts the same request twice within a request of the site; returns both answers
        /// and how many X-rays and referrals there are.
        /// </summary>
        public static string RestRepeatedPostAnswersTheFirstXRay()
        {
            User user;
            string token = Token("xrayrepeat", out user);
            // A request context for the user is set before both direct calls, and both calls use
            // the same post id, post-2. The test expects two 200 answers with the same document
            // and patient, one X-ray and one referral.
            Web.Context("api/XRayForm", "", user);
            HttpResponseMessage first = Post(Request("post-2", "OM-88"), token);
            HttpResponseMessage second = Post(Request("post-2", "OM-88"), token);
            // These responses never pass through a formatter, so their content is still
            // ObjectContent holding the response object.
            var a = (XRRACResponse.XRayFormResponse)((ObjectContent)first.Content).Value;
            var b = (XRRACResponse.XRayFormResponse)((ObjectContent)second.Content).Value;
            int xrays, referrals;
            using (var uow = new FormPlugin_XRay.UnitOfWorkScope())
                xrays = uow.DbContext.XRays.Count(x => x.PostID == "post-2");
            using (var uow = new SecondOpinion.UnitOfWorkScope())
                referrals = uow.DbContext.Referrals.Count(r => r.Patient.VisibleID == "OM-88");
            return (int)first.StatusCode + ";" + (int)second.StatusCode + ";" + (a.DocumentID == b.DocumentID) + ";" + (b.PatientID == a.PatientID) + ";"
                + b.XRayRequested + ";" + xrays + ";" + referrals;
        }

        /// <summary>
        /// A post without a summary, and one with an unknown token; returns the answers and whether
        /// a patient was made.
        /// </summary>
        public static string RestPostRefusals()
        {
            User user;
            string token = Token("xrayrefused", out user);
            var noSummary = Request("post-3", "OM-99");
            // Only the summary is emptied. The test expects 400 for this post and 401 for the
            // unknown token, and no OM-99 patient from either.
            noSummary.Referral_Summary = "";
            HttpResponseMessage bad = Post(noSummary, token);
            HttpResponseMessage stranger = Post(Request("post-4", "OM-99"), "unknown-token");
            using (var uow = new SecondOpinion.UnitOfWorkScope())
                return (int)bad.StatusCode + ";" + (int)stranger.StatusCode + ";" + uow.DbContext.Patients.Any(p => p.VisibleID == "OM-99");
        }

        /// <summary>
        /// A post for a patient whose national lookup entry has no name, which fails inside the
        /// controller; returns the status and the body the app is sent.
        /// </summary>
        public static string RestPostThatFails()
        {
            User user;
            string token = Token("xrayfails", out user);
            // The lookup has a null name. The test expects status 500 and the fixed text "An
            // internal error occurred." as the body's value.
            AddLookup("OM-44", null, "F-4", new DateTime(1990, 1, 1));
            HttpResponseMessage response = Post(Request("post-6", "OM-44"), token);
            return (int)response.StatusCode + ";" + ((ObjectContent)response.Content).Value;
        }

        /// <summary>
        /// An X-ray request through the plug-in's interop whose post id no referral has; returns
        /// the answer and whether an X-ray was stored.
        /// </summary>
        public static string InteropXRayForUnknownPostID()
        {
            string body = JsonConvert.SerializeObject(new RestAPIInterop.XrayRequest { PostID = "post-7", FormType = "New", XRayRequested = "Chest PA" });
            // No referral has post-7. The test expects CreateXray to return -1 and no X-ray row
            // with that post id.
            int response = new RestAPIInterop().CreateXray(body);
            using (var uow = new FormPlugin_XRay.UnitOfWorkScope())
                return response + ";" + uow.DbContext.XRays.Any(x => x.PostID == "post-7");
        }

        /// <summary>
        /// The site deletes an X-ray document as it deletes plug-in documents: the form class found
        /// by the document type's PAssembly in the DLL in bin, and its delete. Returns the result and
        /// what is left.
        /// </summary>
        public static string DeleteRemovesTheXRayAndItsDocument()
        {
            User user;
            string token = Token("xraydelete", out user);
            // The X-ray is created through the controller first. Its document and referral ids
            // come from the response object.
            var created = (XRRACResponse.XRayFormResponse)((ObjectContent)Post(Request("post-5", "OM-55"), token).Content).Value;
            PAssembly pa;
            using (var uow = new SecondOpinion.UnitOfWorkScope())
                pa = uow.DbContext.Documents.Single(d => d.DocumentID == created.DocumentID).DocumentType.PAssembly;
            // The DLL is loaded from the site's bin folder, and the class is named by the
            // PAssembly's Namespece and FormClass values as they stand. A parameterless
            // constructor and a public instance method named delete that returns bool are
            // required.
            Assembly assembly = Assembly.LoadFrom(HttpRuntime.AppDomainAppPath + "bin" + @"\" + pa.DLL);
            Type type = assembly.GetType(pa.Namespece + "." + pa.FormClass);
            object form = type.GetConstructor(Type.EmptyTypes).Invoke(new object[0]);
            bool deleted = (bool)type.GetMethod("delete").Invoke(form, new object[] { created.DocumentID });
            // The test expects delete to return True, the X-ray and document rows to be gone, and
            // the referral to remain.
            using (var x = new FormPlugin_XRay.UnitOfWorkScope())
            using (var uow = new SecondOpinion.UnitOfWorkScope())
                return deleted + ";" + x.DbContext.XRays.Any(r => r.DocumentID == created.DocumentID) + ";" + uow.DbContext.Documents.Any(d => d.DocumentID == created.DocumentID)
                    + ";" + uow.DbContext.Referrals.Any(r => r.ReferralID == created.ReferralID);
        }
    }

    /// <summary>
    /// The host gets the base name so_test_plugins_xr. The first test shows the plug-in's database
    /// named from it with an _xray suffix.
    /// </summary>
    public class XRayHost : PluginHost { public XRayHost() : base("so_test_plugins_xr") { } }

    /// <summary>
    /// IClassFixture creates one XRayHost for all tests in this class, so they share its databases
    /// and run scenarios only through Run.
    /// </summary>
    public class XRayTests : IClassFixture<XRayHost>
    {
        readonly XRayHost _Site;
        public XRayTests(XRayHost site) { _Site = site; }

        /// <summary>
        /// The scenario is named by its method in XRayScenarios, and its returned string is
        /// compared as a whole.
        /// </summary>
        string Run(string name) { return _Site.Run(typeof(XRayScenarios), name); }

        [Fact]
        public void FormSubmitStoresTheXRayInItsOwnDatabaseAndReopensIt()
        {
            // The middle section's last field is the post-back page's InEditMode, expected False
            // after the submit.
            Assert.Equal("Chest;True;True;XR-1;True"
                + "|so_test_plugins_xr_xray;New;Chest;Cough for three weeks;Yes;Gold mine, 5 years;XRay Form;True;radiographer;False"
                + "|Cough for three weeks;Yes: Gold mine, 5 years;True;Chest;True;False;XR-1", Run("FormCreatedSavedAndReopened"));
        }

        [Fact]
        public void RestPostThroughTheSiteRoutesCreatesPatientReferralAndXRay()
        {
            Assert.Equal("200;Chest PA"
                + "|om-77;Kago;Sello;F-9;1981-05-06;True;Radiology;Chest X-ray;True;XRay Form;xrayapp;True;True"
                + "|post-1;New;Chest PA;No;", Run("RestPostCreatesPatientReferralAndXRay"));
        }

        [Fact]
        public void RestPostRepeatedWithItsPostIDAnswersTheFirstXRay()
        {
            Assert.Equal("200;200;True;True;Chest PA;1;1", Run("RestRepeatedPostAnswersTheFirstXRay"));
        }

        [Fact]
        public void RestPostWithoutSummaryOrValidTokenIsRefused()
        {
            // The two status codes come from the empty summary and from the unknown token, in that
            // order. False means no OM-99 patient exists.
            Assert.Equal("400;401;False", Run("RestPostRefusals"));
        }

        [Fact]
        public void RestPostThatFailsAnswersAGenericErrorWithoutTheExceptionText()
        {
            Assert.Equal("500;An internal error occurred.", Run("RestPostThatFails"));
        }

        [Fact]
        public void InteropXRayForAPostIDOfNoReferralAnswersMinusOne()
        {
            Assert.Equal("-1;False", Run("InteropXRayForUnknownPostID"));
        }

        [Fact]
        public void SiteDeleteThroughThePluginAssemblyRemovesXRayAndDocument()
        {
            Assert.Equal("True;False;False;True", Run("DeleteRemovesTheXRayAndItsDocument"));
        }
    }
}
