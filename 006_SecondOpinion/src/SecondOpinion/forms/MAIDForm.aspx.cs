/*
 * Code-behind for a Web Forms page that opens, creates, edits, submits and deletes MAID intake
 * forms tied to a document. Page_Load wires the button handlers and sets client-side hidden flags
 * for customize and lock rights. It then signs in a user from a URL token if one is present,
 * before handing off to the base page's ProcessRequest. The OpenObject and CreateObject overrides
 * prepare an existing or a new document. LoadControls fills hidden fields and runs isLocked and
 * isShared to set the lockedByLock and lockedByShare fields, which UpdateControls then reads with
 * InEditMode to choose between the Edit and Cancel bars. These fields are plain instance state
 * that starts fresh on every request, so LoadControls must run before UpdateControls in the same
 * request for the lock flags to mean anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using SecondOpinion;
using System.Web.Services;
using System.Web.UI;

namespace SecondOpinion.forms
{
    public partial class MAIDForm : SOFormBasePage
    {
        #region Properties
        /// <summary>
        /// Set by OpenObject, btnEdit_ServerClick and CreateObject. It supplies the site ID for the
        /// template links, and in CreateObject it also supplies the date format.
        /// </summary>
        public Site Site { get; set; }

        /// <summary>
        /// True only when LoadControls ran earlier in the same request and found the current user
        /// to be the patient's own patient user. Cancel and submit read it to close the standalone
        /// window.
        /// </summary>
        private bool isPatientUserOpening = false;
        /// <summary>
        /// Set by LoadControls for a patient user whose document is still a draft. UpdateControls
        /// then forces edit mode.
        /// </summary>
        private bool isPatientFillingRequest = false;


        /// <summary>
        /// Starts as true, so editing stays blocked until isLocked clears it. A create (DocumentID
        /// -1) and roles other than admin or siteuser never clear it.
        /// </summary>
        private bool lockedByLock = true;
        /// <summary>
        /// Starts as false. isShared sets it to true for non-admin users when the document has a
        /// patient, then clears it only on a direct site match.
        /// </summary>
        private bool lockedByShare = false;

        #endregion
        #region Page Load/UI Updates

        /// <summary>
        /// Handlers added with += in code are not kept across postbacks, so they are wired on every
        /// load. The lock-right flag is computed before the token login. A successful login
        /// redirects, and the reloaded page computes the flag again for the signed-in user.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Evaluates any data-binding expressions in the page head, such as resolved script or
            // style URLs.
            this.Page.Header.DataBind();

            btnEdit.ServerClick += new EventHandler(btnEdit_ServerClick);
            btnCancel.ServerClick += new EventHandler(btnCancel_ServerClick);

            SetCanCustomizeForCategoryEditor();

            HasRightToLock();
            LoginWithTokenIfAvailable();
            ProcessRequest();
        }
        /// <summary>
        /// Signs in the user matched by a valid token and redirects to the same URL with the token
        /// removed. The redirect ends this request, so ProcessRequest is not reached. Example:
        /// "?id=5&amp;token=abc" becomes "?id=5", and "?token=abc&amp;id=5" becomes "?&amp;id=5".
        /// </summary>
        private void LoginWithTokenIfAvailable()
        {
            // Validate Token
            if (Request["token"] != null)
            {
                var token = Request["token"].ToString();
                var user = Bus.Dal.GetUserByValidToken(token);
    
                if (user != null)
                {
                    Security.SignIn(user.UserName, user.Password, null, true, false, false, null, true);
                    //reload the page to get rid of the token parameter in the URL
                    Response.Redirect(HttpContext.Current.Request.Url.AbsoluteUri.Replace("&token=" + token, "").Replace("?token=" + token, "?"));
                }

            }
        }
        /// <summary>
        /// Any exception, including a null CurrentUser, falls back to "False", so client script
        /// always gets a definite value.
        /// </summary>
        private void SetCanCustomizeForCategoryEditor()
        {
            try
            {
                bool hasCustomize = CurrentUser.CustomizeAttr; //this is sometimes null so put it in try-catch
                if (!CurrentUser.CustomizeAttr)
                {
                    hidCanCustomize.Value = "False";
                }
                else
                {
                    hidCanCustomize.Value = "True";
                }
            }
            catch (Exception)
            {
                hidCanCustomize.Value = "False";
            }
        }
        /// <summary>
        /// Always adds a new "MAID" specialty and does not check for an existing one. The caller
        /// makes that check first. Default urgency categories are added only when no category named
        /// "MAIDReferralUrgency" exists.
        /// </summary>
        public Specialty SetupDBForFirstTimeUseAndGetSpecialty(UnitOfWorkScope unitOfWork)
        {
            Specialty specialty = new Specialty();
            specialty.CreatedDt = specialty.UpdatedDt = DateTime.Now;
            specialty.Name = "MAID";
            unitOfWork.DbContext.Add(specialty);

            //Ensure some default categories exist
            var urgencyCategory = unitOfWork.DbContext.Categories.Where(x => x.Name == "MAIDReferralUrgency").FirstOrDefault();

            if (urgencyCategory == null)
            {
                // Four labels, listed from highest to lowest urgency, each with a numeric prefix.
                var vals = new List<string>() { "4-Very High Urgency", "3-High Urgency", "2-Medium Urgency", "1-Low Urgency" };
                foreach (string v in vals)
                {
                    unitOfWork.DbContext.Add(new Category() { Name = "MAIDReferralUrgency", Value = v });
                }
            }

            // A single save stores the specialty and any new categories, so the SpecialtyID the
            // caller reads next belongs to the saved row.
            unitOfWork.DbContext.SaveChanges();

            return specialty;

        }

        /// <summary>
        /// Finds the MAID specialty, or creates it on first use, then builds the Referral template
        /// links with "my templates" shown. Site should already be set, or the links fall back to
        /// site ID "0".
        /// </summary>
        public void SetHTMLEditorControlTemplateRestrictions(UnitOfWorkScope unitOfWork)
        {
            string specID = "";

            //Try to get MAID specialty
            var specialty = unitOfWork.DbContext.Specialties.Where(s => s.Name == "MAID").FirstOrDefault();

            //If there's no MAID specialty, set it up
            if (specialty == null)
            {
                specialty = SetupDBForFirstTimeUseAndGetSpecialty(unitOfWork);
            }

            specID = specialty.SpecialtyID.ToString();

            SetHTMLEditorControlTemplateRestrictions(Site, "Referral", specID, true);

        }

        /// <summary>
        /// Example: a null site, specialty 7 and showMyTemplates false hide the save link and give
        /// the select link
        /// "~/DynamicSelectFromTemplates.aspx?siteID=0&amp;templateType=Referral&amp;specialtyID=7&amp;showMyTemplates=0".
        /// </summary>
        public void SetHTMLEditorControlTemplateRestrictions(Site site, string templateType, string specialtyID, bool showMyTemplates = true)
        {
            //Update the HTML Editor Template Restrictions
            var showMyTemplatesVal = "1";
            if (!showMyTemplates)
            {
                showMyTemplatesVal = "0";
                hrefRegSaveTemplate.Style.Add("display", "none");
            }

            var templateSiteID = site == null ? "0" : site.SiteID.ToString();
            hrefRegSaveTemplate.Attributes.Add("href", ResolveUrl("~/template.aspx?parentId=" + templateSiteID + "&data=1&specialtyID=" + specialtyID));
            hrefRegSelectFromTemplates.Attributes.Add("href", ResolveUrl("~/DynamicSelectFromTemplates.aspx?siteID=" + templateSiteID + "&templateType=" + templateType + "&specialtyID=" + specialtyID + "&showMyTemplates=" + showMyTemplatesVal));
        }


        /// <summary>
        /// Writes "True" when the user has the lock attribute or an admin role (an exact string
        /// match on Roles). Any other case, including no current user, writes "False".
        /// </summary>
        protected void HasRightToLock()
        {
            if(CurrentUser != null)
            {
                if (CurrentUser.LockAttr || CurrentUser.Roles=="serviceadmin" || CurrentUser.Roles=="supersiteadmin")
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
        /// A new document (DocumentID &lt;= 0) just closes the form. An existing one is reloaded
        /// from the database, which discards unsaved edits, and shown read-only.
        /// </summary>
        private void btnCancel_ServerClick(object sender, EventArgs e)
        {


            InEditMode = false;

            //If this is a create - close the form by dispatching the Form-Close event back to the container. If this is and
            //update - just go back to Read Mode after re-loading the previous values.
            if (DocumentID <= 0)
            {
                RaiseFormCloseForDocument();
            }
            else
            {

                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // SingleOrDefault throws if more than one form references the document, and
                    // gives null if none does.
                    var sr = unitOfWork.DbContext.MAIDIntakeForms
                        .SingleOrDefault(x => x.Document.DocumentID == this.DocumentID);
                    Document = sr.Document;
                    // Recomputes the lock flags and the patient-user flags before UpdateControls
                    // reads them.
                    LoadControls(sr, unitOfWork);
                    UpdateControls();
                }
            }


            //close this window if it was opened standalone (by the patient user)
            if (isPatientUserOpening)
            {
                var js = "try{window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "CloseWindow", js, true);
            }
        }

        /// <summary>
        /// Reloads the form so the lock and share flags are current, then shows the Cancel bar.
        /// InEditMode is set first so that UpdateControls takes the edit branch.
        /// </summary>
        private void btnEdit_ServerClick(object sender, EventArgs e)
        {
            InEditMode = true;
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                var sr = unitOfWork.DbContext.MAIDIntakeForms
                    .SingleOrDefault(x => x.Document.DocumentID == this.DocumentID);
                Site = sr.Document.Patient.Site;
                LoadControls(sr, unitOfWork);
            }
            UpdateControls();
        }

        /// <summary>
        /// Only ever clears lockedByLock. Admin roles can edit even a locked form. A siteuser can
        /// edit an unlocked form with the modify right, or a locked form they locked themselves.
        /// Example: a siteuser with ModifyAttr whose form is locked by someone else stays locked.
        /// </summary>
        private void isLocked(MAIDIntakeForm sr, UnitOfWorkScope unitOfWork)//works ok for superuser but other clients that have the share might not comply
        {
            if (this.DocumentID == -1)
            { //create, do nothing
            }
            else
            {
                //it's a record ID
                //if current user is super and form is not locked, always allow edit
                if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin") //they have all rights
                {
                    lockedByLock = false;
                }
                else
                {
                    //it only applies to site user with rights to edit
                    if (CurrentUser.Roles == "siteuser") //applies to siteusers
                    {
                        //if current user has rights to modify and form is unlocked
                        //or if current user is the one who locked the saved referral form
                        if ((CurrentUser.ModifyAttr == true && sr.Locked == false) || (CurrentUser.UserID == sr.LockedBy && sr.Locked == true))
                        {
                            lockedByLock = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Admins are never blocked by sharing. For other users, allSites holds their sites plus
        /// all descendant sites, but the flag clears only when the patient's site is one of the
        /// user's direct sites. Example: user site A with child B and a patient in B stays blocked.
        /// A document with no patient leaves the flag false.
        /// </summary>
        private void isShared(MAIDIntakeForm sr, UnitOfWorkScope unitOfWork)
        {
            if (CurrentUser != null)
            {
                if (this.DocumentID == -1)
                { //create, do nothing
                }
                else
                {

                    var patient = sr.Document.Patient;
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin") //they should have all rights to everything
                    {
                        lockedByShare = false;
                    }
                    else
                    {
                        if (patient != null)
                        {
                            var allSites = CurrentUser.Sites.ToList<Site>();
                            // foreach enumerates the list captured before the loop, so reassigning
                            // allSites inside does not extend the loop. Only the user's direct
                            // sites are expanded, and each expansion is already recursive.
                            foreach (Site s in allSites)
                            {
                                allSites = allSites.Union(GetSiteSitesRecursive(s, unitOfWork)).ToList<Site>();
                            }
                            // Set to true before the checks, so only a match can clear it.
                            lockedByShare = true;
                            if (allSites.Any(ss => ss.SiteID == patient.Site.SiteID))
                            {
                                if (CurrentUser.Sites.Any(cus => cus.SiteID == patient.Site.SiteID)) //it doesn't check for ancestors (e.g.: parent) yet!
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
        /// Returns every descendant of the site, not the site itself. Example: A→B→C gives [B, C]
        /// for A. Union drops repeats that show up through more than one path.
        /// </summary>
        private IList<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            var iSites = site.Sites.ToList<Site>();
            foreach (Site s in site.Sites)
            {
                var moreSites = GetSiteSitesRecursive(s, unitOfWork);
                if (moreSites.Count() > 0)
                    iSites = iSites.Union(moreSites).ToList<Site>();
            }
            return iSites;      
        }

        private void LoadControls(MAIDIntakeForm sr, UnitOfWorkScope unitOfWork)
        {
            hfId.Value = sr.MAIDIntakeFormID.ToString();
            // These hidden values and data attributes are for client script.
            hfIsLocked.Value = sr.Locked ? "True" : "False";
            lblLockedBy.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString()); //Need this in case the original creator modified it and we need to put the notification in his box too (on top of the other receipients)
            if (sr.Locked == true)
            {
                // Looks up the locking user's name. The lock time shown is the document's last
                // update time.
                var sqlQ = unitOfWork.DbContext.Users.Where(x => x.UserID == sr.LockedBy).FirstOrDefault<User>();
                if (sqlQ != null) //should never happen
                {
                    lblLockedBy.InnerText = "by: " + sqlQ.LastName + ", " + sqlQ.FirstName + " ";
                    lblLockedByDateTime.InnerText = " " + sr.Document.UpdatedDt.ToString(this.hfDateFormat.Value + " HH:mm");
                    lblLockedByDateTime.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString()); //Need this in case the original creator modified it and we need to put the notification in his box too (on top of the other receipients)
                }
                // The lock button keeps its default color when locked and is greyed out when
                // unlocked.
                btnLock.Style.Remove("color");
            }
            else
            {
                lblLockedBy.InnerText = "";
                lblLockedByDateTime.InnerText = "";
                btnLock.Style.Add("color", "rgb(173, 181, 189)");
            }

            // These must run before UpdateControls, which reads the flags they set.
            isLocked(sr, unitOfWork);
            isShared(sr, unitOfWork);


            if (CurrentUser.Roles == "patientuser")
            {

                // Only the patient's own linked account counts. Another patient user gets neither
                // flag.
                if (sr.Document.Patient.PatientUser != null && sr.Document.Patient.PatientUser.UserID == CurrentUserID)
                {
                    isPatientUserOpening = true;
                    hfIsPatientUserOpening.Value = isPatientUserOpening.ToString();
                    if (sr.Document.isDraft == true)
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
            spanAuthorCreateDt.InnerText = " " + sr.Document.CreatedDt.ToString(this.hfDateFormat.Value + " HH:mm");
            spanAuthorInfo.Attributes.Add("data-AuthorID", sr.Document.Author.UserID.ToString());
        }

        /// <summary>
        /// A DOB stored as 1 September 1850 is shown as "DOB Not Available". Any other date is
        /// formatted as MM/dd/yyyy.
        /// </summary>
        private string GetPatientDateOfBirth(Patient patient)
        {
            var outFmt = "MM/dd/yyyy";
            return patient.DateOfBirth == new DateTime(1850, 9, 1) ? "DOB Not Available" : patient.DateOfBirth.ToString(outFmt);
        }

        /// <summary>
        /// Reads this.Document right after LoadExistingDocument, so it expects that call to fill
        /// Document for the ID. The form is then loaded, the template links are set and the form
        /// opens read-only.
        /// </summary>
        protected override void OpenObject(int objectID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                LoadExistingDocument(objectID);

                // FirstOrDefault gives null when no form exists for the document. LoadControls
                // then dereferences that result.
                var sr = unitOfWork.DbContext.MAIDIntakeForms.Where(x => x.Document.DocumentID == this.DocumentID).FirstOrDefault();

                Site = this.Document.Patient.Site;

                LoadControls(sr, unitOfWork);


                SetHTMLEditorControlTemplateRestrictions(unitOfWork);
            }
            InEditMode = false;
            UpdateControls();
        }

        /// <summary>
        /// Edit mode shows Cancel and hides Edit. In read mode the Edit bar starts hidden and is
        /// shown only if neither lock flag is set and the user has the modify attribute, an admin
        /// role or the coordinator attribute. Example: a siteuser with ModifyAttr whose
        /// lockedByShare is true sees no Edit bar.
        /// </summary>
        private void UpdateControls()
        {
            // A patient filling their own draft always edits, whatever InEditMode was.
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
                var authorID = -1;
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // Re-reads the document in a fresh scope, replacing the Document held by the
                    // page.
                    Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == this.Document.DocumentID).FirstOrDefault();
                    if (Document != null && Document.Author != null)
                    {
                        authorID = Document.Author.UserID;
                    }
                }

                if (CurrentUser.ModifyAttr && lockedByLock == false && lockedByShare == false)
                {
                    divTopBarEdit.Visible = true;
                }

                if (lockedByLock == false && lockedByShare == false )
                {
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin" || CurrentUser.CoordinatorAttr == true)
                    {
                        divTopBarEdit.Visible = true;
                    }
                }

            }


            // Both hidden fields carry the same "True"/"False" text for client script.
            hfIsEditing.Value = InEditMode.ToString();
            hidIsEditing.Value = hfIsEditing.Value;
        }
        #endregion

        /// <summary>
        /// Edit mode is set before the parent is resolved. A Patient or Referral parent sets
        /// Patient and Site, and a Site parent sets only Site. Any other IDType leaves Site
        /// unchanged. Site must be non-null by the end, where its date format is read.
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
                        this.Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == parentID).FirstOrDefault<Patient>();
                        this.Site = this.Patient.Site;
                        break;
                    case IDType.Referral:
                        this.Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == parentID).FirstOrDefault<Referral>();
                        this.Patient = this.Referral.Patient;
                        this.Site = this.Referral.Patient.Site;
                        break;
                    case IDType.Site:
                        this.Site = unitOfWork.DbContext.Sites.Where(s => s.SiteID == parentID).FirstOrDefault<Site>();
                        break;
                }

                SetHTMLEditorControlTemplateRestrictions(unitOfWork);
            }

            // "-1" marks a create. isLocked and isShared skip their checks for it, and Cancel
            // treats it as a create.
            hfDocumentID.Value = "-1";
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();
            hfDateFormat.Value = string.IsNullOrEmpty(this.Site.DateFormat) ? "MM/dd/yyyy" : this.Site.DateFormat;
        }
        #region Data Save & Submit

        private void SaveControls(MAIDIntakeForm swq)
        {
        }

        #region New Doc Create

        /// <summary>
        /// Attaches a new unlocked draft form, time-stamped now, to the given document. The form is
        /// only added to the context, so the caller's unit of work must save it.
        /// </summary>
        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            var sr = unitOfWork.DbContext.Create<MAIDIntakeForm>();
            sr.Document = doc;
            sr.Locked = false;
            sr.Document.isDraft = true;
            sr.Document.DraftDtTm = DateTime.Now;

            String df = string.IsNullOrEmpty(doc.Patient.Site.DateFormat) ? "MM/dd/yyyy" : doc.Patient.Site.DateFormat;

            SaveControls(sr);

            unitOfWork.DbContext.Add<MAIDIntakeForm>(sr);
        }

        #endregion

        /// <summary>
        /// Re-reads the saved form by the ID in hfId, switches to read-only and tells the container
        /// that the document changed. An hfId that does not parse leaves sr null and returns while
        /// still in edit mode.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {


            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {

                MAIDIntakeForm sr = null;
                int id = -1;
                if (Int32.TryParse(hfId.Value, out id))
                {
                    //get the existing form
                    sr = unitOfWork.DbContext.MAIDIntakeForms.Where(x => x.MAIDIntakeFormID == id).FirstOrDefault();
                    // Document, Patient and Referral are refreshed from the stored form before the
                    // controls reload.
                    LoadExistingDocument(sr.Document.DocumentID);
                    this.Document = sr.Document;
                    this.Patient = this.Document.Patient;
                    this.Referral = this.Document.Referral;
                }

                //a new form that was never saved has nothing to load, so it stays in edit mode
                if (sr == null)
                    return;

                //set the form controls back to read only
                InEditMode = false;
                // LoadControls runs before UpdateControls so the lock flags and patient-user flags
                // are current.
                LoadControls(sr, unitOfWork);
                UpdateControls();



                //notify parent of changes so the new observation appears in the patient or referral's document tab
                RaiseFormChangedForDocument();



            }

            //close this window if it was opened standalone (by the patient user)
            if (isPatientUserOpening)
            {
                // A patient user's standalone window asks its opener to reload, then closes.
                // Errors, such as a missing opener, are swallowed.
                var js = "try{window.opener.ReloadSection();window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ReloadPDocLstsAndClsWindow", js, true);
            }

            #endregion
        }
        /// <summary>
        /// Deletes the document's comments, its intake form and the document in one SaveChanges.
        /// Returns true on success and false when no document has the ID.
        /// </summary>
        public bool delete(int id)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                var doc = unitOfWork.DbContext.Documents
                    .Where(d => d.DocumentID == id)
                    .FirstOrDefault();
                if (doc != null)
                {
                    // The comments are copied into a list first, so removing them does not change
                    // the collection being looped over.
                    var docComments = doc.Comments.ToList<Comment>();
                    foreach (var c in docComments)
                    {
                        unitOfWork.DbContext.Remove<Comment>(c);
                    }
                    var sr = unitOfWork.DbContext.MAIDIntakeForms.SingleOrDefault(a => a.Document.DocumentID == doc.DocumentID);

                    unitOfWork.DbContext.Remove(sr);
                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();
                    return true;
                }
            }
            return false;
        }
        protected void btnNext_Click(object sender, EventArgs e)
        {

        }

        protected void btnPrevious_Click(object sender, EventArgs e)
        {

        }
    }
}
