/*
 * Hosts the ConsultationForm control and connects it to the page. Page_Load creates the form-input
 * manager, subscribes to the control's change and close events, and calls ProcessRequest. The
 * OpenObject and CreateObject overrides pass the tab name and the ID on to the control, and the
 * control's events are raised again as the page's document events. CreateDraft works inside the
 * caller's UnitOfWorkScope and leaves saving to the caller, while delete opens its own scope and
 * saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using LanraZo.Web.FormInput;

namespace SecondOpinion.forms
{
    /// <summary>
    /// The page of the seeded Consultation document type (consultation-form.aspx): hosts the
    /// ConsultationForm control, which opens a consultation by document ID or starts one for a
    /// referral. deleteObj and copyObj reach delete and CreateDraft by reflection.
    /// </summary>
    public partial class consultation_form : SOFormBasePage
    {
        protected ScriptManager ScriptManager1;
        protected ConsultationForm ConsultationForm;

        /// <summary>
        /// Set in Page_Load and used in Page_LoadComplete, so Page_Load must run first on every
        /// request.
        /// </summary>
        private FormInputManager _FormInputManager;

        protected void Page_Load(object sender, EventArgs e)
        {
            _FormInputManager = FormInputManager.InitInstance(this);
            // The handlers are attached again on every request, because event wiring done in code
            // does not survive a postback.
            ConsultationForm.FormChanged += ConsultationForm_FormChanged;
            ConsultationForm.FormClose += ConsultationForm_FormClose;
            ProcessRequest();
        }

        protected override void Page_LoadComplete(object sender, EventArgs e)
        {
            base.Page_LoadComplete(sender, e);
            _FormInputManager.AddAndRegisterFormInputControls();
        }

        protected override void OpenObject(int objectID)
        {
            // TabID is set before OpenObject so the control already has the tab when it loads the
            // consultation.
            ConsultationForm.TabID = TabName;
            ConsultationForm.OpenObject(objectID);
        }

        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            ConsultationForm.TabID = TabName;
            ConsultationForm.CreateObject(parentIDType, parentID);
        }

        void ConsultationForm_FormChanged(object sender, SOFormBaseUserControl.FormEventArgs e)
        {
            // Taking the ID from the event means a consultation the control has just created
            // becomes this page's document before the change event is raised.
            DocumentID = e.ObjectID;
            RaiseFormChangedForDocument();
        }

        void ConsultationForm_FormClose(object sender, SOFormBaseUserControl.FormEventArgs e)
        {
            RaiseFormCloseForDocument();
        }

        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            // Nothing is saved here: the consultation is only added to the caller's unit of work,
            // and the caller commits it with the document.
            Consultation consultation = unitOfWork.DbContext.Create<Consultation>();
            consultation.CreatedDt = consultation.UpdatedDt = DateTime.Now;
            consultation.Document = doc;
            consultation.Referral = doc.Referral;
            consultation.Body = String.Empty;

            doc.isDraft = true;
            doc.DraftDtTm = DateTime.Now;

            unitOfWork.DbContext.Add(consultation);
        }

        public bool delete(int id)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Document doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    // The comments are copied to a list first, so removing them does not change
                    // the collection that is being looped over.
                    List<Comment> comments = doc.Comments.ToList();
                    foreach (Comment c in comments)
                    {
                        unitOfWork.DbContext.Remove(c);
                    }
                    // Comments and the consultation are removed before their document, and one
                    // SaveChanges commits all of it; an unknown id returns false without saving.
                    Consultation consultation = unitOfWork.DbContext.Consultations.SingleOrDefault(c => c.Document.DocumentID == doc.DocumentID);
                    if (consultation != null)
                        unitOfWork.DbContext.Remove(consultation);
                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();
                    return true;
                }
                return false;
            }
        }
    }
}
