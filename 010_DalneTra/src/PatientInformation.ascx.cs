/*
 * Shows and saves the single Information record tied to the hosting page's current document, using
 * a read-only panel of labels and an editable panel of textboxes. The document and the edit-mode
 * flag belong to the page and are reached through FormBasePage, so this control keeps no state of
 * its own. load copies each stored field into both a textbox and an HTML-encoded label, then sets
 * which panel is visible. Page_Load hooks the page's EditModeChanged event so that later mode
 * switches swap the panels. submit writes the textboxes back into the document's record, creating
 * the record when none exists, and commits through a unit-of-work scope.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Linq;
using System.Web.UI;
using SecondOpinion;
using System.Text;
using System.Collections.Generic;
using LanraZo.Web.FormInput;

namespace DalneTra
{

    /// <summary>
    /// Displays pediatric information form for the Pediatric SANE Protocol.
    /// </summary>
    public partial class PatientInformation : SOBaseUserControl
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating whether the current page is set to edit mode.
        /// </summary>
        private bool InEditMode
        {
            // Reads the page's flag on every access, so the panels follow the page's latest mode.
            get { return FormBasePage.InEditMode; }
        }

        /// <summary>
        /// Gets or sets the current document.
        /// </summary>
        private Document Document
        {
            // The page holds the document, so a change made through this property is seen by the
            // page and by other controls on it.
            get { return FormBasePage.Document; }
            set { FormBasePage.Document = value; }
        }

        #endregion
        #region Events

        /// <summary>
        /// See base class.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((_default)Page).EditModeChanged += new EventHandler(EditModeChanged);
        }

        /// <summary>
        /// Fires when edit mode of page is changed.
        /// </summary>
        protected void EditModeChanged(object sender, EventArgs e)
        {
            // Both load and the page's event end up here, so the panel toggle lives in one place.
            changeViewPanels();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Toggles readonly and edit panels.
        /// </summary>
        private void changeViewPanels()
        {
            // Exactly one of the two panels is visible at a time.
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }

        /// <summary>
        /// Joins the text of the checked boxes with ", ". For example, with "A" and "B" checked,
        /// the builder holds "A, B, ", trimming spaces gives "A, B," and trimming commas gives "A,
        /// B". With nothing checked it returns "".
        /// </summary>
        private string buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
        {
            StringBuilder resultBuilder = new StringBuilder();
            foreach (CheckBox cb in checkBoxes)
            {
                if (cb.Checked)
                    resultBuilder.Append(cb.Text + ", ");
            }
            return resultBuilder.ToString().TrimEnd(' ').TrimEnd(',');
        }

        /// <summary>
        /// Load the panel.
        /// </summary>
        public void load()
        {
            // The values are captured inside the scope but applied after it is disposed. When no
            // record is found, the QA controls keep whatever they already hold.
            var informationFound = false;
            var qaComment = "";
            using (UnitOfWorkScope db = new UnitOfWorkScope())
            {
                // Without a document there is nothing to look up, and the field controls are left
                // unchanged.
                if (Document != null)
                {
                    // Takes the first record matching the document ID, or null when there is none.
                    Information information = db.DbContext.Informations.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();

                    if (information != null)
                    {
                        informationFound = true;
                        qaComment = information.QAComment;

                        txtReferredBy.Text = information.RefBy;
                        // Labels render their text as raw HTML, so stored text is encoded before
                        // display. The textboxes get the unencoded value because they encode it
                        // themselves when rendering.
                        lblReferredBy.Text = HttpUtility.HtmlEncode(information.RefBy);
                        txtReferredByName.Text = information.RefByName;
                        lblReferredByName.Text = HttpUtility.HtmlEncode(information.RefByName);
                        txtIncDate.Text = information.IncDate;
                        lblIncDate.Text = HttpUtility.HtmlEncode(information.IncDate);
                        txtTmelstCont.Text = information.TmelstCont;
                        lblTmelstCont.Text = HttpUtility.HtmlEncode(information.TmelstCont);
                        txtDtePrevExm.Text = information.DtePrevExm;
                        lblDtePrevExm.Text = HttpUtility.HtmlEncode(information.DtePrevExm);
                        txtExamLoc.Text = information.ExamLoc;
                        lblExamLoc.Text = HttpUtility.HtmlEncode(information.ExamLoc);
                        txtLabsTreat.Text = information.LabsTreat;
                        lblLabsTreat.Text = HttpUtility.HtmlEncode(information.LabsTreat);
                        txtMPSAECH.Text = information.MPSAECH;
                        lblMPSAECH.Text = HttpUtility.HtmlEncode(information.MPSAECH);
                        txtToxStep.Text = information.ToxStep;
                        lblToxStep.Text = HttpUtility.HtmlEncode(information.ToxStep);
                        txtFiled51A.Text =  information.Filed51A;
                        lblFiled51A.Text = HttpUtility.HtmlEncode(information.Filed51A);
                        txtDSSOff.Text = information.DSSOFF;
                        lblDSSOff.Text = HttpUtility.HtmlEncode(information.DSSOFF);
                        txtRptTown.Text = information.RptTown;
                        lblRptTown.Text = HttpUtility.HtmlEncode(information.RptTown);
                        txtRestrain.Text = information.Restrain;
                        lblRestrain.Text = HttpUtility.HtmlEncode(information.Restrain);
                    }
                }
            }

            if (informationFound)
            {
                txtQA.Text = qaComment;
                lblQA.Text = HttpUtility.HtmlEncode(qaComment);
            }

            // Runs the panel toggle directly so the correct panel shows even if the page never
            // raises its event.
            EditModeChanged(new object(), new EventArgs());
        }

        /// <summary>
        /// Stores data in form elements to member variables.
        /// </summary>
        /// <returns>
        /// True if storing data successful; Otherwise, False.
        /// </returns>
        public bool submit()
        {
            var documentID = Document.DocumentID;

            using (var db = new UnitOfWorkScope())
            {
                Information newinformation = null;

                // A document without a positive ID has no row to attach to, so nothing is saved.
                if (documentID > 0)
                {
                    newinformation = db.DbContext.Informations.Where(e => e.DocumentID == documentID).FirstOrDefault();
                    // If the document has a record it is updated; otherwise a new one is created
                    // for the document and added to the context.
                    if (newinformation == null)
                    {
                        newinformation = db.DbContext.Create<Information>();
                        newinformation.DocumentID = documentID;
                        db.DbContext.Add(newinformation);
                    }
                    // Every field is overwritten from its textbox, including blank ones, so
                    // clearing a textbox clears the stored value.
                    newinformation.RefBy = txtReferredBy.Text;
                    newinformation.RefByName = txtReferredByName.Text;
                    newinformation.IncDate = txtIncDate.Text;
                    newinformation.TmelstCont = txtTmelstCont.Text;
                    newinformation.DtePrevExm = txtDtePrevExm.Text;
                    newinformation.ExamLoc = txtExamLoc.Text;
                    newinformation.LabsTreat = txtLabsTreat.Text;
                    newinformation.MPSAECH = txtMPSAECH.Text;
                    newinformation.ToxStep = txtToxStep.Text;
                    newinformation.Filed51A = txtFiled51A.Text;
                    newinformation.DSSOFF = txtDSSOff.Text;
                    newinformation.RptTown = txtRptTown.Text;
                    newinformation.Restrain = txtRestrain.Text;

                    // Commits the new record or the updated fields in a single save.
                    db.SaveChanges();
                }
            }
            return true;
        }

        #endregion
    }
}
