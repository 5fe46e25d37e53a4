/*
 * User control that points two links at template pages for a site. setRestrictions stores the site
 * in session and builds both URLs: the save link goes to template.aspx with the site ID. The
 * select link goes to selectFromTemplates.aspx with the site ID, template type and a
 * showMyTemplates flag, plus a specialty ID except for Referral templates.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;
using LanraZo.Web.FormInput;
using System.Web.UI.HtmlControls;
using SecondOpinion.DataModel;

namespace WoundCAREProtocol
{
    public partial class SelTemplateControl : SOBaseUserControl
    {
        /// <summary>
        /// Backed by session state: reading it when no site is stored creates and stores an empty
        /// Site, so the getter never returns null.
        /// </summary>
        private Site site
        {
            get
            {
                if (Session["site"] == null)
                {
                    Session["site"] = new Site();
                }
                return (Site)Session["site"];
            }
            set
            {
                Session["site"] = value;
            }
        }
        public delegate void TemplateSelectedEventHandler(object sender, TemplateSelectedEventArgs e);

        public event TemplateSelectedEventHandler TemplateSelected;

        public class TemplateSelectedEventArgs
        {
            public Template Template;
        }

        public void setRestrictions(Site site, string templateType, string specialtyID, bool showMyTemplates = true)
        {
            // The flag is passed as "1" or "0". When it is false, the save link is hidden with
            // display:none, but its href is still set below.
            string showMyTempVar = "1";
            if (!showMyTemplates)
            {
                showMyTempVar = "0";
                hrefSaveTemplate.Style.Add("display", "none");
            }
            this.site = site;
            hrefSaveTemplate.Attributes.Add("href", ResolveUrl("~/template.aspx?parentId=" + site.SiteID.ToString() + "&data=1"));
            // Referral templates are listed without a specialty filter, so specialtyID is left out
            // of their URL.
            if (templateType == "Referral")
            {
                hrefSelectFromTemplates.Attributes.Add("href", ResolveUrl("~/selectFromTemplates.aspx?siteID=" + site.SiteID.ToString() + "&templateType=" + templateType + "&showMyTemplates=" + showMyTempVar));
            }
            else
            {
                hrefSelectFromTemplates.Attributes.Add("href", ResolveUrl("~/selectFromTemplates.aspx?siteID=" + site.SiteID.ToString() + "&templateType=" + templateType + "&specialtyID=" + specialtyID + "&showMyTemplates=" + showMyTempVar));
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
