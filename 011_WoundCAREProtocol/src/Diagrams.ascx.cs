/*
 * Keeps one serialized diagram string per document and switches this control between its read and
 * edit panels. Page_Load subscribes to the hosting _default page's EditModeChanged event, so each
 * mode change on the page toggles pnlEdit and pnlRead here. load copies the stored
 * WDiagrams.Diagrams value into hfSerializedImageDefArray. submit writes that hidden field back to
 * the database, creating the row when the document has none yet.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;

namespace WoundCAREProtocol
{
    public partial class Diagrams : SOBaseUserControl
    {
        /// <summary>
        /// Filled on the first read of Version and reused for the rest of this control instance's
        /// life.
        /// </summary>
        private string _Version;

        public string Version
        {
            get
            {
                if (_Version == null)
                    _Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                return _Version;
            }
        }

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
        /// The cast means this control only works when hosted on the _default page; any other page
        /// throws InvalidCastException here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((_default)this.Page).EditModeChanged += EditModeChanged;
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
        /// When there is no Document or no stored row, the hidden field keeps whatever value it
        /// already had. The final EditModeChanged call sets panel visibility even if no event has
        /// been raised yet.
        /// </summary>
        public void load()
        {
            WDiagrams diag = null;
            

            using (var uow1 = new UnitOfWorkScope())
            {
                if (Document != null)
                {
                    diag = uow1.DbContext.WDiagrams.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();

                    if (diag != null)
                    {
                       hfSerializedImageDefArray.Value = diag.Diagrams;
                    }
                }

            }
            EditModeChanged(this, new EventArgs());
        }

        /// <summary>
        /// Inserts or updates the single diagram row for the document. A DocumentID of 0 or less
        /// saves nothing, and the method returns true on every path.
        /// </summary>
        public bool submit()
        {
            WDiagrams diag = null; 

            int documentID = Document.DocumentID;
            String SerializedImageDefs;
            
            
            using (var uow = new UnitOfWorkScope())
            {

                if (documentID > 0)
                {
                    SerializedImageDefs = hfSerializedImageDefArray.Value;
                    // FirstOrDefault updates only the first row when several share a DocumentID.
                    diag = uow.DbContext.WDiagrams.Where(e => e.DocumentID == documentID).FirstOrDefault();
                    if (diag == null)
                    { 
                        diag = uow.DbContext.Create<WDiagrams>();
                        diag.DocumentID = documentID;
                        uow.DbContext.Add(diag);
                    }

                    diag.Diagrams = SerializedImageDefs;
                  

                    uow.SaveChanges();
                 }
            }
            return true;
        }
    }
}
