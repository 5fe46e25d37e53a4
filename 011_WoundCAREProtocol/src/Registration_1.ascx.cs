/*
 * Registers a patient and a wound-care referral through one user control: it fills paired edit and
 * read-only fields from stored data, validates the form, saves patient, referral, document and
 * registration, then tells the parent frame to open the referral. Patient, Referral, Document and
 * edit mode live on the hosting form page, so load and submit share that state with the page. The
 * page is also cast to _default for the date format, signature data, hidden IDs and the selected
 * site. load runs the site list setup first and then fills fields. submit validates, checks a new
 * patient for duplicates and writes in two unit-of-work scopes, with the document created in the
 * first scope and read by the second.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq;
using System.Globalization;
using System.Data.Entity;
using AjaxControlToolkit;
using LanraZo.Web;
using LanraZo.Web.FormInput;
using SecondOpinion;
using SecondOpinion.SOOEMRAPI;
using System.Reflection;

namespace WoundCAREProtocol
{
    public partial class Registration1 : SOBaseUserControl
    {
        /// <summary>
        /// Backing field for Version; it stays null until the getter first runs.
        /// </summary>
        private string _Version;
        public string Version
        {
            get
            {
                // The assembly version is read once per control instance and then reused.
                if (_Version == null)
                {
                    _Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                return _Version;
            }
        }

        #region Private Properties

        /// <summary>
        /// Edit mode belongs to the host page; this control only reads it.
        /// </summary>
        private bool InEditMode
        {
            get { return this.FormBasePage.InEditMode; }
        }

        /// <summary>
        /// The setter writes through to the host page, so an entity created in submit stays visible
        /// to the page and to later calls.
        /// </summary>
        private Patient Patient
        {
            get { return this.FormBasePage.Patient; }
            set { this.FormBasePage.Patient = value; }
        }

        private Referral Referral
        {
            get { return this.FormBasePage.Referral; }
            set { this.FormBasePage.Referral = value; }
        }

        private Document Document
        {
            get { return this.FormBasePage.Document; }
            set { this.FormBasePage.Document = value; }
        }

        private User CurrentUser
        {
            get { return this.FormBasePage.CurrentUser; }
        }
        #endregion

        #region Page/ Control Events

        /// <summary>
        /// Subscribes to the host page's edit-mode event and to this control's own TemplateSelected
        /// event. The host page must be a _default or the cast throws.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((_default)this.Page).EditModeChanged += EditModeChanged;
            this.TemplateSelected += new TemplateSelectedEventHandler(SelTemplateControl_TemplateSelected);
        }

        /// <summary>
        /// A chosen template replaces the whole registration body rather than appending to it.
        /// </summary>
        private void SelTemplateControl_TemplateSelected(object sender, TemplateSelectedEventArgs e)
        {
            txtRegBody.Text = e.Template.Body;
        }

        protected void EditModeChanged(object sender, EventArgs e)
        {
            changeViewPanels();
        }

        #endregion

        #region Event Helpers

        /// <summary>
        /// Exactly one of the two panels is shown, following the host page's edit mode.
        /// </summary>
        private void changeViewPanels()
        {
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }

        /// <summary>
        /// isNew only picks the audit action, Create or Update, and comes from submit's isNewPat
        /// argument. The entry reads Document, Patient and Referral, so all three must already be
        /// set.
        /// </summary>
        private void LogSubmit(bool isNew)
        {
            string action = "";
            if (isNew)
            {
                action = "Create";
            }
            else
            {
                action = "Update";
            }

            Bus.AuditEntry(new AuditParams()
            {
                Action = action,
                Source = "RESTApi",
                CUID = CurrentUserID,
                CUUsername = CurrentUser.UserName,

                SiteID = Document.Patient.Site.SiteID,
                SiteName = Document.Patient.Site.Name,

                PatientID = Patient.PatientID,
                PatientVisibleID = Patient.VisibleID,

                ReferralID = Referral.ReferralID,
                ReferralVisibleID = Referral.SecondaryID,

                ObjectType = "Plugin",
                ObjectID = Document.DocumentID,
                ObjectAddtnl = "WoundCAREProtocol"
            });
        }

        #endregion

        #region Access Control

        /// <summary>
        /// Binds the user's sites to lstSites and then preselects one. The order of checks is: the
        /// existing patient's site (the row is then hidden), a pid query value when pidt is Site,
        /// the same pair in session, and otherwise, with exactly one site, doSetRestrictions.
        /// </summary>
        private void LoadUserSites(SecondOpinion.UnitOfWorkScope unitOfWork)
        {
            var currentUserAvailableSites = ((SOBasePage)Page).CurrentUserAvailableSites;

            lstSites.DataSource = currentUserAvailableSites;
            lstSites.DataBind();

            // Only with more than one site does the list get the "0" placeholder and per-item date
            // formats for client script.
            if (currentUserAvailableSites.Count() > 1)
            {
                lstSites.Items.Insert(0, new ListItem("--Choose a site--", "0"));
                foreach (ListItem item in lstSites.Items)
                {
                    // The placeholder's "0" matches no site, so it falls back to MM/dd/yyyy, as
                    // does any site whose DateFormat is null.
                    string dateFormat = currentUserAvailableSites.Where(us => us.SiteID == int.Parse(item.Value)).Select(uss => uss.DateFormat).FirstOrDefault();
                    item.Attributes.Add("data-dateformat", (dateFormat == null) ? "MM/dd/yyyy" : dateFormat);
                }

            }

            if (Patient != null)
            {
                var fullPatient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == Patient.PatientID).FirstOrDefault();
                // The patient is reloaded in this unit of work so its Site can be read. The site
                // row is hidden so an existing patient's site stays as stored.
                WebUtil.SelectListItemByValue(lstSites, fullPatient.Site.Name, fullPatient.Site.SiteID.ToString());
                trSites.Visible = false;
            }
            else if (Request["pidt"] != null && Request["pidt"] == "Site")
            {
                if (Request["pid"] != null)
                {
                    // int.Parse throws if pid is not a number. A site that is not found leaves the
                    // selection unchanged.
                    int siteID = int.Parse(Request["pid"]);
                    Site model = Bus.Dal.GetSiteBySiteID(siteID);

                    if (model != null)
                    {
                        WebUtil.SelectListItemByValue(lstSites, model.Name, model.SiteID.ToString());
                    }
                }
            }
            else if (Session["pidt"] != null && (string)Session["pidt"] == "Site")
            {
                if (Session["pid"] != null)
                {
                    int siteID = int.Parse((string)Session["pid"]);
                    Site model = Bus.Dal.GetSiteBySiteID(siteID);

                    if (model != null)
                    {
                        WebUtil.SelectListItemByValue(lstSites, model.Name, model.SiteID.ToString());
                    }
                }
            }
            else if (currentUserAvailableSites.Count() == 1)
            {
                // With one site and nothing preset, the template links are set from the list's
                // current value.
                doSetRestrictions();
            }

        }

        #endregion

        #region Form Handling

        /// <summary>
        /// Looks up the selected site and the ID of the Forensic specialty, which becomes an empty
        /// string if no such row exists. It builds the template links and records the site ID on
        /// the host page.
        /// </summary>
        private void doSetRestrictions()
        {
            string specialtyID = "";
            int siteId = -1;
            int.TryParse(lstSites.SelectedValue, out siteId);

            if (siteId > -1)
            {
                Site site = Bus.Dal.GetSiteBySiteID(siteId);
                using (SecondOpinion.UnitOfWorkScope unitOfWork = new SecondOpinion.UnitOfWorkScope())
                {
                    Specialty specialty = unitOfWork.DbContext.Specialties.Where(s => s.Name == "Forensic").FirstOrDefault();
                    if (specialty != null)
                    {
                        specialtyID = specialty.SpecialtyID.ToString();
                    }
                }
                setRestrictions(site, "Referral", specialtyID);
            }
            ((_default)Page).selectedSiteId = siteId;
        }

        /// <summary>
        /// Returns true when the text does not match the format exactly under en-US rules. An empty
        /// string is also an error.
        /// </summary>
        private bool isDateError(string date, string dateFormat)
        {
            DateTime temp;
            if (!DateTime.TryParseExact(date, dateFormat, new CultureInfo("en-US"), DateTimeStyles.None, out temp))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Each check adds errors to the shared FormInputManager instance. Once all checks have
        /// run, the collected errors are shown together and the method returns false, so one submit
        /// reports every problem at once.
        /// </summary>
        private bool FieldsAreValid()
        {
            using (new UnitOfWorkScope())
            {
                FormInputManager fim = FormInputManager.Instance;

                // The pattern allows one or more letters, digits, underscores, spaces and the
                // listed punctuation, so a lone space passes the pattern.
                fim.EnsureFilledIn(txtVisibleID, fldVisibleID.ClientID, "The patient ID is required.", @"^[ ',.()\-\w#&]+$", "The Patient ID can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
                fim.EnsureFilledIn(txtFirstName, fldFirstName.ClientID, "The first name is required.", @"^[ ',.()\-\w#&]+$", "The First Name can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
                fim.EnsureFilledIn(txtLastName, fldLastName.ClientID, "The last name is required.", @"^[ ',.()\-\w#&]+$", "The Last Name can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
                AddressesControl.EnsureFieldsAreValid(fim);
                PhoneNumbersControl.EnsureFieldsAreValid(fim);

                if (isDateError(txtDateOfBirth.Text, ((_default)this.Page).getDateFormat()))
                {
                    if (string.IsNullOrEmpty(txtDateOfBirth.Text))
                    {
                        // An empty date of birth is not an error. It is filled with 1 January
                        // 1751, for example "01/01/1751" with format MM/dd/yyyy, and load shows
                        // any year-1751 birth date as blank.
                        txtDateOfBirth.Text = new DateTime(1751, 1, 1).ToString(((_default)this.Page).getDateFormat(), new CultureInfo("en-US"));
                    }
                    else
                    {
                        fldDateOfBirth.ShowError("A valid date is required.");
                    }
                }
                if (!string.IsNullOrEmpty(txtAge.Text))
                {
                    int age = 0;
                    // A failed TryParse leaves age at 0, so "abc", "0" and "-3" all fail the check
                    // below.
                    int.TryParse(txtAge.Text, out age);
                    if (age < 1)
                    {
                        fldAge.ShowError("Age should be an integer value.");
                    }
                }
                if (string.IsNullOrEmpty(txtGender.Text.Trim()))
                    fldGender.ShowError("Please choose a gender.");
                // The "0" placeholder value means no site was chosen.
                if (lstSites.SelectedItem.Value == "0")
                {
                    fldSiteName.ShowError("You must specify which site this patient is associated with.");
                }


                if (fim.HasFormInputErrors)
                {
                    fim.ShowFormInputErrors();
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Returns true only when validation passes, no duplicate dialog is raised and both save
        /// scopes finish. isNewPat turns on the duplicate check and makes the audit action Create.
        /// </summary>
        public bool submit(bool isNewPat = false)
        {
            if (FieldsAreValid())
            {
                using (SecondOpinion.UnitOfWorkScope unitOfWork = new SecondOpinion.UnitOfWorkScope())
                {
                    // Validation has already rejected "0", so this parses a real site ID.
                    SecondOpinion.Site siteSelected = Bus.Dal.GetSiteBySiteID(int.Parse(lstSites.SelectedValue));

                    DateTime.TryParseExact(txtDateOfBirth.Text, ((_default)this.Page).getDateFormat(), new CultureInfo("en-US"), DateTimeStyles.None, out DateTime keyedDOB);

                    if (isNewPat)
                    {
                        // A duplicate is a patient at the same site with the same visible ID, or
                        // with the same last name and birth date. Two patients saved with blank
                        // birth dates and the same last name therefore match, since both store
                        // 1751.
                        var matchedPatients = unitOfWork.DbContext.Patients
                            .Where(p => p.Site.SiteID == siteSelected.SiteID &&
                                (p.VisibleID == txtVisibleID.Text ||
                                (p.LastName == txtLastName.Text && p.DateOfBirth == keyedDOB)))
                            .Select(p => new matchedPatient
                            {
                                FirstName = p.FirstName,
                                LastName = p.LastName,
                                VisibleID = p.VisibleID,
                                PatientID = p.PatientID
                            })
                            .ToList();

                        // When there are matches, the list is bound and a client script opens it
                        // once the window loads. Nothing is saved; picking an existing patient
                        // goes through btnNewPatient_Click.
                        if (matchedPatients.Count > 0)
                        {
                            lstvMatchedPatients.DataSource = matchedPatients;
                            lstvMatchedPatients.DataBind();
                            Page.ClientScript.RegisterClientScriptBlock(GetType(), "matchedPatients", "$(window).load(function () { launchMatchedPatients(); });", true);
                            return false;
                        }
                    }
                    if (Patient == null)
                    {
                        Patient = unitOfWork.DbContext.Create<Patient>();
                        Patient.UpdatedDt = Patient.CreatedDt = DateTime.Now;
                        Patient.Author = CurrentUser;
                        unitOfWork.DbContext.Add(Patient);
                    }
                    else
                    {
                        // An existing patient is reloaded into this unit of work so that the
                        // changes below are tracked by it.
                        Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == Patient.PatientID).FirstOrDefault();
                    }

                    bool isNewReferral = false;
                    if (Referral == null)
                    {
                        Referral = unitOfWork.DbContext.Create<Referral>();
                        Referral.UpdatedDt = Referral.CreatedDt = DateTime.Now;
                        // This specialty is replaced further down, so every saved referral ends up
                        // with Wound Care.
                        Referral.Specialty = unitOfWork.DbContext.Specialties.Where(x => x.Name == "Forensic").FirstOrDefault();

                        Referral.Author = CurrentUser;
                        unitOfWork.DbContext.Add(Referral);
                        isNewReferral = true;
                    }
                    else
                    {
                        Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == Referral.ReferralID).FirstOrDefault();
                        isNewReferral = false;
                    }

                    //update model
                    Patient.Examiner = txtExaminer.Text;
                    Patient.UpdatedDt = DateTime.Now;
                    Patient.Race = txtRace.Text;
                    Patient.FirstName = txtFirstName.Text;
                    Patient.LastName = txtLastName.Text;
                    Patient.VisibleID = txtVisibleID.Text;
                    Patient.GuardianName = txtGuardian.Text;
                    Patient.GuardianRelationship = txtGuardianRelationship.Text;
                    Patient.DateOfBirth = keyedDOB;
                    Patient.Gender = txtGender.Text;
                    Patient.Site = siteSelected;

                    // The patient is saved in its own SaveChanges call before the referral fields
                    // are set. The referral is then saved in a second call.
                    unitOfWork.SaveChanges();

                    Referral.UpdatedDt = DateTime.Now;
                    Referral.Patient = Patient;
                    Referral.Body = txtRegBody.Text;
                    // An empty summary is stored as "Wound Care".
                    Referral.Summary = string.IsNullOrEmpty(txtReferralSummary.Text) ? "Wound Care" : txtReferralSummary.Text;
                    // The specialty is set to the Wound Care row on every submit, and becomes null
                    // if no such row exists.
                    Referral.Specialty = unitOfWork.DbContext.Specialties.Where(s => s.Name == "Wound Care").FirstOrDefault();
                    // Urgency and Ready are fixed on every save, so a referral edited here always
                    // returns to urgency 4 and ready.
                    Referral.Urgency = 4;
                    Referral.Ready = true;

                    unitOfWork.SaveChanges();

                    ZimbraLink zimbraLink = new ZimbraLink();
                    // These calls run after both saves, so they see the patient with its stored
                    // key and current fields.
                    zimbraLink.createZimbraContact(Patient);

                    SecondOpinion.SOOEMRAPI.SOOEMRAPI.updatePatient(Patient, this.CurrentUserID);

                    //
                    // Email notification
                    //

                    if (isNewReferral)
                    {
                        string msg = "parent.nEmail(" + Referral.ReferralID.ToString() + ", 'ReferralReady', '');";
                    }

                    // The document is only created on the first submit. It is stored on the host
                    // page so later submits, LogSubmit and the registration scope below all use
                    // it.
                    if (Document == null)
                    {
                        Document doc = ((_default)Page).CreateDoc(unitOfWork, "f0a80305-e3e0-4c91-8138-d060ac71367f", string.Empty, "Referral");
                        doc.UpdatedDt = doc.CreatedDt = DateTime.Now;
                        unitOfWork.SaveChanges();
                        Document = doc;
                    }

                    hidGender.Value = Patient.Gender;
                    SaveAddresses(unitOfWork, Patient);
                    PhoneNumbersControl.SavePhoneNumbers(unitOfWork, Patient);

                    // Logged last, because the audit entry needs the patient, referral and
                    // document set above.
                    LogSubmit(isNewPat);
                }


                // The registration is keyed by DocumentID. When none exists, it is created and the
                // host page is told a new one was saved.
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {

                    var reg = unitOfWork.DbContext.Registrations.Where(r => r.DocumentID == Document.DocumentID).FirstOrDefault();
                    if (reg == null)
                    {
                        reg = unitOfWork.DbContext.Create<Registration>();
                        reg.DocumentID = Document.DocumentID;
                        unitOfWork.DbContext.Add(reg);
                        ((_default)Page).NewRegistrationSaved = true;
                    }
                    reg.ExamDate = txtExamDate.Text;
                    // Validation has ensured a non-empty age is a positive integer. An empty age
                    // is stored as 0, which load shows as blank.
                    reg.Age = string.IsNullOrEmpty(txtAge.Text) ? 0 : int.Parse(txtAge.Text);
                    // The signature and its image size come from the host page's state.
                    reg.TopazSig = ((_default)Page).get_topazSigRaw();
                    reg.TopazSigImgWidth = ((_default)Page).get_topazSigRawImgWidth();
                    reg.TopazSigImgHeight = ((_default)Page).get_topazSigRawImgHeight();

                    unitOfWork.SaveChanges();
                }

                // The startup script asks the parent frame to open the saved referral.
                string script = "parent.ObjHandler.navigate('Referral'," + Referral.ReferralID.ToString() + ");";

                ScriptManager.RegisterStartupScript(this, GetType(), "Navigate", script, true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses with the page date format plus " HH:mm" under en-US rules and converts to UTC.
        /// When parsing fails, the default DateTime is what gets converted.
        /// </summary>
        private DateTime toUTC(string datetime)
        {
            DateTime.TryParseExact(datetime,
                ((_default)this.Page).getDateFormat() + " HH:mm",
                new CultureInfo("en-US"),
                DateTimeStyles.None, out DateTime localized);

            return localized.ToUniversalTime();
        }

        #endregion

        #region Load Methods

        /// <summary>
        /// Order matters here. Sites come first, since they may hide the site row or set template
        /// links. Patient and referral fields follow, then the registration record in a second
        /// scope, and finally the panel switch.
        /// </summary>
        public void load()
        {
            string dateFormat = ((_default)this.Page).getDateFormat();

            using (SecondOpinion.UnitOfWorkScope unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                LoadUserSites(unitOfWork);

                Patient patient = null;

                if (Patient != null)
                {
                    patient = unitOfWork.DbContext.Patients
                        .Where(p => p.PatientID == Patient.PatientID)
                        .FirstOrDefault();
                }

                lblSiteName.Text = (patient == null) ? "" : patient.Site.Name;

                if (patient != null)
                {
                    // The assignment inside the call fills the text box with the raw value, while
                    // the label gets an HTML-encoded copy. Name and visible ID labels are assigned
                    // without encoding.
                    lblExaminer.Text = HttpUtility.HtmlEncode(txtExaminer.Text = patient.Examiner);
                    lblRace.Text = HttpUtility.HtmlEncode(txtRace.Text = patient.Race);
                    lblFirstName.Text = txtFirstName.Text = patient.FirstName;
                    lblLastName.Text = txtLastName.Text = patient.LastName;
                    lblVisibleID.Text = txtVisibleID.Text = patient.VisibleID;
                    lblGuardian.Text = HttpUtility.HtmlEncode(txtGuardian.Text = patient.GuardianName);
                    lblGuardianRelationship.Text = HttpUtility.HtmlEncode(txtGuardianRelationship.Text = patient.GuardianRelationship);
                    lblDateOfBirth.Text = txtDateOfBirth.Text = (patient.DateOfBirth.Year == 1751) ? "" : patient.DateOfBirth.ToString(dateFormat);
                    lblGender.Text = HttpUtility.HtmlEncode(txtGender.Text = patient.Gender);
                    hidGender.Value = txtGender.Text;
                    ((_default)Page).change_hidPatientID(patient.PatientID.ToString());

                    if (patient.Addresses != null && patient.Addresses.Count > 0)
                    {
                        // The read-only panel shows only the first address and the first two phone
                        // numbers. The edit controls receive the full collections.
                        Address a1 = patient.Addresses.First();
                        lblA1Street.Text = a1.Street1;
                        lblA1City.Text = a1.City;
                        lblA1State.Text = a1.State;
                        lblA1Zip.Text = a1.PostalCode;
                    }
                    if (patient.PhoneNumbers != null && patient.PhoneNumbers.Count > 0)
                    {
                        PhoneNumber p1 = patient.PhoneNumbers.ToList()[0];
                        lblPhone.Text = p1.Number;
                        if (patient.PhoneNumbers.Count > 1)
                        {
                            PhoneNumber p2 = patient.PhoneNumbers.ToList()[1];
                            lblPhone2.Text = p2.Number;
                        }
                    }
                    AddressesControl.LoadAddresses(patient.Addresses, 0);
                    PhoneNumbersControl.LoadPhoneNumbers(patient.PhoneNumbers, 0);
                }
                else
                {
                    // A null collection gives the edit controls empty address and phone lists for
                    // a new patient.
                    AddressesControl.LoadAddresses(null, 0);
                    PhoneNumbersControl.LoadPhoneNumbers(null, 0);
                }

                if (Referral != null)
                {
                    lblReferralSummary.Text = txtReferralSummary.Text = Referral.Summary;
                    // The text box keeps the stored body. The label gets it decoded and then
                    // encoded, so already-encoded text is not encoded twice.
                    lblReferralBody.Text = HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(txtRegBody.Text = Referral.Body));
                    ((_default)Page).change_hidReferralID(Referral.ReferralID.ToString());
                }
                else
                {
                    // A new referral body starts with font markup for the rich-text editor.
                    txtRegBody.Text = "<font face=\"times new roman,times,serif\" size=\"4\">";
                }
            }

            bool exists = false;
            string existingQA = "";

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {

                if (Document != null)
                {
                    var reg = unitOfWork.DbContext.Registrations.Where(r => r.DocumentID == Document.DocumentID).FirstOrDefault();
                    if (reg != null)
                    {
                        exists = true;
                        existingQA = reg.QAComment;
                        DateTime prefXamineEnd = new DateTime();

                        // A stored age of 0 means none was entered, so it is shown blank.
                        lblAge.Text = txtAge.Text = reg.Age == 0 ? "" : reg.Age.ToString();
                        lblExamDate.Text = txtExamDate.Text = reg.ExamDate;
                        ((_default)Page).change_topazSigRaw(reg.TopazSig);
                        ((_default)Page).change_topazSigRawImgWidth(reg.TopazSigImgWidth);
                        ((_default)Page).change_topazSigRawImgHeight(reg.TopazSigImgHeight);
                    }
                    ((_default)Page).change_hidDocumentID(Document.DocumentID.ToString());
                }
                else
                    txtExamDate.Text = DateTime.Now.ToString(dateFormat);
            }


            // QA text is only filled when a registration record exists.
            if (exists)
            {
                lblQA.Text = txtQA.Text = existingQA;
            }


            // Called directly so the panels match edit mode once loading is done.
            EditModeChanged(new Object(), new EventArgs());
        }

        #endregion

        /// <summary>
        /// The hidden field holds the existing patient picked in the duplicate dialog. int.Parse
        /// throws if it is empty.
        /// </summary>
        protected void btnNewPatient_Click(object sender, EventArgs e)
        {
            ((_default)this.Page).submitFromExistingPatient(int.Parse(hidExistingPatientID.Value));
        }

        /// <summary>
        /// Stores the site in session and points the save-template and select-template links at it,
        /// passing the specialty ID. When showMyTemplates is false, the save link is hidden and the
        /// select link gets 0.
        /// </summary>
        public void setRestrictions(Site site, string templateType, string specialtyID, bool showMyTemplates = true)
        {
            string showMyTemplatesValue = "1";
            if (!showMyTemplates)
            {
                showMyTemplatesValue = "0";
                hrefRegSaveTemplate.Style.Add("display", "none");
            }

            this.site = site;
            hrefRegSaveTemplate.Attributes.Add("href",
                ResolveUrl("~/template.aspx" +
                "?parentId=" + site.SiteID.ToString() +
                "&data=1" +
                "&specialtyID=" + specialtyID
                ));

            hrefRegSelectFromTemplates.Attributes.Add("href",
                ResolveUrl("~/DynamicSelectFromTemplates.aspx" +
                    "?siteID=" + site.SiteID.ToString() +
                    "&templateType=" + templateType +
                    "&specialtyID=" + specialtyID +
                "&showMyTemplates=" + showMyTemplatesValue));
        }


        #region BEGIN ADDRESS & PHONE NUMBERS HANDLING

        // Addresses

        private void SaveAddresses(SecondOpinion.UnitOfWorkScope unitOfWork, Patient patient)
        {
            // Applies the edit control's changes to the tracked patient. Deleted addresses are
            // removed by ID, updated ones are copied onto the patient's stored address with the
            // same AddressID, and added ones are appended to the patient's collection.
            var addrChanges = AddressesControl.GetAddressChanges();

            foreach (var addr in addrChanges.Deleted)
            {
                unitOfWork.DbContext.RemoveByID<Address>(addr.AddressID);
            }
            foreach (var addr in addrChanges.Updated)
            {
                var storedAddress = patient.Addresses.SingleOrDefault(p => p.AddressID == addr.AddressID);
                storedAddress.AddressType = addr.AddressType;
                storedAddress.Country = addr.Country;
                storedAddress.Street1 = addr.Street1;
                storedAddress.Street2 = addr.Street2;
                storedAddress.City = addr.City;
                storedAddress.State = addr.State;
                storedAddress.PostalCode = addr.PostalCode;
                storedAddress.UpdatedDt = DateTime.Now;
            }
            foreach (var addr in addrChanges.Added)
            {
                patient.Addresses.Add(addr);
            }
        }

        /// <summary>
        /// Slim projection of a duplicate patient, bound to the matched-patients list.
        /// </summary>
        private class matchedPatient
        {
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string VisibleID { get; set; }
            public int PatientID { get; set; }
        }

        #endregion

        /// <summary>
        /// Backed by the session key "site". The getter stores and returns an empty Site when none
        /// is set, so it never returns null.
        /// </summary>
        private SecondOpinion.Site site
        {
            get
            {
                if (Session["site"] == null)
                {
                    Session["site"] = new SecondOpinion.Site();
                }
                return (SecondOpinion.Site)Session["site"];
            }
            set
            {
                Session["site"] = value;
            }
        }

        /// <summary>
        /// Handled by SelTemplateControl_TemplateSelected, which is attached in Page_Load.
        /// </summary>
        public event TemplateSelectedEventHandler TemplateSelected;
        public delegate void TemplateSelectedEventHandler(object sender, TemplateSelectedEventArgs e);

        /// <summary>
        /// Carries the template whose body is copied into the registration text.
        /// </summary>
        public class TemplateSelectedEventArgs
        {
            public Template Template;
        }
    }
}
