/*
 * Code-behind for a user control that shows and edits a document's social history record through a
 * read panel and an edit panel. load finds the record for the current document, fills the address
 * text box and label, a hidden field and the QA comment, then sets panel visibility. submit finds
 * or creates the record and writes the address and hidden field back in one save. Edit mode and
 * the current document are both shared through FormBasePage, and the page's EditModeChanged event
 * keeps the panels in step with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanraZo.Web.FormInput;
using SecondOpinion;

namespace DalneTra
{
    public partial class PatientSocialHistory : SOBaseUserControl
    {
        /// <summary>
        /// Computed on first access and cached in _Version; GetExecutingAssembly names the assembly
        /// that contains this class.
        /// </summary>
        public string Version
        {
            get
            {
                if (_Version == null)
                {
                    _Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }

                return _Version;
            }
        }
        private string _Version;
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
            {
                return FormBasePage.Document;
            }
            set
            {
                FormBasePage.Document = value;
            }
        }

        /// <summary>
        /// Casting Page to _default throws InvalidCastException if the control sits on any other
        /// page type.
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
        /// Build a string like "Enlarged Hemorrhoid, 4th Degree, with Erythema"
        /// From a List of checkboxes that may have been checked.
        /// </summary>
        /// <param name="checkBoxes"></param>
        /// <returns></returns>
        private string buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
        {
            // Example: checked "A" and "B" build "A, B, ", trimmed to "A, B"; nothing checked
            // gives an empty string.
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

        /// <summary>
        /// Load Data from Database
        /// </summary>
        public void load()
        {
            bool isQAset = false;
            string QAComment = "";

            // With no current document or no stored record, the controls keep their current
            // contents.
            using (var ctx = new UnitOfWorkScope())
            {
                if (Document != null)
                {
                    SocialHistory _SocialHistory = ctx.DbContext.SocialHistories.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();

                    if (_SocialHistory != null)
                    {
                        isQAset = true;
                        QAComment = _SocialHistory.QAComment;
                        // The chained assignment gives both the label and the text box the same
                        // stored value.
                        lblRespAddr.Text = txtRespAddr.Text = _SocialHistory.RespAddr;
                        // The hidden field's value is written back unchanged by submit, so it
                        // round-trips between page and record.
                        hidLAPLAH.Value = _SocialHistory.LAPLAH;
                    }
                }
            }

            //Only set if Database info exists.
            if (isQAset)
            {
                // Only reached when a record was found, so an existing QA text is not cleared when
                // there is none.
                lblQA.Text = HttpUtility.HtmlEncode(txtQA.Text = QAComment);
            }

            // Sets panel visibility straight after loading rather than waiting for the page event.
            EditModeChanged(new object(), new System.EventArgs());
        }

        /// <summary>
        /// Submit all the data to the Database
        /// </summary>
        /// <returns></returns>
        public bool submit()
        {
            // Read without a check, so a current document must be set before submit runs.
            int documentID = Document.DocumentID;

            using (var ctx = new UnitOfWorkScope())
            {
                SocialHistory _SocialHistory = null;

                //Only save if it's a valid documentID
                if (documentID > 0)
                {
                    // Keyed by DocumentID, matching load, so repeated submits update one row
                    // instead of adding new ones.
                    _SocialHistory = ctx.DbContext.SocialHistories.Where(e => e.DocumentID == documentID).FirstOrDefault();

                    //If it doesn't exist create it.
                    if (_SocialHistory == null)
                    {
                        // The new record is added before its fields are set; the single
                        // SaveChanges below stores it with them.
                        _SocialHistory = ctx.DbContext.Create<SocialHistory>();
                        _SocialHistory.DocumentID = documentID;
                        ctx.DbContext.Add(_SocialHistory);
                    }

                    _SocialHistory.RespAddr = txtRespAddr.Text;
                    _SocialHistory.LAPLAH = hidLAPLAH.Value;
                    ctx.SaveChanges();
                }
            }

            // Returns true whether or not anything was saved, including when documentID is zero or
            // negative.
            return true;
        }

        /// <summary>
        /// Exactly one of the two panels is visible at a time, chosen by the shared edit mode.
        /// </summary>
        private void changeViewPanels()
        {
            //Which panel to show.
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }
    }
}
