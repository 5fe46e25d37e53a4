/*
 * Shows and saves a physical exam record for the current document: vital signs, Tanner values,
 * free-text descriptions and five list-box categories (HEENT, respiratory/CV, abdomen,
 * musculoskeletal, skin). The host page raises EditModeChanged, and the control then shows either
 * a read-only panel of labels or an edit panel of inputs. load() looks up the row by DocumentID
 * and copies each field into its text box and an HTML-encoded label. It fills the list boxes
 * through CategoryHandler, or blanks every field when no row exists. submit() writes the text
 * fields first, then replaces the five category fields with the values CategoryHandler collects
 * from the list boxes. Last, it reloads the stored row and hands both copies to
 * CategoryHandler.SaveToDb.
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
    public partial class PhysicalExamination : SOBaseUserControl
    {
        /// <summary>
        /// Comes from the hosting form page, so this control holds no edit state of its own.
        /// </summary>
        private Boolean InEditMode { get { return FormBasePage.InEditMode; } }

        /// <summary>
        /// Reads and writes go straight through to the form page's Document, so both controls on a
        /// page see the same document.
        /// </summary>
        private Document Document
        {
            get { return FormBasePage.Document; }
            set { FormBasePage.Document = value; }
        }

        /// <summary>
        /// Subscribes on each load; the cast requires the host page to be a _default, otherwise it
        /// throws InvalidCastException.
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
        /// Exactly one of the two panels is visible at a time: the edit panel in edit mode, the
        /// read panel otherwise.
        /// </summary>
        private void changeViewPanels()
        {
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }

        /// <summary>
        /// Example: checked boxes "Normal" and "Rash" build "Normal, Rash, ", trimming spaces gives
        /// "Normal, Rash," and trimming commas gives "Normal, Rash"; no checked boxes give "".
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
        /// Safe to call with no Document: nothing is looked up or cleared, and only the panel
        /// visibility is refreshed at the end.
        /// </summary>
        public void load()
        {
            bool rowFound = false;     // innocent until proven nasty
            string comment = "";

            if (Document != null)
            {
                PhysicalExam physicalExam = null;

                using (UnitOfWorkScope unit = new UnitOfWorkScope())
                {
                    physicalExam = unit.DbContext.PhysicalExams
                        .Where(e => e.DocumentID == Document.DocumentID)
                        .FirstOrDefault();
                    if (physicalExam != null)
                    {
                        rowFound = true;
                        comment = physicalExam.QAComment;
                        // Each line assigns the stored value to the text box and uses that same
                        // value, HTML-encoded, for the label; a null value leaves both empty.
                        lblHeight.Text = HttpUtility.HtmlEncode(txtHeight.Text = physicalExam.Height);
                        lblWeight.Text = HttpUtility.HtmlEncode(txtWeight.Text = physicalExam.Weight);
                        lblTemp.Text = HttpUtility.HtmlEncode(txtTemp.Text = physicalExam.Temp);
                        lblHR.Text = HttpUtility.HtmlEncode(txtHR.Text = physicalExam.HR);
                        lblRespRate.Text = HttpUtility.HtmlEncode(txtRespRate.Text = physicalExam.RespRate);
                        lblBP.Text = HttpUtility.HtmlEncode(txtBP.Text = physicalExam.BP);
                        lblGenAppear.Text = HttpUtility.HtmlEncode(txtGenAppear.Text = physicalExam.GenAppear);
                        lblHEENTDesc.Text = HttpUtility.HtmlEncode(txtHEENTDesc.Text = physicalExam.HEENTDesc);
                        lblRespCVDesc.Text = HttpUtility.HtmlEncode(txtRespCVDesc.Text = physicalExam.RespCVDesc);
                        lblAbdomnDesc.Text = HttpUtility.HtmlEncode(txtAbdomnDesc.Text = physicalExam.AbdomnDesc);
                        lblMusculDesc.Text = HttpUtility.HtmlEncode(txtMusculDesc.Text = physicalExam.MusculDesc);
                        lblSkinDesc.Text = HttpUtility.HtmlEncode(txtSkinDesc.Text = physicalExam.SkinDesc);
                        lblExamOth.Text = HttpUtility.HtmlEncode(txtExamOth.Text = physicalExam.ExamOth);
                        lblTannerB.Text = HttpUtility.HtmlEncode(txtTannerB.Text = physicalExam.TannerB);
                        lblTannerPH.Text = HttpUtility.HtmlEncode(txtTannerPH.Text = physicalExam.TannerPH);
                    }
                }

                // The list boxes are filled after the scope has closed, using the already loaded
                // entity; each call's return value becomes the read-only label for that category.
                if (physicalExam != null)
                {
                    lblHEENT.Text = CategoryHandler.LoadListBoxValues(this.lstHEENT, txtHEENT, physicalExam.HEENT);
                    lblRespCV.Text = CategoryHandler.LoadListBoxValues(this.lstRespCV, txtRespCV, physicalExam.RespCV);
                    lblAbdoment.Text = CategoryHandler.LoadListBoxValues(this.lstAbdomen, txtAbdomen, physicalExam.Abdomen);
                    lblMuscul.Text = CategoryHandler.LoadListBoxValues(this.lstMuscul, txtMuscul, physicalExam.Muscul);
                    lblSkin.Text = CategoryHandler.LoadListBoxValues(this.lstSkin, txtSkin, physicalExam.Skin);
                }
                else
                {
                    // In this sit. we're in new case state and there's not an instance of form table object 
                    // need to uncheck lst boxes (from last case that might be open and set the item selected back to "normal"
                    // also hidden fields to nothin (they get submitted if they contains the prev. case data
                    CategoryHandler.UncheckItemsInList(this.lstHEENT);
                    CategoryHandler.UncheckItemsInList(this.lstRespCV);
                    CategoryHandler.UncheckItemsInList(this.lstAbdomen);
                    CategoryHandler.UncheckItemsInList(this.lstMuscul);
                    CategoryHandler.UncheckItemsInList(this.lstSkin);
                    // Every text box and label is blanked so a new case starts empty on both
                    // panels.
                    lblHeight.Text = txtHeight.Text = "";
                    lblWeight.Text = txtWeight.Text = "";
                    lblTemp.Text = txtTemp.Text = "";
                    lblHR.Text = txtHR.Text = "";
                    lblRespRate.Text = txtRespRate.Text = "";
                    lblBP.Text = txtBP.Text = "";
                    lblGenAppear.Text = txtGenAppear.Text = "";
                    lblHEENT.Text = txtHEENT.Text = "";
                    lblHEENTDesc.Text = txtHEENTDesc.Text = "";
                    lblRespCV.Text = txtRespCV.Text = "";
                    lblRespCVDesc.Text = txtRespCVDesc.Text = "";
                    lblAbdoment.Text = txtAbdomen.Text = "";
                    lblAbdomnDesc.Text = txtAbdomnDesc.Text = "";
                    lblMuscul.Text = txtMuscul.Text = "";
                    lblMusculDesc.Text = txtMusculDesc.Text = "";
                    lblSkin.Text = txtSkin.Text = "";
                    lblSkinDesc.Text = txtSkinDesc.Text = "";
                    lblExamOth.Text = txtExamOth.Text = "";
                    lblTannerB.Text = txtTannerB.Text = "";
                    lblTannerPH.Text = txtTannerPH.Text = "";
                    lblQA.Text = txtQA.Text = "";
                }
            }

            // rowFound guards the QA comment: without a stored row the comment stays as the else
            // branch left it.
            if (rowFound)
            {
                lblQA.Text = HttpUtility.HtmlEncode(txtQA.Text = comment);
            }

            // Called directly so the panels match the current edit mode right after the data is
            // loaded.
            EditModeChanged(new object(), new EventArgs());
        }

        /// <summary>
        /// Will throw if Document is null, since its ID is read before any check; a non-positive ID
        /// skips all saving, and the method still returns true.
        /// </summary>
        public Boolean submit()
        {
            int documentID = Document.DocumentID;
            PhysicalExam p = null;

            // Only documents that already have a positive ID get an exam row.
            if (documentID > 0)
            {
                using (UnitOfWorkScope unit = new UnitOfWorkScope())
                {
                    p = unit.DbContext.PhysicalExams
                        .Where(e => e.DocumentID == documentID)
                        .FirstOrDefault();
                    // No row yet for this document, so one is created and added before the fields
                    // are set, and SaveChanges inserts it.
                    if (p == null)
                    {
                        p = unit.DbContext.Create<PhysicalExam>();
                        p.DocumentID = documentID;
                        unit.DbContext.Add(p);
                    }
                    p.Height = txtHeight.Text;
                    p.Weight = txtWeight.Text;
                    p.Temp = txtTemp.Text;
                    p.HR = txtHR.Text;
                    p.RespRate = txtRespRate.Text;
                    p.BP = txtBP.Text;
                    p.GenAppear = txtGenAppear.Text;
                    // The category text boxes are stored here, and the next scope then overwrites
                    // these five fields on p with the values CategoryHandler returns.
                    p.HEENT = txtHEENT.Text;
                    p.HEENTDesc = txtHEENTDesc.Text;
                    p.RespCV = txtRespCV.Text;
                    p.RespCVDesc = txtRespCVDesc.Text;
                    p.Abdomen = txtAbdomen.Text;
                    p.AbdomnDesc = txtAbdomnDesc.Text;
                    p.Muscul = txtMuscul.Text;
                    p.MusculDesc = txtMusculDesc.Text;
                    p.Skin = txtSkin.Text;
                    p.SkinDesc = txtSkinDesc.Text;
                    p.ExamOth = txtExamOth.Text;
                    p.TannerB = txtTannerB.Text;
                    p.TannerPH = txtTannerPH.Text;
                    unit.SaveChanges();
                };

                using (SecondOpinion.UnitOfWorkScope unit = new SecondOpinion.UnitOfWorkScope())
                {
                    // Each call receives the list box, its paired text box, this control's
                    // Controls collection and the open scope, and its result replaces the category
                    // field on p.
                    p.HEENT = CategoryHandler.SaveListBoxValues(this.lstHEENT, txtHEENT, this.Controls, unit);
                    p.RespCV = CategoryHandler.SaveListBoxValues(this.lstRespCV, txtRespCV, this.Controls, unit);
                    p.Abdomen = CategoryHandler.SaveListBoxValues(this.lstAbdomen, txtAbdomen, this.Controls, unit);
                    p.Muscul = CategoryHandler.SaveListBoxValues(this.lstMuscul, txtMuscul, this.Controls, unit);
                    p.Skin = CategoryHandler.SaveListBoxValues(this.lstSkin, txtSkin, this.Controls, unit);
                }                

                // FORM ACTION ***************************
                using (UnitOfWorkScope unit = new UnitOfWorkScope())
                {
                    // A fresh query in a new scope returns the stored row, or null if none
                    // matches, for SaveToDb to work against.
                    PhysicalExam storedExam =
                        (from r in unit.DbContext.PhysicalExams
                         where (r.DocumentID == p.DocumentID)
                         select r).FirstOrDefault();

                    // SaveToDb gets the stored row, the in-memory p and the name of the key
                    // property; its result is cast back to PhysicalExam before the context is
                    // saved.
                    storedExam = (PhysicalExam)CategoryHandler.SaveToDb(storedExam, p, "PhysicalExamID");                    

                    unit.DbContext.SaveChanges();
                }
            }

            // A true result does not confirm that any row was written; see the guard on documentID
            // above.
            return true;
        }
    }
}
