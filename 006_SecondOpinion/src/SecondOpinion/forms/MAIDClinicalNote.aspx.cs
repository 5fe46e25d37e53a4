/*
 * Server side of a clinical-note form that switches between view and edit modes and fills the
 * hidden fields and labels that client script reads. It also decides whether the current user may
 * edit or lock the note. LoadControls sets lockedByLock through isLocked, and UpdateControls reads
 * that flag to hide the edit bar, so LoadControls must run before UpdateControls in each path. New
 * notes start in edit mode, while opened notes start in view mode. delete removes a document with
 * its comments and note in one save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using SecondOpinion.bStrap;
using LanraZo.Util;
using LanraZo.Web.FormInput;

namespace SecondOpinion.forms
{
	public partial class MAIDClinicalNote : SOFormBasePage
	{
        /// <summary>
        /// Starts true on every request and is only ever cleared by isLocked, so any path that
        /// skips isLocked keeps the edit bar hidden.
        /// </summary>
        bool lockedByLock = true;
        //===================================================================
        // bStrap methods
        //-------------------------------------------------------------------
        protected void Page_Load(object sender, EventArgs e)
        {
            btnEdit.ServerClick += new EventHandler(btnEdit_ServerClick);
            btnCancel.ServerClick += new EventHandler(btnCancel_ServerClick);
            //---
            HasRightToLock();
            //---Must be the last.
            ProcessRequest();
        }
        protected void HasRightToLock()
        {
            if (CurrentUser != null)
            {
                // Roles is compared as a whole string, so only the exact values serviceadmin or
                // supersiteadmin count; LockAttr alone also grants the right.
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
        //-------------------------------------------------------------------
        private void btnEdit_ServerClick(object sender, EventArgs e)
        {
            // Set before UpdateControls so it shows the cancel bar and hides the edit bar.
            InEditMode = true;
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                SecondOpinion.MAIDClinicalNote mdr = uow.DbContext.MAIDClinicalNotes.SingleOrDefault(x => x.Document.DocumentID == DocumentID);
                LoadControls(mdr, uow);
            }
            UpdateControls();
        }
        private void btnCancel_ServerClick(object sender, EventArgs e)
        {
            InEditMode = false;
            // A DocumentID of zero or less means the note was never saved, so cancelling closes
            // the form instead of reloading it.
            if (DocumentID <= 0)
            {
                this.RaiseFormCloseForDocument();
            }
            else
            {
                using (UnitOfWorkScope uow = new UnitOfWorkScope())
                {
                    SecondOpinion.MAIDClinicalNote mdr = uow.DbContext.MAIDClinicalNotes.SingleOrDefault(x => x.Document.DocumentID == DocumentID);
                    this.Document = mdr.Document;
                    LoadControls(mdr, uow);
                }
                UpdateControls();
            }
        }
        //-------------------------------------------------------------------
        private void LoadControls(SecondOpinion.MAIDClinicalNote sr, UnitOfWorkScope unitOfWork)
        {
            //---Hidden fields.
            hfId.Value = sr.MAIDClinicalNoteID.ToString();
            hfIsLocked.Value = sr.Locked ? "True" : "False";
            
            lblLockedBy.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString());
            if (sr.Locked)
            {
                User user = unitOfWork.DbContext.Users
                    .Where(x => x.UserID == sr.LockedBy)
                    .FirstOrDefault();
                if (user != null)
                {
                    lblLockedBy.InnerText = "by: " + user.LastName + ", " + user.FirstName + " ";
                    // The lock time shown is the document's last update time.
                    lblLockedByDateTime.InnerText = " " + sr.Document.UpdatedDt.ToString(hfDateFormat.Value + " HH:mm");
                    lblLockedByDateTime.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString());
                }
                // Removing the inline color shows the lock as active; unlocked notes get a grey
                // color instead.
                btnLock.Style.Remove("color");
            }
            else
            {
                lblLockedBy.InnerText = "";
                lblLockedByDateTime.InnerText = "";
                btnLock.Style.Add("color", "rgb(173, 181, 189)");
            }
            // Runs here so lockedByLock is settled before the caller invokes UpdateControls.
            isLocked(sr, unitOfWork);
            hfDocumentID.Value = DocumentID.ToString();
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();
            //Created By ---
            hfDateFormat.Value = string.IsNullOrEmpty(sr.Document.Patient.Site.DateFormat)
               ? "MM/dd/yyyy" : sr.Document.Patient.Site.DateFormat;
            
            spanAuthor.InnerText = "Created By: " + sr.Document.Author.LastName + ", " + sr.Document.Author.FirstName + " ";
            // Sites without their own DateFormat fall back to MM/dd/yyyy, set just above; HH:mm is
            // appended for the time.
            spanAuthorCreateDt.InnerText = " " + sr.Document.CreatedDt.ToString(hfDateFormat.Value + " HH:mm");
            spanAuthorInfo.Attributes.Add("data-AuthorID", sr.Document.Author.UserID.ToString());

        }
        protected override void OpenObject(int objectID)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                // After LoadExistingDocument, the note is looked up by the DocumentID property
                // rather than by objectID.
                LoadExistingDocument(objectID);
                SecondOpinion.MAIDClinicalNote mdr = uow.DbContext.MAIDClinicalNotes
                    .Where(x => x.Document.DocumentID == DocumentID)
                    .FirstOrDefault();
                LoadControls(mdr, uow);
            }
            InEditMode = false;
            UpdateControls();
        }
        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                InEditMode = true;
                UpdateControls();
                // Only Patient and Referral parents are handled, and a referral parent also
                // supplies the patient; any other IDType leaves both unset.
                switch (parentIDType)
                {
                    case IDType.Patient:
                        this.Patient = uow.DbContext.Patients.Where(p => p.PatientID == parentID).FirstOrDefault();
                        break;
                    case IDType.Referral:
                        this.Referral = uow.DbContext.Referrals.Where(r => r.ReferralID == parentID).FirstOrDefault();
                        this.Patient = this.Referral.Patient;
                        break;
                }
            }
            //---
            hfDocumentID.Value = "-1";
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();
        }
        private void UpdateControls()
        {
            if (InEditMode)
            {
                divTopBarEdit.Visible = false;
                divTopBarCancel.Visible = true;
            }
            else
            {
                divTopBarCancel.Visible = false;
                divTopBarEdit.Visible = false;
                //---
                int authorid = -1;
                using (UnitOfWorkScope uow = new UnitOfWorkScope())
                {
                    // Document is replaced by a fresh query on its current ID, so later reads use
                    // the stored record.
                    Document = uow.DbContext.Documents
                        .Where(x => x.DocumentID == this.Document.DocumentID)
                        .FirstOrDefault();
                    if (Document != null && Document.Author != null)
                    {
                        authorid = Document.Author.UserID;
                    }
                }
                //---
                if ((CurrentUser.ModifyAttr) || (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin"))
                {
                    // Shown when the user has ModifyAttr or an admin role, though lockedByLock can
                    // hide it again below.
                    divTopBarEdit.Visible = true;
                }
                // Example: a siteuser with ModifyAttr viewing an unlocked note has lockedByLock
                // cleared, so the edit bar stays visible; the same user viewing a note locked by
                // someone else keeps it true and the bar is hidden.
                if (lockedByLock)
                {
                    divTopBarEdit.Visible = false;
                }
            }
            //--- 
            hfIsEditing.Value = InEditMode.ToString();
        }
        private void isLocked(SecondOpinion.MAIDClinicalNote sr, UnitOfWorkScope unitOfWork)
        {
            // For a DocumentID of -1 nothing is changed, so lockedByLock stays true.
            if (DocumentID != -1)
            {
                // Admins may edit saved notes whatever their lock state.
                if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                {
                    lockedByLock = false;
                }
                else if (CurrentUser.Roles == "siteuser")
                {
                    // A siteuser may edit an unlocked note if they have ModifyAttr, or a locked
                    // note they locked themselves; without ModifyAttr they can edit only while
                    // holding the lock. Other roles never clear the flag.
                    if ((CurrentUser.ModifyAttr && !sr.Locked) || (CurrentUser.UserID == sr.LockedBy && sr.Locked))
                    {
                        lockedByLock = false;
                    }
                }
            }
        }
        public bool delete(int id)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                Document doc = uow.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    // Comments are copied to a list first so removing them does not alter the
                    // collection being enumerated.
                    List<Comment> comList = doc.Comments.ToList();
                    foreach (Comment com in comList)
                    {
                        uow.DbContext.Remove(com);
                    }
                    SecondOpinion.MAIDClinicalNote mdr = uow.DbContext.MAIDClinicalNotes.SingleOrDefault(a => a.Document.DocumentID == doc.DocumentID);
                    // The note and then the document are removed after their comments, and all
                    // removals are committed by the single SaveChanges.
                    uow.DbContext.Remove(mdr);
                    uow.DbContext.Remove(doc);
                    uow.SaveChanges();
                    return true;
                }
                return false;
            }
        }
    }
}
