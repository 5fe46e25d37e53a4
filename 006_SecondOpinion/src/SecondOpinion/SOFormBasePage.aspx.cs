using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace SecondOpinion
{
    /// <summary>
    /// Base class for Web Form pages.
    /// </summary>
    public class SOFormBasePage : SOBasePage
    {
        /// <summary>
        /// The underlying field for the <see cref="DocumentID"/> property.
        /// </summary>
        private int _DocumentID = -1;

        /// <summary>
        /// The underlying field for the <see cref="Document"/> property.
        /// </summary>
        private Document _Document;

        /// <summary>
        /// The underlying field for the <see cref="ReferralID"/> property.
        /// </summary>
        private int _ReferralID = -1;

        /// <summary>
        /// The underlying field for the <see cref="Referral"/> property.
        /// </summary>
        private Referral _Referral;

        /// <summary>
        /// The underlying field for the <see cref="PatientID"/> property.
        /// </summary>
        private int _PatientID = -1;

        /// <summary>
        /// The underlying field for the <see cref="Patient"/> property.
        /// </summary>
        private Patient _Patient;

        #region Properties

        /// <summary>
        /// Gets and sets the ID of the document associated with the form.  If the document is a new unsaved
        /// document and therefore has no ID, returns -1.
        /// </summary>
        public int DocumentID
        {
            // A negative backing value means "not yet known", so the ViewState copy is read only
            // until a real ID is cached for this request.
            get
            {
                // Fields reset on every request; ViewState carries the ID across postbacks.
                if (_DocumentID < 0 && this.ViewState["DocumentID"] != null)
                    _DocumentID = Convert.ToInt32(this.ViewState["DocumentID"]);

                return _DocumentID;
            }
            set
            {
                _DocumentID = value;
                // Written to both places so the value is still there after the next postback.
                this.ViewState["DocumentID"] = value;
            }
        }

        /// <summary>
        /// The document associated with the form.
        /// </summary>
        public Document Document
        {
            get
            {
                // The entity is not kept in ViewState, so it is reloaded once per request. A new
                // unsaved document (ID -1) gives null unless it is assigned.
                if (_Document == null && DocumentID > 0)
                    _Document = Bus.Dal.GetDocumentByDocumentID(DocumentID);

                return _Document;
            }
            set
            {
                _Document = value;
                // Assigning null clears the cached entity but leaves DocumentID unchanged.
                if (_Document != null)
                    DocumentID = _Document.DocumentID;
            }
        }

        /// <summary>
        /// The documents's referral's ID. 
        /// </summary>
        public int ReferralID
        {
            get
            {
                if (_ReferralID < 0)
                {
                    // The loaded document's referral wins over the ViewState copy. Taking it from
                    // the document does not write it back to ViewState.
                    if (this.Document != null && Document.Referral != null)
                        _ReferralID = this.Document.Referral.ReferralID;
                    else if (this.ViewState["ReferralID"] != null)
                        _ReferralID = Convert.ToInt32(this.ViewState["ReferralID"]);
                }

                return _ReferralID;
            }
            set
            {
                _ReferralID = value;
                this.ViewState["ReferralID"] = value;
            }
        }

        /// <summary>
        /// The referral associated with the form.  If <see cref="ReferralID"/> has not been set,
        /// returns null.
        /// </summary>
        public Referral Referral
        {
            get
            {
                if (_Referral == null)
                {
                    // Returns null when there is no document referral and ReferralID is not
                    // positive.
                    if (this.Document != null && Document.Referral != null)
                        _Referral = this.Document.Referral;
                    else if (ReferralID > 0)
                        _Referral = Bus.Dal.GetReferralByReferralID(ReferralID);
                }

                return _Referral;
            }
            set
            {
                _Referral = value;
                if (_Referral != null)
                    ReferralID = _Referral.ReferralID;
            }
        }

        /// <summary>
        /// Gets and sets the ID of the document's patient.
        /// </summary>
        public int PatientID
        {
            get
            {
                if (_PatientID == -1)
                {
                    // The loaded document's patient wins over the ViewState copy, as with
                    // ReferralID.
                    if (Document != null && Document.Patient != null)
                        _PatientID = this.Document.Patient.PatientID;
                    else if (_PatientID < 0 && this.ViewState["PatientID"] != null)
                        _PatientID = Convert.ToInt32(this.ViewState["PatientID"]);
                }

                return _PatientID;
            }
            set
            {
                _PatientID = value;
                this.ViewState["PatientID"] = value;
            }
        }

        /// <summary>
        /// The patient associated with the form.  If <see cref="PatientID"/> has not been set,
        /// returns null.
        /// </summary>
        public Patient Patient
        {
            get
            {
                if (_Patient == null)
                {
                    if (Document != null && Document.Patient != null)
                        _Patient = this.Document.Patient;
                    else if (PatientID > 0)
                        _Patient = Bus.Dal.GetPatientByPatientID(PatientID);
                }

                return _Patient;
            }
            set
            {
                _Patient = value;
                if (_Patient != null)
                    PatientID = _Patient.PatientID;
            }
        }

        /// <summary>
        /// Indicates if the page is in Edit, or Create mode.
        /// </summary>
        public bool InEditMode
        {
            // A missing key reads as false.
            get { return this.ViewState["InEditMode"] != null && Convert.ToBoolean(this.ViewState["InEditMode"]); }
            set { this.ViewState["InEditMode"] = value; }
        }

        /// <summary>
        /// The name of the tab that hosts this form. 
        /// </summary>
        public string TabName
        {
            get
            {
                // Null until a first load has stored the "tn" query value.
                return (this.ViewState["TabName"] == null) ? null : this.ViewState["TabName"].ToString();
            }
            set
            {
                this.ViewState["TabName"] = value;
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Fires when the markup for the page has been loaded.
        /// </summary>
        protected virtual void Page_LoadComplete(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, because content height can change after
            // each round trip.
            ResizeIFrameToFitContent();
        }

        /// <summary>
        /// The method that handles the processing of a Web request.  The default impleentation just verifies that there is a
        /// current authenticated user.  Override the method to actually process the request.
        /// </summary>
        protected virtual void ProcessRequest()
        {
            // Make sure the user is authenticated
            Security.VerifyUserIsAuthenticated();

            // Query parameters are read only on the first load. Postbacks rely on the IDs already
            // held in ViewState.
            if (!this.Page.IsPostBack)
            {
                if (Request["tn"] == null)
                    throw new ArgumentException("Invalid parameters");

                TabName = Request["tn"];

                // "id" takes precedence. "pidt"/"pid" are considered only when "id" is absent.
                if (Request["id"] != null)
                {
                    // Open existing object
                    int objectID;

                    // A non-numeric or out-of-range value fails TryParse and aborts the request.
                    if (!Int32.TryParse(Request["id"], out objectID))
                        throw new ArgumentOutOfRangeException("id", "Invalid parameter.");

                    OpenObject(objectID);
                }
                else if (Request["pidt"] != null && Request["pid"] != null)
                {
                    // Create a new object.
                    IDType parentIDType;

                    // Enum.TryParse also accepts a numeric string, including one that matches no
                    // IDType member.
                    if (!Enum.TryParse(Request["pidt"], out parentIDType))
                        throw new ArgumentOutOfRangeException("pidt", "Invalid parameter.");

                    int parentID;

                    if (!Int32.TryParse(Request["pid"], out parentID))
                        throw new ArgumentOutOfRangeException("id", "Invalid parameter.");

                    CreateObject(parentIDType, parentID);
                }
                else
                    throw new ArgumentException("Invalid parameters");
            }
        }

        /// <summary>
        /// When implemented by a derived class, opens an existing object for display.  Used to
        /// re-open existing objects that have been closed, rather than opening new instances for the
        /// object.
        /// </summary>
        /// <param name="objectID"></param>
        protected virtual void OpenObject(int objectID)
        {
        }

        /// <summary>
        /// When implemented by a derived class, creates a new object.
        /// </summary>
        /// <param name="parentIDType">The type of object that the new object will be a child of.</param>
        /// <param name="parentID">The ID of the new object's parent object.</param>
        protected virtual void CreateObject(IDType parentIDType, int parentID)
        {
        }

        #endregion Events

        /// <summary>
        /// Loads a document, its referral, and its patient with the specified documentID.
        /// </summary>
        /// <param name="documentID"></param>
        protected void LoadExistingDocument(int documentID)
        {
            if (documentID <= 0)
                throw new ArgumentOutOfRangeException("documentID", "The ID of the document associated with the form is required.");

            // Set before validation, so ViewState holds the ID even if one of the checks below
            // throws.
            DocumentID = documentID;

            Document document = Bus.Dal.GetDocumentByDocumentID(documentID);
            if (document == null)
                throw new ApplicationException("Unable to find document ID " + documentID);

            if (document.DocumentType == null)
                throw new ApplicationException("The DocumentType property of document ID " + documentID + " should not be null.");

            if (document.Patient == null)
                throw new ApplicationException("Unable to find patient associated with document ID " + documentID);

            // The access check comes before the entities are assigned to the page, so a denied
            // user never gets them cached.
            if (!Bus.UserHasAccessToPatient(CurrentUser, document.Patient))
                throw new ApplicationException("You do not have access to document ID " + documentID);

            this.Document = document;
            // Referral may be null. The setter then leaves ReferralID at its previous value.
            this.Referral = document.Referral;
            this.Patient = document.Patient;
        }

        /// <summary>
        /// Prepares the page to start a new document based on the specified parent and parent ID.
        /// </summary>
        /// <param name="parentIDType">The type of object the document will be a child of.</param>
        /// <param name="parentID">The ID of the document's parent object.</param>
        protected void StartNewDocument(IDType parentIDType, int parentID)
        {
            if (parentID <= 0)
                throw new ArgumentOutOfRangeException("parentID", "The ID of the patient or referral that this form is associated with is required.");

            // With no document loaded yet, the Patient and Referral getters below fall back to a
            // lookup by the ID just set.
            if (parentIDType == IDType.Patient)
            {
                PatientID = parentID;
                if (this.Patient == null)
                    throw new ApplicationException("Unable to find patient ID " + PatientID);
            }
            else if (parentIDType == IDType.Referral)
            {
                ReferralID = parentID;
                if (this.Referral == null)
                    throw new ApplicationException("Unable to find referral ID " + ReferralID);

                // A referral-parented document takes its patient from the referral, so the access
                // check below covers both parent types.
                this.Patient = this.Referral.Patient;
            }
            else
                throw new ArgumentOutOfRangeException("parentIDType", "The parent of a document must be a patient or referral.");

            if (!Bus.UserHasAccessToPatient(CurrentUser, this.Patient))
                throw new ApplicationException("You do not have access to referral ID " + parentID);

            // A new document opens directly in edit mode.
            InEditMode = true;
        }

        /// <summary>
        /// Creates a new document for this page's referral and patient.  The new document is returned; the caller should call unitOfWork.SaveChanges().
        /// </summary>
        /// <param name="unitOfWork">The unit of work manager.</param>
        /// <param name="documentTypeGUID">The GUID for the type of the document to create.</param>
        /// <param name="tags">The initial value for the new document's tags property.</param>
        protected Document CreateDocument(UnitOfWorkScope unitOfWork, string documentTypeGUID, string tags,string parentIDType = null)
        {
            // The document is only added to the unit of work here. Nothing is persisted until the
            // caller saves.
            Document doc = unitOfWork.DbContext.Create<Document>();
            // Both timestamps get the same local-time value.
            doc.CreatedDt = doc.UpdatedDt = DateTime.Now;
            // Referral is null for a document started from a patient.
            doc.Referral = this.Referral;
            doc.Patient = this.Patient;
            doc.Author = CurrentUser;
            doc.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID(documentTypeGUID, parentIDType);
            // FileName and Description both default to the document type's name.
            doc.FileName = doc.DocumentType.Name;
            doc.Tags = tags;
            doc.Description = doc.FileName;

            unitOfWork.DbContext.Add<Document>(doc);

            return doc;
        }

        /// <summary>
        /// Resizes the parent IFRAME that contains the form to fit the contents of the form's page via javascript.
        /// </summary>
        protected void ResizeIFrameToFitContent()
        {
            // The try/catch keeps the page from raising a script error when it is not inside a
            // frame or the parent lacks the function.
            string script = "try{parent.resizeIframeToFitContent(window.frameElement.id);}catch(err){}";
            // RegisterStartupScript ignores a repeat registration with the same type and key, so
            // this script is emitted at most once per response.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "resizeIframeToFitContent", script, true);
        }

        /// <summary>
        /// Redirects to the underlying referral's review page, optionally selecting the form's newly saved document.
        /// </summary>
        /// <param name="documentID">The ID of the document associated with the current form, or -1 if the form
        /// has been deleted.</param>
        protected void RedirectToReview(int documentID)
        {
            // GetReferrerURL reads this value: a positive ID adds "sel", and -1 leaves it out.
            DocumentID = documentID;

            // Response.Redirect(url) ends the response, so code after this call does not run.
            Response.Redirect(GetReferrerURL());
        }

        /// <summary>
        /// Builds the URL for the referring page.
        /// </summary>
        /// <returns></returns>
        protected string GetReferrerURL()
        {
            // Example: ReferralID 12 and DocumentID 34 give "~/review.aspx?rid=12&sel=34",
            // resolved relative to the application root.
            if (ReferralID > 0)
            {
                if (DocumentID > 0)
                    return this.ResolveUrl("~/review.aspx?rid=" + ReferralID + "&sel=" + DocumentID);
                else
                    return this.ResolveUrl("~/review.aspx?rid=" + ReferralID);
            }
            else
                return this.ResolveUrl("~/review.aspx");
        }

        /// <summary>
        /// Instructs the container page to update the form's tab to reflect that the underlying document has changed.  Includes
        /// the document's newly updated information in javascript.
        /// </summary>
        protected void RaiseFormChangedForDocument()
        {
            // IDType.Document is written as its enum name. The tab name is JavaScript-encoded
            // because it comes from the query string. Example: updateDocument('Document',34,'t1').
            string script = "try{parent.ObjHandler.updateDocument('" + IDType.Document + "'," + DocumentID + ",'" + HttpUtility.JavaScriptStringEncode(TabName ?? "") + "');}catch(exxe){}";

            ScriptManager.RegisterStartupScript(this, this.GetType(), "UpdateDocument", script, true);
        }

        /// <summary>
        /// Instructs the container page to close the form's tab.
        /// </summary>
        protected void RaiseFormCloseForDocument()
        {
            string tabIndex = "-1";
            int parsedTabIndex;
            // Only a value that parses as an int reaches the script; anything else becomes -1.
            // Example: tabIndex=3 gives closeTabByIndex(3).
            if (Request["tabIndex"] != null && Int32.TryParse(Request["tabIndex"], out parsedTabIndex))
            {
                tabIndex = parsedTabIndex.ToString();
            }
            // The object list is refreshed before the tab is closed.
            string script = "parent.ObjHandler.getObjectList();parent.ObjHandler.closeTabByIndex(" + tabIndex + ");";

            ScriptManager.RegisterStartupScript(this, this.GetType(), "UpdateObjectList", script, true);
        }
    }
}
