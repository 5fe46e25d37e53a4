/*
 * Code-behind for a sleep witness questionnaire form that belongs to a document. OpenObject, the
 * edit, cancel and submit handlers load the record in a UnitOfWorkScope and pass it to
 * LoadControls, which fills the hidden fields and labels. LoadControls also sets the per-request
 * flags for patient ownership, lock and site sharing. UpdateControls then reads those flags to
 * choose which top-bar panels to show. This means LoadControls must run before UpdateControls on
 * each request for the flags to mean anything. Hidden fields carry the ids, the edit state, the
 * lock rights and JSON translations to client script. delete removes a document and its dependent
 * rows in a single save.
 */
using LanraZo.Web.FormInput;
using SecondOpinion.Bus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.forms
{
    public partial class SleepWitnessQuestionnaire : SOFormBasePage
    {
        /// <summary>
        /// Set only in LoadControls, when the current patient user is linked to the document's
        /// patient; a new page instance on each request starts it at false again.
        /// </summary>
        private bool isPatientUserOpening = false;
        /// <summary>
        /// Set only with isPatientUserOpening when the document is still a draft; UpdateControls
        /// then forces edit mode.
        /// </summary>
        private bool isPatientFillingRequest = false;

        /// <summary>
        /// Starts as blocked; only isLocked can clear it, so any role that isLocked does not handle
        /// stays blocked.
        /// </summary>
        private bool lockedByLock = true;
        /// <summary>
        /// Starts as not blocked; isShared sets it to true for non-admin users whose own sites do
        /// not include the patient's site.
        /// </summary>
        private bool lockedByShare = false;

        /// <summary>
        /// Lang.Init runs before the base culture step, which ASP.NET runs before the page's
        /// controls are created.
        /// </summary>
        protected override void InitializeCulture()
        {
            Lang.Init(true);
            base.InitializeCulture();
        }

        private void LoadLanguages()
        {
            divLanguage.Visible = true;
            ddlLanguages.InnerHtml = Lang.ddlLanguages2;
        }

        /// <summary>
        /// Handlers are attached on every request, postbacks included, because ASP.NET raises the
        /// button click events after Page_Load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            btnEdit.ServerClick += btnEdit_ServerClick;
            btnCancel.ServerClick += btnCancel_ServerClick;

            LoadLanguages();
            HasRightToLock();

            ProcessRequest();
            AddTranslatedTextForJS();
        }

        private void AddTranslatedTextForJS()
        {
            // Each key maps to a local resource string; "as string" gives null for a missing or
            // non-string resource, which serializes as JSON null.
            Dictionary<string, string> names = new Dictionary<string, string>
            {
                {"BA", GetLocalResourceObject("BA") as string },
                {"BB", GetLocalResourceObject("BB") as string },
                {"BC", GetLocalResourceObject("BC") as string },
                {"BD", GetLocalResourceObject("BD") as string },
                {"BE", GetLocalResourceObject("BE") as string },
            };
            ClientScript.RegisterHiddenField("hfJSTranslations", Newtonsoft.Json.JsonConvert.SerializeObject(names));
        }

        // Checks if user has rights to lock in advance
        protected void HasRightToLock()
        {
            // An anonymous request, or any role other than the two admin roles without LockAttr,
            // gets "False".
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

        private void btnCancel_ServerClick(object sender, EventArgs e)
        {
            // A DocumentID of zero or below is treated as an entry that was never saved.
            InEditMode = false;

            // If new entry, close form modal
            if (DocumentID <= 0)
            {
                RaiseFormCloseForDocument();
            }
            else
            {
                // otherwise reload everything from the database
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // Document is reset from the fresh record so that UpdateControls, which looks
                    // up this.Document.DocumentID, works on the saved state; SingleOrDefault
                    // throws if more than one row matches.
                    SleepWitnessQ swq = unitOfWork.DbContext.SleepWitnessQs.SingleOrDefault(x => x.Document.DocumentID == this.DocumentID);
                    this.Document = swq.Document;
                    LoadControls(swq, unitOfWork);
                    UpdateControls();
                }
            }

            // isPatientUserOpening is set only by LoadControls, so for an unsaved entry this
            // script is never registered.
            if (isPatientUserOpening)
            {
                string script = "try{window.close();}catch(exx){}";
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "CloseWindow", script, true);
            }
        }

        private void btnEdit_ServerClick(object sender, EventArgs e)
        {
            // InEditMode is set before UpdateControls so it takes the edit branch; LoadControls
            // still runs first so that the patient flags are set.
            this.InEditMode = true;
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                SleepWitnessQ swq = unitOfWork.DbContext.SleepWitnessQs.SingleOrDefault(x => x.Document.DocumentID == this.DocumentID);
                LoadControls(swq, unitOfWork);
            }
            UpdateControls();
        }

        /// <summary>
        /// A DocumentID of -1 marks a new entry, which keeps the default blocked state.
        /// </summary>
        private void isLocked(SleepWitnessQ swq, UnitOfWorkScope unitOfWork)
        {
            if (DocumentID != -1)
            {
                if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                {
                    lockedByLock = false;
                }
                else if (CurrentUser.Roles == "siteuser")
                {
                    // && binds tighter than ||, so a site user is unblocked when they may modify
                    // an unlocked entry, or when they are the user who locked a locked one.
                    if (CurrentUser.ModifyAttr && !swq.Locked ||
                        CurrentUser.UserID == swq.LockedBy && swq.Locked)
                    {
                        lockedByLock = false;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether the patient's site blocks editing; with no user or a new entry,
        /// lockedByShare keeps its false default.
        /// </summary>
        private void isShared(SleepWitnessQ swq, UnitOfWorkScope unitOfWork)
        {
            if (CurrentUser != null)
            {
                if (DocumentID != -1)
                {
                    var patient = swq.Document.Patient;
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                    {
                        lockedByShare = false;
                    }
                    else if (patient != null)
                    {
                        // s is the list that we compare to, which is the site the patient belongs to
                        // cus means current user sites, or the list that or current user belongs to
                        IList<Site> s = CurrentUser.Sites.ToList();
                        // foreach keeps enumerating the original list even though s is reassigned,
                        // so only the user's direct sites are expanded, each with all of its
                        // descendants.
                        foreach (var site in s)
                        {
                            s = s.Union(GetSiteSitesRecursive(site, unitOfWork)).ToList();
                        }

                        // CurrentUser.Sites is part of s, so only the inner test decides. Example:
                        // for a user in site 1 with child site 2 and a patient in site 2, s holds
                        // {1, 2}, but the user's own sites do not include 2, so the flag stays
                        // true.
                        lockedByShare = true;
                        if (s.Any(ss => ss.SiteID == patient.Site.SiteID))
                        {
                            if (CurrentUser.Sites.Any(cus => cus.SiteID == patient.Site.SiteID))
                            {
                                lockedByShare = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns all sites below the given one, depth first, with the direct children first.
        /// Union removes duplicates, and a site with no children gives an empty list.
        /// </summary>
        private IList<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            IList<Site> toReturn = site.Sites.ToList();
            foreach (var internalSite in site.Sites)
            {
                IEnumerable<Site> toAdd = GetSiteSitesRecursive(internalSite, unitOfWork);
                if (toAdd.Count() > 0)
                    toReturn = toReturn.Union(toAdd).ToList();
            }

            return toReturn;
        }

        private void LoadControls(SleepWitnessQ swq, UnitOfWorkScope unitOfWork)
        {
            hfId.Value = swq.SleepWitnessQID.ToString();

            // Labelling if it's locked or not
            hfIsLocked.Value = swq.Locked ? "True" : "False";
            // The locking user's id is exposed to client script even when the entry is unlocked.
            lblLockedBy.Attributes.Add("data-LockedByUserID", swq.LockedBy.ToString());
            if (swq.Locked)
            {
                // If the locking user no longer exists, the label keeps its markup text.
                User user = unitOfWork.DbContext.Users.Where(x => x.UserID == swq.LockedBy).FirstOrDefault();
                if (user != null)
                {
                    lblLockedBy.InnerText = "by: " + user.UserName;
                }

                btnLock.Style.Remove("color");
            }
            else
            {
                lblLockedBy.InnerText = "";
                btnLock.Style.Add("color", "rgb(173, 181, 189)");
            }

            // These calls must follow the lock labels and precede any UpdateControls call, which
            // reads lockedByLock and lockedByShare.
            isLocked(swq, unitOfWork);
            isShared(swq, unitOfWork);

            // Labelling if it's Draft or not
            if (swq.Document.isDraft)
            {
                btnDraft.Style.Remove("color");
            }
            else
            {
                btnDraft.Style.Add("color", "rgb(173, 181, 189)");
            }

            // CurrentUser is dereferenced here without a null check, unlike in HasRightToLock.
            if (CurrentUser.Roles == "patientuser")
            {
                if (swq.Document.Patient.PatientUser != null)
                {
                    if (swq.Document.Patient.PatientUser.UserID == CurrentUserID)
                    {
                        isPatientUserOpening = true;
                        if (swq.Document.isDraft)
                        {
                            isPatientFillingRequest = true;
                        }
                    }
                }
            }

            // Set Param values
            hfDocumentID.Value = DocumentID.ToString();
            hfPatientID.Value = this.PatientID.ToString();
            hfReferralID.Value = this.ReferralID.ToString();

            // The title has three parts: the localized title, the name with visible id, and the
            // date of birth, joined by " | ".
            pageTitle.InnerText = (GetLocalResourceObject("PageResource1.Title") as string) + " | " +
                Bus.GetPatientFullNameAndVisibleId(swq.Document.Patient, false) + " | " +
                GetPatientDateOfBirth(swq.Document.Patient);

            lblPatientName.InnerText = GetPatientName(swq.Document.Patient);
        }

        private string GetPatientDateOfBirth(Patient patient)
        {
            string dateFormat = string.IsNullOrEmpty(patient.Site.DateFormat) ? "MM/dd/yyyy" : patient.Site.DateFormat;
            // The date 1 Sep 1850 is shown as "DOB Not Available". Otherwise, with an empty site
            // format, a birth date of 7 Mar 1980 gives "03/07/1980".
            return patient.DateOfBirth == new DateTime(1850, 9, 1) ? "DOB Not Available" : patient.DateOfBirth.ToString(dateFormat);
        }

        /// <summary>
        /// Builds "Last, First (VisibleID)" and skips the empty parts. For example, LastName "A",
        /// FirstName "B" and VisibleID "7" give "A, B (7)", only VisibleID gives "(7)", and all
        /// empty give "".
        /// </summary>
        private string GetPatientName(Patient patient)
        {
            string toReturn = "";
            if (!string.IsNullOrEmpty(patient.LastName))
            {
                toReturn = patient.LastName;
            }

            if (!string.IsNullOrEmpty(patient.FirstName))
            {
                if (string.IsNullOrEmpty(toReturn))
                {
                    toReturn = patient.FirstName;
                }
                else
                {
                    toReturn = toReturn + ", " + patient.FirstName;
                }
            }

            if (!string.IsNullOrEmpty(patient.VisibleID))
            {
                if (string.IsNullOrEmpty(toReturn))
                {
                    toReturn = "(" + patient.VisibleID + ")";
                }
                else
                {
                    toReturn = toReturn + " (" + patient.VisibleID + ")";
                }
            }

            return toReturn;
        }

        protected override void OpenObject(int objectID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                LoadExistingDocument(objectID);
                // The query filters on this.DocumentID rather than objectID, so it depends on the
                // state that LoadExistingDocument leaves.
                SleepWitnessQ swq = unitOfWork.DbContext.SleepWitnessQs.Where(x => x.Document.DocumentID == this.DocumentID).FirstOrDefault();
                LoadControls(swq, unitOfWork);
            }
            // View mode is set after LoadControls and before UpdateControls, which opens its own
            // unit of work.
            InEditMode = false;
            UpdateControls();
        }

        private void UpdateControls()
        {
            // A patient filling in their own draft is always put in edit mode, whatever the caller
            // set.
            if(isPatientFillingRequest)
            {
                InEditMode = true;
            }
            divSaveAndSubmit.Visible = InEditMode;

            if (InEditMode)
            {
                divTopBarEdit.Visible = false;
                divTopBarCancel.Visible = true;
                divTopBarDraft.Visible = divTopBarLock.Visible = false;
            }
            else
            {
                divTopBarEdit.Visible = true;
                divTopBarCancel.Visible = false;
                if (isPatientUserOpening)
                {
                    divTopBarDraft.Visible = divTopBarLock.Visible = false;
                }
                else
                {
                    divTopBarDraft.Visible = divTopBarLock.Visible = true;
                }

                divTopBarEdit.Visible = false;
                // The document is read again in a fresh scope to get its author. A missing
                // document or author leaves -1, which the author check does not treat as a match.
                int documentAuthorID = -1;
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    this.Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == this.Document.DocumentID).FirstOrDefault();
                    if (this.Document != null)
                    {
                        if (this.Document.Author != null)
                        {
                            documentAuthorID = this.Document.Author.UserID;
                        }
                    }
                }

                // The author can always edit. Anyone else needs both lock flags clear and must be
                // an admin or a coordinator.
                if (CurrentUser.UserID == documentAuthorID)
                {
                    divTopBarEdit.Visible = true;
                }

                if (!lockedByLock && !lockedByShare)
                {
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin" || CurrentUser.CoordinatorAttr)
                    {
                        divTopBarEdit.Visible = true;
                    }
                }
            }
            // bool.ToString gives "True" or "False", the same form as the other hidden flags.
            hfIsEditing.Value = InEditMode.ToString();
        }

        /// <summary>
        /// UpdateControls runs in edit mode, where it does not read this.Document, so it can run
        /// before any parent is loaded.
        /// </summary>
        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                InEditMode = true;
                UpdateControls();

                // The referral path takes the patient from the referral. Any other parent type
                // leaves both Patient and Referral unset.
                switch (parentIDType)
                {
                    case IDType.Patient:
                        this.Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == parentID).FirstOrDefault();
                        break;
                    case IDType.Referral:
                        this.Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == parentID).FirstOrDefault();
                        this.Patient = this.Referral.Patient;
                        break;
                }
            }

            // DocumentID is already set as -1
            hfDocumentID.Value = "-1";
            // PatientID and ReferralID are read after the parent objects have been assigned above.
            hfPatientID.Value = this.PatientID.ToString();
            hfReferralID.Value = this.ReferralID.ToString();
        }

        private void SaveControls(SleepWitnessQ swq)
        {
        }

        /// <summary>
        /// Adds a new unlocked questionnaire to the caller's context and marks its document as a
        /// draft stamped with local time. Nothing is saved here, so the caller's unit of work has
        /// to save it.
        /// </summary>
        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            SleepWitnessQ swq = unitOfWork.DbContext.Create<SleepWitnessQ>();
            swq.Document = doc;
            swq.Locked = false;
            swq.Document.isDraft = true;
            swq.Document.DraftDtTm = DateTime.Now;

            SaveControls(swq);

            unitOfWork.DbContext.Add(swq);
        }

        /// <summary>
        /// The record id comes from hfId, which LoadControls filled. If it does not parse, nothing
        /// is reloaded and only the form-changed event is raised.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                SleepWitnessQ swq = null;
                int id = -1;
                if (int.TryParse(hfId.Value, out id))
                {
                    swq = unitOfWork.DbContext.SleepWitnessQs.Where(x => x.SleepWitnessQID == id).FirstOrDefault();
                    // Document, Patient and Referral are taken from the stored record so that
                    // LoadControls and UpdateControls see its saved parents.
                    LoadExistingDocument(swq.Document.DocumentID);
                    this.Document = swq.Document;
                    this.Patient = this.Document.Patient;
                    this.Referral = this.Document.Referral;
                }

                this.InEditMode = false;
                if (swq != null)
                {
                    LoadControls(swq, unitOfWork);
                    UpdateControls();
                }

                // Reload form list as if a new entry had been added
                RaiseFormChangedForDocument();
            }

            // The opener's ReloadSection is called before closing; errors in either call are
            // swallowed in the browser.
            if (isPatientUserOpening)
            {
                string script = "try{window.opener.ReloadSection();window.close();}catch(exx){}";
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "ReloadPDocLstsAndClsWindow", script, true);
            }
        }

        /// <summary>
        /// Returns false when no document has the id. Otherwise it removes the comments, the
        /// behavior rows, the questionnaire and the document, then saves them all in one
        /// SaveChanges call.
        /// </summary>
        public bool delete(int id)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Document doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    List<Comment> comment = doc.Comments.ToList();
                    foreach (var c in comment)
                    {
                        unitOfWork.DbContext.Remove(c);
                    }

                    List<SleepWitnessQBehaviorChar> swqBehavChar = unitOfWork.DbContext.SleepWitnessQBehaviorChars.Where(x => x.document.DocumentID == doc.DocumentID).ToList();
                    foreach (var sc in swqBehavChar)
                    {
                        unitOfWork.DbContext.Remove(sc);
                    }

                    // SingleOrDefault throws if more than one questionnaire points at the
                    // document.
                    unitOfWork.DbContext.Remove(unitOfWork.DbContext.SleepWitnessQs.SingleOrDefault(a => a.Document.DocumentID == doc.DocumentID));
                    unitOfWork.DbContext.Remove(doc);

                    unitOfWork.SaveChanges();

                    return true;
                }
            }
            return false;
        }
    }

}
