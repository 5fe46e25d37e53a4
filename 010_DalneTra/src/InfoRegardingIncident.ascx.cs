/*
 * Shows and saves one incident-information record tied to the current document, with a read-only
 * panel and an edit panel that are switched by the hosting page's edit mode. The hosting
 * `_default` page and `FormBasePage` supply the edit flag and the current `Document`. `load` reads
 * the record into both the text boxes and the HTML-encoded labels, then sets which panel is
 * visible. `submit` writes the text boxes back, creating the record if the document has none yet.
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
    public partial class InfoRegardingIncident : SOBaseUserControl
    {

        /// <summary>
        /// Read on every call rather than cached, so `changeViewPanels` always follows the page's
        /// current edit flag.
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
            // The cast throws `InvalidCastException` if this control is placed on any other page
            // type; subscribing lets the page's edit toggle swap the panels.
            _default pg = (_default)this.Page;
            pg.EditModeChanged += new EventHandler(this.EditModeChanged);
        }

        protected void EditModeChanged(object sender, EventArgs e)
        {
            changeViewPanels();
        }

        private void changeViewPanels()
        {
            // The two panels are set from one flag, so exactly one of them is shown.
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }


        /// <summary>
        /// Joins the text of the checked boxes. For example, with "A" and "B" checked the builder
        /// holds "A, B, ", which is trimmed to "A, B". With none checked, the result is an empty
        /// string.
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
            // `has` stays false when there is no document or no matching row, and in that case the
            // QA controls keep whatever they already held.
            Boolean has = false;
            String QAComment = "";
            if (Document != null)
            {

                IncidentInfo item = null;
                using (UnitOfWorkScope db = new UnitOfWorkScope())
                {

                    //Load data onto the form.
                    item = db.DbContext.IncidentInfos
                        .Where(e => e.DocumentID == Document.DocumentID)
                        .FirstOrDefault();
                    // If several rows share the `DocumentID`, whichever row the query returns
                    // first is shown.
                    if (item != null)
                    {

                        has = true;
                        QAComment = item.QAComment;
                        txtSrcInfo.Text = item.SrcInfo;
                        // Labels render their `Text` unencoded, so the stored values are
                        // HTML-encoded for the read view, while the text boxes get the raw value
                        // for editing.
                        lblSrcInfo.Text = HttpUtility.HtmlEncode(item.SrcInfo);
                        txtIntUsed.Text = item.IntUsed;
                        lblIntUsed.Text = HttpUtility.HtmlEncode(item.IntUsed);
                        txtIntName.Text = item.IntName;
                        lblIntName.Text = HttpUtility.HtmlEncode(item.IntName);
                        txtIntLang.Text = item.IntLang;
                        lblIntLang.Text = HttpUtility.HtmlEncode(item.IntLang);
                        txtPerpName.Text = item.PerpName;
                        lblPerpName.Text = HttpUtility.HtmlEncode(item.PerpName);
                        txtPerpRel.Text = item.PerpRel;
                        lblPerpRel.Text = HttpUtility.HtmlEncode(item.PerpRel);
                        txtPerpAge.Text = item.PerpAge;
                        lblPerpAge.Text = HttpUtility.HtmlEncode(item.PerpAge);
                        txtIncident.Text = item.Incident;
                        lblIncident.Text = HttpUtility.HtmlEncode(item.Incident);

                    }
                }
                
            }


            if (has)
            {
                txtQA.Text = QAComment;
                lblQA.Text = HttpUtility.HtmlEncode(QAComment);
            }
            // Calls the handler directly so the panel visibility is correct right after loading,
            // even if no mode-change event has fired yet.
            this.EditModeChanged(new object(), new EventArgs());
        }

        public bool submit()
        {
            // Throws `NullReferenceException` if no document is set, because `Document` is not
            // checked before use here, unlike in `load`.
            int documentID = Document.DocumentID;

            IncidentInfo item = null;
            // A non-positive ID skips the database entirely, but the method still reports success.
            if (documentID > 0)
            {
                using (UnitOfWorkScope db = new UnitOfWorkScope())
                {
                    item = db.DbContext.IncidentInfos
                        .Where(e => e.DocumentID == documentID)
                        .FirstOrDefault();
                    // Creates and adds the row on first save, so one method covers both insert and
                    // update.
                    if (item == null)
                    {
                        item = db.DbContext.Create<IncidentInfo>();
                        item.DocumentID = documentID;
                        db.DbContext.Add<IncidentInfo>(item);
                    }

                    // Only the eight incident fields are copied; the stored QA comment is left as
                    // it is.
                    item.SrcInfo = txtSrcInfo.Text;
                    item.IntUsed = txtIntUsed.Text;
                    item.IntName = txtIntName.Text;
                    item.IntLang = txtIntLang.Text;
                    item.PerpName = txtPerpName.Text;
                    item.PerpRel = txtPerpRel.Text;
                    item.PerpAge = txtPerpAge.Text;
                    item.Incident = txtIncident.Text;
                    // Saves inside the scope, before it is disposed at the end of the `using`
                    // block.
                    db.SaveChanges();
                }
            }
           
            return true;
        }
    }
}
