using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace SecondOpinion
{
    /// <summary>
    /// The template picker the callers open with siteID, templateType, specialtyID and
    /// showMyTemplates: shows the user's own templates (when showMyTemplates is 1) and the
    /// templates of the site and its parents, each listed by templateResults.aspx
    /// (DynamicSelectFromTemplates: by DynamicTemplateResults.aspx).
    /// </summary>
    public partial class selectFromTemplates : SOBasePage
    {
        protected HtmlGenericControl ifrMyTemplates;
        protected HtmlGenericControl ifrSiteTemplates;

        protected virtual string ResultsPage { get { return "~/templateResults.aspx"; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            string query = "siteID=" + HttpUtility.UrlEncode(Request.QueryString["siteID"] ?? "")
                + "&templateType=" + HttpUtility.UrlEncode(Request.QueryString["templateType"] ?? "");
            if (!String.IsNullOrEmpty(Request.QueryString["specialtyID"]))
                query += "&specialtyID=" + HttpUtility.UrlEncode(Request.QueryString["specialtyID"]);

            ifrMyTemplates.Visible = Request.QueryString["showMyTemplates"] != "0";
            ifrMyTemplates.Attributes["src"] = ResolveUrl(ResultsPage + "?" + query + "&myTemplates=1");
            ifrSiteTemplates.Attributes["src"] = ResolveUrl(ResultsPage + "?" + query + "&siteTemplates=1");
        }
    }
}
