/*
 * User control that shows and saves the review-of-systems section for the current document. load
 * reads the ReviewOfSystem row matching Document.DocumentID, fills the edit textboxes and their
 * HTML-encoded read labels, restores the category list boxes through CategoryHandler, and then
 * switches panels to match the page's edit mode. submit works in three scopes: it writes the
 * textbox descriptions, gathers the list box selections, and finally copies the combined values
 * onto a freshly loaded row. Document and edit mode are read through FormBasePage, and Page_Load
 * subscribes to the page's EditModeChanged event so the panels follow mode changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SecondOpinion;
using System.Linq.Expressions;

namespace DalneTra
{
    public partial class PatientReviewOfSystem : SOBaseUserControl
    {
        /// <summary>
        /// Delegates to FormBasePage with no local copy, so the value reflects the hosting page at
        /// the moment it is read.
        /// </summary>
        private bool InEditMode { get { return FormBasePage.InEditMode; } }
        /// <summary>
        /// Reads and writes go straight to FormBasePage.Document, so this control keeps no document
        /// of its own.
        /// </summary>
        private Document Document
        {
            get { return FormBasePage.Document; }
            set { FormBasePage.Document = value; }
        }

        /// <summary>
        /// The cast requires the hosting page to be _default; any other page type throws
        /// InvalidCastException here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((_default)Page).EditModeChanged += new EventHandler(EditModeChanged);
        }

        protected void EditModeChanged(object sender, EventArgs e)
        {
            changeViewPanels();
        }

        /// <summary>
        /// Exactly one of the two panels is visible after this runs.
        /// </summary>
        private void changeViewPanels()
        {
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }

        /// <summary>
        /// Joins the Text of checked boxes with ", ", for example checked "Fever" and "Chills" give
        /// "Fever, Chills, ", which the trims reduce to "Fever, Chills". No checked boxes give an
        /// empty string, and a box text that itself ends in a comma or space loses those characters
        /// too.
        /// </summary>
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

            // return the established string while removing any ending commas and spaces
            return sb.ToString().TrimEnd(' ').TrimEnd(',');

        }
        public void load()
        {
            // The QA comment is captured here and applied after the database scope closes.
            bool QAExists = false;
            string theQAexisting = "";
            ReviewOfSystem previousData = null;
            // With no document nothing is loaded, but the panels are still switched at the end.
            if (Document != null)
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    // FirstOrDefault takes only the first row for the document and yields null
                    // when there is none, leaving every field untouched.
                    previousData = scope.DbContext.ReviewOfSystems.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();
                    if (previousData != null)
                    {
                        QAExists = true;
                        theQAexisting = previousData.QAComment;
                        // The assignment expression puts the raw value in the textbox and an
                        // HTML-encoded copy of the same value in the read-mode label.
                        lblGenitoRevDesc.Text = HttpUtility.HtmlEncode(txtGenitoRevDesc.Text = previousData.GenitoRevDesc);
                        lblGenRevDesc.Text = HttpUtility.HtmlEncode(txtGenRevDesc.Text = previousData.GenRevDesc);
                        lblENTRevDesc.Text = HttpUtility.HtmlEncode(txtENTRevDesc.Text = previousData.ENTRevDesc);
                        lblRespRevDesc.Text = HttpUtility.HtmlEncode(txtRespRevDesc.Text = previousData.RespRevDesc);
                        lblCardioRevDesc.Text = HttpUtility.HtmlEncode(txtCardioRevDesc.Text = previousData.CardioRevDesc);
                        lblGastroRevDesc.Text = HttpUtility.HtmlEncode(txtGastroRevDesc.Text = previousData.GastroRevDesc);
                        lblMuscuRevDesc.Text = HttpUtility.HtmlEncode(txtMusRevDesc.Text = previousData.MuscuRevDesc);
                        lblSkinRevDesc.Text = HttpUtility.HtmlEncode(txtSkinRevDesc.Text = previousData.SkinRevDesc);
                        lblNeuroRevDesc.Text = HttpUtility.HtmlEncode(txtNeuroRevDesc.Text = previousData.NeuroRevDesc);
                    }
                }

                // Runs after the scope is disposed, using the already fetched entity; each helper
                // result is encoded for the read-mode label.
                if (previousData != null)
                {
                    lblGenitoRev.Text = HttpUtility.HtmlEncode(CategoryHandler.LoadListBoxValues(lstGenitoRev, txtGenitoRev, previousData.GenitoRev));
                    lblGenRev.Text = HttpUtility.HtmlEncode(CategoryHandler.LoadListBoxValues(lstGenRev, txtGenRev, previousData.GenRev));
                    lblENTRev.Text = HttpUtility.HtmlEncode(CategoryHandler.LoadListBoxValues(lstENTRev, txtENTRev, previousData.ENTRev));
                    lblRespRev.Text = HttpUtility.HtmlEncode(CategoryHandler.LoadListBoxValues(lstRespRev, txtRespRev, previousData.RespRev));
                    lblCardioRev.Text = HttpUtility.HtmlEncode(CategoryHandler.LoadListBoxValues(lstCardioRev, txtCardioRev, previousData.CardioRev));
                    lblGastroRev.Text = HttpUtility.HtmlEncode(CategoryHandler.LoadListBoxValues(lstGastroRev, txtGastroRev, previousData.GastroRev));
                    lblMuscuRev.Text = HttpUtility.HtmlEncode(CategoryHandler.LoadListBoxValues(lstMuscuRev, txtMuscuRev, previousData.MuscuRev));
                    lblSkinRev.Text = HttpUtility.HtmlEncode(CategoryHandler.LoadListBoxValues(lstSkinRev, txtSkinRev, previousData.SkinRev));
                    lblNeuroRev.Text = HttpUtility.HtmlEncode(CategoryHandler.LoadListBoxValues(lstNeuroRev, txtNeuroRev, previousData.NeuroRev));
                }
            }

            // When no row exists, lblQA and txtQA keep whatever they already held.
            if (QAExists == true)
            {
                lblQA.Text = HttpUtility.HtmlEncode(txtQA.Text = theQAexisting);

            }

            // changes the read/edit mode
            EditModeChanged(new object(), new EventArgs());
        }

        /// <summary>
        /// Document must be non-null because it is dereferenced at once. A DocumentID of zero or
        /// less skips all saving, and every normal return is true, while exceptions propagate to
        /// the caller.
        /// </summary>
        public bool submit()
        {
            int documentID = Document.DocumentID;
            ReviewOfSystem rosData = null;
            if (documentID > 0)
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    rosData = scope.DbContext.ReviewOfSystems.Where(e => e.DocumentID == documentID).FirstOrDefault();
                    // The first submit for a document inserts a new row keyed by its DocumentID.
                    if (rosData == null)
                    {
                        rosData = scope.DbContext.Create<ReviewOfSystem>();
                        rosData.DocumentID = documentID;
                        scope.DbContext.Add<ReviewOfSystem>(rosData);
                    }
                    rosData.GenitoRevDesc = txtGenitoRevDesc.Text;
                    rosData.GenRevDesc = txtGenRevDesc.Text;
                    rosData.ENTRevDesc = txtENTRevDesc.Text;
                    rosData.RespRevDesc = txtRespRevDesc.Text;
                    rosData.CardioRevDesc = txtCardioRevDesc.Text;
                    rosData.GastroRevDesc = txtGastroRevDesc.Text;
                    rosData.MuscuRevDesc = txtMusRevDesc.Text;
                    rosData.SkinRevDesc = txtSkinRevDesc.Text;
                    rosData.NeuroRevDesc = txtNeuroRevDesc.Text;
                    // Saving here makes an inserted row exist before the third scope looks it up
                    // by DocumentID.
                    scope.SaveChanges();
                }

                // No SaveChanges is called in this block, so the category values stay on rosData
                // until the third scope copies them.
                using (SecondOpinion.UnitOfWorkScope scope = new SecondOpinion.UnitOfWorkScope())
                {
                    rosData.GenitoRev = CategoryHandler.SaveListBoxValues(lstGenitoRev, txtGenitoRev, this.Controls, scope);
                    rosData.GenRev = CategoryHandler.SaveListBoxValues(lstGenRev, txtGenRev, this.Controls, scope);
                    rosData.ENTRev = CategoryHandler.SaveListBoxValues(lstENTRev, txtENTRev, this.Controls, scope);
                    rosData.RespRev = CategoryHandler.SaveListBoxValues(lstRespRev, txtRespRev, this.Controls, scope);
                    rosData.CardioRev = CategoryHandler.SaveListBoxValues(lstCardioRev, txtCardioRev, this.Controls, scope);
                    rosData.GastroRev = CategoryHandler.SaveListBoxValues(lstGastroRev, txtGastroRev, this.Controls, scope);
                    rosData.MuscuRev = CategoryHandler.SaveListBoxValues(lstMuscuRev, txtMuscuRev, this.Controls, scope);
                    rosData.SkinRev = CategoryHandler.SaveListBoxValues(lstSkinRev, txtSkinRev, this.Controls, scope);
                    rosData.NeuroRev = CategoryHandler.SaveListBoxValues(lstNeuroRev, txtNeuroRev, this.Controls, scope);
                }
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    // Re-reads the row saved in the first scope so that the context of this scope
                    // tracks it.
                    ReviewOfSystem tempData = scope.DbContext.ReviewOfSystems.Where(e => e.DocumentID == rosData.DocumentID).FirstOrDefault();
                    // CategoryHandler.SaveToDb receives the tracked row, the in-memory rosData and
                    // the key property name. The object it returns replaces tempData before
                    // SaveChanges commits.
                    tempData = (ReviewOfSystem)CategoryHandler.SaveToDb(tempData, rosData, "ReviewOfSystemID");
                    scope.DbContext.SaveChanges();
                }
            }
            return true;
        }
    }
}
