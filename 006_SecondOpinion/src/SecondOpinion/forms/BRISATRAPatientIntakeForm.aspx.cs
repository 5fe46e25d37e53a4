/*
 * Code-behind for the BRISATRA patient intake form page: it loads a form record by its document,
 * sets hidden fields and top-bar buttons that client script reads, and writes drafts, submits and
 * deletes through UnitOfWorkScope. Page_Load runs in a fixed order: language list, lock right,
 * optional token sign-in with redirect, seeding of the "Pain" specialty, base-class
 * ProcessRequest, then translated strings for script. LoadControls sets the per-request flags
 * (lockedByLock, lockedByShare, isPatientUserOpening, isPatientFillingRequest), and UpdateControls
 * reads them, so LoadControls has to run first in any path that shows an existing form.
 * UpdateControls also calls SetImageDefArray, which creates a default pain diagram attachment when
 * the form has none and serializes the image definition for the viewer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LanraZo.Util;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using SecondOpinion.Dal;
using LanraZo.Web;
using System.IO;
using SecondOpinion.MiviVan;
using System.Web.SessionState;

namespace SecondOpinion.forms
{
    public partial class BRISATRAPatientIntakeForm : SOFormBasePage
    {
        /// <summary>
        /// Set true by LoadControls only when the signed-in patient user owns this form's patient.
        /// UpdateControls reads it to hide the draft and lock buttons, and the cancel and submit
        /// handlers read it to close the window. A new page instance is built for each request, so
        /// it starts false every time.
        /// </summary>
        private bool isPatientUserOpening = false;
        /// <summary>
        /// Set only when the owning patient opens a form that is still a draft. UpdateControls then
        /// forces edit mode.
        /// </summary>
        private bool isPatientFillingRequest = false;

        /// <summary>
        /// Starts locked and is cleared only by isLocked. It stays true when DocumentID is -1.
        /// </summary>
        private bool lockedByLock = true;
        /// <summary>
        /// Starts unlocked. isShared sets it true for non-admin users and clears it again only when
        /// the patient's site is one of the user's direct sites.
        /// </summary>
        private bool lockedByShare = false;

        /// <summary>
        /// Set from the patient, referral or site in CreateObject and OpenObject, and read by
        /// GetDateFormat.
        /// </summary>
        public Site Site { get; set; }

        protected override void InitializeCulture()
        {
            // Lang.Init runs before the base culture setup is called.
            Lang.Init(true);
            base.InitializeCulture();
        }

        private void LoadLanguages()
        {
            // The dropdown is filled with ready-made HTML from Lang.ddlLanguages2 through
            // InnerHtml, not with list items.
            divLanguage.Visible = true;
            ddlLanguages.InnerHtml = Lang.ddlLanguages2;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Header.DataBind();

            // Wiring the handlers in Page_Load is early enough, because ASP.NET raises postback
            // click events after the Load stage.
            btnEdit.ServerClick += btnEdit_ServerClick;
            btnCancel.ServerClick += btnCancel_ServerClick;

            LoadLanguages();
            // Runs before the token sign-in. When that sign-in succeeds, the redirect starts a new
            // request, which computes the right again for the newly signed-in user.
            HasRightToLock();
            LoginWithTokenIfAvailable();
            // this valls seems better placed in the business logic layer but ..
            SetupDBForFirstTimeUseAndGetSpecialty();

            // Seeding comes first, so later lookups of the "Pain" specialty (for example the
            // referral built in CreateDraft) can find the row.
            ProcessRequest();

            AddTranslatedTextForJS();
        }

        /// <summary>
        /// Builds a dictionary of two localized strings and stores it as JSON in hfJSTranslations,
        /// e.g. {"lStringNext":"Next","lStringSubmit":"Submit"}. A missing resource becomes null
        /// through "as string" and is serialized as null.
        /// </summary>
        private void AddTranslatedTextForJS()
        {
            var s = new Dictionary<string, string>() {
				{ "lStringNext", GetLocalResourceObject("lStringNext") as string},
				{ "lStringSubmit", GetLocalResourceObject("lStringSubmit") as string },
			};
            hfJSTranslations.Value = Newtonsoft.Json.JsonConvert.SerializeObject(s);
        }

        /// <summary>
        /// Returns the "Pain" specialty and creates it only when no row has that name. On a fresh
        /// database this adds one Specialty and four "PainReferralUrgency" categories in a single
        /// save. Later calls only run the query. If the specialty already exists but the categories
        /// do not, no categories are added. Page_Load ignores the return value.
        /// </summary>
        public Specialty SetupDBForFirstTimeUseAndGetSpecialty()
        {
            Specialty specialty = null;
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {

                specialty = unitOfWork.DbContext.Specialties.Where(s => s.Name == "Pain").FirstOrDefault();
                if (specialty == null)
                {
                    specialty = new Specialty();
                    // Both timestamps get the same DateTime.Now value.
                    specialty.CreatedDt = specialty.UpdatedDt = DateTime.Now;
                    specialty.Name = "Pain";
                    unitOfWork.DbContext.Add<Specialty>(specialty);

                    Category valbelioUrg = unitOfWork.DbContext.Categories.Where(x => x.Name == "PainReferralUrgency").FirstOrDefault();
                    if (valbelioUrg == null)
                    {
                        // Each value carries its numeric level as a prefix, from 4 for the most
                        // urgent down to 1.
                        List<string> list = new List<string> { "4-Very High Urgency", "3-High Urgency", "2-Medium Urgency", "1-Low Urgency" };
                        foreach (var x in list)
                        {
                            unitOfWork.DbContext.Add<Category>(new Category() { Name = "PainReferralUrgency", Value = x });
                        }
                    }

                    // This SaveChanges sits inside the missing-specialty branch, so nothing is
                    // written on the usual path.
                    unitOfWork.DbContext.SaveChanges();
                }
            }
            return specialty;
        }

        /// <summary>
        /// Request["token"] looks in the query string, then form, cookies and server variables.
        /// When the token matches a user, that user is signed in and the page redirects to the same
        /// URL with the token removed.
        /// </summary>
        private void LoginWithTokenIfAvailable()
        {
            if (Request["token"] != null)
            {
                string token = Request["token"].ToString();
                User currentUser = Bus.Dal.GetUserByValidToken(token);
                if (currentUser != null)
                {
                    Security.SignIn(currentUser.UserName, currentUser.Password, null, true, false, false, null, true);
                    // Example: ".../form.aspx?token=abc&id=5" becomes ".../form.aspx?&id=5", and
                    // ".../form.aspx?id=5&token=abc" becomes ".../form.aspx?id=5". The token is
                    // stripped only when it directly follows "?" or "&".
                    Response.Redirect(HttpContext.Current.Request.Url.AbsoluteUri.Replace("&token=" + token, "").Replace("?token=" + token, "?"));
                }
            }
        }

        /// <summary>
        /// Writes "True" or "False" to hidCanCustomize from CustomizeAttr. Any exception, such as a
        /// null CurrentUser, falls through to "False".
        /// </summary>
        private void SetCanCustomizeForCategoryEditor()
        {
            try
            {
                if (CurrentUser.CustomizeAttr == false)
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
        /// hfHasRightToLock is "True" when the user has LockAttr or the role is exactly
        /// "serviceadmin" or "supersiteadmin". With no signed-in user it is "False". Roles is
        /// compared by exact string equality.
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
        /// Leaves edit mode. A form with no saved document (DocumentID &lt;= 0) is closed through
        /// the base class. Otherwise the stored record is reloaded into the controls, so posted but
        /// unsaved changes are not shown again.
        /// </summary>
        void btnCancel_ServerClick(object sender, EventArgs e)
        {
            InEditMode = false;

            if (DocumentID <= 0)
            {
                RaiseFormCloseForDocument();
            }
            else
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // SingleOrDefault throws if more than one form references the same document.
                    BRISATRAIntakeForm sr = unitOfWork.DbContext.BRISATRAIntakeForms.SingleOrDefault(x => x.Document.DocumentID == this.DocumentID);
                    // this.Document is assigned here because UpdateControls later reads
                    // this.Document.DocumentID.
                    this.Document = sr.Document;
                    LoadControls(sr, unitOfWork);

                    UpdateControls();
                }
            }
            // Only LoadControls sets this flag, so the close script can be registered only in the
            // reload branch. The try/catch in the script hides a browser's refusal to close the
            // window.
            if (isPatientUserOpening == true)
            {
                string jsCloseP = @"try{window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "CloseWindow", jsCloseP, true);
            }
        }

        /// <summary>
        /// Turns on edit mode, then reloads the form so that LoadControls sets the flags before
        /// UpdateControls hides everything but cancel.
        /// </summary>
        void btnEdit_ServerClick(object sender, EventArgs e)
        {
            InEditMode = true;

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                BRISATRAIntakeForm sr = unitOfWork.DbContext.BRISATRAIntakeForms.SingleOrDefault(x => x.Document.DocumentID == this.DocumentID);
                LoadControls(sr, unitOfWork);
            }

            UpdateControls();
        }

        /// <summary>
        /// For a saved document, serviceadmin and supersiteadmin are always unlocked. A siteuser is
        /// unlocked with ModifyAttr on an unlocked form, or when they hold the lock themselves
        /// (Locked true and LockedBy equal to their UserID). Any other role stays locked.
        /// </summary>
        private void isLocked(BRISATRAIntakeForm sr, UnitOfWorkScope unitOfWork)
        {
            if (DocumentID != -1)
            {
                if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                {
                    lockedByLock = false;
                }
                else
                {
                    if (CurrentUser.Roles == "siteuser")
                    {
                        if ((CurrentUser.ModifyAttr && sr.Locked == false) || (CurrentUser.UserID == sr.LockedBy && sr.Locked == true))
                        {
                            lockedByLock = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For non-admins with a patient on the document, the flag is set to locked and is cleared
        /// only when the patient's site is a direct site of the user. Example: a user in site A,
        /// where A has child site B. A patient at A is unlocked. Patients at B or at an unrelated
        /// site C stay locked.
        /// </summary>
        private void isShared(BRISATRAIntakeForm sr, UnitOfWorkScope unitOfWork)
        {
            if (CurrentUser != null)
            {
                if (DocumentID != -1)
                {
                    Patient p = sr.Document.Patient;
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                    {
                        lockedByShare = false;
                    }
                    else
                    {
                        if (p != null)
                        {
                            // The foreach keeps enumerating the original list of direct sites even
                            // though siteList is reassigned inside the loop. Union drops
                            // duplicates using the default equality comparer.
                            IList<Site> siteList = CurrentUser.Sites.ToList();
                            foreach (var s in siteList)
                            {
                                siteList = siteList.Union(GetSiteSitesRecursive(s, unitOfWork)).ToList();
                            }
                            lockedByShare = true;
                            if (siteList.Any(ss => ss.SiteID == p.Site.SiteID))
                            {
                                if (CurrentUser.Sites.Any(cus => cus.SiteID == p.Site.SiteID))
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
        /// Depth-first collection of a site's children and all of their descendants. A site with no
        /// children returns an empty list.
        /// </summary>
        private IList<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            IList<Site> siteSiteList = site.Sites.ToList();
            foreach (var ss in site.Sites)
            {
                var s = GetSiteSitesRecursive(ss, unitOfWork);
                if (s.Count() > 0)
                    siteSiteList = siteSiteList.Union(s).ToList();
            }

            return siteSiteList;
        }
        /// <summary>
        /// Requires a non-null form with a Document. Fills the hidden fields, the lock label and
        /// lock button colour, computes both lock flags and the patient-user flags, and shows draft
        /// state through the draft button colour, where the grey colour means off.
        /// </summary>
        private void LoadControls(BRISATRAIntakeForm sr, UnitOfWorkScope unitOfWork)
        {
            hfId.Value = sr.BRISATRAIntakeFormID.ToString();
            hfIsLocked.Value = sr.Locked == true ? "True" : "False";
            // The locking user's ID is exposed as a data attribute for client-side comparison.
            lblLockedBy.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString());
            if (sr.Locked == true)
            {
                User lb = unitOfWork.DbContext.Users.Where(x => x.UserID == sr.LockedBy).FirstOrDefault();
                if (lb != null)
                {
                    lblLockedBy.InnerText = "by: " + lb.UserName;
                }
                btnLock.Style.Remove("color");
            }
            else
            {
                lblLockedBy.InnerText = "";
                btnLock.Style.Add("color", "rgb(173, 181, 189)");
            }

            isLocked(sr, unitOfWork);
            isShared(sr, unitOfWork);

            if (sr.Document.isDraft == true)
            {
                btnDraft.Style.Remove("color");
            }
            else
            {
                btnDraft.Style.Add("color", "rgb(173, 181, 189)");
            }

            // The patient flags are set only when the signed-in patient user is linked to this
            // form's patient. A draft also marks the request as the patient filling the form in.
            if (CurrentUser.Roles == "patientuser")
            {
                if (sr.Document.Patient.PatientUser != null && sr.Document.Patient.PatientUser.UserID == this.CurrentUserID)
                {
                    isPatientUserOpening = true;
                    hfIsPatientUserOpening.Value = isPatientUserOpening.ToString();
                    if (sr.Document.isDraft == true)
                    {
                        isPatientFillingRequest = true;
                    }
                }
            }

            hfDocumentID.Value = this.DocumentID.ToString();
            hfPatientID.Value = this.PatientID.ToString();
            hfReferralID.Value = this.ReferralID.ToString();
            // The date format sent to the client is fixed here and does not come from
            // GetDateFormat.
            hfDateFormat.Value = "dd/MM/yyyy";
        }

        /// <summary>
        /// Returns "DOB Not Available" when DateOfBirth equals 1 September 1850 exactly. Otherwise
        /// it returns dd/MM/yyyy, e.g. 3 March 1970 becomes "03/03/1970".
        /// </summary>
        private string GetPatientDateOfBirth(Patient patient)
        {
            string dateFormat = "dd/MM/yyyy";
            return patient.DateOfBirth == new DateTime(1850, 09, 01) ? "DOB Not Available" : patient.DateOfBirth.ToString(dateFormat);
        }

        protected override void OpenObject(int objectID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                LoadExistingDocument(objectID);
                // This query filters on this.DocumentID, so it depends on LoadExistingDocument
                // having run first.
                BRISATRAIntakeForm sr = unitOfWork.DbContext.BRISATRAIntakeForms.Where(x => x.Document.DocumentID == this.DocumentID).FirstOrDefault();
                LoadControls(sr, unitOfWork);
                this.Site = this.Document.Patient.Site;
                // UpdateControls below calls SetImageDefArray again. Any default diagram created
                // here already exists by then, so the second pass only rebuilds the JSON.
                this.SetImageDefArray();
            }

            InEditMode = false;

            UpdateControls();
        }

        /// <summary>
        /// Only for saved documents: makes sure the form points at an existing pain diagram
        /// document, then stores a one-entry image list as JSON in hfImageDefArray.
        /// </summary>
        private void SetImageDefArray()
        {
            if (DocumentID > -1)
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    BRISATRAIntakeForm formDoc = unitOfWork.DbContext.BRISATRAIntakeForms.Where(x => x.Document.DocumentID == this.DocumentID).FirstOrDefault();

                    if (formDoc != null)
                    {

                        bool documentExists = false;
                        // A positive diagram ID counts only when its Document row is still
                        // present.
                        if (formDoc.BackPainDiagramDocumentID > 0)
                        {
                            Document d = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == formDoc.BackPainDiagramDocumentID).FirstOrDefault();
                            documentExists = d == null ? false : true;
                        }


                        // Creates a hidden attachment that copies the tool state from the form's
                        // own document. Example: DocumentID 42 gives the description "BRISATRA42
                        // Pain Diagram" and the file "BRISATRA42 Pain Diagram.png".
                        if (formDoc.BackPainDiagramDocumentID <= 0 || documentExists == false)
                        {
                            // use a default attachment
                            string description = "BRISATRA" + Document.DocumentID.ToString() + " Pain Diagram";
                            Document attachment = new Document();
                            attachment.CreatedDt = DateTime.Now;
                            attachment.Referral = this.Referral;
                            attachment.Patient = this.Patient;
                            attachment.Author = this.CurrentUser;
                            attachment.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID("e79ebfe1-080e-4c94-b9e1-de242919cc82", "Referral");
                            attachment.FileName = description + ".png";
                            attachment.Tags = "";
                            attachment.Description = description;

                            attachment.CSToolState = formDoc.Document.CSToolState;
                            attachment.CSToolPixelSpacing = formDoc.Document.CSToolPixelSpacing;
                            attachment.ShouldHide = true;
                            unitOfWork.DbContext.Add(attachment);
                            // The first save assigns attachment.DocumentID, which the second save
                            // then writes onto the form.
                            unitOfWork.DbContext.SaveChanges();

                            // update new documentID to BRISATRA form
                            formDoc.BackPainDiagramDocumentID = attachment.DocumentID;
                            // save it
                            unitOfWork.DbContext.SaveChanges();

                            // load the default image to the storage
                            string sourceFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"images\VALBELIOBodyDiagram.png");

                            // An empty file name gives the patient's document folder, which is
                            // created if it is missing.
                            string pathToUse = Bus.GetDocumentPathName(this.Patient.PatientID, "");
                            if (!Directory.Exists(pathToUse))
                            {
                                Directory.CreateDirectory(pathToUse);
                            }
                            string targetFile = Bus.GetDocumentPathName(this.Patient.PatientID, attachment.FileName);
                            // Failures in the copy or in preview creation are swallowed. File.Copy
                            // without overwrite throws if the target file exists. The database
                            // rows remain saved either way.
                            try
                            {
                                File.Copy(sourceFile, targetFile);


                                // We need to make the preview and thumbnail files also
                                Bus.CreateDocumentPreviewAndThumbnail(attachment, true);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // now the doc should already be difined we will do the image setup

                        Document d2 = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == formDoc.BackPainDiagramDocumentID).FirstOrDefault();

                        string urlbase = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");
                        List<GetImagesForAdvImageViewerClassResponse> listOfImages = new List<GetImagesForAdvImageViewerClassResponse>();
                        // The URL points at documenthandler.ashx with the diagram's ID. The tool
                        // state falls back to "{}" when none is stored.
                        GetImagesForAdvImageViewerClassResponse attachedFiles = new GetImagesForAdvImageViewerClassResponse
                        {
                            docId = formDoc.BackPainDiagramDocumentID,
                            patientId = this.PatientID,
                            url = urlbase + "documenthandler.ashx?did=" + formDoc.BackPainDiagramDocumentID.ToString() + "&size=l&speed=3&style=1",
                            tooltip = GetLocalResourceObject("PDiagram") as string,
                            metadata = new string[] { GetLocalResourceObject("PDiagram") as string, GetLocalResourceObject("PDiagramAnnotateHere") as string },
                            toolstate = string.IsNullOrEmpty(d2.CSToolState) ? "{}" : d2.CSToolState //for the doc display
                        };
                        listOfImages.Add(attachedFiles);
                        hfImageDefArray.Value = Newtonsoft.Json.JsonConvert.SerializeObject(listOfImages); //for the JS

                    }
                }
            }
        }

        /// <summary>
        /// In edit mode only cancel is shown. In view mode, draft and lock are hidden for the
        /// owning patient user. Edit is shown to the document's author, or to admins and
        /// coordinators when both lock flags are clear. Example: a coordinator who is not the
        /// author sees edit only if lockedByLock and lockedByShare are both false.
        /// </summary>
        private void UpdateControls()
        {
            SetImageDefArray();

            // A patient filling a draft is always put into edit mode, whatever the caller set.
            if (isPatientFillingRequest == true)
            {
                InEditMode = true;
            }

            if (InEditMode == true)
            {
                divTopBarEdit.Visible = false;
                divTopBarCancel.Visible = true;
                divTopBarDraft.Visible = false;
                divTopBarLock.Visible = false;
            }
            else
            {
                divTopBarEdit.Visible = true;
                divTopBarCancel.Visible = false;

                if (isPatientUserOpening == true)
                {
                    divTopBarDraft.Visible = false;
                    divTopBarLock.Visible = false;
                }
                else
                {
                    divTopBarDraft.Visible = true;
                    divTopBarLock.Visible = true;
                }

                // Resets the edit button that was shown above; the author and unlock checks below
                // decide whether it appears.
                divTopBarEdit.Visible = false;

                int authorId = -1;
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // Reloads the document in a new unit of work to read its author. This branch
                    // needs this.Document to be set. CreateObject calls UpdateControls in edit
                    // mode, so it never reaches this branch.
                    this.Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == this.Document.DocumentID).FirstOrDefault();
                    if (this.Document != null && this.Document.Author != null)
                    {
                        authorId = this.Document.Author.UserID;
                    }
                }
                if (CurrentUser.UserID == authorId)     { 
                    divTopBarEdit.Visible = true; 
                }

                if (lockedByLock == false && lockedByShare == false)
                {
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin" || CurrentUser.CoordinatorAttr == true)
                    {
                        divTopBarEdit.Visible = true;
                    }
                }
            }
            // Both hidden fields carry "True" or "False" from bool.ToString().
            hfIsEditing.Value = InEditMode.ToString();
            hidIsEditing.Value = hfIsEditing.Value;
        }

        /// <summary>
        /// Starts a new form in edit mode, then resolves the patient, referral and site from the
        /// parent type. An unknown parent type leaves all three unset. The hidden document ID "-1"
        /// marks the form as unsaved.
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
                        this.Patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == parentID).FirstOrDefault();
                        this.Site = this.Patient.Site;
                        break;
                    case IDType.Referral:
                        this.Referral = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == parentID).FirstOrDefault();
                        this.Patient = this.Referral.Patient;
                        this.Site = this.Referral.Patient.Site;
                        break;
                    case IDType.Site:
                        this.Site = unitOfWork.DbContext.Sites.Where(s => s.SiteID == parentID).FirstOrDefault();
                        break;
                }

                string dateFormat = GetDateFormat();
            }

            hfDocumentID.Value = "-1";
            hfPatientID.Value = this.PatientID.ToString();
            hfReferralID.Value = this.ReferralID.ToString();
        }

        /// <summary>
        /// Uses the site's date format, and falls back to "MM/dd/yyyy" when there is no site or the
        /// format is empty.
        /// </summary>
        private string GetDateFormat()
        {
            string dateFormat = "";
            if (this.Site != null)
            {
                dateFormat = this.Site.DateFormat;
            }
            if (String.IsNullOrEmpty(dateFormat))
            {
                dateFormat = "MM/dd/yyyy";
            }
            return dateFormat;
        }

        #region EncodeObject
        private void SaveControls(BRISATRAIntakeForm swq)
        {
        }

        /// <summary>
        /// Creates an unlocked draft form for the given document, marked public-viewable and
        /// stamped with the draft time, and saves it. The form is saved before the referral step,
        /// so it persists even if that step fails. A referral is then created only when the
        /// document has none.
        /// </summary>
        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            BRISATRAIntakeForm swq = unitOfWork.DbContext.Create<BRISATRAIntakeForm>();
            swq.Document = doc;
            swq.Locked = false;
            swq.Document.isDraft = true;
            swq.Document.isPublicViewable = true;
            swq.Document.DraftDtTm = DateTime.Now;

            string dateFormat = "dd/MM/yyyy";

            SaveControls(swq);

            unitOfWork.DbContext.Add(swq);
            unitOfWork.DbContext.SaveChanges();

            // The new referral gets urgency 4, summary "BRISATRA", Ready true, the document's
            // author and patient, and the "Pain" specialty, which is null if that row does not
            // exist. Both of its timestamps are copied from the document's UpdatedDt.
            if (doc.Referral == null)
            {
                // create the refereral
                Referral referral = new Referral()
                {
                    CreatedDt = swq.Document.UpdatedDt,
                    UpdatedDt = swq.Document.UpdatedDt,
                    Author = swq.Document.Author,
                    Ready = true,
                    Summary = "BRISATRA",
                    Urgency = 4,
                    Patient = swq.Document.Patient,
                    Specialty = unitOfWork.DbContext.Specialties.FirstOrDefault(x => x.Name == "Pain"),
                };

                unitOfWork.DbContext.Add(referral);
                swq.Document.Referral = referral;
                unitOfWork.DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Reloads the form from the ID in hfId, returns to view mode and raises the form-changed
        /// event. The event is raised even when hfId does not parse. For the owning patient user,
        /// the script reloads the opener's section and then closes the window.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                BRISATRAIntakeForm sr = null;

                int id = -1;
                if (int.TryParse(hfId.Value, out id))
                {
                    sr = unitOfWork.DbContext.BRISATRAIntakeForms.Where(x => x.BRISATRAIntakeFormID == id).FirstOrDefault();
                    LoadExistingDocument(sr.Document.DocumentID);
                    this.Document = sr.Document;
                    this.Patient = this.Document.Patient;
                    this.Referral = this.Document.Referral;
                }
                InEditMode = false;

                if (sr != null)
                {
                    LoadControls(sr, unitOfWork);
                    UpdateControls();
                }
                RaiseFormChangedForDocument();

            }
            if (isPatientUserOpening == true)
            {
                string jsCloseP = @"try{window.opener.ReloadSection();window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ReloadPDocLstsAndClsWindow", jsCloseP, true);
            }
        }

        /// <summary>
        /// Deletes the document's comments first, then its intake form, then the document, with one
        /// save. Returns false when no document has the given ID.
        /// </summary>
        public bool delete(int id)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Document doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    // first do the children .. 
                    // remove the comments
                    List<Comment> comments = doc.Comments.ToList();
                    foreach (var c in comments)
                    {
                        unitOfWork.DbContext.Remove(c);
                    }
                    BRISATRAIntakeForm ss = unitOfWork.DbContext.BRISATRAIntakeForms.SingleOrDefault(a => a.Document.DocumentID == doc.DocumentID);
                    unitOfWork.DbContext.Remove<BRISATRAIntakeForm>(ss);
                    unitOfWork.DbContext.Remove<Document>(doc);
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
        #endregion
    }
}
