// Stand-in for AjaxControlToolkit's HtmlEditorExtender (not served by any registry), as 006
// (template, patientvisit, consultation-form, reviewex, MAIDForm, testPh, TestDynamicRichTextControl)
// and 010 (DischargeInfoAlt, PlanOfCareAlt, PatientPlanOfCare, GenitalExamAssess) use it. The target
// TextBox stays the editor (HTML typed as text). Like the original, the text is HTML-encoded in
// the browser before it is posted, so the server gets the encoded body (the callers decode it).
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
            RegisterStartupScript("hee", "(function(id){" +
                "function enc(e){var t=document.getElementById(id);if(!t||(e&&e.defaultPrevented)||t._heeRaw!==undefined)return;" +
                "t._heeRaw=t.value;t.value=t.value.replace(/&/g,'&amp;').replace(/</g,'&lt;').replace(/>/g,'&gt;').replace(/\"/g,'&quot;');}" +
                "function dec(){var t=document.getElementById(id);if(t&&t._heeRaw!==undefined){t.value=t._heeRaw;delete t._heeRaw;}}" +
                "var t=document.getElementById(id);if(t&&t.form&&!t._heeOn){t._heeOn=1;t.form.addEventListener('submit',enc);}" +
                "if(window.Sys&&Sys.WebForms&&!window['hee_'+id]){window['hee_'+id]=1;var m=Sys.WebForms.PageRequestManager.getInstance();m.add_initializeRequest(function(){enc();});m.add_endRequest(dec);}" +
                "})('" + HttpUtility.JavaScriptStringEncode(target.ClientID) + "');");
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
