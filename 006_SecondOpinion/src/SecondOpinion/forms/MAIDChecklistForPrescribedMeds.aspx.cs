/*
 * Shows one MAID checklist for prescribed medications on a web form, with edit, cancel, submit,
 * draft and delete operations. Page_Load attaches the button handlers, writes the customize and
 * lock rights into hidden fields, signs the user in from a token if one is present, and then calls
 * ProcessRequest. OpenObject, CreateObject, Cancel, Edit and Submit all load a record with
 * LoadControls and then call UpdateControls. LoadControls runs isLocked and isShared, which set
 * the lockedByLock and lockedByShare flags, and UpdateControls reads those flags with InEditMode
 * to choose between the edit bar and the cancel bar. The flags live on the page instance, so they
 * must be set by LoadControls earlier in the same request before UpdateControls reads them.
 */
using log4net;
using LanraZo.Web;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanraZo.Web.FormInput;

namespace SecondOpinion.forms
{
    public partial class MAIDChecklistForPrescribedMeds : SOFormBasePage
    {
        /// <summary>
        /// Set by LoadControls when the signed-in patient user owns the record's patient. The
        /// Cancel and Submit handlers read it to close the browser window.
        /// </summary>
        private bool isPatientUserOpening = false;
        private bool isPatientFillingRequest = false;
        /// <summary>
        /// Starts as true, so editing is refused unless isLocked clears it. A new document
        /// (DocumentID -1) or a role other than the admins and siteuser leaves it true.
        /// </summary>
        private bool lockedByLock = true;
        private bool lockedByShare = false;
        public Site Site { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Evaluates any data-binding expressions in the page head.
            Page.Header.DataBind();

            // Handlers are attached on every request, postbacks included, so the server-click
            // events are routed to these methods.
            btnEdit.ServerClick += new EventHandler(btnEdit_ServerClick);
            btnCancel.ServerClick += new EventHandler(btnCancel_ServerClick);
            SetCanCustomizeForCategoryEditor();
            HasRightToLock();
            // A valid token ends in a redirect, so ProcessRequest below is not reached on that
            // request.
            LoginWithTokenIfAvailable();
            ProcessRequest();
        }

        /// <summary>
        /// Signs in the user linked to a valid "token" query value, then reloads the same URL
        /// without the token. An unknown token is ignored and the page goes on as the current user.
        /// </summary>
        private void LoginWithTokenIfAvailable()
        {
            if (Request["token"] != null)
            {
                string token = Request["token"].ToString();

                User user = Bus.Dal.GetUserByValidToken(token);

                if (user != null)
                {
                    Security.SignIn(user.UserName, user.Password, null, true, false, false, null, true);
                    // Removes the token from the URL. For example, "...?id=5&token=abc" becomes
                    // "...?id=5", and "...?token=abc&id=5" becomes "...?&id=5".
                    Response.Redirect(HttpContext.Current.Request.Url.AbsoluteUri.Replace("&token=" + token, "").Replace("?token=" + token, "?"));
                }
            }
        }

        /// <summary>
        /// Any exception, including a null CurrentUser, leaves the hidden field at "False".
        /// </summary>
        private void SetCanCustomizeForCategoryEditor()
        {
            try
            {
                bool s = base.CurrentUser.CustomizeAttr; //This is just a dummy code to test if CurrentUser is not null. If CurrentUser is null, then the control will be forwarded to Catch, otherwise, continue.

                if (base.CurrentUser.CustomizeAttr == false)
                {
                    this.hidCanCustomize.Value = "False";
                }
                else
                {
                    this.hidCanCustomize.Value = "True";
                }
            }
            catch (Exception ex)
            {
                this.hidCanCustomize.Value = "False";
            }
        }
        /// <summary>
        /// Adds a new "MAID" Specialty on every call. It seeds the four MAIDReferralUrgency
        /// categories only when no category with that name exists, then saves everything in one
        /// SaveChanges.
        /// </summary>
        public Specialty SetupDBForFirstTimeUseAndGetSpecialty(UnitOfWorkScope unitOfWork)
        {
            Specialty specialty = new Specialty();
            specialty.CreatedDt = specialty.UpdatedDt = DateTime.Now;
            specialty.Name = "MAID";
            unitOfWork.DbContext.Add(specialty);

            Category c = unitOfWork.DbContext.Categories.Where(x => x.Name == "MAIDReferralUrgency").FirstOrDefault();
            if (c == null)
            {
                List<string> urgencies = new List<string>() { "4-Very High Urgency", "3-High Urgency", "2-Medium Urgency", "1-Low Urgency" };
                foreach (string urgency in urgencies)
                {
                    unitOfWork.DbContext.Add(new Category() { Name = "MAIDReferralUrgency", Value = urgency });
                }
            }

            unitOfWork.DbContext.SaveChanges();
            return specialty;
        }

        #region HasRightToLock, btnCancel_serverClick, btnEdit_serverClick, isLocked, isShared, LoadControls, GetPatientDateOfBirth


        /// <summary>
        /// Writes "True" into the hidden field when the user has LockAttr or is a serviceadmin or
        /// supersiteadmin. No user, or any other user, gets "False".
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
        /// Leaves edit mode. An unsaved document (DocumentID &lt;= 0) asks for the form to close.
        /// An existing one is reloaded from the database, so edits shown on the page are dropped.
        /// </summary>
        private void btnCancel_ServerClick(object sender, EventArgs e)
        {
            InEditMode = false;
            if (DocumentID <= 0)
            {
                RaiseFormCloseForDocument();
            }
            else
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // SingleOrDefault expects at most one checklist per document.
                    var singleRecord = unitOfWork.DbContext.MAIDChecklistForPrescribedMedications.Where(x => x.Document.DocumentID == DocumentID).SingleOrDefault();
                    Document = singleRecord.Document;
                    LoadControls(singleRecord, unitOfWork);
                    UpdateControls();
                }
            }

            // The flag is set only by the LoadControls call above, so it stays false in the
            // unsaved-document branch.
            if (isPatientUserOpening)
            {
                var script = "try{window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "CloseWindow", script, true);
            }
        }

        private void btnEdit_ServerClick(object sender, EventArgs e)
        {
            // Must be set before UpdateControls, so the edit bar is hidden and the cancel bar is
            // shown.
            InEditMode = true;
            using (var unitOfWork = new UnitOfWorkScope())
            {
                var singleRecord = unitOfWork.DbContext.MAIDChecklistForPrescribedMedications.Where(x => x.Document.DocumentID == DocumentID).SingleOrDefault();
                this.Site = singleRecord.Document.Patient.Site;
                LoadControls(singleRecord, unitOfWork);
            }
            UpdateControls();
        }

        /// <summary>
        /// Clears lockedByLock for serviceadmin and supersiteadmin. A siteuser gets it cleared when
        /// they have ModifyAttr and the record is unlocked, or when they are the user who locked
        /// it. Any other case leaves the default of true.
        /// </summary>
        private void isLocked(MAIDChecklistForPrescribedMedication sr, UnitOfWorkScope unitOfWork)
        {
            if (!(DocumentID == -1))
            {

                if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                {
                    lockedByLock = false;
                }
                else if (CurrentUser.Roles == "siteuser")
                {
                    if ((CurrentUser.ModifyAttr && !sr.Locked) || (CurrentUser.UserID == sr.LockedBy && sr.Locked))
                    {
                        lockedByLock = false;
                    }
                }
            }

        }

        /// <summary>
        /// Clears lockedByShare for the admin roles. For other users it is set to true and cleared
        /// only when the patient's site is in the expanded site list and also in the user's direct
        /// sites. Example: a user on site 1, which has child site 2, and a patient on site 2 gives
        /// a match in the expanded list but not in the direct list, so the flag stays true.
        /// </summary>
        private void isShared(MAIDChecklistForPrescribedMedication sr, UnitOfWorkScope unitOfWork)
        {
            if (CurrentUser != null)
            {
                if (!(DocumentID == -1))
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
                            IList<Site> CurrentUserChildrenSites = CurrentUser.Sites.ToList();
                            // foreach walks the list captured at the start, so reassigning the
                            // variable inside the loop does not disturb the iteration.
                            foreach (Site s in CurrentUserChildrenSites)
                            {
                                // Union drops duplicate sites, going by default equality.
                                CurrentUserChildrenSites = CurrentUserChildrenSites.Union(GetSiteSitesRecursive(s, unitOfWork)).ToList();
                            }
                            lockedByShare = true;
                            if ((CurrentUserChildrenSites.Any(ss => ss.SiteID == patient.Site.SiteID)) && (CurrentUser.Sites.Any(cus => cus.SiteID == patient.Site.SiteID)))
                            {
                                lockedByShare = false;
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Collects every descendant of the site, depth first, without the site itself. For
        /// example, with 1 → {2, 3} and 2 → {4}, calling it on site 1 returns 2, 3 and 4.
        /// </summary>
        private IList<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            IList<Site> sites = site.Sites.ToList();
            foreach (Site s in site.Sites)
            {
                IEnumerable<Site> list = GetSiteSitesRecursive(s, unitOfWork);
                if (list.Count() > 0)
                    sites = sites.Union(list).ToList();
            }
            return sites;
        }
        /// <summary>
        /// Copies the record's id, lock state, lock owner and author into hidden fields and labels,
        /// then works out the lock and share flags and the patient-user flags. UpdateControls
        /// depends on all of these.
        /// </summary>
        private void LoadControls(MAIDChecklistForPrescribedMedication sr, UnitOfWorkScope unitOfWork)
        {
            hfId.Value = sr.MAIDChecklistForPrescribedMedicationID.ToString();
            hfIsLocked.Value = sr.Locked ? "True" : "False";
            lblLockedBy.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString());

            // The lock label shows the lock owner's name and the document's UpdatedDt. If the
            // locking user is no longer found, the label keeps its earlier text.
            if (sr.Locked)
            {
                var user = unitOfWork.DbContext.Users.Where(x => x.UserID == sr.LockedBy).FirstOrDefault();
                if (user != null)
                {
                    lblLockedBy.InnerText = "by: " + user.LastName + ", " + user.FirstName + " ";
                    lblLockedByDateTime.InnerText = " " + sr.Document.UpdatedDt.ToString(hfDateFormat.Value + " HH:mm");
                    lblLockedByDateTime.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString());
                }

                btnLock.Style.Remove("color");
            }
            else
            {
                lblLockedBy.InnerText = "";
                lblLockedByDateTime.InnerText = "";
                // An unlocked record shows the lock button greyed; removing the style restores its
                // normal colour.
                btnLock.Style.Add("color", "rgb(173, 181, 189)");
            }
            isLocked(sr, unitOfWork);
            isShared(sr, unitOfWork);

            // A patient user counts as opening the form only for their own patient. A draft also
            // marks them as filling the request, and UpdateControls then forces edit mode.
            if (CurrentUser.Roles == "patientuser")
            {
                if (sr.Document.Patient.PatientUser != null && sr.Document.Patient.PatientUser.UserID == CurrentUserID)
                {
                    isPatientUserOpening = true;
                    hfIsPatientUserOpening.Value = isPatientUserOpening.ToString();
                    if (sr.Document.isDraft)
                    {
                        isPatientFillingRequest = true;
                    }
                }
            }

            hfDocumentID.Value = DocumentID.ToString();
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();
            // Falls back to "MM/dd/yyyy" when the site has no date format.
            hfDateFormat.Value = string.IsNullOrEmpty(sr.Document.Patient.Site.DateFormat) ? "MM/dd/yyyy" : sr.Document.Patient.Site.DateFormat;
            spanAuthor.InnerText = "Created By: " + sr.Document.Author.LastName + ", " + sr.Document.Author.FirstName + " ";
            spanAuthorCreateDt.InnerText = " " + sr.Document.CreatedDt.ToString(hfDateFormat.Value + " HH:mm");
            spanAuthorInfo.Attributes.Add("data-AuthorID", sr.Document.Author.UserID.ToString());
        }

        /// <summary>
        /// Formats the date of birth as "MM/dd/yyyy", whatever the site's format. The exact date
        /// 1850-09-01 is shown as "DOB Not Available" instead.
        /// </summary>
        private string GetPatientDateOfBirth(Patient patient)
        {
            string format = "MM/dd/yyyy";
            return patient.DateOfBirth == new DateTime(1850, 9, 1) ? "DOB Not Available" : patient.DateOfBirth.ToString(format);
        }

        #endregion

        #region OpenObject, UpdateControls, CreateObject, SaveControls

        /// <summary>
        /// LoadExistingDocument runs first because the query and the Site line below read
        /// this.DocumentID and this.Document. The page then opens in read-only mode.
        /// </summary>
        protected override void OpenObject(int objectID)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                LoadExistingDocument(objectID);
                var MAIDCFPM = unitOfWork.DbContext.MAIDChecklistForPrescribedMedications.Where(x => x.Document.DocumentID == this.DocumentID).FirstOrDefault();
                this.Site = this.Document.Patient.Site;
                LoadControls(MAIDCFPM, unitOfWork);
            }
            InEditMode = false;
            UpdateControls();
        }

        /// <summary>
        /// A patient filling a draft is always put into edit mode. In read-only mode the edit bar
        /// is hidden first and shown again only when both lock flags are false and the user has
        /// ModifyAttr, or is an admin or a coordinator.
        /// </summary>
        private void UpdateControls()
        {
            if (isPatientFillingRequest)
            {
                InEditMode = true;
            }
            if (InEditMode)
            {
                divTopBarEdit.Visible = false;
                divTopBarCancel.Visible = true;
            }
            else
            {
                divTopBarEdit.Visible = true;
                divTopBarCancel.Visible = false;
                divTopBarEdit.Visible = false;
                int author = -1;
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // Reloads the document by its id, so this.Document must already be set.
                    Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == this.Document.DocumentID).FirstOrDefault();
                    if (Document != null && Document.Author != null)
                    {
                        author = Document.Author.UserID;
                    }
                }
                if (CurrentUser.ModifyAttr && lockedByLock == false && lockedByShare == false)
                {
                    divTopBarEdit.Visible = true;
                }
                if (lockedByLock == false && lockedByShare == false)
                {

                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin" || CurrentUser.CoordinatorAttr)
                    {
                        divTopBarEdit.Visible = true;
                    }
                }
            }
            // The mode is copied into both hidden fields as "True" or "False".
            hfIsEditing.Value = InEditMode.ToString();
            hidIsEditing.Value = hfIsEditing.Value;

        }

        /// <summary>
        /// Starts a new checklist in edit mode under a patient, a referral or a site. For a
        /// referral, the patient and site come from the referral. For a site parent, only Site is
        /// set.
        /// </summary>
        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                InEditMode = true;
                UpdateControls();
                switch (parentIDType)
                {
                    case (IDType.Patient):
                        Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == parentID).FirstOrDefault();
                        this.Site = Patient.Site;
                        break;
                    case (IDType.Referral):
                        Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == parentID).FirstOrDefault();
                        Patient = Referral.Patient;
                        this.Site = Referral.Patient.Site;
                        break;
                    case (IDType.Site):
                        Site = unitOfWork.DbContext.Sites.Where(s => s.SiteID == parentID).FirstOrDefault();
                        break;
                }
            }
            // -1 marks a document that has not been saved yet.
            hfDocumentID.Value = "-1";
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();

        }

        private void SaveControls(MAIDChecklistForPrescribedMedication swq)
        {

        }
        /// <summary>
        /// Builds an unlocked checklist record for the document and marks the document as a draft
        /// with the current time. It is only added to the unit of work; the caller has to save it.
        /// </summary>
        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            var swq = unitOfWork.DbContext.Create<MAIDChecklistForPrescribedMedication>();
            swq.Document = doc;
            swq.Locked = false;
            swq.Document.isDraft = true;
            swq.Document.DraftDtTm = DateTime.Now;
            string format = string.IsNullOrEmpty(doc.Patient.Site.DateFormat) ? "MM/dd/yyyy" : doc.Patient.Site.DateFormat;
            SaveControls(swq);
            unitOfWork.DbContext.Add(swq);
        }
        /// <summary>
        /// Finds the record by the id LoadControls put into hfId and returns without changes when
        /// that value is not a number. Otherwise it reloads the document, patient and referral,
        /// leaves edit mode, refreshes the controls and raises the form-changed event.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                MAIDChecklistForPrescribedMedication singleRecord = null;
                int id = -1;
                if (int.TryParse(hfId.Value, out id))
                {
                    singleRecord = unitOfWork.DbContext.MAIDChecklistForPrescribedMedications.Where(x => x.MAIDChecklistForPrescribedMedicationID == id).FirstOrDefault();
                    LoadExistingDocument(singleRecord.Document.DocumentID);
                    Document = singleRecord.Document;
                    Patient = Document.Patient;
                    Referral = Document.Referral;
                }
                if (singleRecord == null)
                    return;
                InEditMode = false;
                LoadControls(singleRecord, unitOfWork);
                UpdateControls();
                RaiseFormChangedForDocument();
            }
            if (isPatientUserOpening)
            {
                // For a patient user, reloads the opener's section and then closes this window.
                var script = "try{window.opener.ReloadSection();window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ReloadPDocLstsAndClsWindow", script, true);
            }
        }
        /// <summary>
        /// Removes the document's comments, its checklist record and the document itself, all in
        /// one SaveChanges. Returns false when no document has that id, and removes nothing in that
        /// case.
        /// </summary>
        public bool delete(int id)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                var doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    var com = doc.Comments.ToList();
                    foreach (Comment c in com)
                    {
                        unitOfWork.DbContext.Remove(c);
                    }
                    var rec = unitOfWork.DbContext.MAIDChecklistForPrescribedMedications.SingleOrDefault(a => a.Document.DocumentID == doc.DocumentID);
                    unitOfWork.DbContext.Remove(rec);
                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region "btnPrevious_Click, btnNext_Click"
        protected void btnNext_Click(object sender, EventArgs e)
        {

        }

        protected void btnPrevious_Click(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
