/*
 * User control that shows one FemaleGenitalExams record per document, either as editable text
 * boxes or as read-only labels. load fetches the record by the page's document ID and copies each
 * string column into a text box and, HTML-encoded, into the matching label, then syncs the panels.
 * submit works the other way: it creates the record if there is none and overwrites every column
 * with the text box contents before saving. The page's EditModeChanged event switches between the
 * edit and read panels. Both load and submit depend on FormBasePage holding the current Document.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SecondOpinion;
using System.Collections.Generic;

namespace DalneTra
{
    public partial class FemalePatientGenitalExam : SOBaseUserControl
    {
        /// <summary>
        /// Read from the page on each access, so panel visibility follows the page's current mode
        /// and not a cached copy.
        /// </summary>
        private bool InEditMode { get { return FormBasePage.InEditMode; } }

        /// <summary>
        /// Delegates to FormBasePage, so the control always sees the document the page currently
        /// holds.
        /// </summary>
        private Document Document
        {
            get { return FormBasePage.Document; }
            set { FormBasePage.Document = value; }
        }

        /// <summary>
        /// Event handlers are not kept across requests, so the subscription to the page's
        /// EditModeChanged event is made again on each request; the cast requires the hosting page
        /// to be a _default.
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
        /// Exactly one of the two panels is visible: the edit panel in edit mode, the read panel
        /// otherwise.
        /// </summary>
        private void changeViewPanels()
        {
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }
        #region Helper Methods
        /// <summary>
        /// Joins the Text of each checked box with ", " and then trims the trailing separator.
        /// Boxes A (checked), B (unchecked) and C (checked) build "A, C, ", which TrimEnd(' ')
        /// turns into "A, C," and TrimEnd(',') into "A, C". With nothing checked the result is an
        /// empty string.
        /// </summary>
        private string buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
        {
            var sb = new System.Text.StringBuilder();
            foreach (CheckBox cb in checkBoxes)
            {
                if (cb.Checked)
                {
                    sb.Append(cb.Text + ", ");
                }
            }
            return sb.ToString().TrimEnd(' ').TrimEnd(',');
        }
        #endregion Helper Methods
        public void load()
        {
            string qaComment = "";
            bool exist = false;

            // With no document on the page nothing is read, the controls keep their current
            // values, and only the panel sync at the end runs.
            if (Document != null)
            {
                FemaleGenitalExam femaleExam = null;

                using (var uow = new UnitOfWorkScope())
                {
                    // FirstOrDefault takes one record for the document; if none is found, exist
                    // stays false and no field is touched.
                    femaleExam = uow.DbContext.FemaleGenitalExams.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();

                    if (femaleExam != null)
                    {
                        exist = true;

                        qaComment = femaleExam.QAComment;
                        // Each line assigns the column to the text box, and the assignment's
                        // value, HTML-encoded, becomes the label text, so the edit and read views
                        // show the same data.
                        lblLabMagDesc.Text = HttpUtility.HtmlEncode(txtLabMajDesc.Text = femaleExam.LabMajDesc);
                        lblLabMinDesc.Text = HttpUtility.HtmlEncode(txtLabMinDesc.Text = femaleExam.LabMinDesc);
                        lblCHoodDesc.Text = HttpUtility.HtmlEncode(txtCHoodDesc.Text = femaleExam.CHoodDesc);
                        lblFemCirDesc.Text = HttpUtility.HtmlEncode(txtFemCirDesc.Text = femaleExam.FemCirDesc);
                        lblVestDesc.Text = HttpUtility.HtmlEncode(txtVestibuleDesc.Text = femaleExam.VestDesc);
                        lblUrethDesc.Text = HttpUtility.HtmlEncode(txtUrethraDesc.Text = femaleExam.UrethDesc);
                        lblFossaDesc.Text = HttpUtility.HtmlEncode(txtFossaNavDesc.Text = femaleExam.FossaDesc);
                        lblPCFourDesc.Text = HttpUtility.HtmlEncode(txtPCFourDesc.Text = femaleExam.PCFourDesc);
                        lblVagDesc.Text = HttpUtility.HtmlEncode(txtVaginaDesc.Text = femaleExam.VagDesc);
                        lblHymenDesc.Text = HttpUtility.HtmlEncode(txtHymenDesc.Text = femaleExam.HymenDesc);
                        lblHymenShapeDesc.Text = HttpUtility.HtmlEncode(txtHymenShapeDesc.Text = femaleExam.HymenShapeDesc);
                        lblVagDDesc.Text = HttpUtility.HtmlEncode(txtVagDDesc.Text = femaleExam.VagDDesc);
                        lblCervixDesc.Text = HttpUtility.HtmlEncode(txtCervixDesc.Text = femaleExam.CervixDesc);
                        lblFemGenOth.Text = HttpUtility.HtmlEncode(txtFemGenOth.Text = femaleExam.FemGenOth);

                        // The columns without a Desc suffix are handled the same way as the
                        // description columns above.
                        lblLabMaj.Text = HttpUtility.HtmlEncode(txtLabMaj.Text = femaleExam.LabMaj);
                        lblLabMin.Text = HttpUtility.HtmlEncode(txtLabMin.Text = femaleExam.LabMin);
                        lblCHood.Text = HttpUtility.HtmlEncode(txtCHood.Text = femaleExam.CHood);
                        lblFemCir.Text = HttpUtility.HtmlEncode(txtFemCir.Text = femaleExam.FemCir);
                        lblVestibule.Text = HttpUtility.HtmlEncode(txtVestibule.Text = femaleExam.Vestibule);
                        lblUrethra.Text = HttpUtility.HtmlEncode(txtUrethra.Text = femaleExam.Urethra);
                        lblFossaNav.Text = HttpUtility.HtmlEncode(txtFossaNav.Text = femaleExam.FossaNav);
                        lblPCFour.Text = HttpUtility.HtmlEncode(txtPCFour.Text = femaleExam.PCFour);
                        lblVagina.Text = HttpUtility.HtmlEncode(txtVagina.Text = femaleExam.Vagina);
                        lblHymen.Text = HttpUtility.HtmlEncode(txtHymen.Text = femaleExam.Hymen);
                        lblHymenShape.Text =  HttpUtility.HtmlEncode(txtHymenShape.Text = femaleExam.HymenShape);
                        lblVagDisch.Text = HttpUtility.HtmlEncode(txtVagDisch.Text = femaleExam.VagDisch);
                        lblCervix.Text = HttpUtility.HtmlEncode(txtCervix.Text = femaleExam.Cervix);
                    }
                }
            }
            // The QA comment is shown only when a record was found; otherwise the QA box and label
            // keep their existing text.
            if (exist)
            {
                lblQA.Text = HttpUtility.HtmlEncode(txtQA.Text = qaComment);
            }

            // Called directly with placeholder sender and args, which the handler ignores, so that
            // panel visibility matches the current mode once the data is loaded.
            EditModeChanged(new Object(), new EventArgs());
        }

        public bool submit()
        {
            var documentID = Document.DocumentID;

            // IDs of zero or below skip the database, and the method still reports true.
            if (documentID > 0)
            {
                FemaleGenitalExam femaleExam = null;
                using (var uow = new UnitOfWorkScope())
                {
                    femaleExam = uow.DbContext.FemaleGenitalExams.Where(e => e.DocumentID == documentID).FirstOrDefault();
                    // If the document has no record yet, one is created through the context, tied
                    // to the document ID and added so that SaveChanges inserts it; otherwise the
                    // loaded record is updated in place.
                    if (femaleExam == null)
                    {
                        femaleExam = uow.DbContext.Create<FemaleGenitalExam>();
                        femaleExam.DocumentID = documentID;
                        uow.DbContext.Add<FemaleGenitalExam>(femaleExam);
                    }
                    // Every column is overwritten from its text box, so clearing a box stores an
                    // empty string instead of keeping the old value.
                    femaleExam.LabMajDesc = txtLabMajDesc.Text;
                    femaleExam.LabMinDesc = txtLabMinDesc.Text;
                    femaleExam.CHoodDesc = txtCHoodDesc.Text;
                    femaleExam.FemCirDesc = txtFemCirDesc.Text;
                    femaleExam.VestDesc = txtVestibuleDesc.Text;
                    femaleExam.UrethDesc = txtUrethraDesc.Text;
                    femaleExam.FossaDesc = txtFossaNavDesc.Text;
                    femaleExam.PCFourDesc = txtPCFourDesc.Text;
                    femaleExam.VagDesc = txtVaginaDesc.Text;
                    femaleExam.HymenDesc = txtHymenDesc.Text;
                    femaleExam.HymenShapeDesc = txtHymenShapeDesc.Text;
                    femaleExam.VagDDesc = txtVagDDesc.Text;
                    femaleExam.CervixDesc = txtCervixDesc.Text;
                    femaleExam.FemGenOth = txtFemGenOth.Text;

                    femaleExam.LabMaj = txtLabMaj.Text;
                    femaleExam.LabMin = txtLabMin.Text;
                    femaleExam.CHood = txtCHood.Text;
                    femaleExam.FemCir = txtFemCir.Text;
                    femaleExam.Vestibule = txtVestibule.Text;
                    femaleExam.Urethra = txtUrethra.Text;
                    femaleExam.FossaNav = txtFossaNav.Text;
                    femaleExam.PCFour = txtPCFour.Text;
                    femaleExam.Vagina = txtVagina.Text;
                    femaleExam.Hymen = txtHymen.Text;
                    femaleExam.HymenShape = txtHymenShape.Text;
                    femaleExam.VagDisch = txtVagDisch.Text;
                    femaleExam.Cervix = txtCervix.Text;
                    // A single save call inside the unit-of-work scope covers both the possible
                    // insert and all the column assignments.
                    uow.SaveChanges();
                }
            }
            // Returns true on every path that does not throw, including the case where saving was
            // skipped.
            return true;
        }
    }
}
