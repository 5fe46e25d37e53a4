/*
 * Shows, and lets the user edit, the header of a document view: author, patient, referral, linked
 * consultation or general note, creation date, description and notes. LoadDocument,
 * LoadCommunityFile and LoadPatient each fill the labels and then switch between the open and new
 * header panels. The document ID is kept in ViewState, so the description and notes submit
 * handlers can reload and save that document on a postback. A request carrying webview hides every
 * editing control.
 */
using SecondOpinion;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace SecondOpinion {
    public partial class ViewDocumentHeader : SOBaseUserControl {
        /// <summary>
        /// 0 means no document is loaded. The submit handlers read this value after a postback.
        /// </summary>
        public int DocumentID {
            get {
                if (ViewState["DocumentID"] != null) return Convert.ToInt32(ViewState["DocumentID"]);
                else return 0;
            }
            set {
                ViewState["DocumentID"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            // Any webview value in the request, even an empty one, makes the header read-only for
            // that request.
            if (Request["webview"] != null) {
                txtEditDescription.Visible = false;
                txtEditNotes.Visible = false;
                btnCancelDescription.Visible = false;
                btnCancelNotes.Visible = false;
                btnSubmitDescripton.Visible = false;
                btnSubmitNotes.Visible = false;
                btnEditDescription.Visible = false;
                btnEditNotes.Visible = false;
                tdEditNotes.Visible = false;
                tdEditDescription.Visible = false;
                lnkExpCol.Visible = false;
            }
        }

        /// <summary>
        /// Populates the header with the document of the given ID.
        /// </summary>
        public void LoadDocument(int documentID) {
            //Store the document ID
            this.DocumentID = documentID;

            //Return if the documentID is 0
            if (this.DocumentID == 0) return;

            //Get the Document object
            Document document = Bus.Dal.GetDocumentByDocumentID(this.DocumentID);

            //Holds the logic to populate the form
            LoadDocument(document);
        }

        public void LoadDocument(Document document) {
            if (document == null) throw new ArgumentNullException("document");
            this.DocumentID = document.DocumentID;

             if (document.Author != null) lblAuthor.Text = document.Author.FirstName + " " + document.Author.LastName;
             if (document.Patient != null) {
                 lblPatientName.Text = document.Patient.FirstName + " " + document.Patient.LastName;
                 lblVisibleID.Text = document.Patient.VisibleID;
             }
             // With no referral, both referral rows are hidden rather than shown with empty
             // labels.
             if (document.Referral != null) {
                lblRefID.Text = document.Referral.ReferralID.ToString();
                lblSRefID.Text = document.Referral.SecondaryID;
             } else
             {
                 trRef.Visible = false;
                 trSRef.Visible = false;
             }
             using (SecondOpinion.UnitOfWorkScope uw = new SecondOpinion.UnitOfWorkScope())
            {
                // The whole Consultations table is loaded with ToList, and the match on DocumentID
                // then runs in memory over those rows.
                var consults = uw.DbContext.Consultations.ToList();
                var consult = consults.Where(u => u.Document.DocumentID == document.DocumentID).FirstOrDefault();
                if (consult == null)
                {
                    trCons.Visible = false;
                    trECons.Visible = false;
                }
                else
                {
                    // The secondary ID fills the first consultation row and the numeric
                    // ConsultationID fills the second.
                    lblConsultationID.Text = consult.SecondaryID;
                    lblEConsultationID.Text = consult.ConsultationID.ToString();
                }
                var generalNotes = uw.DbContext.GeneralNotes.ToList();
                // General notes are matched the same way: the whole table is loaded, then filtered
                // in memory.
                var generalNote = generalNotes.Where(g => g.Document.DocumentID == document.DocumentID).FirstOrDefault();
                if (generalNote == null)
                {
                    trGNotes.Visible = false;
                    trEGNotes.Visible = false;
                }
                else
                {
                    lblGNoteID.Text = generalNote.SecondaryID;
                    lblEGNoteID.Text = generalNote.GeneralNoteID.ToString();
                }
            }

            //Populate the remaining fields
             lblCreatedDt.Text = document.CreatedDt.ToString("d");
             if (document.Author != null) ContactInfoUserControl1.LoadUserInfo(document.Author);
             if (document.Description != null) {
                 lblDescription.Text = HttpUtility.HtmlEncode(document.Description);
                 txtEditDescription.Text = document.Description;
             }
             if (document.Notes != null) {
                 // The notes are encoded first and only then are line breaks turned into HTML
                 // breaks, so user text adds no markup but keeps its lines. Only
                 // Environment.NewLine is replaced, so a lone line feed stays as it is.
                 lblNotes.Text = HttpUtility.HtmlEncode(document.Notes).Replace(Environment.NewLine, "<br />");
                 txtEditNotes.Text = document.Notes;
             }

             //Show the header
             pnlNewHeader.Visible = false;
             pnlOpenHeader.Visible = true;
        }

        /// <summary>
        /// Populates the header with a community file (a site's file: its owner, description and
        /// notes; no patient, referral, consultation or note rows, no editing).
        /// </summary>
        public void LoadCommunityFile(int communityFileID) {
            CommunityFile file = Bus.Dal.GetCommunityFileByCommunityFileID(communityFileID);
            // A missing file throws instead of leaving a half-filled header.
            if (file == null) throw new ArgumentException("No community file " + communityFileID, "communityFileID");
            if (file.MyOwner != null) {
                lblAuthor.Text = file.MyOwner.FirstName + " " + file.MyOwner.LastName;
                ContactInfoUserControl1.LoadUserInfo(file.MyOwner);
            }
            // The chained assignments hide every row that applies only to documents.
            trPatID.Visible = trRef.Visible = trSRef.Visible = false;
            trCons.Visible = trECons.Visible = trGNotes.Visible = trEGNotes.Visible = false;
            // The edit buttons and edit cells are hidden, so a community file cannot be edited
            // here.
            btnEditDescription.Visible = btnEditNotes.Visible = tdEditDescription.Visible = tdEditNotes.Visible = false;
            lblCreatedDt.Text = file.CreatedDt.ToString("d");
            if (file.Description != null) lblDescription.Text = HttpUtility.HtmlEncode(file.Description);
            if (file.Notes != null) lblNotes.Text = HttpUtility.HtmlEncode(file.Notes).Replace(Environment.NewLine, "<br />");
            pnlNewHeader.Visible = false;
            pnlOpenHeader.Visible = true;
        }

        /// <summary>
        /// Populates the header with patient information
        /// </summary>
        /// <param name="patient">The patient object the form will belong to.</param>
        public void LoadPatient(Patient patient) {
            if (patient == null) throw new ArgumentNullException("patient");

            lblPatientName2.Text = patient.FirstName + " " + patient.LastName;
            lblVisibleID2.Text = patient.VisibleID;

            // The new-header panel is for a document not yet created, so only the patient's name
            // and visible ID are filled.
            pnlNewHeader.Visible = true;
            pnlOpenHeader.Visible = false;
        }

        protected void btnSubmitDescripton_Click(object sender, EventArgs e) {
             using (SecondOpinion.UnitOfWorkScope uw = new SecondOpinion.UnitOfWorkScope()) {
                // The document is loaded by the ID kept in ViewState. The edited description is
                // written when uw.SaveChanges runs on this scope.
                Document document = Bus.Dal.GetDocumentByDocumentID(this.DocumentID);
                 document.Description = txtEditDescription.Text;
                 lblDescription.Text = HttpUtility.HtmlEncode(txtEditDescription.Text);
                 uw.SaveChanges();
                 // -1 is sent when tabIndex is missing or not an integer. For example, tabIndex=3
                 // gives changeTabName(3, ...).
                 string addParam = "-1";
                 int tabIndex;
                 if (Request["tabIndex"] != null && int.TryParse(Request["tabIndex"], out tabIndex)) {
                     addParam = tabIndex.ToString();
                 }
                
                 // The description is encoded as a JavaScript string before it goes inside the
                 // quotes. The script asks the parent frame to reload its object list and rename
                 // the tab.
                 string javscript = "parent.ObjHandler.getObjectList();parent.ObjHandler.changeTabName(" + addParam + ", '" + HttpUtility.JavaScriptStringEncode(txtEditDescription.Text) + "');";
                 
                 ScriptManager.RegisterStartupScript(this, GetType(),
                                     "UpdateObjectList",
                                     javscript,
                                     true);
             }
        }

        protected void btnSubmitNotes_Click(object sender, EventArgs e) {
            using (SecondOpinion.UnitOfWorkScope uw = new SecondOpinion.UnitOfWorkScope()) {
                Document document = Bus.Dal.GetDocumentByDocumentID(this.DocumentID);
                document.Notes = txtEditNotes.Text;
                // The label shows the new notes at once, rendered the same way LoadDocument
                // renders them.
                lblNotes.Text = HttpUtility.HtmlEncode(txtEditNotes.Text).Replace(Environment.NewLine, "<br />");
                uw.SaveChanges();
            }
        }
    }
}
