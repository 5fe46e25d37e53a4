/*
 * Code-behind for a patient registration form that creates or updates a patient, its referral, a
 * document and the document's registration record. load() fills the edit and read panels from the
 * page's current patient, referral and document, and picks the site list entries. submit() checks
 * the inputs, looks for likely duplicate patients, saves the patient and referral, runs the
 * external contact and OEMR updates, creates the document if it is missing, then saves the
 * registration row in a second unit of work. The current patient, referral, document and edit mode
 * are shared with the hosting page through FormBasePage, and the chosen site is kept in session.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LanraZo.Web;
using LanraZo.Web.FormInput;
using SecondOpinion;
using System.Globalization;
using Newtonsoft.Json;
using System.Text.RegularExpressions;

namespace DalneTra
{
    public partial class Registration1 : SOBaseUserControl
    {
        #region VirtualBase implementation

        /// <summary>
        /// Cached assembly version, filled on the first read of Version and reused for the rest of
        /// this control instance's life.
        /// </summary>
        private string _Version = null;
        public string Version
        {
            get
            {
                if (_Version == null)
                {
                    _Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                return _Version;
            }
        }

        /// <summary>
        /// These wrappers read and write the hosting page's state, so an assignment here, such as
        /// Patient in submit(), changes what the page sees afterwards.
        /// </summary>
        private bool InEditMode { get { return FormBasePage.InEditMode; } }
        private Patient Patient { get { return FormBasePage.Patient; } set { FormBasePage.Patient = value; } }
        private Referral Referral { get { return FormBasePage.Referral; } set { FormBasePage.Referral = value; } }
        private Document Document { get { return FormBasePage.Document; } set { FormBasePage.Document = value; } }
        private User CurrentUser { get { return FormBasePage.CurrentUser; } }

        #endregion

        #region Website code

        /// <summary>
        /// Handlers are attached again on every request, because Web Forms builds a new control
        /// instance for each one.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((_default)Page).EditModeChanged += EditModeChanged;
            TemplateSelected += SelTemplateControl_TemplateSelected;
        }

        // Event handler for TemplateSelected event.
        private void SelTemplateControl_TemplateSelected(object sender, TemplateSelectedEventArgs e)
        {
            // A selected template replaces the whole referral body; nothing already typed is kept.
            txtRegBody.Text = e.Template.Body;
        }

        protected void EditModeChanged(object sender, EventArgs e)
        {
            // Called from load() as well, so the panel visibility always matches the page's
            // current mode once loading ends.
            changeViewPanels();
        }

        private void changeViewPanels()
        {
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }

        /// <summary>
        /// isNew is the isNewPat flag passed to submit(), so the audit action is "Create" or
        /// "Update" based on the caller's flag, not on whether a row was actually inserted.
        /// </summary>
        private void LogSubmit(bool isNew)
        {
            try
            {
                string act = "";
                if (isNew)
                { act = "Create"; }
                else
                { act = "Update"; }
                // Document, Patient and Referral must already be set, which submit() ensures
                // before calling this; any exception, including a null among them, is swallowed by
                // the catch below.
                Bus.AuditEntry(new AuditParams
                {
                    Action = act,
                    Source = "RESTApi",
                    CUID = CurrentUserID,
                    CUUsername = (CurrentUser).UserName,
                    SiteID = Document.Patient.Site.SiteID,
                    SiteName = Document.Patient.Site.Name,
                    PatientID = Patient.PatientID,
                    PatientVisibleID = Patient.VisibleID,
                    ReferralID = Referral.ReferralID,
                    ReferralVisibleID = Referral.SecondaryID,
                    ObjectType = "Plugin",
                    ObjectID = Document.DocumentID,
                    ObjectAddtnl = "DalneTra"
                });
            }
            catch (Exception)
            {//no logging if logging fails
            }
        }

        private void LoadUserSites(SecondOpinion.UnitOfWorkScope unitOfWork)
        {
            // The sites come from the hosting page's list for the current user, and their SiteID
            // values become the list item values parsed below.
            var sites = ((SOBasePage)Page).CurrentUserAvailableSites;

            lstSites.DataSource = sites;
            lstSites.DataBind();
            
            // The placeholder and the date-format attributes are added only when the user has more
            // than one site; with a single site that site is already selected and carries no
            // data-dateformat.
            if (sites.Count() > 1)
            {
                lstSites.Items.Insert(0, new ListItem("--Choose a site--", "0"));

                // The placeholder value "0" matches no site, so its attribute falls back to the
                // default format, and so does any site whose DateFormat is null.
                foreach (ListItem li in lstSites.Items)
                {
                    string dateFormat = sites
                        .Where(uss => uss.SiteID == (int.Parse(li.Value)))
                        .Select(uss => uss.DateFormat).FirstOrDefault();

                    li.Attributes.Add("data-dateformat", dateFormat==null?"MM/dd/yyyy":dateFormat);
                }
            }
            // For an existing patient the site is fixed: the patient's stored site is selected and
            // the site row is hidden, so it can't be changed.
            if (Patient != null)
            {
                // The patient is read again through this unit of work so its Site navigation can
                // be loaded from this context.
                var actualPatient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == (Patient).PatientID).FirstOrDefault();

                WebUtil.SelectListItemByValue(lstSites, actualPatient.Site.Name, actualPatient.Site.SiteID.ToString());
                trSites.Visible = false;
            }
            else
            {
                // For a new patient a site can be preselected from the query string, but only when
                // pidt is "Site"; pid must then be an integer, or int.Parse throws.
                if (Request["pidt"] != null)
                {
                    var pidt = Request["pidt"];
                    if (pidt == "Site")
                    {
                        if (Request["pid"] != null)
                        {                          
                            var siteId = int.Parse(Request["pid"]);
                            var siteSel = Bus.Dal.GetSiteBySiteID(siteId);

                            if (siteSel != null)
                            {
                                WebUtil.SelectListItemByValue(lstSites, siteSel.Name, siteSel.SiteID.ToString());
                            }
                        }
                    }
                }
                // patient not created yet, act as though referral site changed to set template and urgency
            }

            // Runs whether or not a site was selected above, so template links and the page's
            // selected site ID always follow the list's current value.
            doSetRestrictions();

        }

        private void doSetRestrictions()
        {
            string forensicSpecialtyID = "";

            // When the selected value doesn't parse, TryParse sets siteID to 0, which still passes
            // the check below; so the block runs for the placeholder as well.
            int siteID = -1;
            int.TryParse(lstSites.SelectedValue, out siteID);
            if (siteID > -1)
            {
                Site siteSel = Bus.Dal.GetSiteBySiteID(siteID);
                // Stores the looked-up site in session through the site property before
                // setRestrictions stores it again.
                site = siteSel;

                using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
                {
                    // The specialty is found by its name "Forensic"; if none exists the ID stays
                    // empty and the template links get an empty specialtyID.
                    Specialty ft = unitOfWork.DbContext.Specialties.Where(s => s.Name == "Forensic").FirstOrDefault();
                    if (ft != null)
                    {
                        forensicSpecialtyID = ft.SpecialtyID.ToString();
                    }

                }

                // Template links are limited to this site, the "Referral" template type and the
                // forensic specialty, with the user's own templates shown.
                setRestrictions(siteSel, "Referral", forensicSpecialtyID);
            }
            ((_default)Page).selectedSiteId = siteID;

        }

        private bool isDateError(string date, string dateFormat)
        {
            DateTime dtt;
            // The date must match the format exactly under en-US rules, so an empty string or a
            // value with extra time text counts as an error.
            if (!(DateTime.TryParseExact(date, dateFormat, new CultureInfo("en-US"), DateTimeStyles.None, out dtt)))
                return true;
            else return false;
        }

        /// <summary>
        /// Each check records its error with the shared FormInputManager instead of stopping, so
        /// all problems are shown together; the result is false only if any check failed.
        /// </summary>
        private bool FieldsAreValid()
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                FormInputManager fim = FormInputManager.Instance;

                // The three name and ID fields share one pattern: at least one letter, digit,
                // underscore, space or one of , . ( ) - ' # &.
                fim.EnsureFilledIn(txtVisibleID, fldVisibleID.ClientID, "The patient ID is required.",
                    @"^[ ',.()\-\w#&]+$", "The Patient ID can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
                fim.EnsureFilledIn(txtFirstName, fldFirstName.ClientID, "The first name is required.",
                    @"^[ ',.()\-\w#&]+$", "The First Name can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");
                fim.EnsureFilledIn(txtLastName, fldLastName.ClientID, "The last name is required.",
                    @"^[ ',.()\-\w#&]+$", "The Last Name can only contain letters, numbers, spaces, and the following: ,.()-_'#&.");

                AddressesControl.EnsureFieldsAreValid(fim);
                PhoneNumbersControl.EnsureFieldsAreValid(fim);

                // An empty birth date is not an error: it is filled with 1 Jan 1751, which load()
                // treats as "no date" and shows as empty.
                if (isDateError(txtDateOfBirth.Text, ((_default)Page).getDateFormat()))
                {
                    if (string.IsNullOrEmpty(txtDateOfBirth.Text))
                    {
                        txtDateOfBirth.Text = new DateTime(1751, 1, 1).ToString(((_default)Page).getDateFormat(), new CultureInfo("en-US"));
                    }
                    else
                    {
                        fldDateOfBirth.ShowError("A valid date is required.");
                    }
                }

                // Age is optional, but when given it must parse to 1 or more; "0", "-3" or "abc"
                // all give the error.
                if (!String.IsNullOrEmpty(txtAge.Text))
                {
                    int ageVal = 0;
                    int.TryParse(txtAge.Text, out ageVal);
                    if (ageVal < 1)
                    {
                        fldAge.ShowError("Age should be an integer value.");
                    }
                }

                if (String.IsNullOrEmpty(txtGender.Text.Trim())) fldGender.ShowError("Please choose a gender.");
                // "0" is the placeholder added by LoadUserSites when the user has more than one
                // site.
                if (lstSites.SelectedItem.Value=="0")
                {
                    fldSiteName.ShowError("You must specify which site this patient is associated with.");
                }
                if (lstUrgency.SelectedItem.Value == "0") fldUrgency.ShowError("You must specify the urgency of this referral.");

                if (fim.HasFormInputErrors)
                {
                    fim.ShowFormInputErrors();
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Row shape for the matched-patients list shown when a new patient looks like an existing
        /// one.
        /// </summary>
        private class matchedPatient
        {
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string VisibleID { get; set; }
            public int PatientID { get; set; }
        }

        /// <summary>
        /// Returns true only when everything was saved and navigation to the referral was
        /// scheduled; false means either validation failed or possible duplicates were shown.
        /// </summary>
        public bool submit( bool isNewPat = false)
        {

            if (FieldsAreValid())
            {               
                using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
                {
                    // Validation has already rejected the placeholder "0", so this parses a real
                    // site ID.
                    Site siteSelected = Bus.Dal.GetSiteBySiteID(int.Parse(lstSites.SelectedValue));

                    DateTime keyedDOB;
                    // Validation guarantees the text parses, since an empty date was replaced with
                    // the 1751 value above.
                    DateTime.TryParseExact(txtDateOfBirth.Text, ((_default)Page).getDateFormat(), new CultureInfo("en-US"), DateTimeStyles.None, out keyedDOB);

                    if (isNewPat)
                    {
                        // A patient at the same site counts as a possible match when it has the
                        // same visible ID, or the same last name and birth date; first names are
                        // not compared.
                        var possiblePatientMatches = unitOfWork.DbContext.Patients
                             .Where(p => p.Site.SiteID == siteSelected.SiteID && (p.VisibleID == txtVisibleID.Text ||
                                 (p.LastName == txtLastName.Text && p.DateOfBirth == keyedDOB)))
                             .Select(p => new matchedPatient
                             {
                                 FirstName = p.FirstName,
                                 LastName = p.LastName,
                                 VisibleID = p.VisibleID,
                                 PatientID = p.PatientID,
                             }).ToList();

                        // Any match stops the save: the list is bound and a script opens the
                        // matched-patients dialog once the window loads, so the user can pick an
                        // existing patient.
                        if (possiblePatientMatches.Count > 0)
                        {
                            lstvMatchedPatients.DataSource = possiblePatientMatches;
                            lstvMatchedPatients.DataBind();
                            Page.ClientScript.RegisterClientScriptBlock(GetType(),
                                "matchedPatients", "$(window).load(function () { launchMatchedPatients(); });", true);

                            return false;
                        }
                    }



                    // A missing patient is created and added to this context; an existing one is
                    // re-read here so that changes are tracked by this unit of work and not the
                    // one that first loaded it.
                    if (Patient == null)
                    {
                        Patient = unitOfWork.DbContext.Create<Patient>();
                        Patient.UpdatedDt =
                        Patient.CreatedDt = DateTime.Now;
                        Patient.Author = (CurrentUser);
                        unitOfWork.DbContext.Add<Patient>(Patient);
                    }
                    else
                    {
                        Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == (Patient).PatientID).FirstOrDefault();

                    }
                    bool referralIsNew = false;
                    // Same create-or-reload pattern for the referral; referralIsNew records which
                    // branch ran.
                    if (Referral == null)
                    {
                        Referral = unitOfWork.DbContext.Create<Referral>();
                        Patient.UpdatedDt =
                        Referral.CreatedDt = DateTime.Now;
                        Referral.Author = (CurrentUser);

                        unitOfWork.DbContext.Add<Referral>(Referral);
                        referralIsNew = true;
                    }
                    else
                    {
                        Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == (Referral).ReferralID).FirstOrDefault();
                        referralIsNew = false;
                    }

                    // save patient data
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

                    // The patient is saved before the referral is filled, so a new patient has its
                    // ID when the referral is linked to it.
                    unitOfWork.SaveChanges();

                    // save referral data
                    Referral.UpdatedDt = DateTime.Now;
                    Referral.Patient = Patient;
                    // Strips id and class attributes, double- or single-quoted, from the body; for
                    // example <p id="a" class='b'>x</p> becomes <p  >x</p>. An empty body is
                    // stored unchanged.
                    Referral.Body = string.IsNullOrEmpty(txtRegBody.Text)?txtRegBody.Text: Regex.Replace(txtRegBody.Text, "(id=(\"(.*?)\"|'(.*?)')|class=(\"(.*?)\"|'(.*?)'))", "");

                    Referral.Summary = txtReferralSummary.Text;
                    Referral.Specialty = unitOfWork.DbContext.Specialties.Where(s => s.Name == "Forensic").FirstOrDefault();
                    // The urgency is stored as the list's selected index, while load() selects the
                    // list item by value.
                    Referral.Urgency = lstUrgency.SelectedIndex;
                    Referral.Ready = true;
                    unitOfWork.SaveChanges();
                    // in case this is a new patient, add them as a zimbra contact
                    var zLink = new ZimbraLink();
                    // These external updates run after both saves, so they get the patient's final
                    // values and ID.
                    zLink.createZimbraContact(Patient);
                    // then create or update patient in OEMR
                    SecondOpinion.SOOEMRAPI.SOOEMRAPI.updatePatient(Patient, base.CurrentUserID);
                    if (referralIsNew)
                    {
                        string js = "parent.nEmail(" + Referral.ReferralID + ", 'ReferralReady', '');";
                    }

                    // The document is created only once and assigned to the page, and the
                    // registration block below uses its DocumentID.
                    if (Document == null)
                    {
                        Document newDocument = ((_default)Page).CreateDoc(unitOfWork, "d417f045-2242-489a-b369-b74da227f03d", string.Empty, "Referral");
                        newDocument.UpdatedDt = newDocument.CreatedDt = DateTime.Now;
                        unitOfWork.SaveChanges();
                        Document = newDocument;
                    }
                    hidGender.Value = Patient.Gender;

                    // Addresses and phone numbers are handled by their own controls after the
                    // patient exists; the audit entry is then written with the final Document.
                    SaveAddresses(unitOfWork, Patient);
                    PhoneNumbersControl.SavePhoneNumbers(unitOfWork, Patient);
                    LogSubmit(isNewPat);
                }

                // A separate unit of work for the registration row, which is keyed by the document
                // ID set in the block above.
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // save registration data
                    Registration reg = unitOfWork.DbContext.Registrations.Where(r => r.DocumentID == Document.DocumentID).FirstOrDefault();

                    if (reg == null)
                    {
                        // this is a brand new doc, since there is no
                        // registration data associated with it.
                        // Set a flag to suppress the typeChange guard alert.
                        // We're using that alert for two purposes.
                        reg = unitOfWork.DbContext.Create<Registration>();
                        reg.DocumentID = Document.DocumentID;
                        unitOfWork.DbContext.Add<Registration>(reg);
                        ((_default)Page).NewRegistrationSaved = true;
                    }

                    // Exam date is stored as the raw text entered, without parsing.
                    reg.ExamDate = txtExamDate.Text;

                    // An empty age is saved as 0, which load() shows as empty again; validation
                    // has already made sure any other text is a whole number of 1 or more.
                    reg.Age = string.IsNullOrEmpty(txtAge.Text) ? 0 : int.Parse(txtAge.Text);

                    // The signature data and its image size come from the hosting page's stored
                    // values.
                    reg.TopazSig = ((_default)Page).get_topazSigRaw();
                    reg.TopazSigImgWidth = ((_default)Page).get_topazSigRawImgWidth();
                    reg.TopazSigImgHeight = ((_default)Page).get_topazSigRawImgHeight();
                    unitOfWork.SaveChanges();
                }

                // The startup script tells the parent frame to navigate to the referral just
                // saved.
                string script = "parent.ObjHandler.navigate('Referral'," + Referral.ReferralID + ");";
                ScriptManager.RegisterStartupScript(this, GetType(),
                    "Navigate", script, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses the page's date format followed by " HH:mm", so with MM/dd/yyyy it expects
        /// "MM/dd/yyyy HH:mm". If parsing fails, dt is DateTime.MinValue; the parsed value has
        /// unspecified kind, which ToUniversalTime treats as local time.
        /// </summary>
        DateTime toUTC(string datetime)
        {
            DateTime dt;

            DateTime.TryParseExact(datetime,
            ((_default)Page).getDateFormat() + " HH:mm", new CultureInfo("en-US"),
            DateTimeStyles.None,
            out dt);

            return dt.ToUniversalTime();
        }

        public void load()
        {
            // The page's date format is used for both the birth date and the default exam date, so
            // they display in the same format submit() parses.
            var serverDateFormat = ((_default)Page).getDateFormat();

            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                // Sites are loaded first, so the site list, template links and the page's selected
                // site are set before the patient fields are filled.
                LoadUserSites(unitOfWork);

                Patient patientConcrete = null;
                if (Patient != null)
                    patientConcrete = unitOfWork.DbContext.Patients.Where(p => p.PatientID == (Patient).PatientID).FirstOrDefault();

                lblSiteName.Text = patientConcrete == null ? "" : patientConcrete.Site.Name;

                if (patientConcrete != null)
                {
                    // Each assignment fills the edit textbox and the read-only label together;
                    // several labels are HTML-encoded copies of the textbox value.
                    lblExaminer.Text = HttpUtility.HtmlEncode(txtExaminer.Text = patientConcrete.Examiner);
                    lblRace.Text = HttpUtility.HtmlEncode(txtRace.Text = patientConcrete.Race);

                    txtFirstName.Text = lblFirstName.Text = patientConcrete.FirstName;
                    txtLastName.Text = lblLastName.Text = patientConcrete.LastName;
                    txtVisibleID.Text = lblVisibleID.Text = patientConcrete.VisibleID;
                    lblGuardian.Text = HttpUtility.HtmlEncode(txtGuardian.Text = patientConcrete.GuardianName);
                    lblGuardianRelationship.Text = HttpUtility.HtmlEncode(txtGuardianRelationship.Text = patientConcrete.GuardianRelationship);

                    // The 1751 year is the value FieldsAreValid stores for an empty birth date, so
                    // such patients show a blank date here.
                    txtDateOfBirth.Text = lblDateOfBirth.Text = (patientConcrete.DateOfBirth.Year == 1751) ? "" : patientConcrete.DateOfBirth.ToString(serverDateFormat);

                    lblGender.Text = HttpUtility.HtmlEncode(txtGender.Text = patientConcrete.Gender);
                    hidGender.Value = txtGender.Text;
                    ((_default)Page).change_hidPatientID(patientConcrete.PatientID.ToString());

                    // The read panel shows only the first address and up to two phone numbers,
                    // while the edit controls get the full collections.
                    if (patientConcrete.Addresses != null && patientConcrete.Addresses.Count > 0)
                    {
                        Address a1 = patientConcrete.Addresses.First();
                        lblA1Street.Text = a1.Street1;
                        lblA1City.Text = a1.City;
                        lblA1State.Text = a1.State;
                        lblA1Zip.Text = a1.PostalCode;
                    }

                    if (patientConcrete.PhoneNumbers != null && patientConcrete.PhoneNumbers.Count > 0)
                    {
                        var p1 = patientConcrete.PhoneNumbers.ToList()[0];
                        lblPhone.Text = p1.Number;
                        if (patientConcrete.PhoneNumbers.Count > 1)
                        {
                            var p2 = patientConcrete.PhoneNumbers.ToList()[1];
                            lblPhone2.Text = p2.Number;
                        }
                    }

                    AddressesControl.LoadAddresses(patientConcrete.Addresses, 0);
                    PhoneNumbersControl.LoadPhoneNumbers(patientConcrete.PhoneNumbers, 0);



                }
                else
                {
                    // Passing null resets the address and phone controls for a patient not yet
                    // created.
                    AddressesControl.LoadAddresses(null, 0);
                    PhoneNumbersControl.LoadPhoneNumbers(null, 0);
                }

                if (Referral != null)
                {
                    txtReferralSummary.Text = lblReferralSummary.Text = Referral.Summary;
                    txtRegBody.Text = Referral.Body;
                    // Decoding before encoding keeps already-encoded text from being encoded
                    // twice, so "&amp;" ends up showing as "&".
                    lblReferralBody.Text = HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(Referral.Body));
                    ((_default)Page).change_hidReferralID(Referral.ReferralID.ToString());

                    // Urgency 0 leaves the list as it is. Values 1 and 2 select themselves; 3 and
                    // 4 are mapped to list value "2" with the "2 - SOD 24" label, and other values
                    // select by their own number with an empty label.
                    if (Referral.Urgency.ToString() != "0")
                    {
                        var urgVal = Referral.Urgency.ToString();
                        string lblText = "";
                        switch(Referral.Urgency)
                        {
                            case 1: 
                                lblText = "1 - SOD 120";
                                break;
                            case 2:
                                lblText = "2 - SOD 24";
                                break;
                            case 3:
                                lblText = "2 - SOD 24";
                                urgVal = "2";
                                break;
                            case 4:
                                lblText = "2 - SOD 24";
                                urgVal = "2";
                                break;
                        }
                        WebUtil.SelectListItemByValue(lstUrgency, urgVal);
                        lblUrgency.Text = lblText;
                    }
                }
                else
                {
                    // A new referral starts with an opening font tag as the editor body and
                    // urgency "1" selected.
                    txtRegBody.Text = "<font face=\"verdana\" size=\"3\">";
                    WebUtil.SelectListItemByValue(lstUrgency, "1"); 
                }
            }

            bool isExistingRegistration = false;
            string qa = "";
            using (var unitOfWork = new UnitOfWorkScope())
            {
                if (Document != null)
                {

                    // A registration row exists only after a submit for this document; without it,
                    // age, exam date and signature stay as they are.
                    Registration reg = unitOfWork.DbContext.Registrations.Where(r => r.DocumentID == (Document).DocumentID).FirstOrDefault();

                    if (reg != null)
                    {
                        isExistingRegistration = true;
                        qa = reg.QAComment;
                        // Stored age 0 means none was entered and is shown empty.
                        txtAge.Text = lblAge.Text = reg.Age == 0 ? "" : reg.Age.ToString();

                        txtExamDate.Text = lblExamDate.Text = reg.ExamDate;

                        ((_default)Page).change_topazSigRaw(reg.TopazSig);
                        ((_default)Page).change_topazSigRawImgWidth(reg.TopazSigImgWidth);
                        ((_default)Page).change_topazSigRawImgHeight(reg.TopazSigImgHeight);
                    }
                    ((_default)Page).change_hidDocumentID(Document.DocumentID.ToString());
                }
                else
                {
                    // With no document yet, the exam date defaults to now in the page's format.
                    txtExamDate.Text = DateTime.Now.ToString(serverDateFormat);
                }
            }
            // QA comment fields are filled only when a registration row was found.
            if (isExistingRegistration)
                lblQA.Text = HttpUtility.HtmlEncode(txtQA.Text = qa);

            EditModeChanged(new Object(), new EventArgs());
        }

        /// <summary>
        /// Hands the patient chosen in the matched-patients dialog to the page, which continues the
        /// submit with that existing patient; the hidden value must be an integer.
        /// </summary>
        protected void btnNewPatient_Click(object sender, EventArgs e)
        {
            ((_default)Page).submitFromExistingPatient(int.Parse(hidExistingPatientID.Value));
        }

        #endregion

        #region FTSharedControls enhancements
        /// <summary>
        /// The site lives in session, so it lasts across requests and is shared by all pages of the
        /// same session; the getter creates and stores an empty Site on first read instead of
        /// returning null.
        /// </summary>
        private Site site
        {
            //Access session for site
            set { Session["site"] = value; }
            get
            {
                if (Session["site"] == null)
                {
                    Session["site"] = new Site();
                }
                return (Site)Session["site"];
            }
        }

        // Declare the TemplateSelected event type as an EventHandler
        public delegate void TemplateSelectedEventHandler(object sender, TemplateSelectedEventArgs e);
 
        // Declare the event using the delegate
        public event TemplateSelectedEventHandler TemplateSelected;
        /// <summary>
        /// Carries the chosen template, whose Body replaces the referral body text.
        /// </summary>
        public class TemplateSelectedEventArgs
        {
            public Template Template;
        }

        /// <summary>
        /// Builds the links for saving and choosing templates from the site, template type and
        /// specialty; a null site is sent as siteID "0". With showMyTemplates false the save link
        /// is hidden and showMyTemplates=0 is passed to the chooser.
        /// </summary>
        public void setRestrictions(Site site, string templateType, string specialtyID, bool showMyTemplates = true)
        {
            string sMyTempVal = "1";
            if (!showMyTemplates)
            {
                sMyTempVal = "0";
                hrefRegSaveTemplate.Style.Add("display", "none");
            }
            this.site = site;
            string siteID = (site == null) ? "0" : site.SiteID.ToString();
            hrefRegSaveTemplate.Attributes.Add("href",
            ResolveUrl("~/template.aspx?parentId=" + siteID + "&data=1&specialtyID=" + specialtyID));
            hrefRegSelectFromTemplates.Attributes.Add("href",
            ResolveUrl("~/DynamicSelectFromTemplates.aspx?siteID=" + siteID + "&templateType=" + templateType + "&specialtyID=" + specialtyID + "&showMyTemplates=" + sMyTempVal));
        }

        #endregion


        #region  AddressesControl           
        /// <summary>
        /// Applies the address control's deletions, updates and additions to the patient in this
        /// unit of work; any exception is swallowed, so address problems never stop the submit.
        /// </summary>
        private void SaveAddresses(SecondOpinion.UnitOfWorkScope unitOfWork, Patient patient)
        {
            try
            {
                AddressesControl.AddressChanges changes = AddressesControl.GetAddressChanges();

                foreach (Address adr in changes.Deleted)
                {
                    unitOfWork.DbContext.RemoveByID<Address>(adr.AddressID);
                }

                foreach (Address ad in changes.Updated)
                {
                    // An updated address is found among the patient's addresses by ID; if none
                    // matches, the null dereference throws and the remaining changes are skipped.
                    Address updatedAddress = patient.Addresses.SingleOrDefault(p => p.AddressID == ad.AddressID);
                    updatedAddress.AddressType = ad.AddressType;
                    updatedAddress.Country = ad.Country;
                    updatedAddress.Street1 = ad.Street1;
                    updatedAddress.Street2 = ad.Street2;
                    updatedAddress.City = ad.City;
                    updatedAddress.State = ad.State;
                    updatedAddress.PostalCode = ad.PostalCode;
                    updatedAddress.UpdatedDt = DateTime.Now;
                }

                foreach (Address adr in changes.Added)
                {
                    // New addresses are added through the patient's collection, so they are linked
                    // to this patient.
                    patient.Addresses.Add(adr);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

    }
}
