/*
 * Shows a stored document or community file inside a user control. Each OpenObject overload looks
 * the record up inside a unit-of-work scope, loads the header control, and passes the file name
 * and a type GUID to loadFile. loadFile chooses the display: a client script for an external link,
 * a video tag, or an iframe source aimed at the matching viewer. The GUID strings act as type
 * markers that the callers and loadFile must agree on. The document overload also saves the chosen
 * iframe source in session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.IO;
using SecondOpinion.SOOEMRAPI;

namespace SecondOpinion.forms
{
    /// <summary>
    /// The fields are bound to the control's markup; loadFile shows or hides divECGSpeeds,
    /// divECGStyle, myFrame and divActiveXObject depending on the file.
    /// </summary>
    public class ViewOther : SOFormBaseUserControl
    {
        protected ViewDocumentHeader ViewDocumentheader;
        protected HtmlGenericControl divECGSpeeds;
        protected RadioButton rbECGSpeed3;
        protected RadioButton rbECGSpeed1;
        protected HtmlGenericControl divECGStyle;
        protected RadioButton rbECGStyle1;
        protected RadioButton rbECGStyle2;
        protected HtmlGenericControl myFrame;
        protected HtmlGenericControl divActiveXObject;

        /// <summary>
        /// Nothing happens on load; content appears only when a caller invokes one of the
        /// OpenObject methods.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Use ObjectType to tell Worker what should be loaded on the page.
        /// </summary>
        public void OpenObject(int objectID, string idType)
        {
            // Only the CommunityFile type is handled, so any other idType string returns without
            // loading anything.
            if (idType == IDType.CommunityFile.ToString())
            {
                if (objectID <= 0)
                {
                    // Zero or negative IDs are rejected before any lookup is made.
                    throw new ArgumentOutOfRangeException("objectID", "The ID of the CommunityFile is required.");
                }
                using (new UnitOfWorkScope())
                {
                    CommunityFile cf = BasePage.Bus.Dal.GetCommunityFileByCommunityFileID(objectID);
                    this.ViewDocumentheader.LoadCommunityFile(objectID);

                    // External links pass the same GUID that loadFile checks, so the link script
                    // runs instead of a viewer. Other files pass an empty string, which matches
                    // neither marker and falls through to the file-based branches.
                    if (cf.IsExternalLink)
                    {
                        loadFile(objectID, idType, cf.Name, "13ed4019-279e-48f9-9e40-0d7fc42b25c1");//external link
                    }
                    else
                    {
                        loadFile(objectID, idType, cf.Name, "");
                    }
                            
                }
            }
        }


        public override void OpenObject(int objectID)
        {
            if (objectID <= 0)
            {
                throw new ArgumentOutOfRangeException("objectID", "The ID of the document associated with the consultation is required.");
            }
            // DocumentID is set first because the header load on the next lines reads it.
            this.DocumentID = objectID;
            using (new UnitOfWorkScope())
            {
                Document doc = BasePage.Bus.Dal.GetDocumentByDocumentID(objectID);
                this.ViewDocumentheader.LoadDocument(this.DocumentID);

                // The document type's GUID selects the viewer, so a document of the external-link
                // or ActiveX type takes those branches in loadFile.
                loadFile(objectID, "document", doc.FileName, doc.DocumentType.GUID);
                // This runs after loadFile because loadFile sets src. When no src was added, as
                // for an external link or a video, the attribute lookup gives null and null is
                // stored.
                Session["lastiFrameSrc"] = myFrame.Attributes["src"];
            }
        }

        /// <summary>
        /// Use ObjectType to tell Worker what should be loaded on the page.
        /// </summary>
        private void loadFile(int objectID, string objectIDType, string fileName, string docTypeGUID)
        {
            // Stays empty unless the video branch or one of the URL branches assigns it.
            string assetURL = "";

            // The script fills in and shows the link element, then opens the target through a
            // function on the parent window. Each value is JavaScript-string encoded so that
            // quotes in the name stay inside their literals.
            if (docTypeGUID == "13ed4019-279e-48f9-9e40-0d7fc42b25c1")//external link
            {
                string outputScript = "$('#lnkExternalLink').attr('href','" + HttpUtility.JavaScriptStringEncode(fileName) + "');";
                outputScript += "$('#lnkExternalLink').text('Follow link to: " + HttpUtility.JavaScriptStringEncode(fileName) + "');";
                outputScript += "$('#divExternalFileLink').show();";
                outputScript += "parent.TryNewWindow('" + HttpUtility.JavaScriptStringEncode(ResolveUrl(fileName)) + "');";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "script", outputScript, true);
            }
            else
            {
                // For files that are not links, a .sov extension reveals the ECG speed and style
                // options by removing their inline display style.
                FileInfo fi = new FileInfo(fileName);
                if (fi.Extension.ToLower() == ".sov")
                {
                    this.divECGSpeeds.Style.Remove("display");
                    this.divECGStyle.Style.Remove("display");
                }
            }

            // The frame is hidden by default. Only the ActiveX branch and the non-video file
            // branches show it, so links and videos render without it.
            myFrame.Visible = false;
            if (docTypeGUID == "f307ca42-f411-4bdc-97f1-5af9f5403d1c")//activex
            {
                myFrame.Visible = true;

                // Inserts a token for the current user right after each '&Token=' in the stored
                // file name; a name without that text is used unchanged.
                myFrame.Attributes.Add("src", this.ResolveUrl(fileName.Replace(@"&Token=", @"&Token=" + SOOEMRAPI.SOOEMRAPI.setToken(this.CurrentUserID))));
            }
            else
            {
                if (docTypeGUID != "13ed4019-279e-48f9-9e40-0d7fc42b25c1")//if this is NOT an external link
                {
                    FileInfo fi = new FileInfo(fileName);
                    // The video check runs before any extension test, so a video gets an HTML
                    // video tag and the frame stays hidden.
                    if (Bus.FileIsProbableVideo(fileName, false))
                    {
                        // The query key is cfid for community files and did otherwise; for
                        // example, document 42 gives documenthandler.ashx?did=42&size=l.
                        assetURL = this.ResolveUrl("~/documenthandler.ashx?" + (objectIDType == IDType.CommunityFile.ToString() ? "cfid=" : "did=") + objectID + "&size=l");
                        this.divActiveXObject.InnerHtml = "<video width='640' height='480' autoplay='true' controls><source src='" + assetURL + "' >Your browser does not support the video tag.</video>";
                    }
                    else
                    {
                        myFrame.Visible = true;
                        ws.utility utility = new ws.utility();
                        // Images are sent to the image viewer before any extension check, so an
                        // image's extension is never tested.
                        var objectInfo = utility.GetObjectInfo(objectIDType, objectID);
                        if (objectInfo.Info.isImage)
                        {
                            assetURL = this.ResolveUrl("~/ImageViewer.aspx?" + (objectIDType == IDType.CommunityFile.ToString() ? "cfid=" : "did=") + objectID + "&size=l");
                            myFrame.Attributes.Add("src", assetURL);
                        }
                        else if (fi.Extension.ToLower() == ".pdf")
                        {
                            // PDFs open in the bundled pdf.js viewer, which is given the handler
                            // URL as its file parameter.
                            assetURL = this.ResolveUrl("~/scripts/pdfjs-3.8.162-dist/web/viewer.html?file=DocumentHandler.ashx?" + (objectIDType == IDType.CommunityFile.ToString() ? "cfid=" : "did=") + objectID + "&size=l");
                            myFrame.Attributes.Add("src", assetURL);
                        }
                        else if (fi.Extension.ToLower() == ".docx")
                        {
                            assetURL = this.ResolveUrl("~/forms/viewdocx.aspx?" + (objectIDType == IDType.CommunityFile.ToString() ? "cfid=" : "did=") + objectID);
                            myFrame.Attributes.Add("src", assetURL);
                        }
                        else if (fi.Extension.ToLower() == ".doc")
                        {
                            // In online mode the Google Docs viewer is pointed at this site's
                            // handler. The site root comes from removing the path and query from
                            // the current absolute URI. The object key, size and a user token are
                            // encrypted and URL-encoded into one encodedparams value.
                            if (Bus.GetDocViewerType().ToLower() == "online")
                            {
                                string baseurl = Request.Url.Scheme;
                                assetURL = baseurl + "://docs.google.com/gview?url=";
                                assetURL += System.Web.HttpContext.Current.Request.Url.AbsoluteUri.Replace(System.Web.HttpContext.Current.Request.Url.PathAndQuery, "/");
                                assetURL += this.ResolveUrl("~/documenthandler.ashx");
                                S3DSEncDec.S3DS s3ds = new S3DSEncDec.S3DS();
                                assetURL = assetURL + "?encodedparams=" + System.Web.HttpUtility.UrlEncode(s3ds.EncryptData((objectIDType == IDType.CommunityFile.ToString() ? "cfid=" : "did=") + objectID + "&size=l&token=" + SOOEMRAPI.SOOEMRAPI.setToken(this.CurrentUserID)));
                                assetURL += "&embedded=true";
                                myFrame.Attributes.Add("src", assetURL);
                            }
                            else
                            {
                                    myFrame.Attributes.Add("src", this.ResolveUrl("~/documenthandler.ashx?" + (objectIDType == IDType.CommunityFile.ToString() ? "cfid=" : "did=") + objectID + "&size=l"));
                            }
                        }
                        else
                        {
                            // Any other extension loads the raw handler output in the frame.
                            myFrame.Attributes.Add("src", this.ResolveUrl("~/documenthandler.ashx?" + (objectIDType == IDType.CommunityFile.ToString() ? "cfid=" : "did=") + objectID + "&size=l"));
                        }
                    }
                }
            }
        }
    }
}
