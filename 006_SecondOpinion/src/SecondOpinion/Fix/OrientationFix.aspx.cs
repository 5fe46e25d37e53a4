/*
 * For a user whose role is service admin, finds documents of three fixed document types whose
 * original files look like images, and runs an orientation check and transform on each original.
 * When that call returns true, the document's preview and thumbnail files are deleted and then
 * regenerated from the original.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.Fix
{
    public partial class OrientationFix : SOBasePage
    {
        protected System.Web.UI.WebControls.Label lbl;

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.VerifyUserIsAuthenticated();

            // Set before the role check so that an early return leaves this message on the page.
            lbl.Text = "Unauthorized! Only ServiceAdmin accounts can perform this fix.";
            // Roles must equal "serviceadmin" as a whole, case-sensitive string.
            if (CurrentUser == null || CurrentUser.Roles != "serviceadmin")
                return;

            using (var unitOfWork = new UnitOfWorkScope())
            {
                // ToList loads the documents so the file-path checks below run in memory.
                var docs = unitOfWork.DbContext.Documents.Where(x => x.DocumentType.GUID == "8796565b-dc2f-47ea-a1b9-3db50ea4af6a" || x.DocumentType.GUID == "e79ebfe1-080e-4c94-b9e1-de242919cc82" || x.DocumentType.GUID == "bccb038e-8dd2-431a-aaad-99e125e352dc").ToList();

                // Pairs each document with its original-file path only to filter, then keeps the
                // document.
                var images = docs.Select(x => new { x, path = Bus.GetDocumentPathName(x, DocumentVersionOptions.None) }).Where(a => Bus.FileIsProbableImage(a.path)).Select(a => a.x).ToList();

                foreach (var doc in images)
                {
                    if (Bus.DetermineAndTransformOrientation(Bus.GetDocumentPathName(doc, DocumentVersionOptions.None)))
                    {
                        // we've transformed original (or no transform was needed on the original) delete the current thumb and preview images so they get 
                        // regenerated
                        var previewPath = Bus.GetDocumentPathName(doc, DocumentVersionOptions.TransformForPreview);
                        var thumbPath = Bus.GetDocumentPathName(doc, DocumentVersionOptions.TransformForThumbnail);

                        // Each file is deleted only if it exists, so a missing preview or
                        // thumbnail is skipped.
                        if (File.Exists(previewPath))
                        {
                            File.Delete(previewPath);
                        }
                        if (File.Exists(thumbPath))
                        {
                            File.Delete(thumbPath);
                        }

                        Bus.CreateDocumentPreviewAndThumbnail(doc, true);
                    }
                }
            }
            // Replaces the unauthorized message once every image has been processed.
            lbl.Text = "The image documents were checked and their orientation fixed.";
        }
    }
}
