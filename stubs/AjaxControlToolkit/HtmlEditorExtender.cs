// Stand-in for AjaxControlToolkit's HtmlEditorExtender (not served by any registry), as 006
// (template, patientvisit, consultation-form, reviewex, MAIDForm, testPh, TestDynamicRichTextControl)
// and 010 (DischargeInfoAlt, PlanOfCareAlt, PatientPlanOfCare, GenitalExamAssess) use it. The target
// TextBox stays the editor (HTML typed as text). Like the original, the server holds the text
// HTML-encoded: the browser shows it decoded when the page (or an UpdatePanel) loads, less the
// indentation Mono writes before a text area's text, and encodes it once on each submit (an
// on-submit statement: plain and async postbacks, by buttons and links), so a text saved again
// unchanged is posted as before. The script has a <script> element of its own, so it runs whatever
// an earlier startup script of the page throws.
// With an ImageUploadComplete handler it also offers a file input: a posted image raises
// ImageUploadComplete, AjaxFileUpload.SaveAs stores it, and an <img> of e.PostedUrl is added to
// the body.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class HtmlEditorExtender : ExtenderControlBase
    {
        readonly AjaxFileUpload _upload = new AjaxFileUpload();

        public event EventHandler<AjaxFileUploadEventArgs> ImageUploadComplete;

        public AjaxFileUpload AjaxFileUpload { get { return _upload; } }

        string FileField { get { return UniqueID + "$image"; } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page == null || !Page.IsPostBack || ImageUploadComplete == null) return;
            HttpPostedFile file = Page.Request.Files[FileField];
            if (file == null || file.ContentLength == 0) return;
            _upload.Posted = file;
            var args = new AjaxFileUploadEventArgs(System.IO.Path.GetFileName(file.FileName));
            ImageUploadComplete(this, args);
            _upload.Posted = null;
            var box = FindNear(TargetControlID) as TextBox;
            if (box != null && !string.IsNullOrEmpty(args.PostedUrl))
                box.Text += HttpUtility.HtmlEncode("<img src=\"" + HttpUtility.HtmlAttributeEncode(args.PostedUrl) + "\" />");
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Control target = FindNear(TargetControlID);
            if (target == null) return;
            if (ImageUploadComplete != null && Page.Form != null) Page.Form.Enctype = "multipart/form-data";
            string id = HttpUtility.JavaScriptStringEncode(target.ClientID);
            // Own tags: Mono writes the tagged startup scripts of a page into one <script> element.
            ScriptManager.RegisterStartupScript(this, GetType(), "hee" + ClientID, "<script type=\"text/javascript\">" +
                "window.heeShow=window.heeShow||function(id){var t=document.getElementById(id);if(!t||t._heeShown)return;t._heeShown=1;" +
                "t.value=t.value.replace(/^\\s+/,'').replace(/&lt;/g,'<').replace(/&gt;/g,'>').replace(/&quot;/g,'\"').replace(/&#39;/g,\"'\").replace(/&amp;/g,'&');};" +
                "window.heeEncode=window.heeEncode||function(id){var t=document.getElementById(id);if(!t||!t._heeShown||t._heeSent)return;var v=t.value;t._heeSent=1;" +
                "t.value=v.replace(/&/g,'&amp;').replace(/</g,'&lt;').replace(/>/g,'&gt;').replace(/\"/g,'&quot;');setTimeout(function(){t.value=v;t._heeSent=0;},0);};" +
                "heeShow('" + id + "');" +
                "if(window.Sys&&Sys.WebForms&&!window['hee_" + id + "']){window['hee_" + id + "']=1;Sys.WebForms.PageRequestManager.getInstance().add_endRequest(function(){heeShow('" + id + "');});}" +
                "</script>", false);
            ScriptManager.RegisterOnSubmitStatement(this, GetType(), "hee" + ClientID, "if(window.heeEncode)heeEncode('" + id + "');");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (ImageUploadComplete == null) return;
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, FileField);
            writer.AddAttribute("accept", "image/*");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}
