/*
 * Shows one stored image document inside a form control and raises a close event back to its
 * referral form. OpenObject checks the ID and the document record, then loads the header and
 * points the image at the document handler. btnClose_Click reports the same DocumentID when the
 * form closes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using log4net;



namespace SecondOpinion
{
    public partial class ViewImage : SOFormBaseUserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public override void OpenObject(int objectID)
        {
            // Make sure document ID is set
            if (objectID <= 0) throw new ArgumentOutOfRangeException("objectID", "The ID of the document associated with the consultation is required.");

            // DocumentID is set before the checks below, so it keeps the new ID even when one of
            // them throws.
            this.DocumentID = objectID;

            // Locate document
            using (new UnitOfWorkScope())
            {
                Document document = BasePage.Bus.Dal.GetDocumentByDocumentID(objectID);
                if (document == null) throw new ApplicationException("Unable to find document ID " + objectID);

                // Validate doc type
                if (document.DocumentType == null) throw new ApplicationException("The DocumentType property of document ID " + objectID + " needs to be set.");
                // Only documents whose type GUID equals this fixed value are accepted; any other
                // type throws.
                if (document.DocumentType.GUID != "8796565b-dc2f-47ea-a1b9-3db50ea4af6a") throw new ApplicationException("The DocumentType property of document ID " + objectID + " must be \"Image\" for this viewer.");

                // Validate file name
                if (string.IsNullOrEmpty(document.FileName)) throw new ApplicationException("The FileName property of document ID " + objectID + " needs to be set.");

                // Load view document header
                this.ViewDocumentHeader.LoadDocument(this.DocumentID);


                //show image
                this.imgDocument.ImageUrl = ResolveUrl("~/documenthandler.ashx?did=" + objectID + "&size=l");

            }
        }

        public override void CreateObject(IDType parentIDType, int parentID)
        {
             
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            using (new UnitOfWorkScope())
            {
                FormEventArgs fea = new FormEventArgs();
                fea.TabID = this.TabID;
                // The parent is the current referral and the object is the shown document, so the
                // containing form can tell which tab and document were closed.
                fea.ParentObjectID = this.Referral.ReferralID;
                fea.ParentObjectIDType = IDType.Referral;
                fea.ObjectID = this.DocumentID;
                fea.ObjectIDType = IDType.Document;
                
                RaiseFormClose(fea);
            }
        }
    }
}
