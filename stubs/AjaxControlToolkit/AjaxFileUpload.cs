// Stand-in for AjaxControlToolkit's AjaxFileUpload (not served by any registry), as 006
// template.aspx uses it inside an HtmlEditorExtender: SaveAs stores the file being uploaded.
using System;
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class AjaxFileUpload : Control
    {
        internal HttpPostedFile Posted;

        public void SaveAs(string fileName)
        {
            if (Posted == null) throw new InvalidOperationException("No file is being uploaded.");
            Posted.SaveAs(fileName);
        }
    }

    public class AjaxFileUploadEventArgs : EventArgs
    {
        public AjaxFileUploadEventArgs(string fileName) { FileName = fileName; }

        public string FileName { get; private set; }

        // Where the saved image is served from; set by the handler, empty to refuse the file.
        public string PostedUrl { get; set; }
    }
}
