/*
 * Code-behind for a patient intake page that shows one patient's identity fields in a read panel
 * and lets the user edit them in an edit panel, or create a new patient. OpenObject and
 * CreateObject set up the page for an existing or new patient; LoadUserSites fills the site list
 * and picks the date format that LoadControls, GetDobOrError and SaveControls all read from
 * hfDateFormat. On submit, FieldsAreValid gathers every field error before anything is written,
 * then btnSubmit_Click inserts or updates the patient, writes an audit entry and calls the contact
 * and external patient integrations. Startup scripts then tell the parent frame to refresh the
 * document or close the tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq.Expressions;
using LanraZo.Web.FormInput;
using LanraZo.Util;
using LanraZo.Web;
using SecondOpinion.integrations.ElneNex;
using System.Data;
using System.Data.Entity;
using System.Data.Common;
using System.Globalization;
using SecondOpinion;
using SecondOpinion.SOOEMRAPI;
namespace SecondOpinion.forms
{
    public partial class Intake_form : SOFormBasePage
    {
        #region Properties

        /// <summary>
        /// Sites the current user may use, filled by LoadUserSites; it is enumerated several times
        /// there, once per count and once per list item.
        /// </summary>
        IEnumerable<Site> _UserSites;

        /// <summary>
        /// Plain field, so it starts false on every request; CreateObject sets it true, and
        /// OpenObject, btnEdit_Click and a successful submit set it false, which makes
        /// UpdateControls hide the site picker.
        /// </summary>
        bool isNewPatient = false;

        /// <summary>
        /// Created in Page_Load and used later in the same request by Page_LoadComplete and by
        /// FieldsAreValid to add the duplicate-ID error.
        /// </summary>
        FormInputManager _FormInputManager;

        /// <summary>
        /// Hides the base Master property with a typed cast so the page can reach SiteForm's
        /// CommentControl.
        /// </summary>
        public SiteForm Master { get { return (SiteForm)base.Master; } }

        #endregion

        #region Protected Events

        /// <summary>
        /// The input manager is created before ProcessRequest so every later step of this request
        /// finds _FormInputManager set.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //
            // Initialize the form input manager
            //
            _FormInputManager = FormInputManager.InitInstance(this);

            //
            // Process the request
            //
            this.ProcessRequest();

            if (!IsPostBack)
            {
                // On a first request with edit=1, the stored values are loaded into the edit
                // controls, so the patient opens in edit mode. Nothing is saved until the user
                // submits.
                if (Request["edit"] == "1")
                {
                    btnEdit_Click(sender, e);
                }
            }

            // Copies the user's customize flag into a hidden field as the text "False" or "True".
            if (this.CurrentUser.CustomizeAttr == false)
            {
                hidCanCustomize.Value = "False";
            }
            else
            {
                hidCanCustomize.Value = "True";
            }
        }
        /// <summary>
        /// Controls are registered after load handling has finished, and the base handler runs only
        /// after that registration.
        /// </summary>
        protected override void Page_LoadComplete(object sender, EventArgs e)
        {
            //
            // Add and register any form input controls on this page
            //
            _FormInputManager.AddAndRegisterFormInputControls();

            base.Page_LoadComplete(sender, e);
        }

        /// <summary>
        /// Rejects IDs of zero or less, then loads the patient, checks access and records an "Open"
        /// audit entry before filling any controls.
        /// </summary>
        protected override void OpenObject(int objectID)
        {
            //
            // First off, check that the patient ID is at least valid
            //
            if (objectID <= 0) throw new ArgumentOutOfRangeException("objectID", "The ID of the patient is required.");

            //
            // Store the patient ID in the session 
            // 
            this.PatientID = objectID;

            using (new UnitOfWorkScope())
            {
                //
                // We are opening the patient
                //
                this.isNewPatient = false;

                //
                // Get the object
                //
                Patient patient = this.Bus.Dal.GetPatientByPatientID(this.PatientID);
                // A missing patient and a patient the user may not see both stop the request with
                // an ApplicationException that names the ID.
                if (patient == null)
                    throw new ApplicationException("Unable to find the patient ID " + objectID);
                if (!this.Bus.UserHasAccessToPatient(this.CurrentUser, patient))
                    throw new ApplicationException("You do not have access to patient ID " + objectID);

                // The audit's patient fields stay zero or empty; the patient is identified through
                // ObjectID and ObjectAddtnl instead.
                this.Bus.AuditEntry(new AuditParams
                {
                    Action = "Open",
                    Source = "Form",
                    CUID = CurrentUserID,
                    CUUsername = CurrentUser.UserName,
                    SiteID = patient.Site.SiteID,
                    SiteName = patient.Site.Name,
                    PatientID = 0,
                    PatientVisibleID = "",
                    ReferralID = 0,
                    ReferralVisibleID = "",
                    ObjectType = "Intake",
                    ObjectID = PatientID,
                    ObjectAddtnl = patient.VisibleID
                });


                // Must run before LoadControls, because LoadUserSites sets hfDateFormat from the
                // patient's site and LoadControls formats the date of birth with it.
                LoadUserSites(patient);

                //
                // Load the controls
                //
                LoadControls(patient);

                //
                // Update the controls to reflect readonly mode
                //
                UpdateControls();

                Master.CommentControl.DisplayComments(patient);
                
            }
        }
        /// <summary>
        /// A new patient opens straight into edit mode with comments hidden; any preselected site
        /// comes from the request's pidt and pid values, which LoadUserSites(null) reads.
        /// </summary>
        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            //
            // Set aside an instance of the unit of work scope
            //
            using (new UnitOfWorkScope())
            {
                //
                // Show today's date in the date of birth format
                //
                txtDateOfBirth.Text = DateTime.Now.ToString(hfDateFormat.Value);

                //
                // We're creating a new patient
                //
                this.isNewPatient = true;

                //
                // We automatically go into edit mode since we're creating a new patient
                //
                this.InEditMode = true;

                //
                // Load the user sites
                //
                LoadUserSites(null);

                //
                // Update the controls to reflect readonly mode
                //
                UpdateControls();

                //
                // Hide the comments
                //
                Master.CommentControl.Visible = false;
            }
        }





        #endregion

        #region Private Methods

        /// <summary>
        /// Fills lstSites and sets hfDateFormat; with a patient, the patient's site wins; without
        /// one, a site named in the request wins; otherwise a single available site supplies the
        /// format.
        /// </summary>
        void LoadUserSites(Patient patient)
        {
            //
            // We load up the sites this user has access to 
            //
            this._UserSites = this.CurrentUserAvailableSites;  //All sites the user can connect to - typically all sites unless site is specified by user
            lstSites.DataSource = this._UserSites;

            lstSites.DataBind();



            //
            // We can do one of two things here:
            // 1) If the user only has one site listed, we use its date format
            // 2) There is more than one site so we'll add a "Choose a site" prompt.
            //
            if (this._UserSites.Count() > 1)
            {
                // The prompt uses value "0", which FieldsAreValid treats as no site chosen.
                lstSites.Items.Insert(0, new ListItem("--Choose a site--", "0"));
                // Each option gets its site's date format as a data attribute; the "0" prompt
                // matches no site, so FirstOrDefault gives it null.
                foreach (ListItem l in lstSites.Items)
                {
                    l.Attributes.Add("data-dateformat", this._UserSites.Where(uss => uss.SiteID == int.Parse(l.Value)).Select(uss => uss.DateFormat).FirstOrDefault());
                }
            }
            else if (this._UserSites.Count() == 1)
            {
                // With exactly one site, that site is fetched again by ID, and an empty format
                // falls back to "MM/dd/yyyy".
                var site = this.Bus.Dal.GetSiteBySiteID(this._UserSites.Select(us => us.SiteID).FirstOrDefault());
                hfDateFormat.Value = (string.IsNullOrEmpty(site.DateFormat) ? "MM/dd/yyyy" : site.DateFormat);
            }

            //
            // If there is a patient specified, we select the patient and hide this combobox
            //
            if (patient != null)
            {
                // An existing patient cannot change site: the list selects its site and its
                // container is hidden.
                WebUtil.SelectListItemByValue(lstSites, patient.Site.Name, patient.Site.SiteID.ToString());
                this.fldlstSites.Visible = false;
                hfDateFormat.Value = (string.IsNullOrEmpty(patient.Site.DateFormat) ? "MM/dd/yyyy" : patient.Site.DateFormat);
            }
            else
            {
                // For a new patient, a request such as pidt=Site&pid=7 preselects site 7 and uses
                // its format, if that site exists.
                if (Request["pidt"] != null)
                {
                    string siteOrClient = Request["pidt"];

                    if (siteOrClient == "Site")
                    {
                        if (Request["pid"] != null)
                        {
                            int siteId = int.Parse(Request["pid"]);
                            
                            var site = this.Bus.Dal.GetSiteBySiteID(siteId);

                            if (site != null)
                            {
                                WebUtil.SelectListItemByValue(lstSites, site.Name, site.SiteID.ToString());
                                hfDateFormat.Value = (string.IsNullOrEmpty(site.DateFormat) ? "MM/dd/yyyy" : site.DateFormat);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Derives all visibility from InEditMode and isNewPatient: edit mode shows Submit, Cancel
        /// and the edit panel; read mode shows Edit and the read panel.
        /// </summary>
        void UpdateControls()
        {
            if (!isNewPatient)
            {
                this.fldlstSites.Visible = false;
            }

            //
            // Toggle the buttons
            //
            this.btnSubmit.Visible = this.InEditMode;
            if (this.InEditMode)
            {
                this.btnEdit.Visible = false;
                // hidIsEditing carries the same mode as the text "True" or "False" in a hidden
                // input.
                this.hidIsEditing.Value = "True";
            }
            else
            {
                this.hidIsEditing.Value = "False";
                this.btnEdit.Visible = true;
            }

            this.btnCancel.Visible = this.InEditMode;

            //
            // Toggle the panels
            //
            this.pnlRead.Visible = !this.InEditMode;
            this.pnlEdit.Visible = this.InEditMode;
        }

        /// <summary>
        /// Only the PatientID of the argument is used; the patient is read again inside a new unit
        /// of work so Author and Site can be read from it.
        /// </summary>
        void LoadControls(Patient patient)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                //
                //Attach the patient object to the current context
                //
                patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == patient.PatientID).FirstOrDefault();
                this.hfPatientID.Value = patient.PatientID.ToString();
                this.lblCreatedBy.Text = patient.Author.FirstName + " " + patient.Author.LastName;

                lblCreatedBy.Attributes.Add("data-CreatedByUserID", patient.Author.UserID.ToString());

                // Each value goes to both its read label and its edit textbox, so switching panels
                // needs no reload.
                lblVisibleID.Text = txtVisibleID.Text = patient.VisibleID;
                lblFirstName.Text = txtFirstName.Text = patient.FirstName;
                lblLastName.Text = txtLastName.Text = patient.LastName;
                lblGender.Text = txtGender.Text = patient.Gender;
                // Uses whatever hfDateFormat already holds, so the site's format must be set
                // before this runs.
                lblDateOfBirth.Text = txtDateOfBirth.Text = patient.DateOfBirth.ToString(hfDateFormat.Value);
                lblSiteName.Text = patient.Site.Name;
                lblAddtnlInfo.Text = txtAddtnlInfo.Text = patient.AddtnlInfo;
            }
        }

        /// <summary>
        /// Returns an error message and leaves dob at DateTime.MinValue when the text does not
        /// match the format exactly; returns null on success. For example, "15/03/1980" fails
        /// against "MM/dd/yyyy" because 15 is not a valid month.
        /// </summary>
        string GetDobOrError(out DateTime dob, string DateFormat)
        {
            string text = txtDateOfBirth.Text;

            if (!DateTime.TryParseExact(text, DateFormat, new CultureInfo("en-US"), DateTimeStyles.None, out dob))
                return "A valid date is required.";
            return null;
     
        }


        /// <summary>
        /// Runs every check and collects all errors instead of stopping at the first; it returns
        /// false after showing them, and true only when none were recorded.
        /// </summary>
        bool FieldsAreValid(UnitOfWorkScope unitOfWork)
        {
            FormInputManager fim = FormInputManager.Instance;

            Patient p = null;

            // Any exception from this lookup, including one raised when no patient is stored, is
            // swallowed, and p stays null.
            try
            {
                p = this.Bus.Dal.GetPatientByPatientID(this.Patient.PatientID);
            }
            catch (Exception)
            { }

            // The pattern admits letters, digits, underscore, space and ',.()-#&; for example
            // "O'Neil #2" passes and "A/B" is rejected.
            fim.EnsureFilledIn(txtVisibleID, fldVisibleID.ClientID, "The patient ID is required.", "^[ ',.()\\-\\w#&]+$", "The Patient ID can only contain letters, numbers, spaces, and the following: ,.()-_\'#&.");
            fim.EnsureFilledIn(txtFirstName, fldFirstName.ClientID, "The first name is required.", "^[ ',.()\\-\\w#&]+$", "The First Name can only contain letters, numbers, spaces, and the following: ,.()-_\'#&.");
            fim.EnsureFilledIn(txtLastName, fldLastName.ClientID, "The last name is required.", "^[ ',.()\\-\\w#&]+$", "The Last Name can only contain letters, numbers, spaces, and the following: ,.()-_\'#&.");

            DateTime dob;
            string err = GetDobOrError(out dob, hfDateFormat.Value);
            if (err != null) fldDateOfBirth.ShowError(err);

            if (String.IsNullOrEmpty(txtGender.Text.Trim())) fldGender.ShowError("Please choose a gender.");

            // With more than one option, the "0" prompt still being selected means no site was
            // chosen.
            if (lstSites.Items.Count > 1 && lstSites.SelectedItem.Value == "0")
            {
                //
                // If the user has access to multiple sites, they must select which site
                // this patient is for
                //
                fldSiteName.ShowError("You must specify which site this patient is associated with.");
            }
            else
            {
        
                // Reached either when a real site is selected or when the list holds one item, so
                // the selected value is a site ID.
                var siteId = int.Parse(lstSites.SelectedValue);

                if (p == null)
                {
                    if (this.Patient != null)
                    {
                        p = this.Bus.Dal.GetPatientByPatientID(this.Patient.PatientID);
                    }
                }

                // The visible ID must be unique within the chosen site; for an existing patient
                // its own row is left out, so keeping ID "A1" on patient 42 does not clash with
                // itself.
                if (!String.IsNullOrEmpty(txtVisibleID.Text))
                {
                    var count = 0;
                    if (p != null)
                        count = unitOfWork.DbContext.Patients.Count(pc => pc.Site.SiteID == siteId && pc.VisibleID == this.txtVisibleID.Text && p.PatientID != pc.PatientID);
                    else
                        count = unitOfWork.DbContext.Patients.Count(pc => pc.Site.SiteID == siteId && pc.VisibleID == this.txtVisibleID.Text);
               

                    if (count > 0)
                    {
                        _FormInputManager.AddFormInputError(fldVisibleID, "This ID is already in use by another patient on this site.");
                    }
                }
            }

            if (fim.HasFormInputErrors)
            {
                fim.ShowFormInputErrors();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the edit controls onto an attached patient; IDs and names are trimmed, but gender
        /// and additional info are stored as typed.
        /// </summary>
        void SaveControls(UnitOfWorkScope unitOfWork, Patient patient)
        {
            patient.VisibleID = txtVisibleID.Text.Trim();
            patient.FirstName = txtFirstName.Text.Trim();
            patient.LastName = txtLastName.Text.Trim();
            DateTime dob;
            // The result is ignored because FieldsAreValid has already accepted the date; called
            // without that check, the birth date would be DateTime.MinValue.
            GetDobOrError(out dob, hfDateFormat.Value);
            patient.DateOfBirth = dob;
            patient.Gender = txtGender.Text;
            patient.AddtnlInfo = txtAddtnlInfo.Text;

            // Looks up a site-level DocumentType by a fixed GUID and copies its ViewPageName onto
            // the patient; if none exists, the patient's value is left unchanged.
            DocumentType documentTypeNewOrUpdate = unitOfWork.DbContext.DocumentTypes.Where(x => x.GUID == "6cf32c95-b6a9-4543-b476-7c2c9fdd3fd4" && x.ParentIDType == "Site").FirstOrDefault();

            if (documentTypeNewOrUpdate != null)
            {
                patient.ViewPageName = documentTypeNewOrUpdate.ViewPageName;
            }
        }


        #endregion

        #region Protected Events

        /// <summary>
        /// Nothing is written unless FieldsAreValid passes; a PatientID of zero or less means the
        /// patient is being created.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                if (FieldsAreValid(unitOfWork))
                {
                    bool isNew = (PatientID <= 0);

                    Patient patient;

                    if (!isNew)
                    {
                        // The patient is loaded through this unit of work so the changes
                        // SaveControls makes are tracked and saved by SaveChanges.
                        patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == PatientID).FirstOrDefault();
                        patient.UpdatedDt = DateTime.Now;

                        //get old patient email
                        string patientEmailOld = patient.Email;
                        

                        SaveControls(unitOfWork, patient);
                        unitOfWork.SaveChanges();

                        this.Bus.AuditEntry(new AuditParams
                        {
                            Action = "Update",
                            Source = "Form",
                            CUID = CurrentUserID,
                            CUUsername = CurrentUser.UserName,
                            SiteID = patient.Site.SiteID,
                            SiteName = patient.Site.Name,
                            PatientID = 0,
                            PatientVisibleID = "",
                            ReferralID = 0,
                            ReferralVisibleID = "",
                            ObjectType = "Intake",
                            ObjectID = patient.PatientID,
                            ObjectAddtnl = patient.VisibleID
                        });

                        // Create a Zimbra Zlink contact for the patient
                        ZimbraLink zlink = new ZimbraLink();
                        zlink.createZimbraContact(patient);
                    }
                    else
                    {
                        // A new patient is added and saved first with its author and dates; its
                        // site and field values are then set and saved in a second SaveChanges.
                        patient = unitOfWork.DbContext.Create<Patient>();
                        patient.UpdatedDt = patient.CreatedDt = DateTime.Now;
                        patient.Locked = false;
                        patient.Author = this.CurrentUser;
                        unitOfWork.DbContext.Add(patient);
                        unitOfWork.SaveChanges();

                        // Set the site of the patient
                        patient.Site = this.Bus.Dal.GetSiteBySiteID(int.Parse(lstSites.SelectedValue));
                   
                        //get patient's email before save
                        string patientEmailOld = patient.Email;
                        
                        SaveControls(unitOfWork, patient);
                        unitOfWork.SaveChanges();

                        this.Bus.AuditEntry(new AuditParams
                        {
                            Action = "Create",
                            Source = "Form",
                            CUID = CurrentUserID,
                            CUUsername = CurrentUser.UserName,
                            SiteID = patient.Site.SiteID,
                            SiteName = patient.Site.Name,
                            PatientID = 0,
                            PatientVisibleID = "",
                            ReferralID = 0,
                            ReferralVisibleID = "",
                            ObjectType = "Intake",
                            ObjectID = patient.PatientID,
                            ObjectAddtnl = patient.VisibleID
                        });

                        //
                        // Set the session
                        //
                        this.Patient = patient;
                        // Storing the new ID makes later requests treat this patient as existing,
                        // so the next submit takes the update path.
                        this.PatientID = patient.PatientID;

                            // Create a Zimbra Zlink contact for the patient
                            ZimbraLink zlink = new ZimbraLink();
                            zlink.createZimbraContact(patient);
                    }
                    //
                    //We need to notify PPLUS to update
                    //
                   SecondOpinion.integrations.ElneNex.PPPlusAPI.Bus.CreateEditPatient(patient);
                   unitOfWork.SaveChanges();
                   SecondOpinion.SOOEMRAPI.SOOEMRAPI.updatePatient(patient, CurrentUserID);

                    // The page returns to read mode showing the stored values and tells the parent
                    // frame that the patient changed.
                    this.isNewPatient = false;
                    this.InEditMode = false;

                    LoadControls(patient);
                    UpdateControls();
                    RaiseFormChangedForPatient(patient);
                }
            }
        }
        /// <summary>
        /// Leaves edit mode; a patient that was never saved closes its tab, while an existing one
        /// has its stored values reloaded, which overwrites any unsaved edits in the textboxes.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            this.InEditMode = false;


            if (PatientID <= 0)
            {
                RaiseFormCloseForPatient();
            }
            else
            {
                using (new UnitOfWorkScope())
                {
                    LoadControls(this.Patient);
                }

                UpdateControls();
            }
        }
        /// <summary>
        /// Reloads the stored values into both panels before switching to edit mode, so editing
        /// always starts from the saved data.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            //
            // We are no longer creating a new patient
            //
            this.isNewPatient = false;

            //
            // Set the patient into edit mode
            //
            this.InEditMode = true;

            using (new UnitOfWorkScope())
            {
                Patient patient = this.Bus.Dal.GetPatientByPatientID(this.PatientID);

                //
                // We load the controls with the patient values
                //
                LoadControls(patient);
            }
            //
            // Update the controls to reflect the edit mode
            //
            UpdateControls();
        }

        #endregion

        #region Script Controls

        void RaiseFormChangedForPatient(Patient patient)
        {
            // Builds a call such as updateDocument with the IDType.Patient value, the patient ID
            // and the tab name, using an empty string when TabName is null.
            string script = "parent.ObjHandler.updateDocument('" + IDType.Patient + "'," + this.PatientID + ",'" + (this.TabName ?? "") + "');";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "UpdateDocument", script, true);
        }
        void RaiseFormCloseForPatient()
        {
            // Defaults to -1; a numeric tabIndex request value such as 2 gives closeTabByIndex(2),
            // and a missing or non-numeric value keeps -1.
            string script = "-1";
            int tabIndex;
            if (Request["tabIndex"] != null && int.TryParse(Request["tabIndex"], out tabIndex))
            {
                script = tabIndex.ToString();
            }
            //
            // Call the page method
            //
            script = "parent.ObjHandler.getObjectList();parent.ObjHandler.closeTabByIndex(" + (script ?? "") + ");";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "UpdateObjectList", script, true);
        }

        #endregion


    }






}
