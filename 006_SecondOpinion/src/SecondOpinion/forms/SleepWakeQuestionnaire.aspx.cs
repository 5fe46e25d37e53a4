/*
 * Code-behind for a web form that shows a sleep-wake questionnaire document, switches it between
 * view and edit mode for users allowed to edit, submits it, and deletes it along with its
 * comments. Each request runs Page_Load, which wires the Edit and Cancel handlers, fills the
 * language list, stores the user's lock right and the translated strings in hidden fields, and
 * calls ProcessRequest. OpenObject loads an existing document. LoadControls then fills the hidden
 * fields and labels and sets the lock, share and patient flags, and UpdateControls reads those
 * flags to show or hide the top-bar and bottom buttons. The flags are plain instance fields, so
 * LoadControls must set them on each request before UpdateControls runs. A patient user opening
 * their own draft is forced into edit mode, and their Close or Submit runs a script that closes
 * the browser window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;

namespace SecondOpinion.forms
{
    public partial class SleepWakeQuestionnaire : SOFormBasePage
    {

        /// <summary>
        /// This is used to know if the current user is the patient user that owns the opened document
        /// </summary>
        bool isPatientUserOpening = false;
        /// <summary>
        /// This is used to know if the patient is opening its request for the first time and they must fill it and submit it
        /// </summary>
        bool isPatientFillingRequest = false;

        /// <summary>
        /// Starts as true, so the document stays locked against editing unless isLocked clears it;
        /// lockedByShare starts as false and only isShared changes it.
        /// </summary>
        bool lockedByLock = true;
        bool lockedByShare = false;


        /// <summary>
        /// Add needed translated text here as used in JS code
        /// </summary>
        private void AddTranslatedTextForJS() {
            // GetLocalResourceObject returns null when a key is missing, and the cast keeps it
            // null, so that entry is written as a JSON null rather than a string.
            var translationDict = new Dictionary<string, string>{
                {"QCalculatedBMIReq_0", GetLocalResourceObject("QCalculatedBMIReq_0") as string },
                {"Close", GetLocalResourceObject("Close") as string},
                {"Popout", GetLocalResourceObject("Popout") as string}
            };

            // The dictionary becomes one JSON object keyed by resource name, for example
            // {"Close":"…","Popout":"…"}, which client script reads from the hidden field.
            hfJSTranslations.Value = JsonConvert.SerializeObject(translationDict);
        }

        #region Page event handlers

        /// <summary>
        /// Overrides the base implementation to set the culture/language of this page as the first step of page load.
        /// </summary>
        protected override void InitializeCulture()
        {
            // Lang.Init is called before the base implementation, so the language is set before
            // the base culture handling runs.
            Lang.Init(true);       
            base.InitializeCulture();
        }

        private void LoadLanguages()
        {
            divLanguage.Visible = true;
            // The dropdown's markup comes prebuilt from Lang.ddlLanguages2 and replaces the
            // element's inner HTML.
            ddlLanguages.InnerHtml = Lang.ddlLanguages2;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            //Register on click event for edit and cancel
            btnEdit.ServerClick += btnEdit_ServerClick;
            // The handlers are attached on every load, including postbacks, so that ASP.NET can
            // route the Edit and Cancel clicks to them later in the same request.
            btnCancel.ServerClick += btnCancel_ServerClick;

            LoadLanguages();
            //Info whether current user has right to lock document (lockAttr or an admin role)
            HasRightToLock();
            // AddTranslatedTextForJS runs after ProcessRequest, so the translations are written on
            // every request whatever ProcessRequest does.
            ProcessRequest();
            AddTranslatedTextForJS();
        }

        protected void HasRightToLock()
        {
            if (this.CurrentUser != null)
            {
                // The user may lock if they have LockAttr or the role string is exactly
                // "serviceadmin" or "supersiteadmin"; the comparison is exact and case-sensitive.
                if (this.CurrentUser.LockAttr == true || this.CurrentUser.Roles == "serviceadmin" || this.CurrentUser.Roles == "supersiteadmin")
                {
                    this.hfHasRightToLock.Value = "True";
                }
                else
                {
                    this.hfHasRightToLock.Value = "False";
                }
            }
            else
            {
                // With no signed-in user the right is reported as "False" and CurrentUser is not
                // touched.
                this.hfHasRightToLock.Value = "False";
            }
        }
        #endregion

        private void btnCancel_ServerClick(object sender, EventArgs e)
        {
            // Leaving edit mode comes first so the UpdateControls call below renders the view-mode
            // buttons.
            this.InEditMode = false;

            // A DocumentID of zero or less means nothing has been saved yet, so there is nothing
            // to reload and the form asks to be closed.
            if (DocumentID <= 0)
            {
                RaiseFormCloseForDocument();
            } else
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    SecondOpinion.SleepWakeQuestionnaire sr = unitOfWork.DbContext.SleepWakeQuestionnaires.SingleOrDefault(x => x.Document.DocumentID == this.DocumentID);

                    this.Document = sr.Document;
                    // LoadControls runs again here because the flags it sets, such as
                    // isPatientUserOpening, exist only for this request and are read just below.
                    LoadControls(sr, unitOfWork);
                    UpdateControls();
                }
            }

            //If it's a patient opening the request and clicks on close then the window is closed
            if (this.isPatientUserOpening)
            {
                // The try/catch keeps a browser that refuses window.close from raising a script
                // error.
                string window_script = "try{window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "CloseWindow", window_script, true);
            }
        }

        private void btnEdit_ServerClick(object sender, EventArgs e)
        {
            this.InEditMode = true;

            using (var unitOfWork = new UnitOfWorkScope())
            {
                // SingleOrDefault throws if more than one questionnaire is linked to the same
                // document.
                SecondOpinion.SleepWakeQuestionnaire sr = unitOfWork.DbContext.SleepWakeQuestionnaires.SingleOrDefault(x => x.Document.DocumentID == this.DocumentID);
                LoadControls(sr, unitOfWork);
            }

            UpdateControls();
        }

        private void isLocked(SecondOpinion.SleepWakeQuestionnaire sr, UnitOfWorkScope unitOfWork)
        {
            // A DocumentID of -1 means an unsaved document, and lockedByLock then keeps its
            // default of true.
            if (this.DocumentID != -1)
            {
                if (this.CurrentUser.Roles == "serviceadmin" || this.CurrentUser.Roles == "supersiteadmin")
                {
                    this.lockedByLock = false;
                }
                else if (this.CurrentUser.Roles == "siteuser")
                {
                    // Because && binds tighter than ||, a site user is cleared in two cases: they
                    // have ModifyAttr and the document is unlocked, or the document is locked and
                    // they are the user who locked it. Users with any other role stay locked.
                    if (this.CurrentUser.ModifyAttr == true && sr.Locked == false || this.CurrentUser.UserID == sr.LockedBy && sr.Locked == true)
                    {
                        this.lockedByLock = false;
                    }
                }
            }
        }

        private void isShared(SecondOpinion.SleepWakeQuestionnaire sr, UnitOfWorkScope unitOfWork)
        {
            if (this.CurrentUser != null)
            {
                if (this.DocumentID != -1)
                {
                    if (this.CurrentUser.Roles == "serviceadmin" || this.CurrentUser.Roles == "supersiteadmin")
                    {
                        this.lockedByShare = false;
                    }
                    else
                    {
                        Patient patient = sr.Document.Patient;
                        if (patient != null)
                        {
                            // The user's own sites are expanded with every descendant of each
                            // site, so the list also covers child sites at any depth.
                            IList<Site> currentUserSites = this.CurrentUser.Sites.ToList<Site>();
                            foreach (Site ss in currentUserSites)
                            {
                                currentUserSites = currentUserSites.Union(GetSiteSitesRecursive(ss, unitOfWork)).ToList();
                            }
                            // Once a patient is found the default is to block. The block is lifted
                            // only when the patient's site appears both in the expanded list and
                            // among the user's directly assigned sites.
                            this.lockedByShare = true;
                            if (currentUserSites.Any(cus => cus.SiteID == patient.Site.SiteID) && this.CurrentUser.Sites.Any(cus => cus.SiteID == patient.Site.SiteID))
                            {
                                this.lockedByShare = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the site's descendants at all depths, not the site itself. For example, if A has
        /// children B and C, and B has child D, the result for A is B, C and D. Union with the
        /// default comparer drops repeats, and an empty child result is skipped.
        /// </summary>
        private IList<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            IList<Site> return_list = site.Sites.ToList<Site>();
            IEnumerable<Site> retrieved_sites;
            foreach (Site s in site.Sites)
            {
                retrieved_sites = this.GetSiteSitesRecursive(s, unitOfWork);
                if (retrieved_sites.Count() > 0)
                    return_list = return_list.Union(retrieved_sites).ToList();
            }

            return return_list;
        }

        private void LoadControls(SecondOpinion.SleepWakeQuestionnaire sr, UnitOfWorkScope unitOfWork)
        {
            this.hfId.Value = sr.SleepWakeQID.ToString();
            // The lock state is written as the literal "True" or "False" for client script; the
            // locker's user ID is always exposed as a data attribute, even when the document is
            // unlocked.
            this.hfIsLocked.Value = sr.Locked ? "True" : "False";

            this.lblLockedBy.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString());
            if (sr.Locked)
            {
                // The locker's name is shown only if that user still exists; otherwise the label
                // keeps its previous text.
                User locked_user_by = unitOfWork.DbContext.Users.Where(x => x.UserID == sr.LockedBy).FirstOrDefault();
                if (locked_user_by != null)
                {
                    this.lblLockedBy.InnerText = "by: " + locked_user_by.UserName;
                }
                this.btnLock.Style.Remove("color");
            }
            else
            {
                this.lblLockedBy.InnerText = "";
                // The grey colour marks the lock button as inactive; removing the colour style
                // shows it active. The draft button below uses the same convention.
                this.btnLock.Style.Add("color", "rgb(173, 181, 189)");
            }

            // The lock and share checks run after the lock fields are filled and before the
            // patient check, and they set the flags that UpdateControls reads.
            isLocked(sr, unitOfWork);
            isShared(sr, unitOfWork);

            if (sr.Document.isDraft)
            {
                this.btnDraft.Style.Remove("color");
            }
            else
            {
                this.btnDraft.Style.Add("color", "rgb(173, 181, 189)");
            }

            if (this.CurrentUser.Roles == "patientuser")
            {
                // Only the patient account linked to this document's patient counts as the owner;
                // any other patient user gets no special handling.
                if (sr.Document.Patient.PatientUser != null && sr.Document.Patient.PatientUser.UserID == this.CurrentUserID)
                {
                    this.isPatientUserOpening = true;
                    if (sr.Document.isDraft)
                    {
                        // A draft opened by its owning patient puts the page into filling mode,
                        // which forces edit mode in UpdateControls.
                        isPatientFillingRequest = true;
                    }
                }
            }

            //populate page title for patient specific design/print
            this.hfDocumentID.Value = DocumentID.ToString();
            this.hfPatientID.Value = PatientID.ToString();
            this.hfReferralID.Value = ReferralID.ToString();

            // The tab title joins the localized page title, the patient's name and visible ID, and
            // the date of birth, separated by " | ".
            this.pageTitle.InnerText = (this.GetLocalResourceObject("PageResource1.Title") as string) + " | " + Bus.GetPatientFullNameAndVisibleId(sr.Document.Patient, false) + " | " + GetPatientDateOfBirth(sr.Document.Patient);
            //populate patient name
            this.lblPatientName.InnerText = GetPatientName(sr.Document.Patient);


        }

        private String GetPatientDateOfBirth(Patient patient)
        {
            // If the site has no date format configured, the date is shown as MM/dd/yyyy, for
            // example 03/07/1990.
            String showConfiguredDateFormat = String.IsNullOrEmpty(patient.Site.DateFormat) ? "MM/dd/yyyy" : patient.Site.DateFormat;
            // A birth date equal to 1850-09-01 is treated as no date recorded and is shown as "DOB
            // Not Available".
            return patient.DateOfBirth == new DateTime(1850, 9, 1) ? "DOB Not Available" : patient.DateOfBirth.ToString(showConfiguredDateFormat);
        }
        /// <summary>
        /// Builds "Last, First (VisibleID)" and omits empty parts cleanly. For example, L/F/7 gives
        /// "L, F (7)", only F and 7 gives "F (7)", and only 7 gives "(7)". With every part empty it
        /// returns an empty string.
        /// </summary>
        private String GetPatientName(Patient patient)
        {
            var patientName = "";
            if (!String.IsNullOrEmpty(patient.LastName))
            {
                patientName = patient.LastName;
            }

            if (!String.IsNullOrEmpty(patient.FirstName))
            {
                if (String.IsNullOrEmpty(patientName))
                {
                    patientName = patient.FirstName;
                }
                else
                {
                    patientName = patientName + ", " + patient.FirstName;
                }
            }

            if (!String.IsNullOrEmpty(patient.VisibleID))
            {
                if (String.IsNullOrEmpty(patientName))
                {
                    patientName = "(" + patient.VisibleID + ")";
                }
                else
                {
                    patientName = patientName + " (" + patient.VisibleID + ")";
                }
            }

            return patientName;
        }

        protected override void OpenObject(int objectID)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
              
                // LoadExistingDocument is called before the questionnaire lookup, which then
                // filters by this.DocumentID.
                LoadExistingDocument(objectID);

                SecondOpinion.SleepWakeQuestionnaire sr = unitOfWork.DbContext.SleepWakeQuestionnaires.Where(x => x.Document.DocumentID == this.DocumentID).FirstOrDefault();
                LoadControls(sr, unitOfWork);
            }
            // A document always opens in view mode, unless UpdateControls forces edit mode for a
            // patient filling a draft.
            this.InEditMode = false;
            UpdateControls();
        }

        private void UpdateControls()
        {
            //If it's first time opening the request and the patient is filling it than force the document to be in edit mode
            if (this.isPatientFillingRequest)
            {
                // This override happens before the edit-mode value is used or written to
                // hfIsEditing, so a patient filling a draft is always in edit mode.
                this.InEditMode = true;
            }

            //Buttons at bottom
            this.divSaveAndSubmit.Visible = this.InEditMode;

            if (InEditMode == true)
            {
                this.divTopBarEdit.Visible = false;
                this.divTopBarCancel.Visible = true;
                // While editing, the draft, lock and pop-out controls are hidden and only Cancel
                // shows in the top bar.
                this.divTopBarDraft.Visible = this.divTopBarLock.Visible = this.divTopBarPopout.Visible = false;
            }
            else
            {
                this.divTopBarEdit.Visible = true;
                this.divTopBarCancel.Visible = false;
                if (this.isPatientUserOpening)
                {
                    this.divTopBarDraft.Visible = this.divTopBarLock.Visible = this.divTopBarPopout.Visible = false;
                }
                else
                {
                    this.divTopBarDraft.Visible = this.divTopBarLock.Visible = this.divTopBarPopout.Visible = true;
                }

                // Edit is hidden by default in view mode and shown again below only for the author
                // or for an eligible privileged user.
                this.divTopBarEdit.Visible = false;

                int authorID = -1;
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // Document is reloaded in a fresh unit of work using the current Document's
                    // ID, so this.Document must already be set before view mode is rendered.
                    this.Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == this.Document.DocumentID).FirstOrDefault();
                    if (this.Document != null && this.Document.Author != null)
                    {
                        authorID = this.Document.Author.UserID;
                    }
                }

                if (this.CurrentUser.UserID == authorID)
                {
                    this.divTopBarEdit.Visible = true;
                }

                // Admins and coordinators can edit only when both the lock check and the share
                // check have cleared the document. The author gets the Edit button regardless of
                // these checks.
                if (this.lockedByLock == false && this.lockedByShare == false)
                {
                    if (this.CurrentUser.Roles == "serviceadmin" || this.CurrentUser.Roles == "supersiteadmin" || this.CurrentUser.CoordinatorAttr == true)
                    {
                        this.divTopBarEdit.Visible = true;
                    }
                }
            }

            // The mode is stored as "True" or "False" using bool.ToString for client script.
            this.hfIsEditing.Value = this.InEditMode.ToString();
        }

        protected override void CreateObject(IDType parentIDType, Int32 parentID)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // A new document starts in edit mode, so UpdateControls skips the view-mode branch
                // that needs a loaded Document.
                this.InEditMode = true;
                UpdateControls();

                switch (parentIDType)
                {
                    case IDType.Patient:
                        this.Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == parentID).FirstOrDefault();
                        break;

                    case IDType.Referral:
                        this.Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == parentID).FirstOrDefault();
                        // Opening from a referral also sets the patient from that referral. Any
                        // other parent type leaves both the patient and the referral unset.
                        this.Patient = this.Referral.Patient;
                        break;

                    default:
                        break;
                }
            }

            // The hidden document ID is "-1" because nothing has been saved yet.
            this.hfDocumentID.Value = "-1";
            this.hfPatientID.Value = PatientID.ToString();
            this.hfReferralID.Value = ReferralID.ToString();
        }

        private void SaveControls(SecondOpinion.SleepWakeQuestionnaire swq)
        {
            
        }

        /// <summary>
        /// Builds an unlocked questionnaire, marks the given document as a draft with the current
        /// local time, and adds it to the context. The caller's unit of work must save the changes.
        /// </summary>
        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            SecondOpinion.SleepWakeQuestionnaire sr = unitOfWork.DbContext.Create<SecondOpinion.SleepWakeQuestionnaire>();

            sr.Document = doc;
            sr.Locked = false;
            sr.Document.isDraft = true;
            sr.Document.DraftDtTm = DateTime.Now;

            SaveControls(sr);

            unitOfWork.DbContext.Add<SecondOpinion.SleepWakeQuestionnaire>(sr);
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                SecondOpinion.SleepWakeQuestionnaire sr = null;
                int id = -1;
                // If hfId does not parse, sr stays null and the method returns without changing
                // anything.
                if (Int32.TryParse(hfId.Value, out id))
                {
                    sr = unitOfWork.DbContext.SleepWakeQuestionnaires.Where(x => x.SleepWakeQID == id).FirstOrDefault();
                    // The document, patient and referral are restored from the stored
                    // questionnaire, because the page's own state is not kept between postbacks.
                    LoadExistingDocument(sr.Document.DocumentID);
                    this.Document = sr.Document;
                    this.Patient = this.Document.Patient;
                    this.Referral = this.Document.Referral;
                }

                if (sr == null)
                    return;

                this.InEditMode = false;

                LoadControls(sr, unitOfWork);
                UpdateControls();
                // The form-changed event is raised only after the controls are reloaded in view
                // mode.
                RaiseFormChangedForDocument();
            }

            //If it's a patient opening the request and clicks on submit, then reload the opener's section and close the window
            if (this.isPatientUserOpening)
            {
                // For the owning patient, the window that opened this one reloads its section and
                // this window closes; the try/catch hides errors, for example when there is no
                // opener.
                String window_script = "try{window.opener.ReloadSection();window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ReloadPDocLstsAndClsWindow", window_script, true);
            }
        }

        /// <summary>
        /// Returns false when no document has the given ID. Otherwise it removes the document's
        /// comments, then its questionnaire, then the document itself, and saves them all in one
        /// SaveChanges call.
        /// </summary>
        public bool delete(int id)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                Document doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    // The comments are copied to a list first so that removing them does not
                    // change the collection being looped over.
                    List<Comment> comments = doc.Comments.ToList();
                    foreach (Comment comment in comments)
                    {
                        unitOfWork.DbContext.Remove<Comment>(comment);
                    }

                    SecondOpinion.SleepWakeQuestionnaire sr = unitOfWork.DbContext.SleepWakeQuestionnaires.SingleOrDefault(x => x.Document.DocumentID == doc.DocumentID);
                    unitOfWork.DbContext.Remove<SecondOpinion.SleepWakeQuestionnaire>(sr);
                    unitOfWork.DbContext.Remove<Document>(doc);
                    unitOfWork.SaveChanges();
                    return true;
                }
            }

            return false;
        }

    }
}
