/*
 * Shows and saves an anogenital exam record tied to the current document, with a read-only panel
 * of labels and an edit panel of text boxes and list boxes. load() looks up the row by DocumentID,
 * copies each field into a text box and an HTML-encoded label, fills the three list boxes through
 * CategoryHandler, or clears everything when no row exists. submit() runs three unit-of-work
 * scopes in order: find or create the row and save the text fields, collect the list box values,
 * then pass the stored row and the in-memory copy to CategoryHandler.SaveToDb. The host page's
 * edit-mode event decides which panel is visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using SecondOpinion.Bus;
using SecondOpinion;
using System.Linq.Expressions;

namespace DalneTra
{
    public partial class AnogenitalExamination : SOBaseUserControl
    {
        /// <summary>
        /// Read on every panel switch, so the visible panel always follows the page's current flag.
        /// </summary>
        private Boolean InEditMode { get { return FormBasePage.InEditMode; } }

        private Document Document
        {
            get { return FormBasePage.Document; }
            set { FormBasePage.Document = value; }
        }

        /// <summary>
        /// The cast means this control only works on a _default page; any other host throws
        /// InvalidCastException here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((_default)Page).EditModeChanged += EditModeChanged;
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

        /// <summary>
        /// Joins the Text of checked boxes with ", " and trims the tail, e.g. checked "A" and "B"
        /// give "A, B, ", then "A, B," and finally "A, B"; with none checked the result is "".
        /// </summary>
        private string buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (CheckBox cb in checkBoxes)
            {
                if (cb.Checked == true)
                {
                    sb.Append(cb.Text + ", ");
                }
            }
            return sb.ToString().TrimEnd(' ').TrimEnd(',');
        }

        /// <summary>
        /// Fills both panels for the current document; with no Document nothing is loaded or
        /// cleared, and only the panel visibility is refreshed.
        /// </summary>
        public void load()
        {
            bool rowFound = false;     // innocent until proven nasty
            string comment = "";

            if (Document != null)
            {
                AnogenitalExam examDetails = null;

                using (UnitOfWorkScope unit = new UnitOfWorkScope())
                {
                    examDetails = unit.DbContext.AnogenitalExams
                        .Where(e => e.DocumentID == Document.DocumentID)
                        .FirstOrDefault();
                    if (examDetails != null)
                    {
                        rowFound = true;
                        comment = examDetails.QAComment;
                        // The assignment returns the raw value, so the text box holds it unchanged
                        // while the label gets an HTML-encoded copy.
                        lblPresDExam.Text = HttpUtility.HtmlEncode(txtPresDExam.Text = examDetails.PresDExam);
                        lblEPositDesc.Text = HttpUtility.HtmlEncode(txtEpositDesc.Text = examDetails.EPositDesc);
                        lblEMethDesc.Text = HttpUtility.HtmlEncode(txtEMethDesc.Text = examDetails.EMethDesc);
                        lblEEquipDesc.Text = HttpUtility.HtmlEncode(txtEEquipDesc.Text = examDetails.EEquipDesc);
                    }
                }

                if (examDetails != null)
                {
                    // Each call sets up the list box and its paired text box from the stored
                    // value, and its return value becomes the read-only label.
                    lblEPosition.Text = CategoryHandler.LoadListBoxValues(lstEPosition, txtEPosition, examDetails.EPosition);
                    lblEMethod.Text = CategoryHandler.LoadListBoxValues(lstEMethod, txtEMethod, examDetails.EMethod);
                    lblEEquip.Text = CategoryHandler.LoadListBoxValues(lstEEquip, txtEEquip, examDetails.EEquip);

                }
                else
                {
                    // In this sit. we're in new case state and there's not an instance of form table object 
                    // need to uncheck lst boxes (from last case that might be open and set the item selected back to "normal"
                    // also hidden fields to nothin (they get submitted if they contains the prev. case data
                    CategoryHandler.UncheckItemsInList(lstEPosition);
                    CategoryHandler.UncheckItemsInList(lstEMethod);
                    CategoryHandler.UncheckItemsInList(lstEEquip);
                    txtPresDExam.Text = "";
                    txtEpositDesc.Text = "";
                    txtEMethDesc.Text = "";
                    txtEEquipDesc.Text = "";
                    lblPresDExam.Text = lblEPositDesc.Text = lblEMethDesc.Text = lblEEquipDesc.Text = "";
                    lblEPosition.Text = lblEMethod.Text = lblEEquip.Text = "";
                    lblQA.Text = txtQA.Text = "";
                }
            }

            // The QA comment is only written back when a row was found; the else branch above has
            // already blanked it otherwise.
            if (rowFound)
            {
                lblQA.Text = HttpUtility.HtmlEncode(txtQA.Text = comment);
            }

            // Re-applies panel visibility after loading, as if the edit mode had just changed.
            EditModeChanged(new object(), new EventArgs());
        }

        /// <summary>
        /// Only acts when the document has a positive ID, and returns true in every case that does
        /// not throw.
        /// </summary>
        public Boolean submit()
        {
            int documentID = Document.DocumentID;
            AnogenitalExam t = null;

            if (documentID > 0)
            {
                using (UnitOfWorkScope unit = new UnitOfWorkScope())
                {
                    t = unit.DbContext.AnogenitalExams
                        .Where(e => e.DocumentID == documentID)
                        .FirstOrDefault();
                    // First save for this document: a new row is created so the later scopes can
                    // find it by DocumentID.
                    if (t == null)
                    {
                        t = unit.DbContext.Create<AnogenitalExam>();
                        t.DocumentID = documentID;
                        unit.DbContext.Add(t);
                    }
                    t.PresDExam = txtPresDExam.Text;
                    t.EPositDesc = txtEpositDesc.Text;
                    t.EMethDesc = txtEMethDesc.Text;
                    t.EEquipDesc = txtEEquipDesc.Text;
                    unit.SaveChanges();
                };

                // The list box values are collected into t after the text fields were saved, so t
                // now holds both sets of values.
                using (SecondOpinion.UnitOfWorkScope unit = new SecondOpinion.UnitOfWorkScope())
                {
                    t.EPosition = CategoryHandler.SaveListBoxValues(this.lstEPosition, txtEPosition, this.Controls, unit);
                    t.EMethod = CategoryHandler.SaveListBoxValues(this.lstEMethod, txtEMethod, this.Controls, unit);
                    t.EEquip = CategoryHandler.SaveListBoxValues(this.lstEEquip, txtEEquip, this.Controls, unit);
                }

                // FORM ACTION ***************************
                using (UnitOfWorkScope unit = new UnitOfWorkScope())
                {
                    // Reloads the stored row in a fresh scope so SaveToDb gets both the database
                    // copy and the in-memory t, keyed by the named ID property.
                    AnogenitalExam at =
                        (from a in unit.DbContext.AnogenitalExams
                         where (a.DocumentID == t.DocumentID)
                         select a).FirstOrDefault();

                    at = (AnogenitalExam)CategoryHandler.SaveToDb(at, t, "AnogenitalExamID");                    

                    unit.DbContext.SaveChanges();
                }
            }

            return true;
        }

    }
}
