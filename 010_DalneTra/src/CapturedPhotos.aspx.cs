/*
 * Loads and saves the one CapturedImagesInfos record kept per document, for whichever document the
 * hosting form page holds. load finds the record by document ID and, if there is one, copies its
 * QA comment into the edit box and an HTML-encoded read-only label. submit makes sure a record
 * exists for the current document and then saves the unit of work.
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

namespace DalneTra
{
    public partial class CapturedImages : SOBaseUserControl
    {
        /// <summary>
        /// Reads and writes the document held on FormBasePage, so this control and the page work on
        /// the same current document.
        /// </summary>
        private Document Document
        {
            get { return FormBasePage.Document; }
            set { FormBasePage.Document = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void load()
        {
            string qaComment = "";
            bool exist = false;
            // With no document on the page nothing is queried, and the QA box and label keep their
            // markup values.
            if (Document != null)
            {
                CapturedImagesInfo capturedImagesInfo = null;

                using (var uow = new UnitOfWorkScope())
                {
                    capturedImagesInfo = uow.DbContext.CapturedImagesInfos.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();

                    if (capturedImagesInfo != null)
                    {
                        exist = true;
                        qaComment = capturedImagesInfo.QAComment;
                    }
                }
            }
            if (exist)
            {
                // The inner assignment fills the text box and yields the same string, which is
                // then HTML-encoded for the label.
                lblQA.Text = HttpUtility.HtmlEncode(txtQA.Text = qaComment);
            }
        }

        public bool submit()
        {
            var documentID = Document.DocumentID;

            // A document ID of zero or below skips the database entirely, yet the method still
            // returns true.
            if (documentID > 0)
            {
                CapturedImagesInfo capturedImagesInfo = null;

                using (var uow = new UnitOfWorkScope())
                {
                    capturedImagesInfo = uow.DbContext.CapturedImagesInfos.Where(e => e.DocumentID == documentID).FirstOrDefault();

                    if (capturedImagesInfo == null)
                    {
                        capturedImagesInfo = uow.DbContext.Create<CapturedImagesInfo>();
                        capturedImagesInfo.DocumentID = documentID;

                        uow.DbContext.Add<CapturedImagesInfo>(capturedImagesInfo);
                    }
                    uow.SaveChanges();
                }
            }
            return true;
        }
    }
}
