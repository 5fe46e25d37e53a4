/*
 * Code-behind for a Web Forms page that shows, edits, locks and deletes one bilingual speech
 * questionnaire tied to a patient document. Page_Load wires the Edit and Cancel buttons, fills the
 * language list, records whether the user may lock, hands the request to the base page and
 * publishes translations for the client script. OpenObject loads an existing record and
 * CreateObject starts a new one for a patient or referral. LoadControls copies record state into
 * hidden fields and sets the lock, share and patient-user flags, which UpdateControls then reads
 * to choose which top-bar controls show, so LoadControls must run before UpdateControls in each
 * handler.
 */
using SecondOpinion;
using LanraZo.Web;
using System;
using System.Linq;
using log4net;
using System.Collections.Generic;
using SecondOpinion.forms;
using System.IO;
using System.Web.UI;
using LanraZo.Util;
using System.Data.Entity;

namespace SecondOpinion.forms
{
    public partial class BilingualSpeechQuestionnaire : SOFormBasePage
    {
        /// <summary>
        /// Per-request flags set by LoadControls when the opener is the patient linked to the
        /// document, and when that document is still a draft; a new page instance starts each
        /// request with both false.
        /// </summary>
        private bool isPatientUserOpening = false;
        private bool isPatientFillingRequest = false;

        /// <summary>
        /// Starts true (blocked) and is cleared only by isLocked; lockedByShare starts false and
        /// may be set by isShared. UpdateControls lets admins and coordinators edit only when both
        /// are false.
        /// </summary>
        private bool lockedByLock = true;
        private bool lockedByShare = false;

        private void AddTranslatedTextForJS()
        {
            // The dictionary is left empty, so the hidden field receives the JSON text "{}".
            Dictionary<String, String> json = new Dictionary<String, String>();

            hfJSTranslations.Value = Newtonsoft.Json.JsonConvert.SerializeObject(json);
        }

        protected override void InitializeCulture()
        {
            // Translations are loaded before the base call so that culture setup can use them.
            Lang.Init(true); //this code loads the in-memory translations

            base.InitializeCulture();
        }

        void LoadLanguages()
        {
            divLanguage.Visible = true;
            ddlLanguages.InnerHtml = Lang.ddlLanguages2;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            btnEdit.ServerClick += new EventHandler(this.btnEdit_ServerClick);
            btnCancel.ServerClick += new EventHandler(this.btnCancel_ServerClick);


            LoadLanguages();

            HasRightToLock();

            ProcessRequest();

            AddTranslatedTextForJS();
        }


        protected void HasRightToLock()
        {
            if (this.CurrentUser != null)
            {
                // Lock rights come from the user's lock attribute or an admin role; the client
                // reads this hidden value, and "False" is also written when no user is signed in.
                if (CurrentUser.LockAttr || this.CurrentUser.Roles == "serviceadmin" || this.CurrentUser.Roles == "supersiteadmin")
                {
                    this.hfHasRightToLock.Value = "True";
                }
                else
                {
                    this.hfHasRightToLock.Value = "False";
                }
            }
            else
                this.hfHasRightToLock.Value = "False";
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                SecondOpinion.BilingualSpeechQuestionnaire sr;
                int id = -1;
                sr = null;
                // When hfId does not parse, sr stays null and the handler returns below without
                // changing anything.
                if (int.TryParse(hfId.Value, out id))
                {
                    sr = unitOfWork.DbContext.BilingualSpeechQuestionnaires.Where(x => x.BiSpeechQID == id).FirstOrDefault();
                    LoadExistingDocument(sr.Document.DocumentID);
                    Document = sr.Document;
                    Patient = Document.Patient;
                    Referral = Document.Referral;
                }

                if (sr == null)
                    return;

                // Leaving edit mode before LoadControls and UpdateControls redraws the page in
                // view mode; RaiseFormChangedForDocument then signals the base page that the
                // document changed.
                InEditMode = false;
                LoadControls(sr, unitOfWork);
                UpdateControls();
                RaiseFormChangedForDocument();
            }
            // A patient who opened the form from another window gets the opener's section reloaded
            // and this window closed; the try/catch swallows errors when no opener exists.
            if (isPatientUserOpening)
            {
                string script2 = "try{window.opener.ReloadSection();window.close();}catch(exx){}";

                ScriptManager.RegisterStartupScript(this, this.GetType(),
                                  "ReloadPDocLstsAndClsWindow", script2, true);
            }
        }

        private void btnEdit_ServerClick(object sender, EventArgs e)
        {
            InEditMode = true;

            using (var unitOfWork = new UnitOfWorkScope())
            {
                SecondOpinion.BilingualSpeechQuestionnaire sr = unitOfWork.DbContext.BilingualSpeechQuestionnaires.Where(x => x.Document.DocumentID == DocumentID).SingleOrDefault();
                LoadControls(sr, unitOfWork);
            }
            UpdateControls();
        }

        private void btnCancel_ServerClick(object sender, EventArgs e)
        {
            InEditMode = false;
            // A DocumentID of zero or less means nothing has been saved yet, so cancelling closes
            // the form instead of reloading.
            if (DocumentID <= 0)
            {
                RaiseFormCloseForDocument();
            }
            else
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // Reloading the stored record discards any unsaved edits on the page.
                    SecondOpinion.BilingualSpeechQuestionnaire sr = unitOfWork.DbContext.BilingualSpeechQuestionnaires.Where(x => x.Document.DocumentID == DocumentID).SingleOrDefault();
                    Document = sr.Document;
                    LoadControls(sr, unitOfWork);
                    UpdateControls();
                }
            }

            if (isPatientUserOpening)
            {
                string script2 = "try{window.close();}catch(exx){}";

                ScriptManager.RegisterStartupScript(this, this.GetType(),
                                  "CloseWindow", script2, true);
            }
        }

        private void UpdateControls()
        {
            // A patient answering a filling request is always kept in edit mode, whatever the
            // caller set.
            if (isPatientFillingRequest)
            {
                InEditMode = true;
            }

            this.divSaveAndSubmit.Visible = InEditMode;

            if (InEditMode)
            {
                divTopBarEdit.Visible = false;
                divTopBarCancel.Visible = true;
                divTopBarDraft.Visible = divTopBarLock.Visible = divTopBarPopout.Visible = false;
            }
            else
            {
                // This true is overwritten at the later divTopBarEdit assignment, so in view mode
                // Edit shows only through the author check or the admin/coordinator check below.
                divTopBarEdit.Visible = true;
                divTopBarCancel.Visible = false;

                if (isPatientUserOpening)
                {
                    divTopBarDraft.Visible = divTopBarLock.Visible = divTopBarPopout.Visible = false;
                }
                else
                {
                    divTopBarDraft.Visible = divTopBarLock.Visible = divTopBarPopout.Visible = true;
                }

                divTopBarEdit.Visible = false;

                // Stays -1 when the document or its author cannot be found, so the author check
                // below then fails for every user whose ID is not -1.
                int authorId = -1;
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // The document is re-read by ID in a fresh unit of work so that Author can be
                    // read within that scope.
                    this.Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == this.Document.DocumentID).FirstOrDefault();
                    if (Document != null && Document.Author != null)
                    {
                        authorId = Document.Author.UserID;
                    }
                }

                if (CurrentUser.UserID == authorId)
                {
                    divTopBarEdit.Visible = true;
                }

                // Admins and coordinators may edit only when neither the lock check nor the share
                // check blocked them.
                if (!lockedByLock && !lockedByShare)
                {
                    if (this.CurrentUser.Roles == "serviceadmin" 
                        || this.CurrentUser.Roles == "supersiteadmin" 
                        || this.CurrentUser.CoordinatorAttr)
                    {
                        divTopBarEdit.Visible = true;
                    }
                }
            }

            // Published so the client script knows whether the form is being edited.
            this.hfIsEditing.Value = InEditMode.ToString();
        }

        //if you can edit/save you can lock, except if alredy locked by someone else
        private void isLocked(SecondOpinion.BilingualSpeechQuestionnaire sr, UnitOfWorkScope unitOfWork)
        {
            // A DocumentID of -1 is a new, unsaved document, which leaves lockedByLock at its
            // initial true.
            if (this.DocumentID != -1)
            {
                if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                {
                    this.lockedByLock = false;
                }
                else if (CurrentUser.Roles == "siteuser")
                {
                    // A site user is unblocked when they have modify rights and the record is
                    // unlocked, or when they hold the lock themselves; e.g. user 7 on a record
                    // locked by 7 passes, user 8 does not. Other roles stay blocked.
                    if (((CurrentUser.ModifyAttr && !sr.Locked) || (CurrentUser.UserID == sr.LockedBy && sr.Locked)))
                    {
                        this.lockedByLock = false;
                    }
                }
            }
        }

        // checks if patient is in one of sites that was shared to the user
        private void isShared(SecondOpinion.BilingualSpeechQuestionnaire sr, UnitOfWorkScope unitOfWork)
        {
            if (this.CurrentUser != null)
            {
                if (this.DocumentID != -1)
                {
                    var patient = sr.Document.Patient;
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                    {
                        this.lockedByShare = false;
                    }
                    else
                    {
                        if (patient != null)
                        {
                            // The user's sites are widened with every descendant site of each one;
                            // enumeration is over the original list, so added sites are not walked
                            // again.
                            var sites = CurrentUser.Sites.ToList();
                            foreach (Site s in sites)
                            {
                                sites = sites.Union(GetSiteSitesRecursive(s, unitOfWork)).ToList();
                            }

                            // Non-admins start blocked and are cleared only when the patient's
                            // site is among the user's directly assigned sites; e.g. with site A
                            // holding child B, a patient at B is found in the widened list but not
                            // in CurrentUser.Sites, so the user stays blocked.
                            this.lockedByShare = true;
                            if (sites.Any(ss => ss.SiteID == patient.Site.SiteID))
                            {
                                if (CurrentUser.Sites.Any(cus => cus.SiteID == patient.Site.SiteID))
                                {
                                    this.lockedByShare = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        private IList<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            // Collects all descendants depth-first; for A with child B and grandchild C it returns
            // B and C, and Union drops any repeated entries.
            IList<Site> returnSites = site.Sites.ToList();
            foreach (Site s in site.Sites)
            {
                var current = GetSiteSitesRecursive(s, unitOfWork);
                {
                    if (current.Count() > 0)
                        returnSites = returnSites.Union(current).ToList();
                }
            }

            return returnSites;
        }

        private void LoadControls(SecondOpinion.BilingualSpeechQuestionnaire sr, UnitOfWorkScope unitOfWork)
        {
            // Record ID, lock state and locking user are stored on the page so that later
            // postbacks and client script can find them.
            hfId.Value = sr.BiSpeechQID.ToString();
            hfIsLocked.Value = sr.Locked ? "True" : "False";
            this.lblLockedBy.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString());
            if (sr.Locked)
            {
                var u = unitOfWork.DbContext.Users.Where(x => x.UserID == sr.LockedBy).FirstOrDefault();
                if (u != null)
                {
                    lblLockedBy.InnerText = "by: " + u.UserName;
                }

                // Removing the grey color shows the lock button as active; the grey added for
                // unlocked records marks it inactive, and the draft button follows the same rule
                // below.
                btnLock.Style.Remove("color");
            }
            else
            {
                lblLockedBy.InnerText = "";

                btnLock.Style.Add("color", "rgb(173, 181, 189)");
            }

            // Lock and share checks must run before UpdateControls, which reads the flags they
            // set.
            isLocked(sr, unitOfWork);
            isShared(sr, unitOfWork);

            if (sr.Document.isDraft)
            {
                btnDraft.Style.Remove("color");
            }
            else
            {
                btnDraft.Style.Add("color", "rgb(173, 181, 189)");
            }

            //if isPatientUserOpening means this is an 'existing patient at home' questionnaire, and
            //if sr.Document.isDraft means this is a questionnaire filling request
            if (CurrentUser.Roles == "patientuser")
            {
                // Only the patient user linked to this document's patient sets the patient flags;
                // other patient users keep the staff layout.
                if (sr.Document.Patient.PatientUser != null && sr.Document.Patient.PatientUser.UserID == this.CurrentUserID)
                {
                    isPatientUserOpening = true;
                    if (sr.Document.isDraft)
                    {
                        isPatientFillingRequest = true;
                    }
                }
            }

            hfDocumentID.Value = DocumentID.ToString();
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();

            // Title is the localized page title, the patient's name with visible ID, and the date
            // of birth, joined with " | ".
            this.pageTitle.Text = GetLocalResourceObject("PageResource1.Title") as string +
                                        " | " + Bus.GetPatientFullNameAndVisibleId(sr.Document.Patient, false) + " | " + GetPatientDateOfBirth(sr.Document.Patient);


        }

        private string GetPatientName(Patient patient)
        {
            // Builds "Last, First (ID)", skipping empty parts; with only a last name and ID it
            // gives "Last (ID)", and with only an ID it gives "(ID)".
            string returnText = "";
            if (!string.IsNullOrEmpty(patient.LastName))
            {
                returnText = patient.LastName;

            }

            if (!string.IsNullOrEmpty(patient.FirstName))
            {
                if (string.IsNullOrEmpty(returnText))
                {
                    returnText = patient.FirstName;
                }
                else
                {
                    returnText = returnText + ", " + patient.FirstName;
                }
            }

            if (!string.IsNullOrEmpty(patient.VisibleID))
            {
                if (string.IsNullOrEmpty(returnText))
                {
                    returnText = "(" + patient.VisibleID + ")";
                }
                else
                {
                    returnText = returnText + " (" + patient.VisibleID + ")";
                }
            }

            return returnText;
        }

        private string GetPatientDateOfBirth(Patient patient)
        {
            // The patient's site date format is used, falling back to MM/dd/yyyy when none is set.
            string dateFormat = string.IsNullOrEmpty(patient.Site.DateFormat) ? "MM/dd/yyyy" : patient.Site.DateFormat;
            // A birth date equal to 1 September 1850 is treated as a marker for no known date and
            // shown as "DOB Not Available".
            return patient.DateOfBirth == new DateTime(1850, 9, 1) ? "DOB Not Available" : patient.DateOfBirth.ToString(dateFormat);
        }

        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            // Adds a new unlocked questionnaire for the document and marks the document as a draft
            // stamped with the current time; nothing is saved here, so the caller's unit of work
            // must save it.
            SecondOpinion.BilingualSpeechQuestionnaire sr = unitOfWork.DbContext.Create<SecondOpinion.BilingualSpeechQuestionnaire>();

            sr.Document = doc;
            sr.Locked = false;
            sr.Document.isDraft = true;
            sr.Document.DraftDtTm = DateTime.Now;

            unitOfWork.DbContext.Add(sr);
        }

        public bool delete(int id)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                Document doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    // Comments are copied to a list before removal so the collection is not
                    // changed while being enumerated; comments, questionnaire and document are
                    // then removed and saved together in one SaveChanges.
                    List<Comment> comments = doc.Comments.ToList();
                    foreach (Comment c in comments)
                    {
                        unitOfWork.DbContext.Remove(c);
                    }

                    SecondOpinion.BilingualSpeechQuestionnaire sr = unitOfWork.DbContext.BilingualSpeechQuestionnaires.Where(a => a.Document.DocumentID == doc.DocumentID).SingleOrDefault();

                    unitOfWork.DbContext.Remove(sr);
                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();

                    return true;
                }
                // Returns false without any change when no document has the given ID.
                return false;
            }
        }

        protected override void OpenObject(int objectID)
        {
            string dateFormat = "MM/dd/yyyy";
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // LoadExistingDocument fills the base page's document context before the
                // questionnaire is looked up by DocumentID.
                LoadExistingDocument(objectID);

                SecondOpinion.BilingualSpeechQuestionnaire sr = unitOfWork.DbContext.BilingualSpeechQuestionnaires.Where(x => x.Document.DocumentID == DocumentID).FirstOrDefault();
                LoadControls(sr, unitOfWork);
                dateFormat = string.IsNullOrEmpty(this.Patient.Site.DateFormat) ? "MM/dd/yyyy" : Patient.Site.DateFormat;
            }
            // An opened record always starts in view mode; UpdateControls runs after LoadControls
            // has set the lock and patient flags.
            InEditMode = false;
            UpdateControls();

            txtDOB.Attributes.Add("placeholder", dateFormat);
            // The site's date format becomes the DOB placeholder and is passed to the client, with
            // MM/dd/yyyy as the fallback.
            hfDateFormat.Value = string.IsNullOrEmpty(dateFormat) ? "MM/dd/yyyy" : dateFormat;
        }

        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            string dateFormat = "MM/dd/yyyy";
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // UpdateControls runs in edit mode before the patient is loaded; that branch does
                // not read Document, so no document is needed yet.
                InEditMode = true;

                UpdateControls();

                switch (parentIDType)
                {
                    case IDType.Patient:
                        Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == parentID).FirstOrDefault();
                        break;
                    case IDType.Referral:
                        Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == parentID).FirstOrDefault();
                        // For a referral parent, the patient is taken from the referral so the
                        // site date format can be found.
                        Patient = Referral.Patient;
                        break;
                }
                dateFormat = string.IsNullOrEmpty(Patient.Site.DateFormat) ? "MM/dd/yyyy" : Patient.Site.DateFormat;
            }

            // -1 marks the document as not yet saved, matching the checks in isLocked, isShared
            // and the Cancel handler.
            hfDocumentID.Value = "-1";
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();

            txtDOB.Attributes.Add("placeholder", dateFormat);
            hfDateFormat.Value = string.IsNullOrEmpty(dateFormat) ? "MM/dd/yyyy" : dateFormat;
        }
    }
}
