/*
 * User control that shows and edits the WHistory record of the current document. load copies the
 * record into paired controls: text boxes on the edit panel and HTML-encoded labels on the read
 * panel. submit writes the edit controls back. Which panel is visible follows the host page's
 * InEditMode, and it is refreshed when the page raises EditModeChanged and at the end of load.
 * submit saves in three steps: it inserts or updates the plain text fields, stores the two
 * list-box selections through CategoryHandler, and then merges the in-memory record into a freshly
 * loaded row.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WoundCAREProtocol
{
    // Pertinent History -> Wound History
    public partial class WoundHistory : SecondOpinion.SOBaseUserControl
    {
        private bool InEditMode
        {
            get { return FormBasePage.InEditMode; }
        }

        private SecondOpinion.Document Document
        {
            get { return FormBasePage.Document; }
            set { FormBasePage.Document = value; }
        }

        /// <summary>
        /// The subscription is made on each request. The cast requires the control to be hosted on
        /// a _default page, or an InvalidCastException is thrown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            _default formPage = ((_default)Page);
            // Add this object as an event receiver to changes of the InEditMode variable in form page.
            formPage.EditModeChanged += new EventHandler(EditModeChanged);
        }

        protected void EditModeChanged(object sender, EventArgs e)
        {
            changeViewPanels();
        }

        /// <summary>
        /// Exactly one of the two panels is visible at any time.
        /// </summary>
        private void changeViewPanels()
        {
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }

        /// <summary>
        /// If Document is null or has no WHistory row, no text, label, QA or list control is
        /// filled, but panel visibility is still refreshed.
        /// </summary>
        public void load()
        {
            bool itemsFound = false;
            string qaComment = "";
            WHistory wHist = null;
            using (var db = new UnitOfWorkScope())
            {
                if (Document != null)
                {
                    wHist = db.DbContext.WHistories.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();
                    
                    if (wHist != null)
                    {
                        itemsFound = true;
                        qaComment = wHist.QAComment;
                        
                        txtChanges.Text = wHist.Changes;
                        // Labels get HTML-encoded copies because label text is rendered as raw
                        // markup, while text boxes encode their own value.
                        lblChanges.Text = HttpUtility.HtmlEncode(wHist.Changes);
                        txtTreatAndResp.Text = wHist.TreatAndResp;
                        lblTreatAndResp.Text = HttpUtility.HtmlEncode(wHist.TreatAndResp);
                        txtReqOrderChange.Text = wHist.ReqOrderChange;
                        lblReqOrderChange.Text = HttpUtility.HtmlEncode(wHist.ReqOrderChange);
                        txtCurrentMedsDesc.Text = wHist.CurrentMedsDesc;
                        lblCurrentMedsDesc.Text = HttpUtility.HtmlEncode(wHist.CurrentMedsDesc);
                        txtPertinentHistoryDesc.Text = wHist.PertinentHistoryDesc;
                        lblPertinentHistoryDesc.Text = HttpUtility.HtmlEncode(wHist.PertinentHistoryDesc);
                    }
                }
            }

            if (itemsFound)
            {
                txtQA.Text = qaComment;
                lblQA.Text = HttpUtility.HtmlEncode(qaComment);
               
            }

            // This runs after the unit of work is disposed. LoadListBoxValues fills the list box
            // and its text box from the stored value and returns the text shown in the read-only
            // label.
            if (wHist != null)
            {
                lblCurrentMeds.Text = CategoryHandler.LoadListBoxValues(lstCurrentMeds, txtCurrentMeds, wHist.CurrentMeds);
                lblPertinentHistory.Text = CategoryHandler.LoadListBoxValues(lstPertinentHistory, txtPertinentHistory, wHist.PertinentHistory);
            }
           
            // It is called directly so the correct panel shows even when the page raises no
            // EditModeChanged on this request.
            EditModeChanged(new object(), new EventArgs());
        }

        /// <summary>
        /// The method returns true on both of its return paths, including the one where nothing is
        /// saved because DocumentID is not positive.
        /// </summary>
        public bool submit()
        {
            // First save WHistory table.
            int documentID = Document.DocumentID;
            WHistory wHist = null;
            using (UnitOfWorkScope uofw = new UnitOfWorkScope())
            {
                // When documentID is zero or below, wHist stays null and nothing is saved.
                if (documentID > 0)
                {
                    wHist = uofw.DbContext.WHistories.Where(e => e.DocumentID == documentID).FirstOrDefault();
                    if (wHist == null)
                    {
                        // A row is created and added only when none exists for this document, so
                        // repeated submits update the same row.
                        wHist = uofw.DbContext.Create<WHistory>();
                        wHist.DocumentID = documentID;
                        uofw.DbContext.Add(wHist);
                    }
                    wHist.Changes = txtChanges.Text;
                    wHist.TreatAndResp= txtTreatAndResp.Text;
                    wHist.ReqOrderChange= txtReqOrderChange.Text;
                    wHist.CurrentMedsDesc= txtCurrentMedsDesc.Text;
                    wHist.PertinentHistoryDesc= txtPertinentHistoryDesc.Text;
                    uofw.SaveChanges();
                }
            }

            if (wHist == null)
            {
                return true;
            }

            // Second save CharacteristicCategory rows.
            using (var db = new SecondOpinion.UnitOfWorkScope())
            {
                // The list selections are saved in a separate SecondOpinion unit of work. Their
                // return values are set only on the in-memory wHist, which the third step
                // persists.
                wHist.CurrentMeds = CategoryHandler.SaveListBoxValues(lstCurrentMeds, txtCurrentMeds, Controls, db);
                wHist.PertinentHistory = CategoryHandler.SaveListBoxValues(lstPertinentHistory, txtPertinentHistory, Controls, db);
            }

            // Lastly, save WHistory.
            using (var db = new UnitOfWorkScope())
            {
                // The row is re-read in a new unit of work. SaveToDb receives that row, the
                // updated wHist and the name WHistoryID, and SaveChanges then writes whatever that
                // context tracks.
                WHistory oldWHist = db.DbContext.WHistories.Where(e => e.DocumentID == wHist.DocumentID).FirstOrDefault();
                oldWHist = (WHistory)CategoryHandler.SaveToDb(oldWHist, wHist, "WHistoryID");

                db.DbContext.SaveChanges();
            }

            return true;
        }
    }
}
