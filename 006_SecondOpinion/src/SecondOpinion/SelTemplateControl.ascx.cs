/*
 * Lets a page offer template links and receive a chosen template back through a postback.
 * setRestrictions stores the site and builds the URLs of the save and select links. Page_Load
 * gives the select link a client-side useTemplate function that posts this control back.
 * RaisePostBackEvent then wraps the posted text in a Template and passes it to TemplateSelected
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion
{
public partial class SelTemplateControl : SOBaseUserControl, IPostBackEventHandler
{
    public class TemplateSelectedEventArgs
    {
        public Template Template;
    };

    public delegate void TemplateSelectedEventHandler(object sender, TemplateSelectedEventArgs e);
    public event TemplateSelectedEventHandler TemplateSelected;

    /// <summary>
    /// Kept in ViewState so the site given to setRestrictions is still there on later postbacks of
    /// the host page.
    /// </summary>
    private Site site
    {
        get 
        {
            if (ViewState["site"] == null)
            {
                ViewState["site"] = new List<Doctor>();
            }
            return (Site)ViewState["site"]; 
        }
        set { ViewState["site"] = value; }
    }

    /// <summary>
    /// The site must not be null, because its SiteID goes into both links; showMyTemplates becomes
    /// the query value 1 or 0, and false also hides the save link.
    /// </summary>
    public void setRestrictions(Site site, string templateType, string specialtyID, bool showMyTemplates = true)
    {
        string userTemplates = "0";
        if (showMyTemplates == true)
        {
            userTemplates = "1";
        }
        else
        {
            userTemplates = "0";
            hrefSaveTemplate.Style.Add("display", "none");
        }

        this.site = site;
        hrefSaveTemplate.Attributes.Add("href", ResolveUrl("~/template.aspx?parentId=" + site.SiteID.ToString() + "&data=1"));

        // Only non-referral lists carry specialtyID; for Referral that parameter is left out of
        // the picker URL.
        if (templateType == "Referral")
        {
            hrefSelectFromTemplates.Attributes.Add("href", ResolveUrl("~/selectFromTemplates.aspx?siteID=" + site.SiteID.ToString() + "&templateType=" + templateType + "&showMyTemplates=" + userTemplates));
        }
        else
        {
            hrefSelectFromTemplates.Attributes.Add("href", ResolveUrl("~/selectFromTemplates.aspx?siteID=" + site.SiteID.ToString() + "&templateType=" + templateType + "&specialtyID=" + specialtyID + "&showMyTemplates=" + userTemplates));
        }
    }

    /// <summary>
    /// GetPostBackEventReference yields a call such as __doPostBack('id',''); replacing the empty
    /// quoted argument with body passes the script variable instead of a literal, so the template
    /// text arrives as eventArgument.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The picker's "Use" (templateResults.aspx) calls useTemplate of the window that opened it,
        // which posts this control back with the template's body.
        hrefSelectFromTemplates.Attributes["onclick"] = "window.useTemplate = function (body) { " + Page.ClientScript.GetPostBackEventReference(this, "").Replace("''", "body") + "; };";
    }

    /// <summary>
    /// With no subscribers the posted body is dropped; otherwise only Body is set on the new
    /// Template.
    /// </summary>
    public void RaisePostBackEvent(string eventArgument)
    {
        if (TemplateSelected != null)
            TemplateSelected(this, new TemplateSelectedEventArgs { Template = new Template { Body = eventArgument } });
    }
}

}
