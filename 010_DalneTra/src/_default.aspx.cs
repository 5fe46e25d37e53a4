/*
 * Runs one document form page that shows either a single new-patient registration section or the
 * full multi-section record, in view or edit mode. OpenObject and CreateObject, overrides of the
 * base page, set Patient, site and Referral, fill hidden fields that client scripts read, and call
 * loadAll so each section control loads its data. Postbacks are saved through btnSubmit_Click,
 * which submits the sections and then reloads them. updateControls then sets button visibility and
 * lock state and raises EditModeChanged. Session state holds the site and a flag that keeps edit
 * mode after a new registration is saved.
 */
using SecondOpinion;
using LanraZo.Web.FormInput;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Security.Cryptography;

namespace DalneTra
{
    public partial class _default : SecondOpinion.SOFormBasePage
    {
        public int selectedSiteId = -1;
        /// <summary>
        /// Created in Page_Load and used later in Page_LoadComplete and addFormInputError, so
        /// Page_Load must run before either of those.
        /// </summary>
        private FormInputManager _FormInputManager;
        // Members for accessing objects from the session.
        public bool NewRegistrationSaved
        {
            // The first read stores false in the session, so the cast below never sees null.
            // Because the value lives in the session, a true value lasts across requests until
            // btnSubmit_Click clears it after one save.
            get
            {
                if (Session["NewRegistrationSaved"] == null)
                {
                    Session["NewRegistrationSaved"] = false;
                }
                return (bool)Session["NewRegistrationSaved"];
            }
            set { Session["NewRegistrationSaved"] = value; }
        }

        /// <summary>
        /// Backed by the session under the key "site". A blank Site is created on the first read,
        /// so callers never get null. Any page in the same session that uses this key sees the same
        /// object.
        /// </summary>
        private SecondOpinion.Site site
        {
            get
            {
                if (Session["site"] == null)
                    Session["site"] = new SecondOpinion.Site();
                return (SecondOpinion.Site)Session["site"];
            }
            set { Session["site"] = value; }
        }
        /// <summary>
        /// Starts true on every request, because each request gets a new page instance. While it
        /// stays true, updateControls hides the Edit button; only isLocked can clear it.
        /// </summary>
        private bool lockedByLock = true;

        /// <summary>
        /// Raised at the end of updateControls with a fresh object as sender, so handlers cannot
        /// use the sender to find this page.
        /// </summary>
        public event EventHandler EditModeChanged;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The version is appended as a query string so browsers fetch the script again
            // whenever Version changes.
            ScriptManager1.Scripts.Add(new ScriptReference(ResolveUrl("~/scripts/common.js?v=" + this.Version)));
            ScriptManager1.Scripts.Add(new ScriptReference(ResolveUrl("~/scripts/soform.js?v=" + this.Version)));

            // Put user code to initialize the page here
            _FormInputManager = FormInputManager.InitInstance(this);

            //unless this line is used to initialize the database, updating the data model does not work.
            setDBInitializer();

            // Every postback except the ones flagged by the Edit and Cancel buttons is treated as a
            // save: the client sets hidEditClicked to "T" before posting, and the flag is reset here
            // so the next postback saves again. The draft button saves in its own handler.
            if (IsPostBack)
            {
                if (hidEditClicked.Value == "T")
                    hidEditClicked.Value = "F";
                else if (!postedBy(btnSubmitDraft))
                    btnSubmit_Click(sender, e);
            }
            else
            {
                ProcessRequest();
            }
            initializeTime();

            // Written as the strings "True" or "False" because hidden fields carry text to client
            // script.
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
        /// A clicked submit button posts its own name in the form, while a control posting through
        /// __doPostBack puts its UniqueID in __EVENTTARGET. Either one shows that this control
        /// caused the postback.
        /// </summary>
        private bool postedBy(Control button)
        {
            return Request.Form[button.UniqueID] != null || Request.Form["__EVENTTARGET"] == button.UniqueID;
        }
        public string getDateFormat()
        {
            // In a .NET custom format string a bare slash means the culture's date separator.
            // Quoting each slash makes it a literal, so "MM/dd/yyyy" becomes "MM'/'dd'/'yyyy" and
            // always prints slashes.
            string result = hfDateFormat.Value;

            //Need to make sure that we are using the proper format for
            //the MM/DD/YYYY formats
            if (!string.IsNullOrEmpty(result))
                result = result.Replace("/", "'/'");

            return result;
        }
        /// <summary>
        /// These setters and the getters below are public so that code outside the page can read or
        /// replace the posted values of these hidden fields.
        /// </summary>
        public void change_topazSigRaw(string newValue)
        {
            topazSigRaw.Value = newValue;
        }
        public void change_topazSigRawImgWidth(string newValue)
        {
            topazSigRawImgWidth.Value = newValue;
        }
        public void change_topazSigRawImgHeight(string newValue)
        {
            topazSigRawImgHeight.Value = newValue;
        }
        public string get_topazSigRaw()
        {
            return topazSigRaw.Value;
        }
        public string get_topazSigRawImgWidth()
        {
            return topazSigRawImgWidth.Value;
        }
        public string get_topazSigRawImgHeight()
        {
            return topazSigRawImgHeight.Value;
        }
        public void change_hidReferralID(string newValue)
        {
            hidReferralID.Value = newValue;
        }
        public void change_hidPatientID(string newValue)
        {
            hidPatientID.Value = newValue;
        }
        public void change_hidDocumentID(string newValue)
        {
            hidDocumentID.Value = newValue;
        }

        /// <summary>
        /// The first unit of work removes each section row keyed by the document ID, and the second
        /// removes the document's comments and then the document itself. SingleOrDefault throws if
        /// more than one row in a set matches the ID. The method returns true only when a Document
        /// row was found.
        /// </summary>
        public bool delete(int id)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.Informations.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.SocialHistories.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.MedicalHistories.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.DevelopmentalHistories.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.ReviewOfSystems.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.IncidentInfos.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.ChildInterviews.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.PhysicalExams.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.AnogenitalExams.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.FemaleGenitalExams.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.MaleGenitalExams.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.AnoRectalExams.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.GenitalExamAssessments.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.PatientCarePlans.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.PlanOfCareAlternatives.SingleOrDefault(row => row.DocumentID == id));
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.DischargeInfoAlternatives.SingleOrDefault(row => row.DocumentID == id)); ;
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.Registrations.SingleOrDefault(row => row.DocumentID == id));
                // This commit happens before the document is looked up, so the section rows are
                // already deleted even when the method goes on to return false.
                unitOfWork.SaveChanges();
            }
            int consultationID = 0;
            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                var document = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                var consultation = unitOfWork.DbContext.Consultations.Where(c => c.ConsultationID == consultationID).FirstOrDefault();
                if (consultation != null)
                {
                    unitOfWork.DbContext.Remove(consultation.Document);
                    unitOfWork.DbContext.Remove(consultation);
                    unitOfWork.SaveChanges();
                }
                if (document != null)
                {
                    // The comments are copied into a list first, so removing each one does not
                    // change the collection being iterated.
                    var comments = document.Comments.ToList();
                    foreach (var c in comments)
                    {
                        unitOfWork.DbContext.Remove(c);
                    }
                    // The comments and the document are removed in one SaveChanges, so no comment
                    // is left pointing at a deleted document.
                    unitOfWork.DbContext.Remove(document);
                    unitOfWork.SaveChanges();

                    return true;
                }
            }

            return false;
        }
        protected override void Page_LoadComplete(object sender, EventArgs e)
        {
            //Set and register the child control proxies 
            //Set and register the child control proxies 
            //This code has to be placed in page_load_complete method

            _FormInputManager.AddAndRegisterFormInputControls();

            // This runs after Page_Load and after the postback event handlers, so the inputs are
            // registered in their final state for the request.
            base.Page_LoadComplete(sender, e);
        }

        //method to reference registertration proxies
        public void addFormInputError(FormInputField fld, string message)
        {
            _FormInputManager.AddFormInputError(fld, message);
        }

        public Document CreateDoc(SecondOpinion.UnitOfWorkScope unitOfWork, string documentTypeGUID, string tags, string parentIDType = null)
        {
            // Exposes the protected base CreateDocument publicly; parentIDType is optional and
            // defaults to null.
            return base.CreateDocument(unitOfWork, documentTypeGUID, tags, parentIDType);
        }


        // Functions used to knodify the UI.
        private void initializeTime()
        {
            // DateTime.ToString() uses the server culture's format and carries no zone marker. The
            // client script reads this string back with new Date.
            serverCurTime.Value = System.DateTime.UtcNow.ToString();

            StringBuilder sb = new StringBuilder();

            // The clock is seeded from the server time one second ahead and advanced by one second
            // each tick. The label therefore follows the server's clock rather than the browser's,
            // shown through UtcToLocalTime.
            sb.Append("$(window).load(function () { var sCurUTCTime = new Date($('#serverCurTime').val()); sCurUTCTime.setSeconds(sCurUTCTime.getSeconds() + 1); setInterval(function () { sCurUTCTime.setSeconds(sCurUTCTime.getSeconds() + 1); $('.lblCurTime').text(UtcToLocalTime(sCurUTCTime, Format.TimeAll)); ");

            // The elapsed-time labels are added only for a saved document that already has a
            // Registration row. They measure from the SeenWellTime and ArrivalAtED hidden fields
            // to the ticking clock.
            if (this.DocumentID > 0)
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    Registration reg = unitOfWork.DbContext.Registrations.Where(r => r.DocumentID == this.DocumentID).FirstOrDefault();
                    if (reg != null)
                        sb.Append("$('.lblSinceSeenWell').text(getTimeDifference(new Date($('#SeenWellTime').val()), sCurUTCTime)); $('.lblSinceEDArrival').text(getTimeDifference(new Date($('#ArrivalAtED').val()), sCurUTCTime));");
                }
            }
            // Closes the setInterval callback with a 1000 ms period and closes the window load
            // handler.
            sb.Append("}, 1000); });");
            ClientScript.RegisterClientScriptBlock(GetType(), "timer", sb.ToString(), true);
        }

        public void setDBInitializer()
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // SetInitializer applies to the context type for the whole app domain. Entity
                // Framework runs the initializer when a context of that type first initializes its
                // database.
                System.Data.Entity.Database.SetInitializer<fpDalneTraDbContext>(new DalneTraDbContextInitializer());
            }
        }

        private void loadAll()
        {
            // Only the controls inside the visible panel load. The new-patient panel holds just
            // the one registration control.
            if (pnlNewPat.Visible)
            {
                RegistrationCNewPat.load();
            }
            else
            {
                RegistrationC.load();
                PatientInformationC.load();
                PatientSocialHistoryC.load();
                PatientMedicalHistoryC.load();
                PatientDevelopmentalHistoryC.load();
                PatientReviewOfSystemC.load();
                InfoRegardingIncidentC.load();
                ChildInterviewC.load();
                PhysicalExaminationC.load();
                AnogenitalExaminationC.load();
                FemalePatientGenitalExamC.load();
                MalePatientGenitalExamC.load();
                PatientAnoRectalExamC.load();
                GenitalExamAssessC.load();
                PatientPlanOfCareC.load();
                DischargeInfoAltC.load();
                CapturedImagesC.load();
            }
        }
        protected void HasRightToLock()
        {
            if (this.CurrentUser != null)
            {
                // Roles is compared as a whole string, so only a user whose Roles is exactly one
                // of these two values gets the admin path.
                if (this.CurrentUser.LockAttr || this.CurrentUser.Roles == "serviceadmin" || this.CurrentUser.Roles == "supersiteadmin")
                {
                    this.hidHasRightToLock.Value = "True";
                }
                else
                {
                    this.hidHasRightToLock.Value = "False";
                }
            }
            else
            {
                this.hidHasRightToLock.Value = "False";
            }
        }
        /// <summary>
        /// Acts only when hidReferralID parses to a positive number. Otherwise hidIsLocked is left
        /// as it is, and lockedByLock stays true, so Edit stays hidden.
        /// </summary>
        protected void isLocked()
        {
            int referralID = -1;
            if (Int32.TryParse(hidReferralID.Value, out referralID))
            {
                if (referralID > 0)
                {
                    SecondOpinion.Referral referral = Bus.Dal.GetReferralByReferralID(referralID);
                    this.hidIsLocked.Value = referral.Locked ? "True" : "False";

                    // Admins can always edit. A siteuser can edit when they have ModifyAttr and
                    // the referral is unlocked, or when they locked it themselves. For example, a
                    // siteuser with ModifyAttr facing a referral locked by someone else keeps
                    // lockedByLock true. Users with any other role always keep it true.
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                    {
                        lockedByLock = false;
                    }
                    else if (CurrentUser.Roles == "siteuser")
                    {
                        if ((CurrentUser.ModifyAttr && referral.Locked == false) || this.CurrentUser.UserID == referral.LockedBy)
                        {
                            lockedByLock = false;
                        }
                    }
                    // The locker's name is shown only in view mode. The data attribute gives
                    // client script the locker's user ID, or an empty value when the name is not
                    // shown.
                    if (referral.Locked && !this.InEditMode)
                    {
                        SecondOpinion.User lockedByUser = Bus.Dal.GetUserByUserID(referral.LockedBy);
                        this.lblLockedBy.Text = "by: " + lockedByUser.UserName;
                        this.lblLockedBy.Attributes.Add("data-LockedByUserID", lockedByUser.UserID.ToString());
                    }
                    else
                    {
                        this.lblLockedBy.Text = "";
                        this.lblLockedBy.Attributes.Add("data-LockedByUserID", "");
                    }
                }
            }
        }
        protected override void OpenObject(int objectID)
        {
            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                // objectID must name an existing Document, because its Patient and the patient's
                // Site are read straight away.
                Document = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == objectID).FirstOrDefault();
                Patient = Document.Patient;
                site = Patient.Site;
                Referral = Document.Referral;
                hidReferralID.Value = ReferralID.ToString();
                hidPatientID.Value = PatientID.ToString();
                hidDocumentID.Value = DocumentID.ToString();

                // Falls back to "MM/dd/yyyy" when the site has no format; getDateFormat later
                // quotes its slashes.
                this.hfDateFormat.Value = Referral.Patient.Site.DateFormat == null ? "MM/dd/yyyy" : Referral.Patient.Site.DateFormat;
                // For example, DocumentID 42 gives "?id=42&tn=Document_42".
                printQuery.Value = "?id=" + DocumentID + "&tn=Document_" + DocumentID;

                if (this.CurrentUser.QAAttr == true)
                    this.hidHasQAAttr.Value = "True";
                else
                    this.hidHasQAAttr.Value = "False";
                // hidIsAuthor is "True" only when the document has an author whose UserID matches
                // the current user.
                if (this.Document != null)
                {
                    if (this.Document.Author != null)
                    {
                        if (this.Document.Author.UserID == this.CurrentUser.UserID)
                            this.hidIsAuthor.Value = "True";
                        else
                            this.hidIsAuthor.Value = "False";
                    }
                    else
                        this.hidIsAuthor.Value = "False";
                }
                else
                    this.hidIsAuthor.Value = "False";
                
                // Any exception from the audit call is swallowed, so a failed audit entry does not
                // stop the document from opening.
                try
                {
                    Bus.AuditEntry(new AuditParams()
                    {
                        Action = "Open",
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
                        ObjectAddtnl = "DalneTra"
                    });
                }
                catch (Exception) { }
            }

            // An opened document starts in view mode. updateControls reads pnlNewPat.Visible only
            // in edit mode, so calling it before the panels are switched does not affect the
            // result here.
            this.InEditMode = false;
            updateControls();
            pnlNewPat.Visible = false;
            pnlHasPat.Visible = true;

            loadAll();
        }
        /// <summary>
        /// A new document starts in edit mode, and isNew tells client script that it is new. The
        /// parent type decides what gets loaded. A Site parent leaves Patient null, so the
        /// new-patient panel is shown, while a Patient or Referral parent shows the full record.
        /// Any other type loads nothing and keeps whatever Patient is already set.
        /// </summary>
        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            isNew.Value = "True";

            InEditMode = true;
            // This first call runs before the panels are chosen, so hfOverrideSig reflects the
            // panels' earlier state. The call after the switch below recomputes it.
            updateControls();

            string dateFormat = "";
            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                switch (parentIDType)
                {
                    case IDType.Site:

                        this.site = unitOfWork.DbContext.Sites.Where(s => s.SiteID == parentID).FirstOrDefault();
                        dateFormat = site.DateFormat;

                        break;
                    case IDType.Patient:

                        this.Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == parentID).FirstOrDefault();
                        site = this.Patient.Site;
                        dateFormat = site.DateFormat;

                        break;
                    case IDType.Referral:
                        this.Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == parentID).FirstOrDefault();
                        this.Patient = this.Referral.Patient;
                        site = this.Patient.Site;

                        dateFormat = site.DateFormat;

                        // Only the Referral case fills the referral and patient hidden IDs,
                        // because only there are both known.
                        hidReferralID.Value = ReferralID.ToString();
                        hidPatientID.Value = PatientID.ToString();
                        break;
                    default:
                        break;
                }
                // An empty site format keeps the hidden field's current value.
                if (!string.IsNullOrEmpty(dateFormat))
                    hfDateFormat.Value = dateFormat;
            }
            if (this.Patient == null)
            {
                this.pnlNewPat.Visible = true;
                pnlHasPat.Visible = false;
            }
            else
            {
                pnlNewPat.Visible = false;
                pnlHasPat.Visible = true;
            }

            updateControls();

            // A new document always starts with QA off, whatever the user's QAAttr is.
            hidHasQAAttr.Value = "False";
            loadAll();
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel on a saved document returns to view mode. On an unsaved one it asks the base
            // page to close the form.
            if (DocumentID > 0)
            {
                this.InEditMode = false;
                updateControls();
            }
            else
            {
                RaiseFormCloseForDocument();
            }
        }
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            this.InEditMode = true;
            // The sections are reloaded before edit mode is shown, so the editors start from the
            // stored values.
            loadAll();
            updateControls();
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {

            // Builds one jQuery load handler that turns the tab header of each failed section red.
            // The handler is registered only when some section failed.
            StringBuilder sb = new StringBuilder();
            sb.Append("$(window).load(function() {");

            bool error = false;

            if (pnlHasPat.Visible)
            {
                // The registration section must save first. If it fails, the other sections are
                // not submitted at all.
                if (RegistrationC.submit(false) == false) { sb.Append("$(\"[aria-controls='divRegistrationC']\").css('color', 'red');"); error = true; }

                if (!error)
                {
                    // Once registration has succeeded, every section is submitted even after an
                    // earlier one fails, so all failing tabs are marked in a single pass.
                    if (PatientInformationC.submit() == false) { sb.Append("$(\"[aria-controls='divPatientInformationC']\").css('color', 'red');"); error = true; }
                    if (PatientSocialHistoryC.submit() == false) { sb.Append("$(\"[aria-controls='divPatientSocialHistoryC']\").css('color', 'red');"); error = true; }
                    if (PatientMedicalHistoryC.submit() == false) { sb.Append("$(\"[aria-controls='divPatientMedicalHistoryC']\").css('color', 'red');"); error = true; }
                    if (PatientDevelopmentalHistoryC.submit() == false) { sb.Append("$(\"[aria-controls='divPatientDevelopmentalHistoryC']\").css('color', 'red');"); error = true; }
                    if (PatientReviewOfSystemC.submit() == false) { sb.Append("$(\"[aria-controls='divPatientReviewOfSystemC']\").css('color', 'red');"); error = true; }
                    if (InfoRegardingIncidentC.submit() == false) { sb.Append("$(\"[aria-controls='divInfoRegardingIncidentC']\").css('color', 'red');"); error = true; }
                    if (ChildInterviewC.submit() == false) { sb.Append("$(\"[aria-controls='divChildInterviewC']\").css('color', 'red');"); error = true; }
                    if (PhysicalExaminationC.submit() == false) { sb.Append("$(\"[aria-controls='divPhysicalExaminationC']\").css('color', 'red');"); error = true; ; }
                    if (AnogenitalExaminationC.submit() == false) { sb.Append("$(\"[aria-controls='divAnogenitalExaminationC']\").css('color', 'red');"); error = true; }
                    if (FemalePatientGenitalExamC.submit() == false) { sb.Append("$(\"[aria-controls='divFemalePatientGenitalExamC']\").css('color', 'red');"); error = true; }
                    if (MalePatientGenitalExamC.submit() == false) { sb.Append("$(\"[aria-controls='divMalePatientGenitalExamC']\").css('color', 'red');"); error = true; }
                    if (PatientAnoRectalExamC.submit() == false) { sb.Append("$(\"[aria-controls='divPatientAnoRectalExamC']\").css('color', 'red');"); error = true; }
                    if (GenitalExamAssessC.submit() == false) { sb.Append("$(\"[aria-controls='divGenitalExamAssessC']\").css('color', 'red');"); error = true; }
                    if (PatientPlanOfCareC.submit() == false) { sb.Append("$(\"[aria-controls='divPatientPlanOfCareC']\").css('color', 'red');"); error = true; }
                    if (DischargeInfoAltC.submit() == false) { sb.Append("$(\"[aria-controls='divDischargeInfoAltC']\").css('color', 'red');"); error = true; }
                    if (CapturedImagesC.submit() == false) { sb.Append("$(\"[aria-controls='divCapturedImagesC']\").css('color', 'red');"); error = true; }
                }
            }
            else
            {
                // The new-patient path has only one section, so no tab is marked red and only the
                // error flag is set.
                if (RegistrationCNewPat.submit(true) == false) { error = true; }
            }
            sb.Append("});");

            // On a saving postback this runs inside Page_Load before Page_Load's own call. A later
            // registration with the same type and key "timer" is ignored, so this version of the
            // script is the one sent.
            initializeTime();

            if (error)
            {
                // Registered through ScriptManager so the script also runs after partial-page
                // postbacks.
                ScriptManager.RegisterStartupScript(this, GetType(), "Errors", sb.ToString(), true);
            }
            else
            {
                if (this.pnlNewPat.Visible)
                {
                    // After we save from the with patient page we go ahead and transition to the 
                    // has patient page.
                    pnlHasPat.Visible = true;
                    pnlNewPat.Visible = false;
                    InEditMode = true;
                }
                else
                {
                    // When the session flag is set, the form stays in edit mode and marked new,
                    // and the flag is cleared so this happens for one save only. Otherwise a
                    // successful save returns to view mode.
                    if (this.NewRegistrationSaved)
                    {
                        InEditMode = true;
                        isNew.Value = "True";

                        this.NewRegistrationSaved = false;
                    }
                    else
                    {
                        InEditMode = false;
                        isNew.Value = "False";
                    }
                }
                // The sections are reloaded so they show what was just saved, and then listeners
                // are told the document changed.
                loadAll();

                RaiseFormChangedForDocument();

                updateControls();

                // Rebuilt after each save so the print link matches the current DocumentID.
                printQuery.Value = "?id=" + DocumentID + "&tn=Document_" + DocumentID;
            }
        }
        /// <summary>
        /// Attaches an existing patient when the ID is positive; otherwise the current Patient is
        /// kept. The registration control then saves and, when it succeeds, the form moves to the
        /// full record in edit mode.
        /// </summary>
        public void submitFromExistingPatient(int existingPatID)
        {
            if (existingPatID > 0)
            {
                using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
                {
                    Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == existingPatID).FirstOrDefault();
                }
            }
            // On failure the panels and the mode are left unchanged. Note that this path passes
            // false to submit, while btnSubmit_Click passes true for the same control.
            if (RegistrationCNewPat.submit(false) == false)
                return;
            pnlHasPat.Visible = true;
            pnlNewPat.Visible = false;
            InEditMode = true;
            loadAll();
            RaiseFormChangedForDocument();
            updateControls();
        }
        private void updateControls()
        {
            // Update the controls on the page to make sure that the buttons are in the correct state
            if (InEditMode)
            {
                hidIsEditing.Value = "True";
                btnCancel.Visible = true;
                btnEdit.Visible = false;
                btnSubmit.Visible = true;
                btnSendNotification.Visible = false;
                // hfOverrideSig is "True" only while editing on the new-patient panel.
                btnSubmitDraft.Visible = true;
                if (this.pnlNewPat.Visible)
                    hfOverrideSig.Value = "True";
                else
                    hfOverrideSig.Value = "false";
            }
            else
            {
                if (DocumentID > 0)
                {
                    // Send Notification appears only in view mode, and only once the document has
                    // been saved with a positive ID.
                    btnSendNotification.Visible = true;
                }
                else
                {
                    btnSendNotification.Visible = false;
                }
                hidIsEditing.Value = "False";
                btnCancel.Visible = false;
                btnEdit.Visible = true;
                btnSubmit.Visible = false;
                btnSubmitDraft.Visible = false;
            }

            // isLocked must run before the check below because it is the only thing that clears
            // lockedByLock. Edit is then hidden in either mode while the lock rule applies.
            isLocked();
            HasRightToLock();
            if (lockedByLock)
                btnEdit.Visible = false;

            UpdateControlsForEditing(this.Controls);

            // The null check skips the call when no handler is attached.
            if (EditModeChanged != null)
            {
                EditModeChanged(new object(), new EventArgs());
            }
        }
        public void UpdateControlsForEditing(ControlCollection controls)
        {
        }

        public void submitFromControl()
        {
            // Runs the same save that a normal postback triggers in Page_Load.
            btnSubmit_Click(new object(), new EventArgs());
        }

        protected void btnSubmitDraft_Click(object sender, EventArgs e)
        {
            // Page_Load skips its automatic save when this button posted, so the save runs once,
            // here. Afterwards edit mode is forced back on whether or not the save succeeded.
            btnSubmit_Click(new object(), new EventArgs());
            this.InEditMode = true;
            updateControls();
        }

    }
}
