/*
 * Hosts the wound protocol form as two panels. pnlNewPat holds only the new-patient registration
 * control, and pnlHasPat holds the registration, wound characteristics, history, discharge and
 * diagram controls. OpenObject and CreateObject set the patient, site, referral and document
 * context, pick the panel and call loadAll. Edit mode is switched through updateControls, which
 * sets button visibility and raises EditModeChanged for subscribed child controls such as
 * Diagrams. Every postback except one flagged by hidEditClicked runs btnSubmit_Click. That method
 * submits the sections in order, marks failed tabs red through a startup script, and on success
 * reloads the sections and picks the next mode.
 */
using SecondOpinion;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using LanraZo.Web.FormInput;

namespace WoundCAREProtocol
{
    public partial class _default : SOFormBasePage
    {
        public int selectedSiteId = -1;

        /// <summary>
        /// Kept in ViewState so it survives postbacks and reads false when unset. btnSubmit_Click
        /// consumes it: when true, the form stays in edit mode with isNew set to "True", and the
        /// flag is cleared.
        /// </summary>
        public bool NewRegistrationSaved
        {
            get
            {
                if (ViewState["NewRegistrationSaved"] == null)
                    ViewState["NewRegistrationSaved"] = false;
                return (bool)ViewState["NewRegistrationSaved"];
            }
            set
            {
                ViewState["NewRegistrationSaved"] = value;
            }
        }

        /// <summary>
        /// Stored in Session, so it is shared by every page of the user's session. Each OpenObject
        /// or CreateObject overwrites it, and reading it when absent stores a new empty Site.
        /// </summary>
        private Site site
        {
            get
            {
                if (Session["site"] == null)
                    Session["site"] = new Site();
                return (Site)Session["site"];
            }
            set
            {
                Session["site"] = value;
            }
        }

        /// <summary>
        /// Created afresh in each Page_Load and used in Page_LoadComplete, which therefore depends
        /// on Page_Load having run first in the same request.
        /// </summary>
        private FormInputManager _FormInputManager;

        /// <summary>
        /// Raised by updateControls with a new object as sender; Diagrams subscribes to it in its
        /// own Page_Load.
        /// </summary>
        public event EventHandler EditModeChanged;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The assembly version is appended as a query string, so each new build changes the
            // script URLs and browsers fetch fresh copies.
            ScriptManager1.Scripts.Add(new ScriptReference(ResolveUrl("~/scripts/common.js?v=" + Version)));
            ScriptManager1.Scripts.Add(new ScriptReference(ResolveUrl("~/scripts/soform.js?v=" + Version)));

            _FormInputManager = FormInputManager.InitInstance(this);

            // Authentication is checked before the database initializer is set and before any
            // postback or request handling touches data.
            Security.VerifyUserIsAuthenticated();
            setDBInitializer();

            // On a postback, hidEditClicked equal to "T" marks an edit click: the flag is reset to
            // "F" and no submit runs. Any other postback is treated as a submit.
            if (IsPostBack)
            {
                if (hidEditClicked.Value == "T")
                {
                    hidEditClicked.Value = "F";
                }
                else
                {
                    btnSubmit_Click(sender, e);
                }
            }
            else
            {
                ProcessRequest();
            }

            // Runs on every request, after any submit, so the clock script is always registered.
            initializeTime();

            if (CurrentUser.CustomizeAttr)
            {
                // Written as the strings "True" or "False" so client script can read the current
                // user's CustomizeAttr.
                hidCanCustomize.Value = "True";
            }
            else
            {
                hidCanCustomize.Value = "False";
            }
        }

        public string getDateFormat()
        {
            return hfDateFormat.Value;
        }

        /// <summary>
        /// The change_ and get_ methods expose the protected topazSigRaw hidden fields to callers
        /// outside the page as plain strings.
        /// </summary>
        public void change_topazSigRaw(String newValue)
        {
            topazSigRaw.Value = newValue;
        }
        public void change_topazSigRawImgWidth(String newValue)
        {
            topazSigRawImgWidth.Value = newValue;
        }
        public void change_topazSigRawImgHeight(String newValue)
        {
            topazSigRawImgHeight.Value = newValue;
        }
        public String get_topazSigRaw()
        {
            return topazSigRaw.Value;
        }
        public String get_topazSigRawImgWidth()
        {
            return topazSigRawImgWidth.Value;
        }
        public String get_topazSigRawImgHeight()
        {
            return topazSigRawImgHeight.Value;
        }

        public void change_hidReferralID(String newValue)
        {
            hidReferralID.Value = newValue;
        }

        public void change_hidPatientID(String newValue)
        {
            hidPatientID.Value = newValue;
        }

        public void change_hidDocumentID(String newValue)
        {
            hidDocumentID.Value = newValue;
        }

        /// <summary>
        /// Removes the document's plugin rows first, then, in a separate SecondOpinion scope, the
        /// document and its comments. Each plugin lookup uses SingleOrDefault, so two rows of one
        /// type for the same DocumentID throw before anything is removed. Returns true only when
        /// the document itself was found and removed.
        /// </summary>
        public bool delete(int id)
        {
            using (var uow1 = new UnitOfWorkScope())
            {
                var wcharcs = uow1.DbContext.WCharacteristicss.Where(a => a.DocumentID == id).SingleOrDefault();
                var whist = uow1.DbContext.WHistories.Where(a => a.DocumentID == id).SingleOrDefault();
                var regs = uow1.DbContext.Registrations.Where(a => a.DocumentID == id).SingleOrDefault();
                var disch = uow1.DbContext.DischargeInfoAlternatives.Where(a => a.DocumentID == id).SingleOrDefault();
                var diag = uow1.DbContext.WDiagrams.Where(a => a.DocumentID == id).SingleOrDefault();
                
                uow1.DbContext.Remove(wcharcs); 
                uow1.DbContext.Remove(whist);
                uow1.DbContext.Remove(regs);
                uow1.DbContext.Remove(disch);
                uow1.DbContext.Remove(diag);

                uow1.SaveChanges();
            }

            int consultationID = 0;
            Document doc;

            using (var uow2 = new SecondOpinion.UnitOfWorkScope())
            {
                doc = uow2.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                Consultation consult = uow2.DbContext.Consultations.Where(c => c.ConsultationID == consultationID).FirstOrDefault();
                if (consult != null)
                {
                    uow2.DbContext.Remove(consult.Document);
                    uow2.DbContext.Remove(consult);
                    uow2.SaveChanges();
                }
                if (doc != null)
                {
                    // The comments are copied to a list first so removing them does not change the
                    // collection while it is being enumerated.
                    var comments = doc.Comments.ToList();
                    foreach (var cmt in comments)
                    {
                        uow2.DbContext.Remove(cmt);
                    }
                    uow2.DbContext.Remove(doc);
                    uow2.SaveChanges();
                    return true;
                }
            }
            return false;
        }

        override protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // The form input controls are registered before the base page's LoadComplete handling
            // runs.
            _FormInputManager.AddAndRegisterFormInputControls();
            base.Page_LoadComplete(sender, e);
        }

        public void addFormInputError(FormInputField fld, string message)
        {
            _FormInputManager.AddFormInputError(fld, message);
        }

        /// <summary>
        /// Makes the base page's CreateDocument callable from outside the page class, passing the
        /// arguments through unchanged.
        /// </summary>
        public Document CreateDoc(SecondOpinion.UnitOfWorkScope unitOfWork, string documentTypeGUID, string tags, string parentIDType = null)
        {
            return base.CreateDocument(unitOfWork, documentTypeGUID, tags, parentIDType);
        }

        /// <summary>
        /// Puts the server's UTC time into serverCurTime and registers a script that ticks a client
        /// copy forward once per second, writing local time into .lblCurTime. For example, a server
        /// value of 10:00:00 shows 10:00:01 at window load and then 10:00:02 and so on.
        /// ClientScript keeps only the first block registered under the key "timer" in a request,
        /// so the later call from Page_Load does not replace one made during btnSubmit_Click.
        /// </summary>
        private void initializeTime()
        {
            // ToString uses the server's current culture, and the client's new Date parse depends
            // on that text format.
            serverCurTime.Value = DateTime.UtcNow.ToString();
            StringBuilder sb = new StringBuilder();
            sb.Append("$(window).load(function () { ");
            sb.Append("var sCurUTCTime = new Date($('#serverCurTime').val()); ");
            sb.Append("sCurUTCTime.setSeconds(sCurUTCTime.getSeconds() + 1); "); //Because the serverTime is coming later than the time the page actually loaded so we need to delay 1 secs for the data to catch up with the actual page loaded time instead of delayed time.
            sb.Append("setInterval(function () { ");
            sb.Append("sCurUTCTime.setSeconds(sCurUTCTime.getSeconds() + 1); ");
            sb.Append("$('.lblCurTime').text(UtcToLocalTime(sCurUTCTime, Format.TimeAll)); "); //This will take into account for the browser's time zone.
        
            //only initialize with seenwelltime and edarrivaltime if registrationC has any data inserted
            if (DocumentID > 0)
            {
                // The elapsed-time labels are added only when a registration row exists for this
                // DocumentID; otherwise the script only updates the clock.
                using (var uow1 = new UnitOfWorkScope())
                {
                    var reg = (from r in uow1.DbContext.Registrations where r.DocumentID == this.DocumentID select r).FirstOrDefault();
                    if (reg != null)
                    {
                        sb.Append("$('.lblSinceSeenWell').text(getTimeDifference(new Date($('#SeenWellTime').val()), sCurUTCTime)); ");
                        sb.Append("$('.lblSinceEDArrival').text(getTimeDifference(new Date($('#ArrivalAtED').val()), sCurUTCTime));");
                    }
                }    
            }

            // Closes the setInterval callback with a 1000 ms period, then closes the window load
            // handler.
            sb.Append("}, 1000); ");
            sb.Append("});");
            ClientScript.RegisterClientScriptBlock(this.GetType(), "timer", sb.ToString(), true);
        }

        public void setDBInitializer()
        {
            using (var uow = new UnitOfWorkScope())
            {
                // SetInitializer applies to the context type as a whole, not just this request,
                // and is set again on every Page_Load.
                System.Data.Entity.Database.SetInitializer(new WoundCAREProtocolDbContextInitializer());
            }
        }

        /// <summary>
        /// Chooses the sections to load from the visible panel. On the new-patient panel only
        /// RegistrationCNewPat is loaded; otherwise all five section controls load, and DiagramsC
        /// also refreshes its panel visibility.
        /// </summary>
        private void loadAll()
        {
            if (pnlNewPat.Visible)
            {
                RegistrationCNewPat.load();
            }
            else
            {
                RegistrationC.load();
                WoundCharsC.load();
                WoundHistC.load();
                DischargeInfoAltC.load();
                DiagramsC.load();
            }
        }

        protected override void OpenObject(int objectID)
        {
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                Document = uow.DbContext.Documents.Where(d => d.DocumentID == objectID).FirstOrDefault();
                // Patient, site and Referral are all reached through the loaded Document's
                // navigation properties inside this scope.
                Patient = Document.Patient;
                site = Patient.Site;
                Referral = Document.Referral;
                hidReferralID.Value = ReferralID.ToString();
                hidPatientID.Value = PatientID.ToString();
                hidDocumentID.Value = DocumentID.ToString();

                // The site's DateFormat is used when set, with MM/dd/yyyy as the fallback when it
                // is null.
                hfDateFormat.Value = Referral.Patient.Site.DateFormat == null ? "MM/dd/yyyy" : Referral.Patient.Site.DateFormat;

                // For DocumentID 42 this yields "?id=42&tn=Document_42".
                printQuery.Value = "?id=" + DocumentID + "&tn=Document_" + DocumentID;

                if (CurrentUser.QAAttr)
                    hidHasQAAttr.Value = "True";
                else
                    hidHasQAAttr.Value = "False";

                // hidIsAuthor is "True" only when the document has an author and that author's
                // UserID equals the current user's.
                if (Document != null && Document.Author != null && Document.Author.UserID == CurrentUser.UserID)
                {
                    hidIsAuthor.Value = "True";
                }
                else
                {
                    hidIsAuthor.Value = "False";
                }

                // Every open of a document writes an audit entry with the site, patient, referral
                // and document identifiers.
                Bus.AuditEntry(new AuditParams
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
                    ObjectAddtnl = "WoundCAREProtocol"
                });
            }

            // Opening a document starts in read mode. updateControls raises EditModeChanged before
            // the panels are set and the sections load.
            InEditMode = false;
            updateControls();

            pnlNewPat.Visible = false;
            pnlHasPat.Visible = true;
            loadAll();
        }

        /// <summary>
        /// Starts a new document in edit mode with isNew set to "True". The parent type decides how
        /// parentID is read: Partner treats it as a SiteID, Site as a PatientID and Patient as a
        /// ReferralID, each walking up to the site. For any other type dateFormat stays empty, so
        /// hfDateFormat keeps its existing value.
        /// </summary>
        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            isNew.Value = "True";
            InEditMode = true;
            updateControls();

            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                string dateFormat = "";
                switch (parentIDType)
                {
                    case IDType.Partner:
                        site = uow.DbContext.Sites.Where(s => s.SiteID == parentID).FirstOrDefault();
                        dateFormat = site.DateFormat;
                        break;

                    case IDType.Site:
                        Patient = uow.DbContext.Patients.Where(p => p.PatientID == parentID).FirstOrDefault();
                        site = Patient.Site;
                        dateFormat = site.DateFormat;
                        break;

                    case IDType.Patient:
                        Referral = uow.DbContext.Referrals.Where(r => r.ReferralID == parentID).FirstOrDefault();
                        Patient = Referral.Patient;
                        site = Patient.Site;
                        dateFormat = site.DateFormat;
                        hidReferralID.Value = ReferralID.ToString();
                        hidPatientID.Value = PatientID.ToString();
                        break;
                }

                if (!string.IsNullOrEmpty(dateFormat))
                {
                    hfDateFormat.Value = dateFormat;
                }
            }

            // Without a resolved Patient only the new-patient registration panel is shown.
            if (Patient == null)
            {
                pnlNewPat.Visible = true;
                pnlHasPat.Visible = false;
            }
            else
            {
                pnlNewPat.Visible = false;
                pnlHasPat.Visible = true;
            }

            hidHasQAAttr.Value = "False";
            loadAll();
        }

        /// <summary>
        /// For a saved document (DocumentID above 0), Cancel returns to read mode. For an unsaved
        /// one it closes the form.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            if (DocumentID > 0)
            {
                InEditMode = false;
                updateControls();
            }
            else
            {
                RaiseFormCloseForDocument();
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            // InEditMode is set before loadAll, so controls that read it while loading, such as
            // DiagramsC, already see edit mode.
            InEditMode = true;
            loadAll();
            updateControls();
        }

        /// <summary>
        /// Registration is submitted first; if it fails, the remaining sections are skipped.
        /// Otherwise every remaining section is submitted even after an earlier failure, so every
        /// failing tab gets marked. The red-marking calls are wrapped in a window load handler and
        /// registered only when there are errors.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("$(window).load(function() {");

            bool errors = false;
            if (pnlHasPat.Visible)
            {
                if (RegistrationC.submit(false) == false)
                {
                    sb.Append("$(\"[aria-controls='divRegistrationC']\").css('color', 'red');");
                    errors = true;
                }

                if (errors == false)
                {
                    if (WoundCharsC.submit() == false)
                    {
                        sb.Append("$(\"[aria-controls='divWoundCharsC']\").css('color', 'red');");
                        errors = true;
                    }

                    if (WoundHistC.submit() == false)
                    {
                        sb.Append("$(\"[aria-controls='divWoundHist']\").css('color', 'red');");
                        errors = true;
                    }

                    if (DischargeInfoAltC.submit() == false)
                    {
                        sb.Append("$(\"[aria-controls='divDischargeInfoAltC']\").css('color', 'red');");
                        errors = true;
                    }

                    if (DiagramsC.submit() == false)
                    {
                        sb.Append("$(\"[aria-controls='divDischargeInfoAltC']\").css('color', 'red');");
                        errors = true;
                    }
                }
            }
            else
            {
                if (RegistrationCNewPat.submit(true) == false)
                {
                    errors = true;
                }
            }  
            
            sb.Append("});");

            // Re-registers the clock script after the submits, so a registration saved in this
            // request adds the elapsed-time labels.
            initializeTime();

            if (errors)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Errors", sb.ToString(), true);
            }
            else
            {
                // After a successful save, the new-patient panel moves to the full form in edit
                // mode. The full form stays in edit mode only when NewRegistrationSaved was set;
                // otherwise it returns to read mode with isNew set to "False".
                if (pnlNewPat.Visible)
                {
                  pnlHasPat.Visible = true;
                  pnlNewPat.Visible = false;
                  InEditMode = true;
                }
                else
                { 
                    if (NewRegistrationSaved)
                    {
                        InEditMode = true;
                        isNew.Value = "True";
                        NewRegistrationSaved = false;
                    }
                    else
                    {
                        InEditMode = false;
                        isNew.Value = "False";
                    }
                }

                loadAll();
                RaiseFormChangedForDocument();
                updateControls();

                // Rebuilt after the save because DocumentID may have just been assigned.
                printQuery.Value = "?id=" + DocumentID + "&tn=Document_" + DocumentID;
            }
        }

        /// <summary>
        /// Saves the registration for a patient picked from the existing list. An ID of 0 or less
        /// keeps the current Patient. Nothing else changes when the submit fails.
        /// </summary>
        public void submitFromExistingPatient(int existingPatID)
        {
            // Patient is replaced in its own scope before RegistrationCNewPat.submit runs. On
            // success the panel switch, reload and events follow the same sequence as the
            // new-patient branch of btnSubmit_Click.
            if (existingPatID > 0)
            {
                using (var uow = new SecondOpinion.UnitOfWorkScope())
                {
                    Patient = uow.DbContext.Patients.Where(p => p.PatientID == existingPatID).FirstOrDefault();
                }
            }

            if (RegistrationCNewPat.submit(false) == false)
                return;
            pnlHasPat.Visible = true;
            pnlNewPat.Visible = false;
            InEditMode = true;
            loadAll();
            RaiseFormChangedForDocument();
            updateControls();
        }

        /// <summary>
        /// In edit mode, Cancel and Submit are shown. In read mode, Edit is shown, and Send
        /// Notification appears only for a saved document (DocumentID above 0). The event is raised
        /// only when something has subscribed.
        /// </summary>
        private void updateControls()
        {
            if (InEditMode)
            {
                hidIsEditing.Value = "True";
                btnCancel.Visible = true;
                btnEdit.Visible = false;
                btnSubmit.Visible = true;
                btnSendNotification.Visible = false;
            }
            else
            {
                if (DocumentID > 0)
                    btnSendNotification.Visible = true;
                else
                    btnSendNotification.Visible = false;

                hidIsEditing.Value = "False";
                btnCancel.Visible = false;
                btnEdit.Visible = true;
                btnSubmit.Visible = false;
            }

            UpdateControlsForEditing(this.Controls);
            if (EditModeChanged != null)
            {
                EditModeChanged(new object(), new EventArgs());
            }

        }

        public void UpdateControlsForEditing(ControlCollection controls)
        {

        }
        /// <summary>
        /// Runs the same submit sequence as the Submit button, with a new object as sender.
        /// </summary>
        public void submitFromControl()
        {
            btnSubmit_Click(new object(), new EventArgs());
        }
    }
}
