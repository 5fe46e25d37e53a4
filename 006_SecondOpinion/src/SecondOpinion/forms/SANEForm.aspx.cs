/*
 * Code-behind for a SANEForm document page. Page_Load wires the edit and cancel buttons, fills the
 * language list and sets the lock right, signs in by token when one is supplied, then hands off to
 * ProcessRequest. Each load path (OpenObject, edit, cancel, submit) finds the NBSANEForm row by
 * document and calls LoadControls, then UpdateControls. LoadControls fills the hidden fields and
 * sets the lockedByLock, lockedByShare and patient-user flags. UpdateControls reads those flags to
 * choose which top-bar buttons show, so the two must run in that order. State reaches the client
 * script through hidden fields holding "True"/"False" strings.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections.Generic;
using System.IO;

using LanraZo.Util;
using LanraZo.Web;
using myLFLib;
using log4net;

namespace SecondOpinion.forms
{
    public class SANEForm : SOFormBasePage
    {
        protected HtmlHead Head1;
        protected Literal Literal0;
        protected HtmlForm Form1;
        protected ScriptManager ScriptManager1;
        protected HiddenField hfId;
        protected HiddenField hfIsLocked;
        protected HiddenField hfHasRightToLock;
        protected HiddenField hfLockedByUsername;
        protected HiddenField hfDocumentID;
        protected HiddenField hfPatientID;
        protected HiddenField hfReferralID;
        protected HiddenField hfIsEditing;
        protected HiddenField hfIsPatientUserOpening;
        protected HtmlInputHidden hidIsEditing;
        protected HiddenField hfDateFormat;
        protected HiddenField hidCanCustomize;
        protected HiddenField hfImageDefArray;
        protected HiddenField hfJSTranslations;
        protected HtmlGenericControl divLanguage;
        protected HtmlGenericControl divTopBarEdit;
        protected Literal Literal306;
        protected HtmlButton btnEdit;
        protected HtmlGenericControl divTopBarCancel;
        protected Literal Literal307;
        protected HtmlButton btnCancel;
        protected HtmlGenericControl divTopBarLock;
        protected Literal Literal309;
        protected HtmlGenericControl lblLockedBy;
        protected HtmlButton btnLock;
        protected HtmlGenericControl divTopBarPrint;
        protected Literal Literal21;
        protected HtmlGenericControl divTopBarFax;
        protected Literal Literal310;
        protected HtmlGenericControl ddlLanguages;
        protected Literal Literal1;
        protected Literal Literal115;
        protected Literal Literal114;
        protected DropDownList lstParentCategory;
        protected TextBox txtNewCategory;
        protected ListBox lstCategory;
        protected ListBox lstCategoryRemoved;

        /// <summary>
        /// Set only by LoadControls when the current patient user owns the document's patient; the
        /// cancel and submit handlers read it to register window-closing script.
        /// </summary>
        private bool isPatientUserOpening = false;
        /// <summary>
        /// Also requires the document to be a draft; UpdateControls uses it to force edit mode.
        /// </summary>
        private bool isPatientFillingRequest = false;
        public Site Site { get; set; }
        /// <summary>
        /// Starts as locked; only isLocked can clear it. lockedByShare starts unblocked and only
        /// isShared can set it.
        /// </summary>
        private bool lockedByLock = true;
        private bool lockedByShare = false;

        /// <summary>
        /// Lang.Init runs before the base culture setup.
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
        /// HasRightToLock reads CurrentUser before the token sign-in. A successful token sign-in
        /// calls Response.Redirect, which by default ends the response, so ProcessRequest does not
        /// run on that request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Header.DataBind();

            btnEdit.ServerClick += new EventHandler(btnEdit_ServerClick);
            btnCancel.ServerClick += new EventHandler(btnCancel_ServerClick);

            LoadLanguages();

            HasRightToLock();
            LoginWithTokenIfAvailable();

            SetupDBForFirstTimeUseAndGetSpecialty();
            ProcessRequest();
            AddTranslatedTextForJS();
        }

        /// <summary>
        /// The resource strings go to client script as JSON in a hidden field; a missing resource
        /// becomes a null value.
        /// </summary>
        private void AddTranslatedTextForJS()
        {
            Dictionary<string, string> translations = new Dictionary<string, string>()
            {
                {"lStringNext", GetLocalResourceObject("lStringNext") as string},
                {"lStringSubmit", GetLocalResourceObject("lStringSubmit") as string}
            };

            this.hfJSTranslations.Value = Newtonsoft.Json.JsonConvert.SerializeObject(translations);
        }

        public void SetupDBForFirstTimeUseAndGetSpecialty()
        {
        }

        /// <summary>
        /// A valid token signs the user in and redirects to the same URL without the token.
        /// Example: "page?id=5&amp;token=abc" becomes "page?id=5", and "page?token=abc&amp;id=5"
        /// becomes "page?&amp;id=5". An unknown token leaves the request to continue as normal.
        /// </summary>
        private void LoginWithTokenIfAvailable()
        {
            if (Request["token"] != null)
            {
                string token = Request["token"].ToString();
                var user = Bus.Dal.GetUserByValidToken(token);
                if (user != null)
                {
                    Security.SignIn(user.UserName, user.Password, null, true, false, false, null, true);
                    Response.Redirect(System.Web.HttpContext.Current.Request.Url.AbsoluteUri.Replace("&token=" + token, "").Replace("?token=" + token, "?"));
                }
            }
        }

        /// <summary>
        /// Any exception while reading the attribute leaves customization off.
        /// </summary>
        private void SetCanCustomizeForCategoryEditor()
        {
            try
            {
                bool canEditCategory = CurrentUser.CustomizeAttr;

                if (!canEditCategory)
                    hidCanCustomize.Value = "False";
                else
                    hidCanCustomize.Value = "True";
            }
            catch (Exception)
            {
                hidCanCustomize.Value = "False";
            }
        }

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
        /// A new, unsaved document (DocumentID of zero or less) raises the close event. An existing
        /// one is re-read from the database into the hidden fields and the top bar is redrawn. The
        /// window-close script can run only after that reload, because LoadControls is what sets
        /// isPatientUserOpening.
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
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    var sr_Form = unitOfWork.DbContext.NBSANEForms.SingleOrDefault(x => x.Document.DocumentID == DocumentID);

                    this.Document = sr_Form.Document;

                    LoadControls(sr_Form, unitOfWork);
                    UpdateControls();
                }
            }
            if (isPatientUserOpening)
            {
                string theJavaScriptText = "try{window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "CloseWindow", theJavaScriptText, true);
            }
        }
        /// <summary>
        /// Edit mode is set first so UpdateControls shows the cancel bar instead of the edit bar.
        /// </summary>
        void btnEdit_ServerClick(object sender, EventArgs e)
        {
            InEditMode = true;

            using (var unitOfWork = new UnitOfWorkScope())
            {
                var sr_Form = unitOfWork.DbContext.NBSANEForms.SingleOrDefault(x => x.Document.DocumentID == DocumentID);
                LoadControls(sr_Form, unitOfWork);
            }

            UpdateControls();
        }

        /// <summary>
        /// A DocumentID of -1 marks a new document and leaves the lock flag unchanged. Admin roles
        /// are never blocked. A siteuser is unblocked if they have the modify right and the form is
        /// unlocked, or if they hold the lock themselves. Every other role stays blocked.
        /// </summary>
        void isLocked(NBSANEForm sr, UnitOfWorkScope unitOfWork)
        {
            if (this.DocumentID != -1)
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
        /// Admins are not blocked. For other users the flag is set to blocked and cleared only if
        /// the patient's site is in the expanded site list and also among the user's own sites.
        /// Because the user's own sites are part of the expanded list, the result rests on that
        /// direct membership. With no patient, the flag keeps its previous value.
        /// </summary>
        void isShared(NBSANEForm sr, UnitOfWorkScope unitOfWork)
        {
            if (CurrentUser != null)
            {
                if (this.DocumentID != -1)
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
                            IList<Site> sites = CurrentUser.Sites.ToList();

                            foreach (var site in sites)
                            {
                                // Reassigning sites inside the loop does not change what the loop
                                // walks; the enumerator still iterates the user's original site
                                // list.
                                sites = sites.Union(GetSiteSitesRecursive(site, unitOfWork)).ToList();
                            }

                            lockedByShare = true;

                            if (sites.Any(ss => ss.SiteID == patient.Site.SiteID))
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
        /// Depth-first collection of every descendant site; Union drops sites reached twice.
        /// </summary>
        private IList<Site> GetSiteSitesRecursive(Site site, UnitOfWorkScope unitOfWork)
        {
            IList<Site> listSite = site.Sites.ToList();

            foreach (var siteElement in site.Sites)
            {
                var rek = GetSiteSitesRecursive(siteElement, unitOfWork);
                if (rek.Count() > 0)
                    listSite = listSite.Union(rek).ToList();
            }
            return listSite;
        }

        /// <summary>
        /// Must run before UpdateControls, which reads the flags set here.
        /// </summary>
        void LoadControls(NBSANEForm sr, UnitOfWorkScope unitOfWork)
        {
            hfId.Value = sr.NBSANEFormID.ToString();

            hfIsLocked.Value = sr.Locked ? "True" : "False";

            // The lock holder's ID is written even when the form is unlocked.
            lblLockedBy.Attributes.Add("data-LockedByUserID", sr.LockedBy.ToString());
            if (sr.Locked)
            {
                User u = unitOfWork.DbContext.Users.Where(x => x.UserID == sr.LockedBy).FirstOrDefault();

                if (u != null)
                {
                    lblLockedBy.InnerText = "by: " + u.UserName;
                }

                btnLock.Style.Remove("color");
            }
            else
            {
                lblLockedBy.InnerText = "";
                // The lock button is greyed when unlocked; the inline colour is removed when
                // locked.
                btnLock.Style.Add("color", "rgb(173, 181, 189)");
            }

            isLocked(sr, unitOfWork);
            isShared(sr, unitOfWork);

            // Marks the page as opened by the patient user who owns this patient. A draft document
            // additionally means the patient is filling it in.
            if (CurrentUser.Roles == "patientuser")
            {
                if (sr.Document.Patient.PatientUser != null)
                {
                    if (sr.Document.Patient.PatientUser.UserID == CurrentUserID)
                    {
                        isPatientUserOpening = true;
                        hfIsPatientUserOpening.Value = isPatientUserOpening.ToString();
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

            // The client always receives this fixed format, independent of the site format
            // returned by GetDateFormat.
            hfDateFormat.Value = "dd/MM/yyyy";
        }

        string GetPatientDateOfBirth(Patient patient)
        {
            string dateFormat = "dd/MM/yyyy";
            // A date of birth equal to this fixed date is shown as "DOB Not Available" instead of
            // a formatted date.
            return patient.DateOfBirth == new DateTime(1850, 9, 1) ? "DOB Not Available" : patient.DateOfBirth.ToString(dateFormat);
        }

        /// <summary>
        /// LoadExistingDocument runs first so DocumentID is set before the form query uses it. The
        /// patient's site is read while the unit of work is still open.
        /// </summary>
        protected override void OpenObject(int objectID)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                LoadExistingDocument(objectID);

                NBSANEForm sr_Form = (from x in unitOfWork.DbContext.NBSANEForms where x.Document.DocumentID == DocumentID select x).FirstOrDefault<NBSANEForm>();
                LoadControls(sr_Form, unitOfWork);
                this.Site = this.Document.Patient.Site;
            }
            
            InEditMode = false;
            UpdateControls();
        }

        /// <summary>
        /// In read mode the edit button starts hidden. It is shown if the current user is the
        /// document's author, or if neither flag blocks them and they are an admin or coordinator.
        /// Example: an author on a form locked by someone else still gets the edit button.
        /// </summary>
        private void UpdateControls()
        {
            if (isPatientFillingRequest)
            {
                InEditMode = true;
            }

            if (InEditMode == true)
            {
                divTopBarEdit.Visible = false;
                divTopBarCancel.Visible = true;
            }
            else
            {
                divTopBarEdit.Visible = true;
                divTopBarCancel.Visible = false;
                divTopBarEdit.Visible = false;

                int authorID = -1;
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // The document is re-read in a fresh unit of work so its Author can be loaded
                    // here.
                    this.Document = unitOfWork.DbContext.Documents.Where(x => x.DocumentID == this.Document.DocumentID).FirstOrDefault();

                    if (this.Document != null && this.Document.Author != null) {
                        authorID = this.Document.Author.UserID;
                    }
                }

                if (CurrentUser.UserID == authorID)
                {
                    divTopBarEdit.Visible = true;
                }
                if(!lockedByLock && !lockedByShare)
                {
                    if (CurrentUser.Roles == "serviceadmin" || CurrentUser.Roles == "supersiteadmin" || CurrentUser.CoordinatorAttr)
                    {
                        divTopBarEdit.Visible = true;
                    }
                }
            }
            // Both hidden fields carry the same value for client script.
            hfIsEditing.Value = InEditMode.ToString();
            hidIsEditing.Value = hfIsEditing.Value;
        }

        /// <summary>
        /// UpdateControls runs in edit mode here, so its read-mode branch, which reads
        /// this.Document, is skipped. A Patient parent sets the patient and site; a Referral parent
        /// sets the referral, its patient and that patient's site; a Site parent sets only the
        /// site.
        /// </summary>
        protected override void CreateObject(IDType parentIDType, Int32 parentID)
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
                        this.Patient = Referral.Patient;
                        this.Site = Referral.Patient.Site;
                        break;
                    case IDType.Site:
                        this.Site = unitOfWork.DbContext.Sites.Where(s => s.SiteID == parentID).FirstOrDefault();
                        break;
                }

                string dateFormat = GetDateFormat();
            }

            // -1 marks the document as new, matching the -1 checks in isLocked and isShared.
            hfDocumentID.Value = "-1";
            hfPatientID.Value = PatientID.ToString();
            hfReferralID.Value = ReferralID.ToString();
        }

        /// <summary>
        /// Uses the site's format when one is set, otherwise MM/dd/yyyy.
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



        void SaveControls(NBSANEForm swq)
        {

        }

        /// <summary>
        /// Marks the document as a draft that is publicly viewable, stamped with local time. The
        /// form row is only added to the context; the caller's unit of work must save it.
        /// </summary>
        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            var sr = unitOfWork.DbContext.Create<NBSANEForm>();

            sr.Document = doc;

            sr.Locked = false;
            sr.Document.isDraft = true;
            sr.Document.isPublicViewable = true;
            sr.Document.DraftDtTm = DateTime.Now;
            string dateFormat = "dd/MM/yyyy";

            SaveControls(sr);

            unitOfWork.DbContext.Add(sr);
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                NBSANEForm sr = null;

                int id = -1;

                // A missing or unparseable form ID, or one with no matching row, makes the handler
                // return without changing the page.
                if (int.TryParse(hfId.Value, out id))
                {
                    sr = (from x in unitOfWork.DbContext.NBSANEForms where x.NBSANEFormID == id select x).FirstOrDefault<NBSANEForm>();
                }

                if (sr == null)
                    return;

                LoadExistingDocument(sr.Document.DocumentID);
                this.Document = sr.Document;
                this.Patient = this.Document.Patient;
                this.Referral = this.Document.Referral;

                InEditMode = false;

                LoadControls(sr, unitOfWork);
                UpdateControls();
                RaiseFormChangedForDocument();

            }

            if (isPatientUserOpening)
            {
                // For the owning patient user, the opener's section is reloaded and this window
                // closed; errors from either call are swallowed.
                string theJavaScriptText = "try{window.opener.ReloadSection();window.close();}catch(exx){}";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ReloadPDocLstsAndClsWindow", theJavaScriptText, true);
            }
        }

        /// <summary>
        /// Removes the document's comments, its form row and the document, then saves them in a
        /// single SaveChanges. Returns false when no document has that ID.
        /// </summary>
        public bool delete(int id)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                Document doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();

                if (doc != null)
                {
                    var comm = doc.Comments.ToList();


                    foreach (Comment c in comm)
                    {
                        unitOfWork.DbContext.Remove(c);
                    }

                    NBSANEForm sa = unitOfWork.DbContext.NBSANEForms.SingleOrDefault(a => a.Document.DocumentID == doc.DocumentID);

                    unitOfWork.DbContext.Remove(sa);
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
