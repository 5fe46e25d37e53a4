/*
 * Loads and saves the male genital exam record of the current document, showing it either as
 * HTML-encoded labels or as editable text boxes. Which panel is visible follows the edit flag on
 * `FormBasePage`, and changes are signalled by the hosting `_default` page's `EditModeChanged`
 * event. `load` fills both views from the first matching `MaleGenitalExam` row. `submit` updates
 * that row, or inserts one when the document has none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;


namespace DalneTra
{
    public partial class MalePatientGenitalExam : SOBaseUserControl
    {

        /// <summary>
        /// Forwards to the page-wide edit flag, so visibility always reflects the page state at the
        /// moment `changeViewPanels` runs.
        /// </summary>
        bool InEditMode
        {
            get { return FormBasePage.InEditMode; }
        }
        Document Document
        {
            get { return FormBasePage.Document; }
            set { FormBasePage.Document = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Throws `InvalidCastException` on any host page other than `_default`; the
            // subscription keeps the panels in step with later mode toggles.
            _default pg = (_default)this.Page;
            pg.EditModeChanged += new EventHandler(this.EditModeChanged);
        }

        protected void EditModeChanged(object sender, EventArgs e)
        {
            changeViewPanels();
        }

        private void changeViewPanels()
        {
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }


        /// <summary>
        /// Comma-joins the captions of the checked boxes. For example, "X" and "Y" give "X, Y, "
        /// and then "X, Y". The trims also strip any trailing spaces or commas that belong to the
        /// last caption itself.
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
            return sb.ToString().TrimEnd(' ').TrimEnd(',');
        }

        public void load()
        {

            // Remains false unless a row is found, and only then are the QA comment controls
            // overwritten.
            Boolean has = false;
            String QAComment = "";
            if (Document != null)
            {

                MaleGenitalExam item = null;
                using (UnitOfWorkScope db = new UnitOfWorkScope())
                {

                    //Load data onto the form.
                    item = db.DbContext.MaleGenitalExams
                        .Where(e => e.DocumentID == Document.DocumentID)
                        .FirstOrDefault();
                    if (item != null)
                    {

                        has = true;
                        QAComment = item.QAComment;
                        txtCirCum.Text = item.CirCum;
                        // The encoded copy goes to the read-only label, which renders its text as
                        // markup; the text box receives the unencoded value.
                        lblCirCum.Text = HttpUtility.HtmlEncode(item.CirCum);
                        txtUDisch.Text = item.UDisch;
                        lblUDisch.Text = HttpUtility.HtmlEncode(item.UDisch);
                        txtTestes.Text = item.Testes;
                        lblTestes.Text = HttpUtility.HtmlEncode(item.Testes);
                        txtGPenis.Text = item.GPenis;
                        lblGPenis.Text = HttpUtility.HtmlEncode(item.GPenis);
                        txtGPenisDesc.Text = item.GPenisDesc;
                        lblGPenisDesc.Text = HttpUtility.HtmlEncode(item.GPenisDesc);
                        // The entity property `UreathMeat` feeds the controls named `UrethMeat`.
                        txtUrethMeat.Text = item.UreathMeat;
                        lblUrethMeat.Text = HttpUtility.HtmlEncode(item.UreathMeat);
                        txtUrMeatDesc.Text = item.UrMeatDesc;
                        lblUrMeatDesc.Text = HttpUtility.HtmlEncode(item.UrMeatDesc);
                        txtMaleGenOth.Text = item.MaleGenOth;
                        lblMaleGenOth.Text = HttpUtility.HtmlEncode(item.MaleGenOth);


                    }
                }
                
            }

            if (has)
            {
                txtQA.Text = QAComment;
                lblQA.Text = HttpUtility.HtmlEncode(QAComment);
            }
            // Applies the panel visibility immediately after loading, without waiting for an
            // edit-mode event.
            this.EditModeChanged(new object(), new EventArgs());
        }

        public bool submit()
        {


            // Reads `Document` without a null check, so calling this before a document is set
            // throws.
            int documentID = Document.DocumentID;

            MaleGenitalExam item = null;
            // For an ID of zero or less, nothing is written, and `true` is still returned.
            if (documentID > 0)
            {
                using (UnitOfWorkScope db = new UnitOfWorkScope())
                {
                    item = db.DbContext.MaleGenitalExams
                        .Where(e => e.DocumentID == documentID)
                        .FirstOrDefault();
                    // When no exam row exists yet, a new one is created, given the document's ID
                    // and added before its fields are filled.
                    if (item == null)
                    {
                        item = db.DbContext.Create<MaleGenitalExam>();
                        item.DocumentID = documentID;
                        db.DbContext.Add<MaleGenitalExam>(item);
                    }

                    // Copies the eight text boxes; the QA comment is not part of what is saved
                    // here.
                    item.CirCum = txtCirCum.Text;
                    item.UDisch = txtUDisch.Text;
                    item.Testes = txtTestes.Text;
                    item.GPenis = txtGPenis.Text;
                    item.GPenisDesc = txtGPenisDesc.Text;
                    item.UreathMeat = txtUrethMeat.Text;
                    item.UrMeatDesc = txtUrMeatDesc.Text;
                    item.MaleGenOth = txtMaleGenOth.Text;
                    db.SaveChanges();
                }
            }
           
            // Returns `true` on every path that completes, so callers cannot tell a skipped save
            // from a performed one.
            return true;
        }
    }
}
