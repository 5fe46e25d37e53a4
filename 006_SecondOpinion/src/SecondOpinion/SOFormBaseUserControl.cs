/*
 * Base class for form user controls that edit a document belonging to a referral. The document and
 * referral IDs and the edit flag live in ViewState so they survive postbacks, while the Document
 * and Referral objects are loaded lazily through the data layer and cached on the control
 * instance. LoadExistingDocument and StartNewDocument set those IDs and check that the current
 * user can access the patient. CreateDocument builds a new Document inside the caller's unit of
 * work. The FormChanged and FormClose events report the referral as parent and the document as
 * object, each stamped with this control's TabID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LanraZo.Web;

using SecondOpinion.DataModel;
using LanraZo.Util;
using log4net;
using System.IO;
using SecondOpinion.Bus;

namespace SecondOpinion
{
    public class SOFormBaseUserControl : SOBaseUserControl
    {
        public delegate void FormChangedEventHandler(object sender, FormEventArgs e);
        public delegate void FormCloseEventHandler(object sender, FormEventArgs e);
        /// <summary>
        /// Carries event data as plain fields; TabID is filled in by RaiseFormChanged and
        /// RaiseFormClose, so callers need not set it.
        /// </summary>
        public class FormEventArgs
        {
            public string TabID;
            public int ParentObjectID;
            public IDType ParentObjectIDType;
            public int ObjectID;
            public IDType ObjectIDType;
        }

        /// <summary>
        /// A value of -1 means not yet known, which makes the getters fall back to ViewState.
        /// </summary>
        private int _DocumentID = -1;
        private int _ReferralID = -1;

        public int DocumentID
        {
            get
            {
                // ViewState is read only while the field is negative, so the first read in a
                // request restores the value from the postback and later reads use the field.
                if (_DocumentID < 0 && ((ViewState["DocumentID"]) != null))
                    _DocumentID = Convert.ToInt32(ViewState["DocumentID"]);

                return _DocumentID;
            }
            set
            {
                _DocumentID = value;
                ViewState["DocumentID"] = value;
            }
        }
        private Document _Document;
        public Document Document
        {
            get
            {
                // Loading happens only for a positive ID; for 0 or -1 the result stays null. The
                // loaded object is cached in the field for this request only and is not kept in
                // ViewState.
                if (_Document == null && DocumentID > 0)
                    _Document = BasePage.Bus.Dal.GetDocumentByDocumentID(DocumentID);

                return _Document;
            }
            set
            {
                _Document = value;
            }
        }
        public int ReferralID
        {
            get
            {
                // The document's referral wins over both the field and ViewState, and it
                // overwrites _ReferralID on every read without writing back to ViewState. Reading
                // Document here may itself trigger a database load.
                if (Document != null && Document.Referral != null)
                    _ReferralID = _Document.Referral.ReferralID;
                else if (_ReferralID < 0 && ((ViewState["ReferralID"]) != null))
                    _ReferralID = Convert.ToInt32(ViewState["ReferralID"]);

                return _ReferralID;
            }
            set
            {
                _ReferralID = value;
                ViewState["ReferralID"] = value;
            }
        }
        private Referral _Referral;
        public Referral Referral
        {
            get
            {
                if (_Referral == null)
                {
                    // The lookup order is the document's referral, then a fetch by ReferralID,
                    // then an exception. For example, with no document and a ReferralID of -1,
                    // this throws InvalidOperationException. If the fetch returns null, nothing is
                    // cached and the next read tries again.
                    if (Document != null && Document.Referral != null)
                        _Referral = Document.Referral;
                    else if (ReferralID > 0)
                        _Referral = BasePage.Bus.Dal.GetReferralByReferralID(ReferralID);
                    else
                        throw new InvalidOperationException("ReferralID is not specified.");
                }
                return _Referral;
            }
            set
            {
                _Referral = value;
            }
        }

        public bool InEditMode
        {
            get
            {
                // A missing key reads as false.
                return (ViewState["InEditMode"] != null
                    && Convert.ToBoolean(ViewState["InEditMode"]));
            }
            set
            {
                ViewState["InEditMode"] = value;
            }
        }


        public string TabID
        {
            // TabID must be set before it is read. A missing key makes ToString fail on null, and
            // this includes raising an event that has subscribers.
            get { return ViewState["TabID"].ToString() ; }
            set { ViewState["TabID"] = value ; }
        }

        public event FormChangedEventHandler FormChanged;
        public event FormCloseEventHandler FormClose;

        /// <summary>
        /// An overridable hook with an empty body here; OpenObject and CreateObject do nothing
        /// unless a subclass supplies them.
        /// </summary>
        public virtual void OpenObject(int objectID)
        {

        }

        public virtual void CreateObject(IDType parentIDType, int parentID)
        {
        }

        protected void RaiseFormChanged(FormEventArgs ea)
        {
            // TabID is read only when a handler is attached, so raising an event with no
            // subscribers does not need TabID.
            if (this.FormChanged != null)
            {
                ea.TabID = this.TabID;
                this.FormChanged(this, ea);
            }
        }
        protected void RaiseFormClose(FormEventArgs ea)
        {
            if (this.FormClose != null)
            {
                ea.TabID = this.TabID;
                this.FormClose(this, ea);
            }
        }
        protected void RaiseFormChangedForDocument()
        {
            FormEventArgs ea = new FormEventArgs();
            // Reading Referral can throw when neither a document nor a ReferralID is available.
            ea.ParentObjectID = Referral.ReferralID;
            ea.ParentObjectIDType = IDType.Referral;
            ea.ObjectID = this.DocumentID;
            ea.ObjectIDType = IDType.Document;
            RaiseFormChanged(ea);
        }
        protected void RaiseFormCloseForDocument()
        {
            FormEventArgs ea = new FormEventArgs();
            ea.ParentObjectID = Referral.ReferralID;
            ea.ParentObjectIDType = IDType.Referral;
            ea.ObjectID = this.DocumentID;
            ea.ObjectIDType = IDType.Document;
            RaiseFormClose(ea);
        }
        protected void LoadExistingDocument(int documentID)
        {
            if (documentID <= 0)
                throw new ArgumentOutOfRangeException("documentID", "The ID of the document associated with the form is required.");

            // The ID is stored before validation, so if any check below throws, ViewState still
            // holds this ID.
            this.DocumentID = documentID;
            Document d = BasePage.Bus.Dal.GetDocumentByDocumentID(documentID);
            if (d == null)
                throw new ApplicationException("Unable to find document ID " + documentID);
            if (d.DocumentType == null)
                throw new ApplicationException("The DocumentType property of document ID " + documentID + " should not be null.");
            if (d.Referral == null)
                throw new ApplicationException("Unable to find referral associated with document ID " + documentID);
            if (d.Referral.Patient == null)
                throw new ApplicationException("Unable to find patient associated with referral for document ID " + documentID);
            if (!Bus.UserHasAccessToPatient(BasePage.CurrentUser, d.Referral.Patient))
                throw new ApplicationException("You do not have access to document ID " + documentID);

            // Assigning the loaded objects means later reads of Document and Referral skip the
            // data layer.
            this.Document = d;
            this.Referral = d.Referral;
            this.ReferralID = d.Referral.ReferralID;
        }
        protected void StartNewDocument(IDType parentIDType, int parentID)
        {
            if (parentIDType != IDType.Referral)
                throw new ArgumentOutOfRangeException("parentIDType", "The parent of a document must be a referral.");
            if (parentID <= 0)
                throw new ArgumentOutOfRangeException("parentID", "The ID of the Referral that this form is associated with is required.");

            // Setting the ID first lets the Referral getter fetch by it. However, a Document that
            // already has a referral still takes precedence over this ID.
            this.ReferralID = parentID;

            if (this.Referral == null)
                throw new ApplicationException("Unable to find referral ID " + ReferralID);

            if (!Bus.UserHasAccessToPatient(BasePage.CurrentUser, this.Referral.Patient))
                throw new ApplicationException("You do not have access to referral ID " + parentID);

            // Edit mode is switched on only after the referral exists and the access check passes.
            this.InEditMode = true;
        }

        protected Document CreateDocument(UnitOfWorkScope unitOfWork, string documentTypeGUID, string tags)
        {
            Document d = unitOfWork.DbContext.Create<Document>();
            // Both timestamps share a single DateTime.Now value, so they match exactly.
            d.CreatedDt = d.UpdatedDt = System.DateTime.Now;
            d.Referral = this.Referral;
            d.Patient = this.Referral.Patient;
            d.Author = BasePage.CurrentUser;
            d.DocumentType = Bus.Dal.GetDocumentTypeByDocumentTypeGUID(documentTypeGUID, null);
            d.FileName = d.DocumentType.Name;
            d.Description = d.FileName;
            d.Tags = tags;
            // The document is only added to the unit of work's context here; no save happens in
            // this method.
            unitOfWork.DbContext.Add<Document>(d);
            return d;
        }
    }
}
