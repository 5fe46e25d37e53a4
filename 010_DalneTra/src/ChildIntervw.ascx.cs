/*
 * Shows and saves the child-interview section of a document as a user control with a read panel of
 * labels and an edit panel of inputs. load reads the ChildInterview row whose DocumentID matches
 * the current Document into both panels and then decides which panel is visible. submit writes the
 * inputs back in three separate database scopes. The edit or read choice comes from the host page,
 * whose EditModeChanged event is hooked in Page_Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;
using System.Data;
using System.Data.Odbc;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.Entity;
using AjaxControlToolkit;
using System.Text;

namespace DalneTra
{
    public partial class ChildIntervw : SOBaseUserControl
    {
        private bool InEditMode
        {
            get
            {
                return FormBasePage.InEditMode;
            }
        }

        private Document Document
        {
            get
            { return FormBasePage.Document; }
            set
            { FormBasePage.Document = value; }
        }

        /// <summary>
        /// Casts the hosting Page to _default, so the control only works on that page type; the
        /// handler keeps panel visibility in step with the page's edit mode.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((_default)(Page)).EditModeChanged += new EventHandler(EditModeChanged);
        }

        protected void EditModeChanged(object sender, EventArgs e)
        {
            changeViewPanels();
        }
        /// <summary>
        /// Exactly one of the two panels is visible at a time.
        /// </summary>
        private void changeViewPanels()
        {
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }

        private string buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
        {
            StringBuilder sb = new StringBuilder();

            foreach (CheckBox cb in checkBoxes)
            {
                if (cb.Checked)
                {
                    sb.Append(cb.Text + ", ");
                }
            }
            return sb.ToString().TrimEnd(' ').TrimEnd(',');
        }

        #region Public Methods

        /// <summary>
        /// With no Document nothing is read and the QA fields keep their current values, but panel
        /// visibility is still set at the end.
        /// </summary>
        public void load()
        {
            bool isRecordedAlready = false;
            string recordedComment = "";
            if (Document != null)
            {
                ChildInterview interview = null;
                using (var dbScope = new UnitOfWorkScope())
                {
                    interview = dbScope.DbContext.ChildInterviews
                                       .Where(e => e.DocumentID == Document.DocumentID)
                                       .FirstOrDefault();
                    if (interview != null)
                    {
                        isRecordedAlready = true;
                        recordedComment = interview.QAComment;
                        // Each value fills the input and its read-only label in one statement, so
                        // both panels show the same stored text.
                        txtMedInfDesc.Text = lblMedInfDesc.Text = interview.MedInfDesc;
                        txtMedInfChild.Text = lblMedInfChild.Text = interview.MedInfChild;
                        txtInfChDSANE.Text = lblInfChDSANE.Text = interview.InfChDSANE;
                    }
                }

                // Runs after the scope is disposed and uses the already loaded entity;
                // CategoryHandler fills the list box and text box from MedInfDisc, and its return
                // value becomes the read-only label.
                if (interview != null)
                {
                    lblMedInfDisc.Text = CategoryHandler.LoadListBoxValues(lstMedInfDisc, txtMedInfDisc, interview.MedInfDisc);
                }

            }

            if (isRecordedAlready)
            {
                // The text box gets the raw comment, while the label gets the HTML-encoded form of
                // the same string.
                lblQA.Text = HttpUtility.HtmlEncode(txtQA.Text = recordedComment);
            }


            //which mode should we be in?
            EditModeChanged(new object(), new EventArgs());
        }

        /// <summary>
        /// Requires Document to be set. When DocumentID is zero or negative nothing is saved, and
        /// true is returned whenever the method finishes without an exception.
        /// </summary>
        public bool submit()
        {
            int documentID = Document.DocumentID;
            ChildInterview r = null;
            if (documentID > 0)
            {
                using (var dbScope = new UnitOfWorkScope())
                {
                    r = dbScope.DbContext.ChildInterviews
                               .Where(e => e.DocumentID == documentID)
                               .FirstOrDefault();
                    if (r == null)
                    {

                        r = dbScope.DbContext.Create<ChildInterview>();
                        r.DocumentID = documentID;
                        dbScope.DbContext.Add(r);
                    }

                    r.MedInfDesc = txtMedInfDesc.Text;
                    r.MedInfChild = txtMedInfChild.Text;
                    r.InfChDSANE = txtInfChDSANE.Text;


                    dbScope.SaveChanges();
                }

                // MedInfDisc is assigned only after the first SaveChanges, so it reaches the
                // database in the third step, not the first.
                using (SecondOpinion.UnitOfWorkScope dbScope = new SecondOpinion.UnitOfWorkScope())
                {
                    r.MedInfDisc = CategoryHandler.SaveListBoxValues(lstMedInfDisc, txtMedInfDisc, Controls, dbScope);
                }

                using (var dbScope = new UnitOfWorkScope())
                {
                    // r belongs to an earlier scope, so the row is reloaded here; SaveToDb
                    // receives the reloaded row, r and the key property name, and this scope saves
                    // the object it returns.
                    var storedRow = dbScope.DbContext.ChildInterviews
                                      .Where(a => a.DocumentID == r.DocumentID).FirstOrDefault();

                    storedRow = (ChildInterview)CategoryHandler.SaveToDb(storedRow, r, "ChildInterviewID");

                    dbScope.DbContext.SaveChanges();
                }

            }//from check on documentID > 0
            return true;
        }
        #endregion 

    }
}
