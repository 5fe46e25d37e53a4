using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace SecondOpinion
{
    /// <summary>
    /// The template picker the callers open with siteID, templateType, specialtyID and
    /// showMyTemplates: shows the user's own templates (when showMyTemplates is 1) and the
    /// templates of the site and its parents, each listed by DynamicTemplateResults.aspx.
    /// </summary>
    public partial class DynamicSelectFromTemplates : SOBasePage
    {
        protected HtmlGenericControl ifrMyTemplates;
        protected HtmlGenericControl ifrSiteTemplates;

        protected void Page_Load(object sender, EventArgs e)
        {
            string query = "siteID=" + HttpUtility.UrlEncode(Request.QueryString["siteID"] ?? "")
                + "&templateType=" + HttpUtility.UrlEncode(Request.QueryString["templateType"] ?? "");
            if (!String.IsNullOrEmpty(Request.QueryString["specialtyID"]))
                query += "&specialtyID=" + HttpUtility.UrlEncode(Request.QueryString["specialtyID"]);

            ifrMyTemplates.Visible = Request.QueryString["showMyTemplates"] != "0";
            ifrMyTemplates.Attributes["src"] = ResolveUrl("~/DynamicTemplateResults.aspx?" + query + "&myTemplates=1");
            ifrSiteTemplates.Attributes["src"] = ResolveUrl("~/DynamicTemplateResults.aspx?" + query + "&siteTemplates=1");
        }
    }
}
