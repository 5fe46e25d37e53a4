/*
 * Shows and edits the body of one consultation document, switching between a read panel and an
 * HTML-editor panel according to InEditMode. OpenObject loads an existing consultation, and
 * CreateObject starts a new one for the current referral's patient. btnSubmit then either updates
 * the stored row or creates a Document and a Consultation and records the new DocumentID.
 * Throughout the control, a DocumentID of zero or below marks an unsaved document. The editor's
 * text is HTML-decoded before saving and before each render, and choosing a template replaces the
 * body.
 */
namespace SecondOpinion
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using SecondOpinion;
    using LanraZo.Web.FormInput;

    public class ConsultationForm : SOFormBaseUserControl
    {
        protected ScriptManagerProxy ScriptManagerProxy1;

        protected Button btnSubmit;

        protected Button btnEdit;

        protected Button btnCancel;

        protected Button btnClose;

        protected ViewDocumentHeader ViewDocumentHeader;

        protected Panel pnlRead;

        protected Label lblBody;

        protected Panel pnlEdit;

        protected FormInputField fldBody;

        protected TextBox txtBody;

        protected AjaxControlToolkit.HtmlEditorExtender heeBody;

        protected SelTemplateControl SelTemplateControl;

        /// <summary>
        /// Event subscriptions are not kept across requests, so both handlers are attached on every
        /// load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            SelTemplateControl.TemplateSelected += new SelTemplateControl.TemplateSelectedEventHandler(SelTemplateControl_TemplateSelected);

            heeBody.PreRender += this.FixHtmlEditorExtenderEncoding;
        }

        protected void FixHtmlEditorExtenderEncoding(object sender, EventArgs e)
        {
            // the html editor encodes the body into txtBody, so decode
            // it here to keep it from being encoded twice.
            txtBody.Text = this.GetBodyText();
        }

        /// <summary>
        /// Both saving and the PreRender fix read the body through this decode.
        /// </summary>
        protected string GetBodyText()
        {
            return Server.HtmlDecode(txtBody.Text);
        }

        /// <summary>
        /// Loads the document first, then finds the consultation by DocumentID rather than by
        /// objectID; if no consultation is found it throws, quoting objectID.
        /// </summary>
        public override void OpenObject(int objectID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                LoadExistingDocument(objectID);

                // show the header
                ViewDocumentHeader.LoadDocument(DocumentID);

                Consultation consultation = unitOfWork
                    .DbContext
                    .Consultations
                    .SingleOrDefault(p => p.Document.DocumentID == this.DocumentID);
                if (consultation == null)
                {
                    throw new ApplicationException("Unable to find the consultation associated with document ID " + objectID);
                }

                LoadControls(consultation);
                UpdateControls();
            }
        }

        /// <summary>
        /// The read label and the edit box get the same stored body, so switching to edit mode
        /// starts from the saved text.
        /// </summary>
        private void LoadControls(Consultation consultation)
        {
            lblBody.Text = consultation.Body;
            txtBody.Text = consultation.Body;
        }

        /// <summary>
        /// Takes the referral's patient for the header and its site and specialty ID to restrict
        /// templates; a referral without a specialty passes an empty string through
        /// Convert.ToString.
        /// </summary>
        public override void CreateObject(IDType parentIDType, int parentID)
        {
            using (new UnitOfWorkScope())
            {
                StartNewDocument(parentIDType, parentID);
                this.ViewDocumentHeader.LoadPatient(this.Referral.Patient);
                SelTemplateControl.setRestrictions(this.Referral.Patient.Site, "Consultation", Convert.ToString(this.Referral.Specialty?.SpecialtyID));
                UpdateControls();
            }
        }

        /// <summary>
        /// Overwrites any text already typed with the template's body.
        /// </summary>
        void SelTemplateControl_TemplateSelected(object sender, SelTemplateControl.TemplateSelectedEventArgs e)
        {
            txtBody.Text = e.Template.Body;
        }

        private bool FieldsAreValid(UnitOfWorkScope unitOfWork)
        {
            if (FormInputManager.Instance.HasFormInputErrors)
            {
                FormInputManager.Instance.ShowFormInputErrors();
                return false;
            }

            return true;
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                if (FieldsAreValid(unitOfWork))
                {
                    // A DocumentID of zero or below means nothing has been saved yet.
                    bool isNew = (DocumentID <= 0);

                    Consultation consultation;

                    if (!isNew)
                    {
                        consultation = unitOfWork
                            .DbContext
                            .Consultations
                            .SingleOrDefault(p => p.Document.DocumentID == this.DocumentID);
                        consultation.UpdatedDt = DateTime.Now;
                        consultation.Body = this.GetBodyText();
                        unitOfWork.SaveChanges();
                    }
                    else
                    {
                        // The Document is created before the consultation so the consultation can
                        // reference it.
                        Document doc = CreateDocument(unitOfWork, "9fd8fd0c-44f8-4788-ac35-0d4eb673780c", String.Empty);

                        consultation = unitOfWork.DbContext.Create<Consultation>();
                        consultation.CreatedDt = consultation.UpdatedDt = DateTime.Now;
                        consultation.Document = doc;
                        consultation.Referral = this.Referral;
                        consultation.Body = this.GetBodyText();

                        unitOfWork.DbContext.Add(consultation);
                        unitOfWork.SaveChanges();

                        // Read after SaveChanges so that later submits take the update path for
                        // this document.
                        DocumentID = doc.DocumentID;
                    }

                    // Leaves edit mode, refreshes the label, header and buttons, and only then
                    // notifies listeners of the change.
                    InEditMode = false;

                    LoadControls(consultation);

                    // show the header of the document
                    ViewDocumentHeader.LoadDocument(DocumentID);

                    UpdateControls();

                    RaiseFormChangedForDocument();
                }
            }
        }

        /// <summary>
        /// Discards edits; a document that was never saved has nothing to show in read mode, so the
        /// form is closed instead.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            InEditMode = false;
            UpdateControls();

            if (DocumentID <= 0) RaiseFormCloseForDocument();
        }

        /// <summary>
        /// Reloads the stored body into both controls, so editing starts from the saved text and
        /// not from an earlier unsaved edit.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            InEditMode = true;

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Consultation consultation = unitOfWork
                    .DbContext
                    .Consultations
                    .SingleOrDefault(p => p.Document.DocumentID == this.DocumentID);

                LoadControls(consultation);
            }

            UpdateControls();
        }

        /// <summary>
        /// Submit and Cancel appear only in edit mode, and Edit and Close only in read mode,
        /// matching the edit and read panels.
        /// </summary>
        private void UpdateControls()
        {
            btnSubmit.Visible = InEditMode;
            btnEdit.Visible = !InEditMode;
            btnCancel.Visible = InEditMode;
            btnClose.Visible = !InEditMode;

            pnlRead.Visible = !InEditMode;
            pnlEdit.Visible = InEditMode;
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            using (new UnitOfWorkScope())
            {
                InEditMode = false;
                RaiseFormCloseForDocument();
            }
        }
    }

}
