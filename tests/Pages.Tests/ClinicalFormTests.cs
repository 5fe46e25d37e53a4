/*
 * Runs clinical form pages against seeded users, sites and patients. Each scenario builds a
 * request context for a page, calls the page's handlers (mostly by name through Web.Invoke), reads
 * the stored rows back in a fresh unit of work, and joins what it saw into one delimited string.
 * The xunit class shares one ClinicalFormHost fixture, and each fact compares a scenario's string
 * with a literal. The release scenario needs its calls in order: the creating page must track and
 * save its view state before the posted page loads it, and the reopened page uses the document id
 * the submit stored. SubmitUnsaved and Text are helpers for the scenarios here.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SecondOpinion;
using SecondOpinion.forms;
using Xunit;

namespace Pages.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// A nurse starts the Bralatra release form for a patient of a site with its own date format,
        /// fills and submits it, then opens the saved document; returns the prefill, what was
        /// stored, and what the reopened form shows.
        /// </summary>
        public static string BralatraRelease()
        {
            // The user, site and patient come from separate helper calls. The site's date format
            // and the birth date are then written in one unit of work and saved before any page is
            // built, so the form can only see them through the database.
            User nurse = AddUser("nurse", "siteuser");
            Site site = AddSite("Release Clinic");
            Patient patient = AddPatient(site, "Rita", "Ray", "BR-1");
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Sites.Single(s => s.SiteID == site.SiteID).DateFormat = "dd.MM.yyyy";
                uow.DbContext.Patients.Single(p => p.PatientID == patient.PatientID).DateOfBirth = new DateTime(1980, 4, 2);
                uow.SaveChanges();
            }

            // New form: the page opens in edit mode from ?pidt=Patient&pid=
            Web.Context("forms/BralatraReleaseForm.aspx", "tn=New&pidt=Patient&pid=" + patient.PatientID, null, nurse);
            // TrackViewState on this page lets its state be saved later and handed to the posted
            // page; without it the posted page would start without what CreateObject set up.
            var page = Web.Page<BralatraReleaseForm>();
            ((ITestableControl)page).TrackViewState();
            // CreateObject gets the patient id type and id, as the query string names them. The
            // prefill line is patient name, record number, date of birth and edit flag; the
            // expectation wants the birth date day first and dot-separated, as the site's format
            // string lays it out, and the flag True.
            Web.Invoke(page, "CreateObject", IDType.Patient, patient.PatientID);
            string prefill = Text(page, "txtPatientname") + ";" + Text(page, "txtPatientRecordNumber") + ";" + Text(page, "txtPatientDOB") + ";" + page.InEditMode;

            // Submit: the postback brings the page's view state and the typed values
            Web.Context("forms/BralatraReleaseForm.aspx", "tn=New&pidt=Patient&pid=" + patient.PatientID, "", nurse);
            // A second page instance plays the posted request. It first loads the saved view state
            // of the creating page, and then the typed values are written straight into its input
            // fields.
            var posted = Web.Page<BralatraReleaseForm>();
            ((ITestableControl)posted).LoadViewState(((ITestableControl)page).SaveViewState());
            // The name is copied from the first page's prefill, so the stored PatientName is
            // whatever the prefill showed.
            Web.Field<HtmlInputText>(posted, "txtPatientname").Value = Text(page, "txtPatientname");
            Web.Field<HtmlInputText>(posted, "txtReleaseToName").Value = "Dr Lee";
            Web.Field<HtmlInputRadioButton>(posted, "rbAllDocsYes").Checked = true;
            Web.Field<HtmlInputRadioButton>(posted, "rbHIVNo").Checked = true;
            Web.Field<HtmlInputCheckBox>(posted, "cbContOfCare").Checked = true;
            Web.Field<HtmlInputText>(posted, "txtSigPrintedName").Value = "Rita Ray";
            // The submit handler runs on the posted page, which is its own sender. Only the fields
            // set above are filled; every other radio button and check box keeps its default,
            // which is why the expected stored flags for HIV permission and the at-my-request
            // reason are False.
            Web.Invoke(posted, "btnSubmit_Click", posted, EventArgs.Empty);

            int documentID;
            string stored;
            DateTime saved;
            using (var uow = new UnitOfWorkScope())
            {
                // Single throws unless the submit saved exactly one release whose document belongs
                // to this patient. UpdatedDt is kept so the signature date shown later can be
                // checked without relying on today's date.
                BralatraRelease r = uow.DbContext.BralatraReleases.Single(x => x.Document.Patient.PatientID == patient.PatientID);
                documentID = r.Document.DocumentID;
                saved = r.UpdatedDt;
                stored = r.Document.DocumentType.Name + ";" + r.Document.Author.UserName + ";" + r.PatientName + ";" + r.ReleaseToName + ";"
                    + r.PermissionAllDocs + ";" + r.PermissionHIV + ";" + r.ReasonContOfCare + ";" + r.ReasonAtMyRequest + ";" + r.SigPrintedName;
            }
            // Expected False then True: after a good submit the page has left edit mode and
            // carries the new document's id.
            stored += ";" + posted.InEditMode + ";" + (posted.DocumentID == documentID);

            // Saved form: the page opens read-only from ?id=
            Web.Context("forms/BralatraReleaseForm.aspx", "tn=Doc&id=" + documentID, null, nurse);
            var again = Web.Page<BralatraReleaseForm>();
            // OpenObject loads the saved document by id into a new page built from a tn=Doc&id=
            // query, the read-only path the existing comment names.
            Web.Invoke(again, "OpenObject", documentID);
            // The reopened line is the release-to name, the two radio states, whether the
            // signature date equals the saved UpdatedDt in the site's format, and the Disabled
            // flag of the name input; all four flags are expected True, the last one being the
            // read-only check.
            string reopened = Text(again, "txtReleaseToName") + ";" + Web.Field<HtmlInputRadioButton>(again, "rbAllDocsYes").Checked + ";"
                + Web.Field<HtmlInputRadioButton>(again, "rbHIVNo").Checked + ";" + (Text(again, "txtSigDate") == saved.ToString("dd.MM.yyyy")) + ";"
                + Web.Field<HtmlInputText>(again, "txtReleaseToName").Disabled;
            return prefill + "|" + stored + "|" + reopened;
        }

        /// <summary>
        /// ComplianceForm.aspx opened by its user with a loadinginfo whose document type matches no
        /// row; returns the status, the owner flag and the compliance form found.
        /// </summary>
        public static string ComplianceFormOfUnknownType()
        {
            User user = AddUser("complier", "siteuser");
            // The loading info is a query-like string with the user id and a document type id
            // meant to match no row. It is encrypted with the site's own helper and URL-encoded
            // because it travels as a query value.
            string info = new S3DSEncDec.S3DS().EncryptData("userid=" + user.UserID + "&doctypeid=987654");
            var ctx = Web.Context("forms/ComplianceForm.aspx", "loadinginfo=" + HttpUtility.UrlEncode(info), null, user);
            var page = Web.Page<SecondOpinion.forms.ComplianceForm>();
            Web.Process(page, ctx);
            // The expected result is status 200, the owner flag True and an empty compliance form
            // id: the page still opens for its user when no form of that type is found.
            return ctx.Response.StatusCode + ";" + Web.Field<HiddenField>(page, "hfIsCurrentUserOwner").Value + ";" + Web.Field<HiddenField>(page, "hfComplianceFormId").Value;
        }

        /// <summary>
        /// A nurse submits the consent form of a patient with a consent template chosen in its
        /// list while the hidden copy of the text holds other text; returns the stored consent.
        /// </summary>
        public static string ConsentOfChosenTemplate()
        {
            User nurse = AddUser("consenter", "siteuser");
            Patient patient = AddPatient(AddSite("Consent Clinic"), "Cora", "Lee", "CF-1");
            Web.Context("forms/consent_form.aspx", "tn=New&pidt=Patient&pid=" + patient.PatientID, "", nurse);
            var page = Web.Page<consent_form>();
            // The form-input manager is initialised on the page before anything else, and
            // PatientID is set directly instead of by loading the patient.
            LanraZo.Web.FormInput.FormInputManager.InitInstance(page);
            page.PatientID = patient.PatientID;
            var list = Web.Field<DropDownList>(page, "ddlConsentForms");
            // The list item's text is the consent title and its value is the body.
            list.Items.Add(new ListItem("General consent", "I agree to the treatment."));
            list.SelectedIndex = 0;
            Web.Field<HiddenField>(page, "ddlSelectedText").Value = "General consent";
            // The hidden pair holds the same title and a different body. The expectation wants the
            // body of the selected list item, so the stored text has to come from the list, not
            // from the hidden value.
            Web.Field<HiddenField>(page, "ddlSelectedVal").Value = "Other text";
            Web.Invoke(page, "btnSubmit_Click", page, EventArgs.Empty);
            using (var uow = new UnitOfWorkScope())
            {
                Consent c = uow.DbContext.Consents.Single(x => x.Document.Patient.PatientID == patient.PatientID);
                return c.ConsentTitle + "|" + c.Body;
            }
        }

        /// <summary>
        /// New forms submitted before their record was saved (empty hfId), each on a page in edit
        /// mode; returns whether each page is still in edit mode.
        /// </summary>
        public static string SubmitOfUnsavedForms()
        {
            // Seven form types go through the same unsaved submit. Each bool prints as True or
            // False, and the results are joined with ';' in this order, which the fact below
            // mirrors.
            return SubmitUnsaved<MAIDForm>() + ";" + SubmitUnsaved<MAIDChecklistForPrescribedMeds>() + ";" + SubmitUnsaved<SecondOpinion.forms.SleepRecord>() + ";"
                + SubmitUnsaved<SecondOpinion.forms.SleepWakeQuestionnaire>() + ";" + SubmitUnsaved<PreOPQuestionnaireForm>() + ";"
                + SubmitUnsaved<BRISATRAPatientFollowUpForm>() + ";" + SubmitUnsaved<SecondOpinion.forms.BilingualSpeechQuestionnaire>();
        }

        /// <summary>
        /// Each page is built for forms/&lt;type name&gt;.aspx with no user and no record id, and
        /// forced into edit mode. The return value is the edit flag after the submit handler, so
        /// True means the page stayed editable.
        /// </summary>
        static bool SubmitUnsaved<T>() where T : SOFormBasePage, new()
        {
            Web.Context("forms/" + typeof(T).Name + ".aspx", "tn=New", "");
            var page = Web.Page<T>();
            page.InEditMode = true;
            Web.Invoke(page, "btnSubmit_Click", page, EventArgs.Empty);
            return page.InEditMode;
        }

        /// <summary>
        /// Reads the Value of a named HtmlInputText field on any page, for the prefill and the
        /// reopened-form checks.
        /// </summary>
        static string Text(object page, string field)
        {
            return Web.Field<HtmlInputText>(page, field).Value;
        }
    }

    /// <summary>
    /// A SiteHost whose base gets this scenario group's own name string, so this group's fixture is
    /// kept apart from the other groups.
    /// </summary>
    public class ClinicalFormHost : SiteHost { public ClinicalFormHost() : base("so_test_pages_forms") { } }

    public class ClinicalFormTests : IClassFixture<ClinicalFormHost>
    {
        readonly ClinicalFormHost _Site;
        public ClinicalFormTests(ClinicalFormHost site) { _Site = site; }

        /// <summary>
        /// The expected string has three '|' parts: prefill, stored values with the posted page's
        /// flags, and the reopened form.
        /// </summary>
        [Fact]
        public void ReleaseFormSubmitStoresTheFormAndReopensItReadOnly()
        {
            Assert.Equal("Rita Ray;BR-1;02.04.1980;True"
                + "|Bralatra Release Form;nurse;Rita Ray;Dr Lee;True;False;True;False;Rita Ray;False;True"
                + "|Dr Lee;True;True;True;True", _Site.Run("BralatraRelease"));
        }

        [Fact]
        public void ComplianceFormOpensForADocumentTypeThatIsGone()
        {
            // An unknown document type still gives status 200, the owner flag and no compliance
            // form id.
            Assert.Equal("200;True;", _Site.Run("ComplianceFormOfUnknownType"));
        }

        [Fact]
        public void ConsentStoresTheTextOfTheChosenTemplate()
        {
            // Title and body both come from the chosen list item, not from the differing hidden
            // value.
            Assert.Equal("General consent|I agree to the treatment.", _Site.Run("ConsentOfChosenTemplate"));
        }

        [Fact]
        public void SubmitOfAnUnsavedNewFormKeepsItInEditMode()
        {
            // One True for each of the seven form types.
            Assert.Equal("True;True;True;True;True;True;True", _Site.Run("SubmitOfUnsavedForms"));
        }
    }
}
