/*
 * Shows and manages one sleep record document for a patient: it loads the record, works out
 * whether the current user may edit it, switches the toolbar between edit and read-only views, and
 * can delete the record together with its slot entries. Page_Load wires the Edit and Cancel
 * buttons, writes the lock right to a hidden field, then hands off to the base page's
 * ProcessRequest. LoadControls fills the hidden fields and computes the lock, share and patient
 * flags, and UpdateControls then reads those flags. Because of that, LoadControls has to run
 * before UpdateControls within a request. The flags start from their initializers on every
 * request, since ASP.NET builds a new page instance each time.
 */
namespace SecondOpinion.forms
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web.UI;

    public partial class SleepRecord : SOFormBasePage
    {
        /// <summary>
        /// Set only by LoadControls, when a patientuser opens the record of their own linked
        /// patient; it hides the draft and lock bars and makes Cancel and Submit close the browser
        /// window.
        /// </summary>
        private bool isPatientUserOpening = false;
        /// <summary>
        /// True when such a patient opens a draft; UpdateControls then forces edit mode.
        /// </summary>
        private bool isPatientFillingRequest = false;
        /// <summary>
        /// Starts as denied, and only isLocked clears it, so it stays true for other roles and for
        /// unsaved documents (DocumentID -1).
        /// </summary>
        private bool lockedByLock = true;
        /// <summary>
        /// Starts as allowed; isShared sets it to true only when the record has a patient and the
        /// user is not an admin.
        /// </summary>
        private bool lockedByShare = false;

        protected override void InitializeCulture()
        {
            Lang.Init(true);
            base.InitializeCulture();
        }

        /// <summary>
        /// Makes the language block visible and puts the markup from Lang.ddlLanguages2 into the
        /// dropdown as raw inner HTML.
        /// </summary>
        private void LoadLanguages()
        {
            divLanguage.Visible = true;
            this.ddlLanguages.InnerHtml = Lang.ddlLanguages2;
        }

        /// <summary>
        /// Dynamically attached handlers are not kept across postbacks, so they are attached on
        /// every load, before ASP.NET raises the postback click events.
        /// </summary>
        protected void Page_Load(Object sender, EventArgs e)
        {
            this.btnEdit.ServerClick += this.btnEdit_ServerClick;
            this.btnCancel.ServerClick += this.btnCancel_ServerClick;
            LoadLanguages();
            HasRightToLock();
            this.ProcessRequest();
        }

        /// <summary>
        /// Writes "True" when the user has LockAttr or is serviceadmin or supersiteadmin; any other
        /// user, or no user at all, gets "False".
        /// </summary>
        protected void HasRightToLock()
        {
            if (this.CurrentUser != null)
            {
                if (this.CurrentUser.LockAttr == true || this.CurrentUser.Roles == "serviceadmin" || this.CurrentUser.Roles == "supersiteadmin")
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
        /// Leaves edit mode. An unsaved document (DocumentID &lt;= 0) closes the form; otherwise
        /// the record is read again from the database, which drops any unsaved input, and the
        /// toolbar is recomputed.
        /// </summary>
        private void btnCancel_ServerClick(Object sender, EventArgs e)
        {
            this.InEditMode = false;

            if (this.DocumentID <= 0)
            {
                this.RaiseFormCloseForDocument();
            }
            else
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    SecondOpinion.SleepRecord sr = unitOfWork.DbContext.SleepRecords.SingleOrDefault(x => x.Document.DocumentID == this.DocumentID);
                    this.Document = sr.Document;
                    this.LoadControls(sr, unitOfWork);
                    this.UpdateControls();
                }
            }

            // Checked after LoadControls so it reflects the reloaded record; on the
            // unsaved-document path it is still false.
            if (this.isPatientUserOpening == true)
            {
                string script = "try{window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "CloseWindow", script, true);
            }
        }

        /// <summary>
        /// Reloads the record so the lock, share and patient flags are set before UpdateControls
        /// runs, after the scope has been disposed.
        /// </summary>
        private void btnEdit_ServerClick(Object sender, EventArgs e)
        {
            this.InEditMode = true;

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                SecondOpinion.SleepRecord sr = unitOfWork.DbContext.SleepRecords.SingleOrDefault(x => x.Document.DocumentID == this.DocumentID);
                this.LoadControls(sr, unitOfWork);
            }

            this.UpdateControls();
        }

        /// <summary>
        /// Admins always clear the lock flag. A siteuser clears it if they have ModifyAttr and the
        /// record is unlocked, or if they hold the lock themselves; a record locked by someone else
        /// leaves it true.
        /// </summary>
        private void isLocked(SecondOpinion.SleepRecord sr, UnitOfWorkScope unitOfWork)
        {
            if (DocumentID != -1)
            {
                if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                {
                    lockedByLock = false;
                }
                else if (CurrentUser.Roles == "siteuser")
                {
                    if (
                        (CurrentUser.ModifyAttr == true && sr.Locked == false) ||
                        (CurrentUser.UserID == sr.LockedBy && sr.Locked == true)
                       )
                    {
                        lockedByLock = false;
                    }
                }
            }
        }

        /// <summary>
        /// Leaves lockedByShare false only when the patient's site is directly in
        /// CurrentUser.Sites; a match found only among descendant sites still leaves it true.
        /// </summary>
        private void isShared(SecondOpinion.SleepRecord sr, UnitOfWorkScope unitOfWork)
        {
            if (this.CurrentUser != null)
            {
                if (DocumentID != -1)
                {
                    var patient = sr.Document.Patient;
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                    {
                        lockedByShare = false;
                    }
                    else
                    {
                        if (patient != null)
                        {
                            var PtSitesRecursive = CurrentUser.Sites.ToList();
                            foreach (Site s in PtSitesRecursive)
                            {
                                // foreach keeps enumerating the original list even though the
                                // variable is reassigned, so only the user's own sites are walked,
                                // each with its whole subtree; Union drops duplicates by Site's
                                // default equality.
                                PtSitesRecursive = PtSitesRecursive.Union(GetSiteSitesRecursive(s, unitOfWork)).ToList();
                            }

                            // Access is denied by default once a patient exists, and only the
                            // checks below grant it.
                            this.lockedByShare = true;

                            if (PtSitesRecursive.Any(ss => ss.SiteID == patient.Site.SiteID))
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
        }

        /// <summary>
        /// Depth-first, it returns every descendant of the site but not the site itself; a leaf
        /// returns an empty list. Example: A has child B and B has child C, so A gives [B, C].
        /// </summary>
        private IList<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            var ret = site.Sites.ToList();
            foreach (Site s in site.Sites)
            {
                var ret2 = GetSiteSitesRecursive(s, unitOfWork);
                if (ret2.Count() > 0) ret = ret.Union(ret2).ToList();
            }

            return ret;
        }

        private void LoadControls(SecondOpinion.SleepRecord sr, UnitOfWorkScope unitOfWork)
        {
            this.hfId.Value = sr.SleepRecordID.ToString();
            this.hfIsLocked.Value = (sr.Locked) ? "True" : "False";

            // The locking user's ID is exposed as a data attribute on the label even when the
            // record is unlocked.
            this.lblLockedBy.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString());
            if (sr.Locked)
            {
                // If no matching user is found, the label text is left unchanged.
                var user = unitOfWork.DbContext.Users.Where(x => x.UserID == sr.LockedBy).FirstOrDefault();
                if (user != null)
                {
                    this.lblLockedBy.InnerText = "by: " + user.UserName;
                }
                this.btnLock.Style.Remove("color");
            }
            else
            {
                this.lblLockedBy.InnerText = "";
                // The grey colour marks the unlocked state; removing it brings back the
                // stylesheet's colour.
                this.btnLock.Style.Add("color", "rgb(173, 181, 189)");
            }
            // These calls must come before any UpdateControls call, which reads the flags they
            // set.
            this.isLocked(sr, unitOfWork);
            this.isShared(sr, unitOfWork);
            if (sr.Document.isDraft == true)
            {
                this.btnDraft.Style.Remove("color");
            }
            else
            {
                this.btnDraft.Style.Add("color", "rgb(173, 181, 189)");
            }

            if (CurrentUser.Roles == "patientuser")
            {
                // A patient counts as opening the record only when the patient's linked
                // PatientUser is the current user.
                if (sr.Document.Patient.PatientUser != null && sr.Document.Patient.PatientUser.UserID == CurrentUserID)
                {
                    this.isPatientUserOpening = true;

                    if (sr.Document.isDraft == true)
                    {
                        this.isPatientFillingRequest = true;
                    }
                }
            }

            this.hfDocumentID.Value = this.DocumentID.ToString();
            this.hfPatientID.Value = this.PatientID.ToString();
            this.hfReferralID.Value = this.ReferralID.ToString();

            // The title reads: the localized title, then the patient's full name and visible ID,
            // then the formatted date of birth.
            this.pageTitle.InnerText = GetLocalResourceObject("PageResource1.Title") + " | " + Bus.GetPatientFullNameAndVisibleId(sr.Document.Patient, false) + " | " + GetPatientDateOfBirth(sr.Document.Patient);
            this.lblPatientName.InnerText = this.GetPatientName(sr.Document.Patient);
        }

        private string GetPatientDateOfBirth(Patient patient)
        {
            // Uses the site's date format, or "MM/dd/yyyy" when the site has none; a fixed
            // placeholder date becomes the text "DOB Not Available".
            string dtFormat = string.IsNullOrEmpty(patient.Site.DateFormat) ? "MM/dd/yyyy" : patient.Site.DateFormat;
            return (patient.DateOfBirth == new DateTime(1850, 9, 1)) ? "DOB Not Available" : patient.DateOfBirth.ToString(dtFormat);
        }

        /// <summary>
        /// The query filters on this.DocumentID, which is read after LoadExistingDocument(objectID)
        /// has run.
        /// </summary>
        protected override void OpenObject(int objectID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                this.LoadExistingDocument(objectID);

                SecondOpinion.SleepRecord sr = unitOfWork.DbContext.SleepRecords.Where(x => x.Document.DocumentID == this.DocumentID).FirstOrDefault();

                this.LoadControls(sr, unitOfWork);
            }

            // UpdateControls can still turn edit mode back on for a patient filling a draft.
            this.InEditMode = false;
            this.UpdateControls();
        }

        /// <summary>
        /// With LastName L, FirstName F and VisibleID 7 it returns "L, F (7)"; with only a first
        /// name "F"; with only an ID "(7)"; with none of them "".
        /// </summary>
        private string GetPatientName(Patient patient)
        {
            string name = "";

            if (!string.IsNullOrEmpty(patient.LastName))
            {
                name = patient.LastName;
            }

            if (!string.IsNullOrEmpty(patient.FirstName))
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = patient.FirstName;
                }
                else
                {
                    name += ", " + patient.FirstName;
                }
            }

            if (!string.IsNullOrEmpty(patient.VisibleID))
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = "(" + patient.VisibleID + ")";
                }
                else
                {
                    name += " (" + patient.VisibleID + ")";
                }
            }

            return name;
        }

        private void UpdateControls()
        {
            // patient can only fill request in edit mode
            if(this.isPatientFillingRequest == true)
            {
                this.InEditMode = true;
            }

            // Save and Submit are visible only in edit mode.
            this.divSaveAndSubmit.Visible = this.InEditMode;

            if (this.InEditMode == true)
            {
                this.divTopBarEdit.Visible = false;
                this.divTopBarCancel.Visible = true;

                // In edit mode only Cancel shows; Edit, Draft and Lock are hidden.
                this.divTopBarDraft.Visible = this.divTopBarLock.Visible = false;
            }
            else
            {
                this.divTopBarEdit.Visible = true;
                this.divTopBarCancel.Visible = false;

                if (this.isPatientUserOpening == true)
                {
                    this.divTopBarDraft.Visible = this.divTopBarLock.Visible = false;
                }
                else
                {
                    this.divTopBarDraft.Visible = this.divTopBarLock.Visible = true;
                }
                // Edit is hidden first and then shown again either for the document's author or
                // for admins and coordinators on a record that is neither locked nor unshared.
                this.divTopBarEdit.Visible = false;

                // -1 means a document with no author never matches the current user.
                int? docAuthorAuthID = -1;
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // Reloads the document in a fresh scope and replaces this.Document; the
                    // author's ID is copied out before the scope is disposed.
                    this.Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == this.Document.DocumentID).FirstOrDefault();
                    if (this.Document != null && this.Document.Author != null)
                    {
                        docAuthorAuthID = this.Document.Author.UserID;
                    }
                }

                if (this.CurrentUser.UserID == docAuthorAuthID)
                {
                    this.divTopBarEdit.Visible = true;
                }

                // Example: a coordinator siteuser with ModifyAttr, on an unlocked record whose
                // patient site is one of their own sites, gets Edit.
                if (this.lockedByLock == false && this.lockedByShare == false)
                {
                    if (this.CurrentUser.Roles == "serviceadmin" || this.CurrentUser.Roles == "supersiteadmin" || this.CurrentUser.CoordinatorAttr)
                    {
                        this.divTopBarEdit.Visible = true;
                    }
                }
            }

            // bool.ToString stores "True" or "False".
            this.hfIsEditing.Value = this.InEditMode.ToString();
        }

        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // Edit mode is set and the controls are updated before the patient is resolved.
                this.InEditMode = true;
                this.UpdateControls();

                // Any other IDType leaves Patient and Referral as they were.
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

            // -1 marks an unsaved document, which the -1 checks in isLocked and isShared and
            // Cancel's <= 0 test depend on.
            this.hfDocumentID.Value = "-1";
            this.hfPatientID.Value = this.PatientID.ToString();
            this.hfReferralID.Value = this.ReferralID.ToString();
        }

        private void SaveControls(SecondOpinion.SleepRecord swq)
        {
        }

        /// <summary>
        /// Builds an unlocked record tied to doc and marks the document as a draft stamped with
        /// local time. It only adds the record to the context; the caller's unit of work must save.
        /// </summary>
        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            var sr = unitOfWork.DbContext.Create<SecondOpinion.SleepRecord>();

            sr.Document = doc;
            sr.Locked = false;

            // this is draft record
            sr.Document.isDraft = true;
            sr.Document.DraftDtTm = DateTime.Now;

            this.SaveControls(sr);

            unitOfWork.DbContext.Add(sr);
        }

        /// <summary>
        /// Reads the record through hfId. If hfId does not parse, nothing is done. Otherwise the
        /// document, patient and referral are restored from the record, edit mode is left, the
        /// toolbar is refreshed and the form-changed event is raised.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                SecondOpinion.SleepRecord sr = null;

                int id = -1;
                if (int.TryParse(this.hfId.Value, out id))
                {
                    sr = unitOfWork.DbContext.SleepRecords.Where(x => x.SleepRecordID == id).FirstOrDefault();

                    this.LoadExistingDocument(sr.Document.DocumentID);
                    this.Document = sr.Document;
                    this.Patient = this.Document.Patient;
                    this.Referral = this.Document.Referral;
                }

                if (sr == null)
                    return;

                this.InEditMode = false;
                this.LoadControls(sr, unitOfWork);
                this.UpdateControls();

                this.RaiseFormChangedForDocument();
            }

            // The script reloads the opener's section and closes the window, and is registered
            // only after the scope has been disposed.
            if(this.isPatientUserOpening == true)
            {
                string script = "try{window.opener.ReloadSection();window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ReloadPDocLstsAndClsWindow", script, true);
            }
        }

        /// <summary>
        /// Returns false when no document has this ID. Otherwise it removes the comments, each
        /// filled Time0 to Time47 slot, the sleep record and the document, saves once, and returns
        /// true.
        /// </summary>
        public bool delete(int id)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Document doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();

                if (doc != null)
                {
                    // Copying to a list first keeps removals from changing the collection while it
                    // is being enumerated.
                    List<Comment> comments = doc.Comments.ToList();
                    foreach (Comment c in comments)
                    {
                        unitOfWork.DbContext.Remove(c);
                    }

                    SecondOpinion.SleepRecord sr = unitOfWork.DbContext.SleepRecords.SingleOrDefault(a => a.Document.DocumentID == doc.DocumentID);

                    Type srType = sr.GetType();

                    for (int i = 0; i < 48; ++i)
                    {
                        var itemProperty = srType.GetProperty("Time" + i);
                        var itemValue = itemProperty.GetValue(sr, null);

                        SleepRecordChar timeSlotValue = null;

                        if (itemValue != null)
                        {
                            timeSlotValue = itemValue as SleepRecordChar;
                        }

                        if (timeSlotValue != null)
                        {
                            // The record's reference is cleared before the slot entity is removed,
                            // so the record no longer points to it.
                            itemProperty.SetValue(sr, null, null);
                            unitOfWork.DbContext.Remove(timeSlotValue);
                        }
                    }

                    unitOfWork.DbContext.Remove(sr);

                    unitOfWork.DbContext.Remove(doc);

                    unitOfWork.SaveChanges();

                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
