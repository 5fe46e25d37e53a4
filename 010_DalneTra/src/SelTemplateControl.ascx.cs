/*
 * Builds the save-template and select-template links, and stores the given site in the session
 * under "site", the same key DischargeInfoAlt reads. It also declares a TemplateSelected event
 * whose arguments carry a Template.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace DalneTra
{
	public partial class SelTemplateControl : SecondOpinion.SOBaseUserControl
	{
		public class TemplateSelectedEventArgs
		{
			public SecondOpinion.Template Template;
		}
		public delegate void TemplateSelectedEventHandler(object sender, TemplateSelectedEventArgs e);
		public event TemplateSelectedEventHandler TemplateSelected;

		/// <summary>
		/// Creates a new Site in the session on first read, so the getter does not return null.
		/// </summary>
		SecondOpinion.Site site
		{
			get
			{
				if (Session["site"] == null)
					Session["site"] = new SecondOpinion.Site();
				return (SecondOpinion.Site)Session["site"];
			}
			set
			{
				Session["site"] = value;
			}
		}

		/// <summary>
		/// site must be non-null, since its SiteID goes into both links; the call also replaces the
		/// session site.
		/// </summary>
		public void setRestrictions(SecondOpinion.Site site, string templateType, string specialtyID, bool showMyTemplates = true)
		{
			string showMyTemplatesValue = "1";
			if (!showMyTemplates)
			{
				showMyTemplatesValue = "0";
				//hide plus button
				hrefSaveTemplate.Style.Add("display", "none");
			}

			this.site = site;
			hrefSaveTemplate.Attributes.Add("href", ResolveUrl("~/template.aspx?parentId=" + site.SiteID.ToString() + "&data=1"));
			// Referral links leave out the specialty, while all other template types include it.
			if (templateType == "Referral")
			{
				hrefSelectFromTemplates.Attributes.Add("href", ResolveUrl("~/selectFromTemplates.aspx?siteID=" + site.SiteID.ToString() + "&templateType=" + templateType + "&showMyTemplates=" + showMyTemplatesValue));
			}
			else
				hrefSelectFromTemplates.Attributes.Add("href", ResolveUrl("~/selectFromTemplates.aspx?siteID=" + site.SiteID.ToString() + "&templateType=" + templateType + "&specialtyID=" + specialtyID + "&showMyTemplates=" + showMyTemplatesValue));
		}
		protected void Page_Load(object sender, EventArgs e)
		{

		}
	}

}
