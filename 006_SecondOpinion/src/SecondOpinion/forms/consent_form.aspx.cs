/*
 * A Web Forms page for a patient consent form that either prepares a new consent from a patient
 * and a chosen template or shows a saved one read-only. On a first request Page_Load calls
 * ProcessRequest, and the CreateObject and OpenObject overrides fill the patient labels from the
 * Patient record or from the saved Consent. Input controls are registered with the
 * FormInputManager in Page_LoadComplete, after Page_Load has set it up. On submit, once validation
 * passes, a Document and a Consent are saved in one UnitOfWorkScope, and the page switches to its
 * printable, read-only state. The Consent holds the signature, the template text, the hard-copy
 * language and a copy of the patient's demographics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanraZo.Web.FormInput;
using LanraZo.Web;
using LanraZo.Util;

/// <summary>
/// Summary description for consent_form
/// </summary>

namespace SecondOpinion.forms
{
    public partial class consent_form : SOFormBasePage
    {
      
        /// <summary>
        /// Set in Page_Load from FormInputManager.InitInstance(this) and used in Page_LoadComplete
        /// to register the input controls, so Page_Load must run first.
        /// </summary>
        private FormInputManager _FormInputManager;
        public SiteForm Master
        {
            get { return (SiteForm)base.Master; }
        }
        /// <summary>
        /// Kept in ViewState so it survives postbacks of the same page; once a submit succeeds, it
        /// stops btnSubmit_Click from saving a second Consent if the button posts again.
        /// </summary>
        private bool alreadySubmitted
        {
            get
            {
                if (ViewState["alreadySubmitted"] == null)
                {
                    // not set yet, so initialize it
                    ViewState["alreadySubmitted"] = false;
                }

                return (bool)ViewState["alreadySubmitted"];
            }
            set
            {
                ViewState["alreadySubmitted"] = value;
            }
        }
        // end alreadySubmitted

        private bool FieldsAreValid(UnitOfWorkScope unitOfWork)
        {
            FormInputManager formInputManager = FormInputManager.Instance;

            // Validation rests only on the errors the FormInputManager collected for the
            // registered controls; when any exist, they are shown and nothing is saved.
            if (FormInputManager.Instance.HasFormInputErrors)
            {
                FormInputManager.Instance.ShowFormInputErrors();
                return false;
            }

            return true;
        } // end FieldsAreValid()


        protected void Page_Load(object sender, EventArgs e)
        {
            // Initialize the form input manager instance to our current page
            _FormInputManager = FormInputManager.InitInstance(this);
            // Reset on every request, and only a successful submit sets it to "True", so it is
            // true just for that one response.
            shouldPrint.Value = false.ToString();
            // Opening or creating runs only on the first request, and postbacks keep their control
            // state from ViewState.
            if (!IsPostBack)
            {
                ProcessRequest();
            } // end if (IsPostBack)

            // Any value of CustomizeAttr other than true gives "False".
            if (CurrentUser.CustomizeAttr == true)
                hidCanCustomize.Value = "True";
            else
                hidCanCustomize.Value = "False";
        } // end Page_Load()

        protected override void Page_LoadComplete(object sender, EventArgs e)
        {
            // Add and register all the form input controls with the form input
            // manager.  (This will NO-OP if there were no controls added.
            _FormInputManager.AddAndRegisterFormInputControls();

            base.Page_LoadComplete(sender, e);
        } // end Page_LoadComplete()

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (alreadySubmitted != true)
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {

                    if (FieldsAreValid(unitOfWork) == true)
                    {
                        alreadySubmitted = true;
                        // Hiding the button and the drop-down puts the page in the same read-only
                        // view that OpenObject shows for a saved consent.
                        btnSubmit.Visible = false;
                        fldConsentDDL.Visible = false;
                        isNew.Value = false.ToString();
                        shouldPrint.Value = true.ToString();

                        // Creates the Document that owns this consent, using a fixed type
                        // identifier; its DocumentID is read only after SaveChanges below.
                        Document doc = CreateDocument(unitOfWork, "b7c8ce1c-3f5f-4966-b603-55da4845e49c", string.Empty, null);

                        Consent consent = unitOfWork.DbContext.Create<Consent>();
                        // Both timestamps start as now, but when the patient has an address they
                        // are replaced below by that address's CreatedDt and UpdatedDt, which
                        // OpenObject later shows as the updated date.
                        consent.CreatedDt = consent.UpdatedDt = DateTime.Now;
                        consent.Document = doc;

                        // The signature and its image size come from page fields, and the title
                        // and body from the selected template, so the record keeps the exact text
                        // that was signed.
                        consent.TopazSig = topazSigRaw.Value;
                        consent.TopazSigImgWidth = topazSigRawImgWidth.Value;
                        consent.TopazSigImgHeight = topazSigRawImgHeight.Value;
                        consent.ConsentTitle = ddlSelectedText.Value;
                        consent.Body = ddlConsentForms.SelectedValue;


                        // Demographics are copied into the consent rather than referenced, so a
                        // reopened form shows the patient as they were at signing.
                        Patient patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == Patient.PatientID).FirstOrDefault();

                        consent.DateOfBirth = patient.DateOfBirth;
                        consent.FirstName = patient.FirstName;
                        consent.LastName = patient.LastName;
                        consent.GuardianName = patient.GuardianName;
                        consent.GuardianRelationship = patient.GuardianRelationship;
                        consent.VisibleID = patient.VisibleID;
                        consent.Gender = patient.Gender;
                        consent.Examiner = patient.Examiner;

                        //Enter first address
                        if (patient.Addresses.Count > 0)
                        {
                            // Only the first address in collection order is copied.
                            Address firstAdr = patient.Addresses.ToList()[0];
                            consent.AddressType = firstAdr.AddressType;
                            consent.City = firstAdr.City;
                            consent.Country = firstAdr.Country;
                            consent.CreatedDt = firstAdr.CreatedDt;
                            consent.UpdatedDt = firstAdr.UpdatedDt;
                            consent.PostalCode = firstAdr.PostalCode;
                            consent.State = firstAdr.State;
                            consent.Street1 = firstAdr.Street1;
                            consent.Street2 = firstAdr.Street2;
                        }

                        // enter phone numbers
                        if (patient.PhoneNumbers.Count > 0)
                        {
                            PhoneNumber p = patient.PhoneNumbers.ToList()[0];
                            consent.P1Domain = p.Domain;
                            consent.P1Number = p.Number;
                            consent.P1PhoneNumberType = p.PhoneNumberType;
                        }
                        // A second phone, when present, fills the P2 fields, and any phones beyond
                        // two are not copied.
                        if (patient.PhoneNumbers.Count > 1)
                        {
                            PhoneNumber p = patient.PhoneNumbers.ToList()[1];
                            consent.P2Domain = p.Domain;
                            consent.P2Number = p.Number;
                            consent.P2PhoneNumberType = p.PhoneNumberType;
                        }

                        // Hard Copy Language overwrites the translated language from the form.
                        LanguageInput.Style.Add("display", "none");
                        consent.HardCopyLanguage = txtLanguage.Text;
                        lblLanguage.Text = HttpUtility.HtmlEncode(txtLanguage.Text);
                        // The language notice is shown only for a non-empty language other than
                        // English, compared case-insensitively: "Spanish" shows it, while
                        // "ENGLISH" or a blank keeps it hidden.
                        if (!string.IsNullOrEmpty(txtLanguage.Text) && txtLanguage.Text.ToLower() != "english")
                        {
                            LanguageDisplay.Style.Remove("display");
                        }

                        unitOfWork.DbContext.Add(consent);

                        unitOfWork.SaveChanges();

                        // DocumentID is taken from doc only after the save above.
                        this.DocumentID = doc.DocumentID;
                        this.Document = doc;

                        // For DocumentID 42 this gives "?id=42&tn=Document_42".
                        printQuery.Value = "?id=" + DocumentID + "&tn=Document_" + DocumentID;
                        this.RaiseFormChangedForDocument();
                    } // end if (FieldsAreValid(unitOfWork) == true)

                } // end using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            } // end if (alreadySubmitted != true)
        } // end btnSubmit_Click()

        // This is the logic that moves data from the database to the form when it has been triggered
        // to open up a specific case.  It will be invoked when the page_load is called.
        protected override void OpenObject(int objectID)
        {
            // An opened consent is read-only, so the template choice, the submit button and the
            // language input are hidden before loading.
            Master.CommentControl.Visible = false;
            fldConsentDDL.Visible = ddlConsentForms.Visible = false;
            btnSubmit.Visible = false;
            isNew.Value = false.ToString();
            LanguageInput.Style.Add("display", "none");

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // Must run before the query, because the lookup below matches on the DocumentID
                // property rather than on objectID.
                LoadExistingDocument(objectID);

                // SingleOrDefault throws if more than one consent points to the same document,
                // while no match leads to the exception below.
                Consent consent = unitOfWork.DbContext.Consents.SingleOrDefault(p => p.Document.DocumentID == DocumentID);

                if (consent == null)
                    throw new System.ApplicationException("Unable to find the consent form associated with document ID " + objectID);

                ddlSelectedText.Value = consent.ConsentTitle;
                ddlSelectedVal.Value = consent.Body;
                ConsentTitle.InnerText = consent.ConsentTitle;
                lblDisplayTemplate.Text = consent.Body;

                topazSigRaw.Value = consent.TopazSig;
                topazSigRawImgWidth.Value = consent.TopazSigImgWidth;
                topazSigRawImgHeight.Value = consent.TopazSigImgHeight;
                LoadPatientInfoFromConsent(consent);
                printQuery.Value = "?id=" + DocumentID + "&tn=Document_" + DocumentID;
                lblUpdatedDate.Text = consent.UpdatedDt.ToString("MM/dd/yyyy");

                // Hard Copy Language overwrites the translated language from the form.
                txtLanguage.Text = consent.HardCopyLanguage;
                lblLanguage.Text = HttpUtility.HtmlEncode(consent.HardCopyLanguage);

                // Mirrors the rule at submit: an empty or English hard-copy language keeps the
                // language notice hidden.
                if (string.IsNullOrEmpty(txtLanguage.Text) || txtLanguage.Text.ToLower() == "english")
                {
                    LanguageDisplay.Style.Add("display", "none");
                }
            }
        } // end OpenObject()

        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            // A new consent starts with the language notice hidden and isNew set to "True", and
            // parentID is used as the patient ID.
            Master.CommentControl.Visible = false;
            isNew.Value = true.ToString();
            LanguageDisplay.Style.Add("display", "none");

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                StartNewDocument(parentIDType, parentID);
                Master.CommentControl.Visible = false;

                // Find the patient based on the case number
                Patient pat = unitOfWork.DbContext.Patients
                                .ToList()
                                .Where(p => p.PatientID == parentID)
                                .FirstOrDefault();

                // Pre-populate the non-key fields from the Case data.
                LoadPatientInfoFromPatient(pat);

                //Populate the DDL of Consent Forms
                LoadConsentFormsInDropDownList();

                // With no accessible consent templates, the title and template preview stay unset.
                if (ddlConsentForms.Items.Count > 0)
                {
                    ConsentTitle.InnerText = ddlConsentForms.SelectedItem.Text;
                    lblDisplayTemplate.Text = ddlConsentForms.SelectedValue;
                }
            } // end using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
        } // end CreateObject(IDType parentIDType, int parentID)

        /* <summary>Loads the patient/patient demographic information from a filled Consent object</summary> */
        private void LoadPatientInfoFromConsent(Consent con)
        {
            // Reads the copies stored on the consent, not the current patient record, so an opened
            // form shows the details captured at signing.
            lblPatientName.Text = lblPatientNameTop.Text = con.FirstName + " " + con.LastName;
            lblVisibleID.Text = con.VisibleID;
            lblDateOfBirth.Text = con.DateOfBirth.ToString("MM/dd/yyyy");
            lblGender.Text = con.Gender;
            lblGuardian.Text = lblGuardianTop.Text = con.GuardianName;
            lblGuardRel.Text = con.GuardianRelationship;
            lblExaminerTop.Text = con.Examiner;

            lblAddress.Text = con.Street1;
            lblCity.Text = con.City;
            lblState.Text = con.State;
            lblZip.Text = con.PostalCode;
            lblPhone.Text = con.P1Number;
            lblPhone2.Text = con.P2Number;
        } // end LoadPatientInfoFromConsent()

        /* <summary>Loads the patient/patient demographic information from a filled Patient object</summary> */
        private void LoadPatientInfoFromPatient(Patient pat)
        {
            lblPatientName.Text = lblPatientNameTop.Text = pat.FirstName + " " + pat.LastName;
            lblVisibleID.Text = pat.VisibleID;
            lblDateOfBirth.Text = pat.DateOfBirth.ToString("MM/dd/yyyy");
            lblGender.Text = pat.Gender;
            lblGuardian.Text = lblGuardianTop.Text = pat.GuardianName;
            lblGuardRel.Text = pat.GuardianRelationship;
            lblExaminerTop.Text = pat.Examiner;

            // A patient with no addresses or phone numbers leaves those labels unchanged.
            if (pat.Addresses != null && pat.Addresses.Count > 0)
            {
                Address adr = pat.Addresses.First();
                lblAddress.Text = adr.Street1;
                lblCity.Text = adr.City;
                lblState.Text = adr.State;
                lblZip.Text = adr.PostalCode;
            }
            if (pat.PhoneNumbers != null && pat.PhoneNumbers.Count > 0)
            {
                PhoneNumber ph = pat.PhoneNumbers.ToList()[0];
                lblPhone.Text = ph.Number;

                if (pat.PhoneNumbers.Count > 1)
                {
                    ph = pat.PhoneNumbers.ToList()[1];
                    lblPhone2.Text = ph.Number;
                }
            }
        } // end LoadPatientInfoFromPatient()

        /* <summary>Populates the DDL with any templates of type 'Consent'.</summary> */
        private void LoadConsentFormsInDropDownList()
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // Templates are filtered by type in the query, then per template in memory by
                // Bus.UserHasAccessToTemplate.
                var db = unitOfWork.DbContext.Templates.Where(t => t.Type == "Consent").ToList();
                

                var list = new List<Template>();
                foreach (var t in db)
                {
                    if (Bus.UserHasAccessToTemplate(CurrentUser, t))
                    {
                        list.Add(t);
                    }
                }


                ddlConsentForms.DataSource = list;
                ddlConsentForms.DataTextField = "Name";
                // Each item's value is the full template body, which becomes Consent.Body on
                // submit and is what the consentType selection below matches on.
                ddlConsentForms.DataValueField = "Body";
                ddlConsentForms.DataBind();

                // A consentType request value picks the first accessible template whose Name
                // contains it as a case-sensitive substring, so "Photo" matches "Photo Release";
                // with no match, the data-bound selection stays.
                if (Request["consentType"] != null)
                {
                    var search = Request["consentType"].ToString();
                    var searchVal = "";
                    foreach (Template comp in list)
                    {
                        if (comp.Name.Contains(search))
                        {
                            searchVal = comp.Body;
                            break;
                        }
                    }
                    if (!String.IsNullOrEmpty(searchVal))
                    {
                        // Selecting by body means that if two templates share the same body, the
                        // first of them is selected.
                        ddlConsentForms.SelectedValue = searchVal;
                    }
                }
                else
                {
                    ddlConsentForms.SelectedIndex = 0;
                }
            } // end using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
        } // end LoadConsentFormsInDropDownList()
    }
} // end namespace SecondOpinion.forms
