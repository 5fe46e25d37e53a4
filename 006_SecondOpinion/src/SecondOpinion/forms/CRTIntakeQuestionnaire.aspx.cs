/*
 * Backs a page that shows one questionnaire record linked to a document, switching its toolbar
 * between view and edit modes. Page_Load attaches the button handlers and fills the language and
 * lock-right fields. Each path that shows a record (open, edit, cancel, submit) runs LoadControls
 * before UpdateControls. LoadControls sets isPatientUserOpening, isPatientFillingRequest,
 * lockedByLock and lockedByShare through isLocked and isShared, and UpdateControls reads those
 * fields to decide which buttons appear. Create, draft and delete handle a record's life cycle
 * through a UnitOfWorkScope.
 */
using System;
using System.Linq;
using System.Web.UI;
using SecondOpinion;
using LanraZo;
using myLFLib.Document;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SecondOpinion.forms
{
    public partial class CRTIntakeQuestionnaire : SOFormBasePage
    {

        /// <summary>
        /// Puts two localized labels into a hidden field as a JSON object keyed by resource name,
        /// so client script can read them; a missing resource is cast to null and serialized as
        /// null.
        /// </summary>
        private void AddTranslatedTextForJS()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>()
            {
                { "Close", GetLocalResourceObject("Close") as string},
                { "Popout", GetLocalResourceObject("Popout") as string}
            };
            hfJSTranslations.Value = JsonConvert.SerializeObject(dic);
        }
        /// <summary>
        /// ASP.NET calls this before the page's controls are initialized, so Lang is ready before
        /// base culture setup and before any control reads it.
        /// </summary>
        protected override void InitializeCulture()
        {
            Lang.Init(true);   // pre-load Lang
            base.InitializeCulture();
        }
        /// <summary>
        /// Always shows the language block and injects Lang.ddlLanguages2 as raw inner HTML of the
        /// dropdown.
        /// </summary>
        private void LoadLanguages()
        {
            divLanguage.Visible = true;
            ddlLanguages.InnerHtml = Lang.ddlLanguages2;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Event subscriptions are not kept between requests, so they are attached on every
            // load; ASP.NET raises postback click events after Load, so the handlers still run for
            // the current postback.
            btnEdit.ServerClick += btnEdit_ServerClick;
            btnCancel.ServerClick += btnCancel_ServerClick;


            LoadLanguages();
            HasRightToLock();
            ProcessRequest();
            AddTranslatedTextForJS();
        }
        /// <summary>
        /// Per-request flags set by LoadControls; a new page instance is created for each request,
        /// so they start at these defaults every time.
        /// </summary>
        bool isPatientUserOpening = false;
        bool isPatientFillingRequest = false;
        /// <summary>
        /// Starts true and is only ever cleared by isLocked, so any role or case isLocked does not
        /// handle keeps the questionnaire treated as locked.
        /// </summary>
        bool lockedByLock = true;
        /// <summary>
        /// Starts false and is set true only in isShared, when the user is not an admin and the
        /// patient exists.
        /// </summary>
        bool lockedByShare = false;
        /// <summary>
        /// Publishes lock permission to the client as the string "True" or "False"; a null user
        /// gets "False". Role checks compare the whole Roles string exactly.
        /// </summary>
        protected void HasRightToLock()
        {
            if (CurrentUser != null)
            {
                if (CurrentUser.LockAttr || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                {
                    hfHasRightToLock.Value = "True";
                }
                else
                {
                    hfHasRightToLock.Value = "False";
                }
            }
            else
            {
                hfHasRightToLock.Value = "False";
            }

        }
        /// <summary>
        /// Leaves edit mode; an unsaved document (ID zero or below) closes the form, otherwise the
        /// stored record is reloaded so on-screen edits are discarded.
        /// </summary>
        private void btnCancel_ServerClick(object sender, EventArgs e)
        {
            InEditMode = false;

            if (DocumentID <= 0)
            {
                RaiseFormCloseForDocument();
            }
            else using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // SingleOrDefault throws if more than one questionnaire points at the same
                    // document.
                    var sr = (from x in unitOfWork.DbContext.CRTIntakeQuestionnaires where x.Document.DocumentID == DocumentID select x).SingleOrDefault();
                    Document = sr.Document;
                    LoadControls(sr, unitOfWork);
                    UpdateControls();
                }
            // isPatientUserOpening is set only inside LoadControls, so on the unsaved-document
            // branch it stays false and no close script is registered.
            if (isPatientUserOpening)
            {
                string scriptText = "try{window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, GetType(), "CloseWindow", scriptText, true);
            }
        }
        private void btnEdit_ServerClick(object sender, EventArgs e)
        {
            // Set before loading so the record is shown editable; UpdateControls runs after the
            // unit of work is disposed and, with InEditMode true, opens no new one.
            InEditMode = true;

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                var sr = (from x in unitOfWork.DbContext.CRTIntakeQuestionnaires where x.Document.DocumentID == this.DocumentID select x).SingleOrDefault();
                LoadControls(sr, unitOfWork);
            }
            UpdateControls();
        }
        /// <summary>
        /// Can only clear lockedByLock. Worked cases for a siteuser: ModifyAttr true and not locked
        /// gives false; locked with LockedBy equal to the user's ID gives false; locked by another
        /// user leaves it true. Other roles besides the two admin roles keep it true.
        /// </summary>
        private void isLocked(SecondOpinion.CRTIntakeQuestionnaire sr, UnitOfWorkScope unitOfWork)
        {
            if (this.DocumentID == -1)
                return;

            if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                // service admins and super site admins can always fill the questionnaire
                lockedByLock = false;
            else if (CurrentUser.Roles == "siteuser")
            {
                if ((CurrentUser.ModifyAttr && !sr.Locked) || (CurrentUser.UserID == sr.LockedBy && sr.Locked))
                    //not locked and they have modify rights,
                    //or it is locked but they locked it
                    //can fill out
                    lockedByLock = false;
            }
        }
        /// <summary>
        /// Decides whether the patient falls outside the user's sites; admins are never restricted.
        /// </summary>
        private void isShared(SecondOpinion.CRTIntakeQuestionnaire sr, UnitOfWorkScope unitOfWork)
        {
            if (CurrentUser == null)
                return;

            if (this.DocumentID == -1)
                return;

            var patient = sr.Document.Patient;

            if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                lockedByShare = false;
            else
               if (patient != null)
            {
                // foreach keeps enumerating the original list even though ownerSites is
                // reassigned, so only the user's direct sites are expanded and the recursion
                // supplies deeper levels; Union drops duplicates.
                var ownerSites = CurrentUser.Sites.ToList();
                foreach (var s in ownerSites)
                {
                    ownerSites = ownerSites.Union(GetSiteSitesRecursive(s, unitOfWork)).ToList();
                }

                // Example: user sites {A}, A has child B. Patient at B is in ownerSites but not in
                // CurrentUser.Sites, so this stays true; patient at A clears it.
                lockedByShare = true;
                if (ownerSites.Any(ss => ss.SiteID == patient.Site.SiteID))
                {
                    if (CurrentUser.Sites.Any(cus => cus.SiteID == patient.Site.SiteID))
                    {
                        lockedByShare = false;
                    }
                }
            }
        }
        /// <summary>
        /// Depth-first walk returning every descendant of site, not site itself; a leaf returns an
        /// empty list and adds nothing.
        /// </summary>
        private IList<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            var sites = site.Sites.ToList();
            IEnumerable<Site> lstSubSites;
            foreach (var Site in site.Sites)
            {
                lstSubSites = GetSiteSitesRecursive(Site, unitOfWork);
                if (lstSubSites.Count() > 0) sites = sites.Union(lstSubSites).ToList();
            }
            return sites;
        }
        /// <summary>
        /// Fills hidden fields, lock label and button colors from the record, then derives the
        /// lock, share and patient-user flags that UpdateControls needs.
        /// </summary>
        private void LoadControls(SecondOpinion.CRTIntakeQuestionnaire sr, UnitOfWorkScope unitOfWork)
        {
            hfId.Value = sr.CRTIntakeQID.ToString();
            hfIsLocked.Value = sr.Locked ? "True" : "False";
            // LockedBy is written even when the record is unlocked, so client script always gets a
            // value.
            lblLockedBy.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString());
            if (sr.Locked)
            {
                User lockedByUser = unitOfWork.DbContext.Users.Where(x => x.UserID == sr.LockedBy).FirstOrDefault();
                if (lockedByUser != null)
                {
                    lblLockedBy.InnerText = "by: " + lockedByUser.UserName;
                }
                btnLock.Style.Remove("color");
            }
            else
            {
                lblLockedBy.InnerText = "";
                // An unlocked record shows the lock button in grey; a locked one removes the
                // inline color.
                btnLock.Style.Add("color", "rgb(173, 181, 189)");

            }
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


            // Marks the page as opened by the patient only if the logged-in patient user is the
            // one linked to this patient; a draft additionally makes UpdateControls force edit
            // mode.
            if (CurrentUser.Roles == "patientuser")
            {
                if (sr.Document.Patient.PatientUser != null)
                {
                    if (sr.Document.Patient.PatientUser.UserID == CurrentUserID)
                    {
                        isPatientUserOpening = true;
                        if (sr.Document.isDraft)
                        {
                            isPatientFillingRequest = true;
                        }
                    }
                }
            }
            hfDocumentID.Value = DocumentID.ToString();
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();

            // Title is the localized page title, the patient's name with visible ID, and the
            // formatted birth date, joined by " | ".
            pageTitle.InnerText = ((GetLocalResourceObject("PageResource1.Title") as string) + " | " + Bus.GetPatientFullNameAndVisibleId(sr.Document.Patient, false) + " | " + GetPatientDateOfBirth(sr.Document.Patient));
            LoadPatientInfo(sr.Document.Patient);
        }

        /// <summary>
        /// Example: birth 20 May 2000, today 19 May 2024 gives 24, then the birthday check lowers
        /// it to 23. MinValue or a year of 1850 or earlier gives "Not Available", which covers the
        /// 1 Sep 1850 value GetPatientDateOfBirth treats as unknown.
        /// </summary>
        private string GetPatientAge(Patient patient)
        {
            string patientAge = "Not Available";

            if (patient.DateOfBirth != DateTime.MinValue && patient.DateOfBirth.Year > 1850)
            {
                DateTime today = DateTime.Now;
                int age = today.Year - patient.DateOfBirth.Year;

                // Birthday not yet reached this year
                if (today.Month < patient.DateOfBirth.Month ||
                    (today.Month == patient.DateOfBirth.Month
                        && today.Day < patient.DateOfBirth.Day))
                {
                    age--;
                }

                patientAge = String.Format("{0}", age);
            }

            return patientAge;
        }
        private string GetPatientDateOfBirth(Patient patient)
        {
            string dateFormat;

            // Site format wins; an empty or null one falls back to US month/day/year. Only that
            // exact 1850 date is reported as unavailable, other dates such as MinValue are
            // formatted.
            dateFormat = string.IsNullOrEmpty(patient.Site.DateFormat) ? "MM/dd/yyyy" : patient.Site.DateFormat;
            return patient.DateOfBirth == new DateTime(1850, 9, 1) ? "Not Available" : patient.DateOfBirth.ToString(dateFormat);
        }

        /// <summary>
        /// Example: last "Smith", first "Ann", visible ID "12" gives "Smith, Ann (12)"; only the ID
        /// gives "(12)"; all empty gives "".
        /// </summary>
        private string GetPatientName(Patient patient)
        {
            string patientName = "";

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

        /// <summary>
        /// The query filters on the DocumentID property after LoadExistingDocument has run for
        /// objectID; edit mode is turned off and controls refreshed after the unit of work is
        /// disposed.
        /// </summary>
        protected override void OpenObject(int objectID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // Get the document
                LoadExistingDocument(objectID);

                // Get the questionnaire from the database
                var sr = (from x in unitOfWork.DbContext.CRTIntakeQuestionnaires where (x.Document.DocumentID == DocumentID) select x).FirstOrDefault();

                // Display the data
                LoadControls(sr, unitOfWork);
            }

            InEditMode = false;
            UpdateControls();
        }

        private void UpdateControls()
        {
            // A patient filling a draft is forced into edit mode regardless of what the caller
            // set.
            if (isPatientFillingRequest)
            {
                InEditMode = true;
            }
            // In edit mode only Cancel and save/submit remain; draft, lock and popout are hidden.
            divSaveAndSubmit.Visible = InEditMode;
            if (InEditMode)
            {
                divTopBarEdit.Visible = false;
                divTopBarCancel.Visible = true;
                divTopBarDraft.Visible = divTopBarLock.Visible = divTopBarPopout.Visible = false;
            }
            else
            {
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


                // Edit is hidden again here, replacing the value set above, so it reappears only
                // through the author check or the lock-and-share check below.
                divTopBarEdit.Visible = false;

                // Check if the current user is the document's author
                int authorID = -1;
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // Re-reads the document in a fresh unit of work by the current Document's ID
                    // to get its author, so Document must already be set in view mode.
                    this.Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == this.Document.DocumentID).FirstOrDefault();
                    if (Document != null && Document.Author != null)
                    {
                        authorID = Document.Author.UserID;
                    }
                }

                if (CurrentUser.UserID == authorID)
                {
                    divTopBarEdit.Visible = true;
                }

                // Check if the questionnaire is neither locked nor unshared
                if (lockedByLock == false && lockedByShare == false)
                {
                    // If you are admin you can fill, if you are onsite coord you can fill
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin" || CurrentUser.CoordinatorAttr == true)
                    {
                        divTopBarEdit.Visible = true;
                    }
                }
            }
            // Stored as "True" or "False" via bool.ToString for client script.
            hfIsEditing.Value = InEditMode.ToString();
        }

        /// <summary>
        /// Opens a new questionnaire in edit mode; the patient comes directly or through the
        /// referral, and other parent types leave Patient unchanged, which LoadPatientInfo skips
        /// when null.
        /// </summary>
        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                InEditMode = true;
                UpdateControls();

                switch (parentIDType)
                {
                    case IDType.Patient:
                        Patient = (from p in unitOfWork.DbContext.Patients where p.PatientID == parentID select p).FirstOrDefault();
                        break;

                    case IDType.Referral:
                        Referral = (from r in unitOfWork.DbContext.Referrals where r.ReferralID == parentID select r).FirstOrDefault();
                        Patient = Referral.Patient;
                        break;
                }

                // The "-1" hidden value tells client code the document is not saved yet.
                hfDocumentID.Value = "-1";
                hfPatientID.Value = this.PatientID.ToString();
                hfReferralID.Value = ReferralID.ToString();

                LoadPatientInfo(Patient);
            }
        }

        private void LoadPatientInfo(Patient patient)
        {
            // Load patient information
            if (patient != null)
            {
                lblPatientName.InnerText = GetPatientName(patient);
                lblPatientDOB.InnerText = "DOB: " + GetPatientDateOfBirth(patient);
                lblPatienAge.InnerText = "Age: " + GetPatientAge(patient);
            }
        }

        /// <summary>
        /// Its body is empty, so CreateDraft adds a record carrying only the fields it sets itself.
        /// </summary>
        private void SaveControls(SecondOpinion.CRTIntakeQuestionnaire swq)
        {
        }

        /// <summary>
        /// Builds a draft questionnaire for doc, stamping local time, and adds it to the context
        /// without saving; the caller's unit of work must call SaveChanges.
        /// </summary>
        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            var swq = unitOfWork.DbContext.Create<SecondOpinion.CRTIntakeQuestionnaire>();

            swq.Document = doc;
            swq.Locked = false;
            swq.Document.isDraft = true;
            swq.Document.DraftDtTm = DateTime.Now;
            SaveControls(swq);
            unitOfWork.DbContext.Add<SecondOpinion.CRTIntakeQuestionnaire>(swq);
        }

        /// <summary>
        /// Reads the record ID from hfId, written by LoadControls, reloads it and returns to view
        /// mode; a non-numeric hfId skips reloading but RaiseFormChangedForDocument still runs.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                SecondOpinion.CRTIntakeQuestionnaire swq = null;
                int id = -1;

                if (int.TryParse(hfId.Value, out id))
                {
                    swq = (from x in unitOfWork.DbContext.CRTIntakeQuestionnaires where x.CRTIntakeQID == id select x).FirstOrDefault();

                    LoadExistingDocument(swq.Document.DocumentID);
                    Document = swq.Document;
                    Patient = Document.Patient;
                    Referral = this.Document.Referral;
                }

                if (swq != null)
                {
                    InEditMode = false;
                    LoadControls(swq, unitOfWork);
                    UpdateControls();
                }
                RaiseFormChangedForDocument();
            }
            if (isPatientUserOpening)
            {
                // For a patient user, asks the opening window to reload its section and closes
                // this one; errors, such as no opener, are swallowed.
                string scriptText = "try{window.opener.ReloadSection();window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, GetType(), "ReloadPDocLstsAndClsWindow", scriptText, true);
            }
        }

        /// <summary>
        /// Removes the document's comments, its questionnaire and the document in one unit of work
        /// and saves once; returns false when no document has that ID.
        /// </summary>
        public bool delete(int id)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // We have to remove the comments too
                var doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    // Copied to a list first so removing comments does not change the collection
                    // being enumerated.
                    var comments = doc.Comments.ToList();
                    foreach (var comment in comments)
                    {
                        unitOfWork.DbContext.Remove(comment);
                    }

                    SecondOpinion.CRTIntakeQuestionnaire swq = (from x in unitOfWork.DbContext.CRTIntakeQuestionnaires where x.Document.DocumentID == doc.DocumentID select x).SingleOrDefault();
                    unitOfWork.DbContext.Remove<SecondOpinion.CRTIntakeQuestionnaire>(swq);
                    unitOfWork.DbContext.Remove<Document>(doc);
                    unitOfWork.SaveChanges();
                    return true;
                }
            }

            return false;
        }

    }
}
