/*
 * Runs the X-ray request form plugin page, which stores an XRay record beside a host Document that
 * belongs to a referral. Page_Load lets a request through if there is a signed-in user or a valid
 * device AuthToken in webview mode. It then registers scripts, the input manager and the database
 * initializer, and hands off to the base page's ProcessRequest. Every data method splits its work
 * across two unit-of-work scopes: one whose context holds Documents and Referrals, and one whose
 * context holds XRays, joined by DocumentID. DocumentID, PatientID, ReferralID and InEditMode are
 * state shared with the base page, and UpdateControls switches between the read and edit panels
 * based on InEditMode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LanraZo.Web;
using LanraZo.Web.FormInput;
using SecondOpinion;
using System.Data;
using System.Data.Entity.Migrations;
using MySql.Data.Entity;
using System.Data.Entity;

namespace FormPlugin_XRay
{
    /// <summary>
    /// Page class that the form plugin's DocumentType points to through ViewPageName and FormClass,
    /// which installPlugin registers.
    /// </summary>
    public class XRayForm : SOFormBasePage
    {
        /// <summary>
        /// Control fields bound to the markup by ID. Each saved value has a read-only Label in
        /// pnlRead and an input in pnlEdit, and LoadControls fills both.
        /// </summary>
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected ScriptManagerProxy ScriptManagerProxy1;
        protected Button btnSubmit;
        protected Button btnEdit;
        protected Button btnCancel;
        protected Button btnNavigate;
        protected Button btnOpen;
        protected ViewDocumentHeader ViewDocumentHeader;
        protected Panel pnlRead;
        protected Label lblFormType;
        protected Label lblLMNP;
        protected Label lblHealthFacility;
        protected Label lblWardOp;
        protected Label lblMOInCharge;
        protected Label lblPrevXRays;
        protected Label lblRequestedXRay;
        protected Label lblHistory;
        protected Label lblHistOfWorkingInMine;
        protected Panel pnlEdit;
        protected FormInputField fiFormType;
        protected RadioButton rbFormTypeNew;
        protected RadioButton rbFormTypeFollowUp;
        protected FormInputField fiLNMP;
        protected TextBox txtLNMP;
        protected FormInputField fiHealthFacility;
        protected TextBox txtHealthFacility;
        protected FormInputField fiWardOp;
        protected TextBox txtWardOp;
        protected FormInputField fiMOInCharge;
        protected TextBox txtMOInCharge;
        protected FormInputField fiPrevXRays;
        protected TextBox txtPrevXRays;
        protected FormInputField fiXRayRequested;
        protected TextBox txtXRayRequested;
        protected FormInputField fiHistory;
        protected TextBox txtHistory;
        protected FormInputField fiHistOfMineWork;
        protected RadioButton rbHistOfMineWorkYes;
        protected RadioButton rbHistOfMineWorkNo;
        protected HtmlGenericControl lblHistOfMineWorkIfYes;
        protected TextBox txtHistOfMineWorkIfYes;

        /// <summary>
        /// Created only on the authenticated path of Page_Load and used in Page_LoadComplete, so it
        /// must exist before load completes.
        /// </summary>
        private FormInputManager _FormInputManager;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The REST API's HTML view (CRAM.buildHTMLView) opens the form with WebView and the
            // device's AuthToken, without a session.
            bool tokenView = false;
            // The token is checked only when a webview parameter is present, and any non-null
            // result from CRAM.Auth counts as authenticated.
            if (Request["webview"] != null)
                using (SecondOpinion.UnitOfWorkScope scope = new SecondOpinion.UnitOfWorkScope())
                    tokenView = SecondOpinion.RESTApi.v1.CRAM.Auth(Request["AuthToken"], scope) != null;
            // A session user or a valid webview token is enough to render the form.
            if (CurrentUserID > 0 || tokenView)
            {
                // Appending Version to the script URLs means a new version gives a new URL, so
                // browsers fetch fresh copies instead of cached ones.
                ScriptManager1.Scripts.Add(new ScriptReference(ResolveUrl("~/scripts/common.js?v=" + Version)));
                ScriptManager1.Scripts.Add(new ScriptReference(ResolveUrl("~/scripts/soform.js?v=" + Version)));

                _FormInputManager = FormInputManager.InitInstance(this);
                this.setDBInitializer();
                ProcessRequest();
                // The return value is ignored; the call is made only so that webview mode hides
                // the edit, navigation and header controls.
                isWebView();
            }
            else
            {
                // Visitors who are not authenticated still trigger plugin registration before the
                // redirect, because installPlugin needs no user. The redirect then ends the
                // response.
                this.installPlugin();
                Page.Response.Redirect(Page.ResolveUrl("~/signin.aspx"));
            }
        }

        /// <summary>
        /// Returns true when the request carries a webview parameter, and in that case also hides
        /// the controls that only work inside the full application frame. OpenObject calls it again
        /// to pick the audit Source.
        /// </summary>
        private bool isWebView()
        {
            if (Request["webview"] != null)
            {
                this.btnEdit.Visible = false;
                this.btnNavigate.Visible = false;
                this.btnOpen.Visible = false;
                this.ViewDocumentHeader.Visible = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes in two steps: first the XRay row from its own context, then the host document
        /// and its comments. Returns true only when the document existed and was removed.
        /// </summary>
        public bool delete(int id)
        {
            using (var unitOfWork = new UnitOfWorkScope())
                {
                // The XRay row is removed before the document because it refers to the document
                // through DocumentID.
                unitOfWork.DbContext.Remove(unitOfWork.DbContext.XRays.SingleOrDefault(x => x.DocumentID == id));
                unitOfWork.SaveChanges();
            }
            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                var doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    // The comments are copied into a list so that removing them does not change
                    // the collection while the loop is enumerating it.
                    var comments = doc.Comments.ToList();
                    foreach (var x in comments)
                    {
                        unitOfWork.DbContext.Remove(x);
                    }
                    // The document is removed last, after its comments, and everything is saved in
                    // one SaveChanges call.
                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();
                    return true;
                }
            }
            return false;
        }

        protected override void Page_LoadComplete(object sender, EventArgs e)
        {
            // Input controls are registered before the base handler runs, so the base page's
            // load-complete logic sees them.
            _FormInputManager.AddAndRegisterFormInputControls();
            base.Page_LoadComplete(sender, e);
        }

        /// <summary>
        /// Prepares a new, unsaved form under the given parent: starts the document, shows the
        /// patient header, switches panels and fills in defaults. Because nothing is saved yet,
        /// btnSubmit_Click later treats the form as an add.
        /// </summary>
        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                //create a new document and process the parentID
                StartNewDocument(parentIDType, parentID);

                //load patient control
                ViewDocumentHeader.LoadPatient(Referral.Patient);

                //open controls
                UpdateControls();

                //non-referral specific doc
                btnOpen.Visible = false;
                btnNavigate.Visible = false;

                //Set defaults for fields
                setDefaults();
            }
        }

        /// <summary>
        /// Defaults for a new form. UpdateXRay reads these same controls back on submit, so a form
        /// left untouched saves as the New form type, a Chest request and no mine work.
        /// </summary>
        private void setDefaults()
        {
            rbFormTypeNew.Checked = true;
            txtXRayRequested.Text = "Chest";
            rbHistOfMineWorkNo.Checked = true;
        }

        /// <summary>
        /// Loads an existing document by ID. It copies the site, patient and referral identifiers
        /// out of the document scope for the audit entry, loads the XRay row and the referral body,
        /// then fills the controls.
        /// </summary>
        protected override void OpenObject(int objectID)
        {
            Document doc = null;
            int site_id = 0;
            string site_name = "", patient_visible_id = "", refr_visible_id = "";

            string intrefid = "";
            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                //start loading existing document
                LoadExistingDocument(objectID);

                //load the document control
                ViewDocumentHeader.LoadDocument(DocumentID);

                //open the doc header from base document
                doc = unitOfWork.DbContext.Documents.ToList().Where(d => d.DocumentID == DocumentID).FirstOrDefault();
                this.DocumentID = doc.DocumentID;
                intrefid = doc.Referral.ReferralID.ToString();
                site_id = doc.Patient.Site.SiteID;
                site_name = doc.Patient.Site.Name;
                this.PatientID = doc.Patient.PatientID;
                patient_visible_id = doc.Patient.VisibleID;
                this.ReferralID = doc.Referral.ReferralID;
                refr_visible_id = doc.Referral.SecondaryID;
            }

            // load submitted data
            XRay xRay = null;

            using (var unitOfWork = new UnitOfWorkScope())
            {
                // The XRay row is found by the DocumentID set above, so the document must be
                // loaded first.
                xRay = unitOfWork.DbContext.XRays.ToList().Where(x => x.DocumentID == DocumentID).FirstOrDefault();
            }

            //diag
            string diag = "";
            // The referral ID goes through a string and is parsed back. Only IDs above zero are
            // looked up, and its Body becomes the diagnosis text passed to LoadControls.
            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                if (!string.IsNullOrEmpty(intrefid))
                {
                    int intreferralID = 0;
                    Int32.TryParse(intrefid, out intreferralID);
                    if (intreferralID > 0)
                    {
                        var referral = unitOfWork.DbContext.Referrals.ToList().Where(r => r.ReferralID == intreferralID).FirstOrDefault();
                        if (referral != null) diag = referral.Body;
                    }
                }
            }
            // The audit Source is "RESTApi" for webview opens and "Form" otherwise, and ObjectID
            // records the XRay row's own ID rather than the document ID.
            Bus.AuditEntry(new AuditParams { Action = "Open", Source = (isWebView()) ? "RESTApi" : "Form", CUID = CurrentUserID, CUUsername = CurrentUser.UserName, SiteID = site_id, SiteName = site_name, PatientID = PatientID, PatientVisibleID = patient_visible_id, ReferralID = ReferralID, ReferralVisibleID = refr_visible_id, ObjectType = "Plugin", ObjectID = xRay.XRayID, ObjectAddtnl = "FormPlugin_XRay" });

            //load values to controls
            LoadControls(xRay, intrefid, diag);

            UpdateControls();
        }

        /// <summary>
        /// InEditMode alone decides what is shown. Edit mode shows Submit, Cancel and pnlEdit; read
        /// mode shows Edit and pnlRead. The two panels are never visible together.
        /// </summary>
        private void UpdateControls()
        {
            btnSubmit.Visible = InEditMode;
            if (InEditMode)
            {
                btnEdit.Visible = false;
            }
            else
            {
                btnEdit.Visible = true;
            }

            btnCancel.Visible = InEditMode;

            pnlRead.Visible = !InEditMode;
            pnlEdit.Visible = InEditMode;
        }

        /// <summary>
        /// Registers XRayDbInitializer through the static Database.SetInitializer. This happens on
        /// every authenticated load, before ProcessRequest touches the XRay context.
        /// </summary>
        public void setDBInitializer()
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                Database.SetInitializer(new XRayDbInitializer());
            }
        }

        /// <summary>
        /// Seeds the host tables the plugin needs, checking each one first so that repeated calls
        /// add nothing new: the assembly row with its Document–XRay relationship, the XRay
        /// DocumentType and a Radiology specialty.
        /// </summary>
        public void installPlugin()
        {
            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                // pA stays null unless the assembly row is created during this call, and the
                // DocumentType created below takes whatever value pA has at that point.
                PAssembly pA = null;
                bool pAvailable = unitOfWork.DbContext.PAssemblys.Any(p => p.Namespece == "FormPlugin_XRay");
                if (!pAvailable)
                {
                    pA = new PAssembly
                    {
                        DLL = "FormPlugin-XRay.dll",
                        Namespece = "FormPlugin_XRay",
                        DbContextClass = "fpXRayDbContext",
                        FormClass = "XRayForm",
                        Relationships = new List<PRelationship> { new PRelationship() {
                    // This relationship tells the host that XRay.DocumentID joins to
                    // Document.DocumentID, which is the link delete and OpenObject rely on.
                    Table1 = "Document",
                    Table1Field = "DocumentID",
                    Table2 = "XRay",
                    Table2Field = "DocumentID"
                } }
                    };
                    unitOfWork.DbContext.Add(pA);
                    unitOfWork.SaveChanges();
                }
                // This GUID identifies the plugin's DocumentType. btnSubmit_Click passes the same
                // literal to CreateDocument, so the two must stay identical.
                List<DocumentType> dtAvailable = unitOfWork.DbContext.DocumentTypes.ToList().Where(u => u.GUID == "259dd4e2-d508-4b84-87b5-c201c20c0094").ToList();
                if (dtAvailable.Count <= 0)
                {
                    var dt = new DocumentType();
                    dt.CreatedDt = dt.UpdatedDt = System.DateTime.Now;
                    dt.isPlugin = true;
                    dt.Name = "XRay Form";
                    dt.GUID = "259dd4e2-d508-4b84-87b5-c201c20c0094";
                    dt.ViewPageName = "Plugins/XRay/XRayForm.aspx";
                    dt.LargeIcon = "XRay-128.png";
                    // The form is declared as a child of a referral, which is why the handlers
                    // read doc.Referral.
                    dt.ParentIDType = IDType.Referral.ToString();
                    dt.PAssembly = pA;
                    unitOfWork.DbContext.Add(dt);
                    unitOfWork.SaveChanges();
                    // The Radiology specialty is checked only when the document type has just been
                    // created. SingleOrDefault throws if more than one specialty already has that
                    // name.
                    var specAv = unitOfWork.DbContext.Specialties.ToList().Where(s => s.Name == "Radiology").SingleOrDefault();
                    if (specAv == null)
                    {
                        var spec = new Specialty();
                        spec.CreatedDt = spec.UpdatedDt = System.DateTime.Now;
                        spec.Name = "Radiology";
                        unitOfWork.DbContext.Add(spec);
                        unitOfWork.SaveChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Switches to edit mode and reloads the saved values from the database, so the edit inputs
        /// start from what is stored and not from any posted values.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            InEditMode = true;

            //load doc
            string intrefid = "";
            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                // The document is needed only for its referral ID, which is used for the diagnosis
                // lookup and the referral buttons.
                Document doc = unitOfWork.DbContext.Documents.ToList().Where(d => d.DocumentID == DocumentID).FirstOrDefault();
                intrefid = doc.Referral.ReferralID.ToString();
            }

            // load submitted data
            XRay xRay = null;

            using (var unitOfWork = new UnitOfWorkScope())
            {
                xRay = unitOfWork.DbContext.XRays.ToList().Where(x => x.DocumentID == DocumentID).FirstOrDefault();
            }

            //diag
            string diag = "";
            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                if (!string.IsNullOrEmpty(intrefid))
                {
                    int intreferralID = 0;
                    Int32.TryParse(intrefid, out intreferralID);
                    if (intreferralID > 0)
                    {
                        var referral = unitOfWork.DbContext.Referrals.ToList().Where(r => r.ReferralID == intreferralID).FirstOrDefault();
                        if (referral != null) diag = referral.Body;
                    }
                }
            }

            //load values to controls
            LoadControls(xRay, intrefid, diag);

            UpdateControls();
        }

        /// <summary>
        /// Leaves edit mode. A form that was never saved (DocumentID ≤ 0) asks the host to close
        /// it; a saved form reloads its stored values, which throws away any unsaved edits.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            InEditMode = false;

            if (DocumentID <= 0)
            {
                RaiseFormCloseForDocument();
            }
            else
            {
                //load doc
                string intrefid = "";
                using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
                {
                    Document doc = unitOfWork.DbContext.Documents.ToList().Where(d => d.DocumentID == DocumentID).FirstOrDefault();
                    intrefid = doc.Referral.ReferralID.ToString();
                }

                // load submitted data
                XRay xRay = null;

                using (var unitOfWork = new UnitOfWorkScope())
                {
                    xRay = unitOfWork.DbContext.XRays.ToList().Where(x => x.DocumentID == DocumentID).FirstOrDefault();
                }

                //diag
                string diag = "";
                using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
                {
                    if (!string.IsNullOrEmpty(intrefid))
                    {
                        int intreferralID = 0;
                        Int32.TryParse(intrefid, out intreferralID);
                        if (intreferralID > 0)
                        {
                            var referral = unitOfWork.DbContext.Referrals.ToList().Where(r => r.ReferralID == intreferralID).FirstOrDefault();
                            if (referral != null) diag = referral.Body;
                        }
                    }
                }

                //load values to controls
                LoadControls(xRay, intrefid, diag);

            }

            UpdateControls();
        }

        /// <summary>
        /// Saves the form. DocumentID ≤ 0 means an add: it creates the Document, then the XRay row
        /// tied to it. Otherwise it updates the document's timestamp and the existing XRay row.
        /// Both paths write an audit entry, reload the read view and raise a change event.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //is this an add or update
            bool isNew = (DocumentID <= 0);

            XRay xRay = null;
            Document doc = null;
            string intrefid = "";

            //if this is an add, we need to first add a new document
            if (isNew)
            {
                int site_id, patient_id, referral_id;
                string site_name, patient_visible_id, refr_visible_id;

                using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
                {
                    //get the doctype by guid -- THIS IS IMPORTANT
                    doc = CreateDocument(unitOfWork, "259dd4e2-d508-4b84-87b5-c201c20c0094", string.Empty, null);

                    //manually set the timestamps -- as they are not being done by CreateDocument
                    doc.CreatedDt = doc.UpdatedDt = System.DateTime.Now;

                    // Saving first makes the database assign the new DocumentID, which the XRay
                    // row needs next.
                    unitOfWork.SaveChanges();
                    this.DocumentID = doc.DocumentID;
                    intrefid = doc.Referral.ReferralID.ToString();
                    
                    //load the document control
                    ViewDocumentHeader.LoadDocument(DocumentID);

                    // Navigation values are copied into locals while the scope is open, for the
                    // audit entry written after both scopes close.
                    site_id = doc.Patient.Site.SiteID;
                    site_name = doc.Patient.Site.Name;
                    this.PatientID = patient_id = doc.Patient.PatientID;
                    patient_visible_id = doc.Patient.VisibleID;
                    this.ReferralID = referral_id = doc.Referral.ReferralID;
                    refr_visible_id = doc.Referral.SecondaryID;
                }

                using (var unitOfWork = new UnitOfWorkScope())
                {
                    //save x-ray information -- add the new x-ray to db, commit, retrieve its id
                    xRay = unitOfWork.DbContext.Create<XRay>();
                    // UpdateXRay copies doc.DocumentID into the new row, which links it to the
                    // document saved above.
                    UpdateXRay(xRay, doc);
                    unitOfWork.DbContext.Add(xRay);
                    // After this save XRay.XRayID has its database value, which the audit entry
                    // uses as ObjectID.
                    unitOfWork.SaveChanges();
                }

                Bus.AuditEntry(new AuditParams { Action = "Create", Source = "Form", CUID = CurrentUserID, CUUsername = CurrentUser.UserName, SiteID = site_id, SiteName = site_name, PatientID = patient_id, PatientVisibleID = patient_visible_id, ReferralID = referral_id, ReferralVisibleID = refr_visible_id, ObjectType = "Plugin", ObjectID = xRay.XRayID, ObjectAddtnl = "FormPlugin_XRay" });

            }
            else //if this is an update, retrieve all associated objects
            {
                int site_id, patient_id, referral_id;
                string site_name, patient_visible_id, refr_visible_id;

                using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
                {
                    //load doc
                    doc = unitOfWork.DbContext.Documents.ToList().Where(d => d.DocumentID == DocumentID).FirstOrDefault();
                    this.DocumentID = doc.DocumentID;
                    intrefid = doc.Referral.ReferralID.ToString();

                    //we need to update the doc datetime
                    doc.UpdatedDt = System.DateTime.Now;
                    unitOfWork.SaveChanges();

                    //load the document control
                    ViewDocumentHeader.LoadDocument(DocumentID);

                    site_id = doc.Patient.Site.SiteID;
                    site_name = doc.Patient.Site.Name;
                    this.PatientID = patient_id = doc.Patient.PatientID;
                    patient_visible_id = doc.Patient.VisibleID;
                    this.ReferralID = referral_id = doc.Referral.ReferralID;
                    refr_visible_id = doc.Referral.SecondaryID;
                }

                //save x-ray information
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // The existing row is found by DocumentID and then changed through the same
                    // context, so SaveChanges writes the edits.
                    xRay = unitOfWork.DbContext.XRays.ToList().Where(x => x.DocumentID == DocumentID).FirstOrDefault();
                    this.DocumentID = xRay.DocumentID;
                    UpdateXRay(xRay, doc);
                    unitOfWork.SaveChanges();
                }

                Bus.AuditEntry(new AuditParams { Action = "Update", Source = "Form", CUID = CurrentUserID, CUUsername = CurrentUser.UserName, SiteID = site_id, SiteName = site_name, PatientID = patient_id, PatientVisibleID = patient_visible_id, ReferralID = referral_id, ReferralVisibleID = refr_visible_id, ObjectType = "Plugin", ObjectID = xRay.XRayID, ObjectAddtnl = "FormPlugin_XRay" });

            }

            //transaction complete -- reshow read panel
            InEditMode = false;

            string diag = "";
            using (var unitOfWork = new SecondOpinion.UnitOfWorkScope())
            {
                if (!string.IsNullOrEmpty(intrefid))
                {
                    int intreferralID = 0;
                    Int32.TryParse(intrefid, out intreferralID);
                    if (intreferralID > 0)
                    {
                        var referral = unitOfWork.DbContext.Referrals.ToList().Where(r => r.ReferralID == intreferralID).FirstOrDefault();
                        if (referral != null) diag = referral.Body;
                    }
                }
            }

            LoadControls(xRay, intrefid, diag);

            UpdateControls();

            // Runs last, after both saves, so the host sees the stored state.
            RaiseFormChangedForDocument();
        }

        /// <summary>
        /// Copies one XRay row into both views: each assignment fills the TextBox and passes the
        /// same value, HTML-encoded, to the matching Label. A radio button is checked only when its
        /// Text equals the stored value, so an unknown value leaves both unchecked.
        /// </summary>
        private void LoadControls(XRay xRay, string referralID, string provDiag)
        {
            lblFormType.Text = xRay.FormType;
            if (rbFormTypeNew.Text == xRay.FormType)
            {
                rbFormTypeNew.Checked = true;
            }
            if (rbFormTypeFollowUp.Text == xRay.FormType)
            {
                rbFormTypeFollowUp.Checked = true;
            }
            lblLMNP.Text = Server.HtmlEncode(txtLNMP.Text = xRay.LNMP);
            lblHealthFacility.Text = Server.HtmlEncode(txtHealthFacility.Text = xRay.HealthFacility);
            lblWardOp.Text = Server.HtmlEncode(txtWardOp.Text = xRay.WardOp);
            lblMOInCharge.Text = Server.HtmlEncode(txtMOInCharge.Text = xRay.MOInCharge);
            lblPrevXRays.Text = Server.HtmlEncode(txtPrevXRays.Text = xRay.PrevXRays);
            lblRequestedXRay.Text = Server.HtmlEncode(txtXRayRequested.Text = xRay.XRayRequested);
            lblHistory.Text = Server.HtmlEncode(txtHistory.Text = xRay.History);
            lblHistOfWorkingInMine.Text = Server.HtmlEncode(xRay.HistOfMineWork);
            // The "yes" comparison ignores case. For example, HistOfMineWork "Yes" with
            // HistOfMineWorkOther "Underground" shows "Yes: Underground"; any other value clears
            // the detail box and checks No.
            if (lblHistOfWorkingInMine.Text.ToLower() == "yes")
            {
                lblHistOfWorkingInMine.Text = lblHistOfWorkingInMine.Text + ": " + Server.HtmlEncode(xRay.HistOfMineWorkOther);
                txtHistOfMineWorkIfYes.Text = xRay.HistOfMineWorkOther;
                rbHistOfMineWorkYes.Checked = true;
            }
            else
            {
                txtHistOfMineWorkIfYes.Text = "";
                rbHistOfMineWorkNo.Checked = true;
            }

            // With no referral ID the referral buttons are hidden. Otherwise the ID is written
            // into client script; for example, "42" gives parent.ObjHandler.open('Referral',
            // '42').
            if (string.IsNullOrEmpty(referralID))
            {
                btnOpen.Visible = false;
                btnNavigate.Visible = false;
            }
            else
            {
                btnOpen.Visible = true;
                btnNavigate.Visible = true;
                btnNavigate.OnClientClick = "parent.ObjHandler.navigate('Referral', '" + referralID + "', false);parent.ObjHandler.selectHomeTab();";
                btnOpen.OnClientClick = "parent.ObjHandler.open('Referral', '" + referralID + "')";
            }
        }

        /// <summary>
        /// The reverse of LoadControls: copies the edit inputs into the row and sets DocumentID
        /// from the given document. If neither form-type radio is checked, FormType keeps its
        /// previous value.
        /// </summary>
        private void UpdateXRay(XRay xRay, Document document)
        {
            xRay.DocumentID = document.DocumentID;

            if (rbFormTypeNew.Checked) xRay.FormType = rbFormTypeNew.Text;
            if (rbFormTypeFollowUp.Checked) xRay.FormType = rbFormTypeFollowUp.Text;
            xRay.LNMP = txtLNMP.Text;
            xRay.HealthFacility = txtHealthFacility.Text;
            xRay.WardOp = txtWardOp.Text;
            xRay.MOInCharge = txtMOInCharge.Text;
            xRay.PrevXRays = txtPrevXRays.Text;
            xRay.XRayRequested = txtXRayRequested.Text;
            xRay.History = txtHistory.Text;
            // The mine-work detail is stored only with Yes; choosing No stores an empty detail, so
            // LoadControls never shows old detail text.
            if (rbHistOfMineWorkYes.Checked)
            {
                xRay.HistOfMineWork = rbHistOfMineWorkYes.Text;
                xRay.HistOfMineWorkOther = txtHistOfMineWorkIfYes.Text;
            }
            if (rbHistOfMineWorkNo.Checked)
            {
                xRay.HistOfMineWork = rbHistOfMineWorkNo.Text;
                xRay.HistOfMineWorkOther = "";
            }
        }
    }
}
