using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace SecondOpinion.forms
{
	/// <summary>
	/// Displays an image.
	/// </summary>
	public partial class image_form : SOFormBasePage
	{
		protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
		protected ViewDocumentHeader ViewDocumentHeader;
		protected global::System.Web.UI.WebControls.Image imgDocument;
		protected global::System.Web.UI.WebControls.Label lblMessage;

		/// <summary>
		/// Gets a convenience property to access the Master page as a strongly-typed SiteForm.
		/// </summary>
		public SiteForm Master
		{
			// The cast throws InvalidCastException if the page is given a master that is not a
			// SiteForm.
			get { return (SiteForm)base.Master; }
		}

		/// <summary>
		/// Loads and initializes controls on the page.
		/// </summary>
		/// <param name="sender">The object raising the event.</param>
		/// <param name="e">The event argument containing application event data.</param>
		protected void Page_Load(object sender, EventArgs e)
		{
			ProcessRequest();
		}

		/// <summary>
		/// Opens the existing object for the specified object ID.
		/// </summary>
		/// <param name="objectID">The object ID (i.e. its ID at the database).</param>
		protected override void OpenObject(int objectID)
		{
			// Determine the document ID.
			if (objectID <= 0)
				throw new ArgumentOutOfRangeException("objectID", "The ID of the document associated with the consultation is required.");

			// Save the document ID.
			DocumentID = objectID;

			// Open a unit of work.
			using(new UnitOfWorkScope())
			{

				// Load the document.
				Document document = Bus.Dal.GetDocumentByDocumentID(objectID);

				// Verify that the document was loaded.
				if (document == null) throw new ApplicationException("Unable to find document ID " + objectID);
				// Checked first so a missing type produces this message instead of a null
				// reference on the GUID check below.
				if (document.DocumentType == null) throw new ApplicationException("The DocumentType property of document ID " + objectID + " needs to be set.");
				
				// Only documents whose type GUID equals this constant pass. Every other type is
				// rejected by this viewer.
				if (document.DocumentType.GUID != "8796565b-dc2f-47ea-a1b9-3db50ea4af6a") throw new ApplicationException("The DocumentType property of document ID " + objectID + " must be \"Image\" for this viewer.");

				// Make sure document has a file name, which is how we'll retrieve the file contents from S3, instead of its ID.
				if (string.IsNullOrEmpty(document.FileName)) throw new ApplicationException("The FileName property of document ID " + objectID + " needs to be set.");
						
				// Bind the content to the view.
				ViewDocumentHeader.LoadDocument(DocumentID);
                // The image bytes are served by a separate request to the document handler, keyed
                // by the document ID. size=l is passed through as given.
                imgDocument.ImageUrl = ResolveUrl("~/documenthandler.ashx?did=" + objectID + "&size=l");
				Master.CommentControl.DisplayComments(Document);

			}
		}
	}
}
