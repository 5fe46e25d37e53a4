/*
 * Shows and edits a general note on one page, switching between a read panel and an edit panel
 * according to the base page's InEditMode. OpenObject loads an existing note, while CreateObject
 * only prepares an empty form. btnSubmit then either updates the note or, when DocumentID is not
 * yet positive, creates the document and the note and stores the new DocumentID. Every database
 * step runs in its own UnitOfWorkScope. CreateDraft and delete do the same work for general notes
 * that the consultation form's methods do for consultations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.forms
{
    /// <summary>
    /// The page of the seeded General Note document types (generalnotes-form.aspx): opens a
    /// general note by document ID or starts one for a patient or referral, as the consultation
    /// form does for a consultation. deleteObj and copyObj reach delete and CreateDraft by
    /// reflection.
    /// </summary>
    public partial class generalnotes_form : SOFormBasePage
    {
        /// <summary>
        /// Passed to CreateDocument as the document-type identifier when a new note is first saved.
        /// </summary>
        private const string GeneralNoteGUID = "2a26f878-0fe0-4653-83f0-a125f2df4607";

        protected ScriptManager ScriptManager1;
        protected ViewDocumentHeader ViewDocumentHeader;
        protected Panel pnlRead;
        protected Label lblSummary;
        protected Label lblBody;
        protected Label lblLocked;
        protected Panel pnlEdit;
        protected TextBox txtSummary;
        protected TextBox txtBody;
        protected Button btnSubmit;
        protected Button btnEdit;
        protected Button btnCancel;
        protected Button btnClose;

        protected void Page_Load(object sender, EventArgs e)
        {
            ProcessRequest();
        }

        protected override void OpenObject(int objectID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                LoadExistingDocument(objectID);
                ViewDocumentHeader.LoadDocument(DocumentID);

                // Every note is found through its document, so a document without a note stops the
                // page with an exception instead of showing empty fields.
                GeneralNote note = unitOfWork.DbContext.GeneralNotes.SingleOrDefault(n => n.Document.DocumentID == this.DocumentID);
                if (note == null)
                    throw new ApplicationException("Unable to find the general note associated with document ID " + objectID);

                LoadControls(note);
                UpdateControls(note.Locked);
            }
        }

        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            using (new UnitOfWorkScope())
            {
                // Nothing is written to the database here; the note and its document are created
                // only when btnSubmit runs with DocumentID not positive.
                StartNewDocument(parentIDType, parentID);
                ViewDocumentHeader.LoadPatient(this.Patient);
                UpdateControls(false);
            }
        }

        private void LoadControls(GeneralNote note)
        {
            // Labels write their text into the page as it is, so they get HTML-encoded text, while
            // the text boxes take the raw values and encode them themselves.
            lblSummary.Text = HttpUtility.HtmlEncode(note.Summary);
            lblBody.Text = HttpUtility.HtmlEncode(note.Body);
            lblLocked.Text = note.Locked ? "Locked" : "";
            txtSummary.Text = note.Summary;
            txtBody.Text = note.Body;
        }

        private void UpdateControls(bool locked)
        {
            // In edit mode only Submit, Cancel and the edit panel show; otherwise Close and the
            // read panel show, with Edit added only for an unlocked note. For example, locked true
            // with InEditMode false leaves only Close.
            btnSubmit.Visible = InEditMode;
            btnEdit.Visible = !InEditMode && !locked;
            btnCancel.Visible = InEditMode;
            btnClose.Visible = !InEditMode;

            pnlRead.Visible = !InEditMode;
            pnlEdit.Visible = InEditMode;
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                GeneralNote note;

                // A positive DocumentID means the note already exists, and zero or less means this
                // is the first save of a new note.
                if (DocumentID > 0)
                {
                    note = unitOfWork.DbContext.GeneralNotes.SingleOrDefault(n => n.Document.DocumentID == this.DocumentID);
                    // A locked note is never overwritten; the submit fails with an exception
                    // instead.
                    if (note.Locked)
                        throw new ApplicationException("The general note of document ID " + DocumentID + " is locked.");
                    note.UpdatedDt = DateTime.Now;
                    note.Summary = txtSummary.Text;
                    note.Body = txtBody.Text;
                    // The document's UpdatedDt is set to the note's time, so both show the same
                    // change time.
                    note.Document.UpdatedDt = note.UpdatedDt;
                    unitOfWork.SaveChanges();
                }
                else
                {
                    // The owner kind is "Referral" when the page has a referral and "Patient"
                    // otherwise, and the document's second text argument is left empty.
                    Document doc = CreateDocument(unitOfWork, GeneralNoteGUID, String.Empty, this.Referral != null ? "Referral" : "Patient");

                    note = unitOfWork.DbContext.Create<GeneralNote>();
                    note.CreatedDt = note.UpdatedDt = DateTime.Now;
                    note.Document = doc;
                    note.Summary = txtSummary.Text;
                    note.Body = txtBody.Text;

                    unitOfWork.DbContext.Add(note);
                    // The first save assigns GeneralNoteID, which SecondaryID then copies, so a
                    // second save is needed; for example, ID 57 gives SecondaryID "57".
                    unitOfWork.SaveChanges();

                    note.SecondaryID = note.GeneralNoteID.ToString();
                    unitOfWork.SaveChanges();

                    // Storing the new ID makes later postbacks take the update branch instead of
                    // creating another note.
                    DocumentID = doc.DocumentID;
                }

                InEditMode = false;
                LoadControls(note);
                ViewDocumentHeader.LoadDocument(DocumentID);
                UpdateControls(note.Locked);

                RaiseFormChangedForDocument();
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            // Edit mode is set before UpdateControls so the edit panel shows, and the text boxes
            // are refilled from the stored note.
            InEditMode = true;
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                GeneralNote note = unitOfWork.DbContext.GeneralNotes.SingleOrDefault(n => n.Document.DocumentID == this.DocumentID);
                LoadControls(note);
                UpdateControls(note.Locked);
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            InEditMode = false;
            UpdateControls(false);

            // Cancelling a note that was never saved closes the form, because there is nothing to
            // show in the read panel.
            if (DocumentID <= 0) RaiseFormCloseForDocument();
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            InEditMode = false;
            RaiseFormCloseForDocument();
        }

        public void CreateDraft(Document doc, UnitOfWorkScope unitOfWork)
        {
            // This matches the consultation form's CreateDraft: the note is added unlocked to the
            // caller's unit of work and is not saved here.
            GeneralNote note = unitOfWork.DbContext.Create<GeneralNote>();
            note.CreatedDt = note.UpdatedDt = DateTime.Now;
            note.Document = doc;
            note.Locked = false;

            doc.isDraft = true;
            doc.DraftDtTm = DateTime.Now;

            unitOfWork.DbContext.Add(note);
        }

        public bool delete(int id)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Document doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    // The delete order is the same as in the consultation form: comments first,
                    // then the note if there is one, then the document, all committed by one save.
                    List<Comment> comments = doc.Comments.ToList();
                    foreach (Comment c in comments)
                    {
                        unitOfWork.DbContext.Remove(c);
                    }
                    GeneralNote note = unitOfWork.DbContext.GeneralNotes.SingleOrDefault(n => n.Document.DocumentID == doc.DocumentID);
                    if (note != null)
                        unitOfWork.DbContext.Remove(note);
                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();
                    return true;
                }
                return false;
            }
        }
    }
}
