/*
 * Drives a web form page that shows, edits, locks and deletes a follow-up form record linked to
 * one Document of a patient or referral. Page_Load wires the edit and cancel buttons, sets up the
 * language picker and the lock-right flag, optionally signs in from a URL token, seeds default
 * lookup data, and then hands off to ProcessRequest. Opening a saved document runs OpenObject,
 * then LoadControls, then UpdateControls. LoadControls fills hidden fields and sets the fields
 * lockedByLock, lockedByShare, isPatientUserOpening and isPatientFillingRequest. UpdateControls
 * and the click handlers then read those fields, so in every request LoadControls has to run
 * before them. Client script receives its state through hidden fields, including a JSON image
 * definition for the pain diagram built by SetImageDefArray.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.DirectoryServices;
using System.Xml.Linq;
using System.Collections;
using System.Security.Cryptography;
using System.Linq.Expressions;
using Newtonsoft.Json;
using SecondOpinion.MiviVan;
using SecondOpinion.DataModel;

using System.IO;


namespace SecondOpinion.forms
{
    public partial class BRISATRAPatientFollowUpForm : SOFormBasePage
    {
        /// <summary>
        /// Set only in LoadControls, when a patient user opens a document whose patient is linked
        /// to that same user; UpdateControls reads it to hide the lock and draft buttons, and the
        /// cancel and submit handlers read it to close the browser window.
        /// </summary>
        private bool isPatientUserOpening = false;
        /// <summary>
        /// Set when that patient user opens a document that is still a draft; UpdateControls then
        /// forces edit mode so the patient can fill it in.
        /// </summary>
        private bool isPatientFillingRequest = false;

        /// <summary>
        /// Filled from the patient's site in OpenObject, or from the parent record in CreateObject;
        /// GetDateFormat reads it.
        /// </summary>
        public Site Site { get; set; }

        protected override void InitializeCulture()
        {
            Lang.Init(true);
            base.InitializeCulture();
        }
        private void LoadLanguages()
        {
            this.divLanguage.Visible = true;
            // The dropdown markup comes ready-made from Lang.ddlLanguages2 and is injected as raw
            // inner HTML.
            this.ddlLanguages.InnerHtml = Lang.ddlLanguages2;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Header.DataBind();
            // Event wiring is not kept across postbacks, so the handlers are attached on every
            // load; otherwise server clicks on these buttons would raise nothing.
            this.btnEdit.ServerClick += new EventHandler(btnEdit_ServerClick);
            this.btnCancel.ServerClick += new EventHandler(btnCancel_ServerClick);
            LoadLanguages();

            // This runs before the token sign-in. When a token does sign someone in, the redirect
            // that follows starts a new request, and there the flag is computed again for the new
            // user.
            HasRightToLock();
            LoginWithTokenIfAvailable();
            // The returned specialty is discarded; the call is made only for its seeding side
            // effect.
            SetupDBForFirstTimeUseAndGetSpecialty();


            ProcessRequest();

            AddTranslatedTextForJS();
        }


        private void AddTranslatedTextForJS()
        {

            // Keys match the resource names. A missing resource turns into null through the "as
            // String" cast and is serialized as JSON null, for example {"lStringNext":null,...}.
            Dictionary<string, string> dictJSTranslations = new Dictionary<string, string>
            {
                {
                    "lStringNext"   ,  GetLocalResourceObject("lStringNext") as String
                },
                {
                    "lStringSubmit"   ,  GetLocalResourceObject("lStringSubmit") as String
                }
            };
            this.hfJSTranslations.Value = Newtonsoft.Json.JsonConvert.SerializeObject(dictJSTranslations);
        }

        /// <summary>
        /// Returns the specialty named "Pain", creating it on first use. The urgency categories are
        /// checked and seeded only on that same first-use path, so if the specialty already exists,
        /// missing categories are never added. After the first run, each page load costs one lookup
        /// query.
        /// </summary>
        public Specialty SetupDBForFirstTimeUseAndGetSpecialty()
        {
            Specialty _result = null;

            //Setup default specialty
            using (var unitOfWork = new UnitOfWorkScope())
            {
                _result = unitOfWork.DbContext.Specialties.Where(s => s.Name == "Pain").FirstOrDefault();

                if (_result == null)
                {
                    _result = new Specialty();
                    _result.CreatedDt = _result.UpdatedDt = DateTime.Now;
                    _result.Name = "Pain";
                    unitOfWork.DbContext.Add(_result);


                    //Setup default urgency selection
                    var urgencyCategory = unitOfWork.DbContext.Categories.Where(x => x.Name == "PainReferralUrgency").FirstOrDefault();
                    if (urgencyCategory == null)
                    {
                        // The numeric prefix ranks urgency from 4 (highest) down to 1, and rows
                        // are added in that order.
                        List<string> urgencyList = new List<string>()
                        {
                            "4-Very High Urgency"
                            , "3-High Urgency"
                            , "2-Medium Urgency"
                            , "1-Low Urgency"
                        };

                        foreach (string rank in urgencyList)
                        {
                            unitOfWork.DbContext.Add(new Category()
                            {
                                Name = "PainReferralUrgency"
                                ,
                                Value = rank
                            });
                        }
                    }
                    // One save commits the new specialty and any new categories together; when the
                    // specialty already exists nothing is saved.
                    unitOfWork.DbContext.SaveChanges();
                }
            }

            return _result;
        }

        /// <summary>
        /// Load token
        /// </summary>
        private void LoginWithTokenIfAvailable()
        {
            // The HttpRequest indexer searches query string, form, cookies and server variables,
            // so a token posted in a form field also triggers sign-in.
            if (Request["token"] != null)
            {
                string strToken = Request["token"].ToString();
                var user = Bus.Dal.GetUserByValidToken(strToken);
                // After sign-in, the token is cut out of the URL and the browser is redirected,
                // which ends this response. Three patterns are covered: "page.aspx?token=abc&id=5"
                // becomes "page.aspx?id=5", "?id=5&token=abc" loses "&token=abc", and a lone
                // "?token=abc" is removed entirely.
                if (user != null)
                {
                    Security.SignIn(user.UserName, user.Password, null, true, false, false, null, true);


                    //Remove token from url
                    Response.Redirect(HttpContext.Current.Request.Url.AbsoluteUri.Replace("&token=" + strToken, "").Replace("?token=" + strToken + "&", "?").Replace("?token=" + strToken, ""));
                }
            }
        }

        private void SetCanCustomizeForCategoryEditor()
        {
            try
            {  //this can fail sometimes if the customize attribute is null. So wrap it up in a try catch
                if (CurrentUser.CustomizeAttr == true)
                {
                    hidCanCustomize.Value = "True";
                }
                else
                {
                    hidCanCustomize.Value = "False";
                }

            }
            catch (Exception)
            {
                hidCanCustomize.Value = "False";
            }

        }

        /// <summary>
        /// Writes "True" to hfHasRightToLock for users with LockAttr or the serviceadmin or
        /// supersiteadmin role, and "False" otherwise, including when nobody is signed in. Roles is
        /// compared as one exact whole string.
        /// </summary>
        protected void HasRightToLock()
        {
            if (CurrentUser != null)
            {
                if ((CurrentUser.LockAttr == true) || CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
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
        /// Leaves edit mode. An unsaved document (DocumentID zero or below) raises the form-close
        /// event. A saved one is reloaded from the database, which discards whatever was typed.
        /// </summary>
        private void btnCancel_ServerClick(object sender, EventArgs e)
        {
            this.InEditMode = false;

            if (DocumentID <= 0)
            {
                RaiseFormCloseForDocument();
            }
            else
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // SingleOrDefault expects at most one form row per document and throws if it
                    // finds duplicates.
                    BRISATRAFollowUpForm sr = unitOfWork.DbContext.BRISATRAFollowUpForms.SingleOrDefault(x => x.Document.DocumentID == DocumentID);
                    this.Document = sr.Document;
                    LoadControls(sr, unitOfWork);
                    UpdateControls();
                }
            }
            // This can be true only when LoadControls ran in this request, that is, on the
            // saved-document branch.
            if (isPatientUserOpening)
            {
                string js = "try{window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "CloseWindow", js, true);
            }
        }

        private void btnEdit_ServerClick(object sender, EventArgs e)
        {
            // Edit mode is set before UpdateControls runs, so that method shows only the cancel
            // bar and hides the lock and draft buttons.
            this.InEditMode = true;
            using (var unitOfWork = new UnitOfWorkScope())
            {
                BRISATRAFollowUpForm sr = unitOfWork.DbContext.BRISATRAFollowUpForms.SingleOrDefault(x => x.Document.DocumentID == DocumentID);
                LoadControls(sr, unitOfWork);
            }
            UpdateControls();
        }


        /// <summary>
        /// lockedByLock starts true and only isLocked clears it; lockedByShare starts false and
        /// only isShared changes it. The edit button for admins and coordinators in UpdateControls
        /// needs both to be false.
        /// </summary>
        bool lockedByLock = true;
        bool lockedByShare = false;
        /// <summary>
        /// Clears lockedByLock for serviceadmin and supersiteadmin users. It also clears it for a
        /// siteuser who has ModifyAttr on an unlocked form, or who is the one who locked it. Every
        /// other role, and a document ID of -1, stays locked. Example: a siteuser with ModifyAttr
        /// on a form locked by someone else stays locked.
        /// </summary>
        private void isLocked(BRISATRAFollowUpForm sr, UnitOfWorkScope unitOfWork)
        {
            if (DocumentID != -1)
            {
                if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                {
                    lockedByLock = false; return;
                }

                if (CurrentUser.Roles == "siteuser")
                {
                    if ((CurrentUser.ModifyAttr && !(sr.Locked)) || (CurrentUser.UserID == sr.LockedBy && sr.Locked))
                    {
                        lockedByLock = false; return;
                    }
                }
            }
        }
        /// <summary>
        /// Decides lockedByShare for the patient's site. Admin roles are cleared straight away.
        /// When the document has a patient, the flag is set to true and then cleared only when the
        /// patient's site is one of the user's directly assigned sites.
        /// </summary>
        private void isShared(BRISATRAFollowUpForm sr, UnitOfWorkScope unitOfWork)
        {
            if (CurrentUser != null)
            {
                if (DocumentID != -1)
                {
                    Patient patient = sr.Document.Patient;
                    //if Selected Site is supersite admin, then the page is editable
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin")
                    {
                        lockedByShare = false;
                        return;
                    }


                    //If the CurrentUser is one of the documentSites
                    if (patient != null)
                    {
                        // The list starts with the user's own sites and then gains every
                        // descendant site. Because the own sites are already in it, the inner test
                        // alone decides the result: a patient at a child site still leaves
                        // lockedByShare true.
                        IList<Site> documentSites = CurrentUser.Sites.ToList();

                        //get the sites that the user's assigned to
                        foreach (Site site in CurrentUser.Sites)
                        {
                            documentSites = documentSites.Union(GetSiteSitesRecursive(site, unitOfWork)).ToList();
                        }

                        lockedByShare = true;

                        if (documentSites.Any(ss => ss.SiteID == patient.Site.SiteID))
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
        /// Returns all descendants of site through the Sites navigation, depth first, leaving out
        /// site itself. Example: A has child B, and B has child C; the call for A returns B and C.
        /// It assumes the hierarchy has no cycles.
        /// </summary>
        private IList<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            IList<Site> _result = site.Sites.ToList();
            foreach (Site site_2 in site.Sites)
            {
                IEnumerable<Site> moreSites = GetSiteSitesRecursive(site_2, unitOfWork);
                if (moreSites.Count() > 0)
                    _result = _result.Union(moreSites).ToList();
            }
            return _result;
        }

        /// <summary>
        /// Copies the form's ID and lock state into hidden fields and styles the lock button. It
        /// then computes the lock and share flags and the patient-user flags that UpdateControls
        /// depends on.
        /// </summary>
        private void LoadControls(BRISATRAFollowUpForm sr, UnitOfWorkScope unitOfWork)
        {
            hfId.Value = sr.BRISATRAFollowUpFormID.ToString();
            hfIsLocked.Value = sr.Locked ? "True" : "False";
            // Exposes the ID of the locking user in the markup as data-LockedByUserID.
            lblLockedBy.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString());

            if (sr.Locked == true)
            {
                User LockedByUser = unitOfWork.DbContext.Users.Where(x => x.UserID == sr.LockedBy).FirstOrDefault();

                if (LockedByUser != null)
                {
                    lblLockedBy.InnerText = "by: " + LockedByUser.UserName;
                }

                // The convention here is that removing the inline color shows the button as
                // active, and the grey rgb(173, 181, 189) marks it as inactive; the draft button
                // below follows the same convention.
                btnLock.Style.Remove("color");
            }
            else
            {
                lblLockedBy.InnerText = "";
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

            if (CurrentUser.Roles == "patientuser")
            {
                // Only the patient user linked to this document's patient is treated as opening
                // it; any other patient user leaves both flags false.
                if (sr.Document.Patient.PatientUser != null && sr.Document.Patient.PatientUser.UserID == CurrentUserID)
                {
                    isPatientUserOpening = true;
                    hfIsPatientUserOpening.Value = isPatientUserOpening.ToString();

                    if (sr.Document.isDraft) isPatientFillingRequest = true;
                }
            }
            //to determine how the form was loaded and closed.
            //loaded from PatientConnect modal or MAIDRequest form.
            hfDocumentID.Value = DocumentID.ToString();
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();

            // This form's calendar always uses day/month/year, whatever the site's own date format
            // is.
            hfDateFormat.Value = "dd/MM/yyyy"; //this SO form calendar follows this date format.

        }

        private string GetPatientDateOfBirth(Patient patient)
        {
            string dateFormat = "dd/MM/yyyy";
            // A DateOfBirth equal to 1 September 1850 is shown as "DOB Not Available". Any other
            // date is formatted day/month/year, with "/" replaced by the current culture's date
            // separator; for example 7 March 1980 becomes 07/03/1980.
            return patient.DateOfBirth == new DateTime(1850, 9, 1) ? "DOB Not Available" : patient.DateOfBirth.ToString(dateFormat);

        }

        /// <summary>
        /// Used when opening the form normally from Documents List Under Document tab
        /// </summary>
        /// <param name="objectID"></param>
        protected override void OpenObject(int objectID)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // This has to come first, because the query below filters on DocumentID and the
                // Site assignment reads this.Document.
                LoadExistingDocument(objectID);
                BRISATRAFollowUpForm sr = unitOfWork.DbContext.BRISATRAFollowUpForms.Where(x => x.Document.DocumentID == DocumentID).FirstOrDefault();
                LoadControls(sr, unitOfWork);

                this.Site = this.Document.Patient.Site;
                // UpdateControls calls SetImageDefArray again a few lines later.
                this.SetImageDefArray();
            }
            this.InEditMode = false;
            UpdateControls();
        }

        private void SetImageDefArray()
        {
            // Runs only for saved documents, whose ID is greater than -1.
            if (this.DocumentID > -1)
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    BRISATRAFollowUpForm formDoc = unitOfWork.DbContext.BRISATRAFollowUpForms.Where(x => x.Document.DocumentID == DocumentID).FirstOrDefault();
                    if (formDoc != null)
                    {
                        bool backPainDiagramDocExist = false;
                        // The diagram counts as present only if its ID is positive and its
                        // Document row still exists. Otherwise a new hidden diagram document is
                        // created from the template image.
                        if (formDoc.BackPainDiagramDocumentID > 0)
                        {
                            Document doc = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == formDoc.BackPainDiagramDocumentID).FirstOrDefault();
                            backPainDiagramDocExist = doc != null;

                        }

                        if (formDoc.BackPainDiagramDocumentID <= 0 || !backPainDiagramDocExist)
                        {
                            // Example: DocumentID 42 produces the description "BRISATRA42 Pain
                            // Diagram" and the file name "BRISATRA42 Pain Diagram.png".
                            string backPainDiagramFileName = "BRISATRA" + Document.DocumentID.ToString() + " Pain Diagram";
                            Document newPainDiagramDoc = new Document();
                            newPainDiagramDoc.CreatedDt = DateTime.Now;

                            newPainDiagramDoc.Referral = this.Referral;
                            newPainDiagramDoc.Patient = this.Patient;
                            newPainDiagramDoc.Author = this.CurrentUser;
                            newPainDiagramDoc.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID("e79ebfe1-080e-4c94-b9e1-de242919cc82", "Referral");
                            newPainDiagramDoc.FileName = backPainDiagramFileName + ".png";
                            newPainDiagramDoc.Tags = "";
                            newPainDiagramDoc.Description = backPainDiagramFileName;
                            // The annotation state and pixel spacing of the form's own document
                            // are carried over to the new diagram document.
                            newPainDiagramDoc.CSToolState = formDoc.Document.CSToolState;
                            newPainDiagramDoc.CSToolPixelSpacing = formDoc.Document.CSToolPixelSpacing;
                            
                            newPainDiagramDoc.ShouldHide = true;

                            unitOfWork.DbContext.Add(newPainDiagramDoc);
                            // The first save gives the new row its DocumentID, which is read after
                            // the save; the second save stores the link on the form.
                            unitOfWork.DbContext.SaveChanges();

                            formDoc.BackPainDiagramDocumentID = newPainDiagramDoc.DocumentID;
                            unitOfWork.DbContext.SaveChanges();

                            // The template image is located relative to the application's base
                            // directory, and the patient's document folder is created if it is
                            // missing.
                            string srcFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images\\VALBELIOBodyDiagram.png");
                            string destDir = Bus.GetDocumentPathName(this.Patient.PatientID, "");
                            if (!Directory.Exists(destDir))
                            {
                                Directory.CreateDirectory(destDir);
                            }
                            string destFile = Bus.GetDocumentPathName(this.Patient.PatientID, newPainDiagramDoc.FileName);
                            // File.Copy without overwrite throws if destFile already exists. That
                            // failure, or a failure in preview creation, lands in the catch, while
                            // the document row and its link stay saved and the image definition
                            // below is still built.
                            try
                            {
                                File.Copy(srcFile, destFile);
                                Bus.CreateDocumentPreviewAndThumbnail(newPainDiagramDoc, true);

                            }
                            catch (Exception ex)
                            {

                            }
                        }


                        Document backPainDiagramDocument = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == formDoc.BackPainDiagramDocumentID).FirstOrDefault();
                        // Replacing the path and query of the current URL with "/" leaves the
                        // scheme, host and port followed by a single slash. This becomes the base
                        // of the handler URL.
                        string host = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");
                        List<GetImagesForAdvImageViewerClassResponse> ImageDefArray = new List<GetImagesForAdvImageViewerClassResponse>();
                        // A one-element list describes the diagram for the client image viewer:
                        // the handler URL, localized tooltip and metadata, and the saved tool
                        // state, or "{}" when it is empty.
                        GetImagesForAdvImageViewerClassResponse imageDef = new GetImagesForAdvImageViewerClassResponse()
                        {
                            docId = formDoc.BackPainDiagramDocumentID,
                            patientId = this.PatientID,
                            url = host + "documenthandler.ashx?did=" + formDoc.BackPainDiagramDocumentID.ToString() + "&size=l" + "&speed=3&style=1",
                            tooltip = GetLocalResourceObject("PDiagram") as String,
                            metadata = new string[]
                            {
                                GetLocalResourceObject("PDiagram") as String,
                                GetLocalResourceObject("PDiagramAnnotateHere") as String
                            },
                            toolstate = string.IsNullOrEmpty(backPainDiagramDocument.CSToolState) ? "{}" : backPainDiagramDocument.CSToolState
                        };
                        ImageDefArray.Add(imageDef);
                        this.hfImageDefArray.Value = JsonConvert.SerializeObject(ImageDefArray);


                    }
                }
            }
        }

        /// <summary>
        /// Sets the attributes for Html controls.
        /// </summary>
        private void UpdateControls()
        {
            // The image definition is refreshed before visibility is decided. A patient filling a
            // draft is then pushed into edit mode, whatever the caller set.
            SetImageDefArray();

            if (isPatientFillingRequest) InEditMode = true;

            // In edit mode only the cancel bar shows, and the edit, lock and draft bars are
            // hidden.
            if (this.InEditMode)
            {
                this.divTopBarEdit.Visible = false;
                this.divTopBarCancel.Visible = true;
                this.divTopBarDraft.Visible = divTopBarLock.Visible = false;
            }
            else
            {
                this.divTopBarEdit.Visible = true;
                this.divTopBarCancel.Visible = false;

                if (this.isPatientUserOpening)
                {
                    //if patient is opening the form, hide the lock and draft btn
                    this.divTopBarDraft.Visible = divTopBarLock.Visible = false;
                }
                else
                {
                    this.divTopBarDraft.Visible = divTopBarLock.Visible = true;
                }


                // This overrides the visible edit bar set above. The edit button ends up visible
                // only for the document's author, or for admins and coordinators when both lock
                // flags are clear.
                this.divTopBarEdit.Visible = false;
                int _documentAuthorUserID = -1;
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // The document is re-read to get its author, and this.Document is replaced
                    // with the fresh entity. If no author is found, the ID stays -1 and matches no
                    // user.
                    this.Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == this.Document.DocumentID).FirstOrDefault();

                    if (this.Document != null && this.Document.Author != null)
                    {
                        _documentAuthorUserID = this.Document.Author.UserID;
                    }

                }

                // The author gets the edit button regardless of the lock and share flags.
                if (CurrentUser.UserID == _documentAuthorUserID)
                {
                    this.divTopBarEdit.Visible = true;
                }

                // Example: a coordinator siteuser with ModifyAttr, on an unlocked form at one of
                // their own sites, sees edit. The same user at a child site has lockedByShare true
                // and sees it only if they are the author.
                if (!(lockedByLock) && !(lockedByShare))
                {
                    //Make the edit button invisible if user is assigned a role but did not specify any site.
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin" || CurrentUser.CoordinatorAttr == true)
                    {
                        this.divTopBarEdit.Visible = true;
                    }
                }
            }
            // Both hidden fields carry the same "True" or "False" string.
            this.hfIsEditing.Value = this.InEditMode.ToString();
            this.hidIsEditing.Value = this.hfIsEditing.Value;
        }

        /// <summary>
        /// Used for new forms (un-saved)
        /// </summary>
        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            // Here UpdateControls runs before the parent records are loaded. With InEditMode true
            // it skips the branch that reads CurrentUser and the document author.
            using (var unitOfWork = new UnitOfWorkScope())
            {
                this.InEditMode = true;
                UpdateControls();
                // The parent type picks which records are loaded. A referral also supplies its
                // patient and the patient's site. A site parent leaves Patient and Referral unset,
                // and any other IDType leaves everything unset.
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


                string dateFormat = this.GetDateFormat();
            }

            // A new form has no document yet, so -1 is sent to the client.
            hfDocumentID.Value = "-1";
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();

        }

        /// <summary>
        /// Uses the site's own DateFormat, and falls back to "MM/dd/yyyy" when there is no site or
        /// its format is empty.
        /// </summary>
        private string GetDateFormat()
        {
            string dateFormat = "";
            if (this.Site != null)
            {
                dateFormat = this.Site.DateFormat;
            }

            if (string.IsNullOrEmpty(dateFormat))
            {
                dateFormat = "MM/dd/yyyy";
            }
            return dateFormat;
        }

        private void SaveControls(BRISATRAFollowUpForm swq)
        {

        }

        /// <summary>
        /// Creates a new Follow up form record in the database
        /// and relates it to the document
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="unitOfWork"></param>
        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            // Builds the form row, links it to doc, and marks doc as a public draft stamped with
            // the current time. It only adds the row to the context, so the caller's unit of work
            // must save.
            BRISATRAFollowUpForm followUpForm = unitOfWork.DbContext.Create<BRISATRAFollowUpForm>();
            followUpForm.Document = doc;
            followUpForm.Locked = false;
            followUpForm.Document.isDraft = true;
            followUpForm.Document.isPublicViewable = true;//setting the Is Viewable
            followUpForm.Document.DraftDtTm = DateTime.Now;//setting the draft DtTm

            string dateFormat = "dd/MM/yyyy";
            SaveControls(followUpForm);

            unitOfWork.DbContext.Add(followUpForm);
        }

        /// <summary>
        /// hfId holds the form ID written by LoadControls. If it is not numeric, the handler
        /// returns without raising any event. Otherwise the form is reloaded in view mode and the
        /// form-changed event is raised.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                BRISATRAFollowUpForm followUpForm = null;
                int id = -1;
                if (Int32.TryParse(hfId.Value, out id))
                {
                    followUpForm = unitOfWork.DbContext.BRISATRAFollowUpForms.Where(x => x.BRISATRAFollowUpFormID == id).FirstOrDefault();
                    LoadExistingDocument(followUpForm.Document.DocumentID);
                    this.Document = followUpForm.Document;
                    this.Patient = this.Document.Patient;
                    this.Referral = this.Document.Referral;

                }
                if (followUpForm == null)
                    return;
                this.InEditMode = false;
                LoadControls(followUpForm, unitOfWork);
                UpdateControls();
                RaiseFormChangedForDocument();

            }

            // For a patient user, the script calls ReloadSection on the opener window and then
            // closes this window. The try block swallows errors such as a missing opener.
            if (isPatientUserOpening)
            {
                string js = "try{window.opener.ReloadSection();window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ReloadPDocLstsAndClsWindow", js, true);
            }


        }


        /// <summary>
        /// deletes the follow up form and corresponding document
        /// </summary>
        /// <param name="id">the document id</param>
        /// <returns>true if successful in deleting, false otherwise</returns>
        public bool delete(int id)
        {
            // Looks up the document by ID and returns false if it does not exist. Otherwise it
            // removes the document's comments, the form row and the document itself, and all of
            // these removals commit together in one save.
            using (var unitOfWork = new UnitOfWorkScope())
            {
                //get the document from the id
                Document doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();

                if (doc != null)
                {
                    //first, need to get all of the comments and remove them
                    List<Comment> comments = doc.Comments.ToList();
                    foreach (Comment comment in comments)
                    {
                        unitOfWork.DbContext.Remove(comment);
                    }

                    //then get the follow up form and remove
                    BRISATRAFollowUpForm swq = unitOfWork.DbContext.BRISATRAFollowUpForms.SingleOrDefault(a => a.Document.DocumentID == doc.DocumentID);
                    unitOfWork.DbContext.Remove(swq);
                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();
                    return true;
                }
                return false;
            }
        }

        protected void btnNext_Click(object sender, EventArgs e)
        {

        }

        protected void btnPrevious_Click(object sender, EventArgs e)
        {

        }
    }
}
