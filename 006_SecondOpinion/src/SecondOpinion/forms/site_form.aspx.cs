/*
 * Read-only site page. Page_Load hands off to ProcessRequest from SOFormBasePage. The OpenObject
 * override loads the site by id, stores the id, fills the name, id and creation-date labels, and
 * hides the master's comment control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.forms
{
	public partial class site_form : SOFormBasePage
	{
		#region Properties

		/// <summary>
		/// Kept in ViewState so it survives postbacks. Reads 0 when no site has been opened.
		/// </summary>
		public int SiteID
		{
			get
			{
				if (ViewState["SiteID"] != null) return Convert.ToInt32(ViewState["SiteID"]);
				else return 0;
			}
			set
			{
				ViewState["SiteID"] = value;
			}
		}


		#endregion

		#region Event handlers
		protected void Page_Load(object sender, EventArgs e)
		{
			ProcessRequest();
		}
		#endregion


		#region Methods
		protected override void OpenObject(int objectID)
		{
			// A zero or negative id is rejected before any lookup. An unknown id throws
			// ApplicationException.
			if(objectID <= 0) throw new ArgumentOutOfRangeException("objectID", "The ID of the site is required.");

			SiteID = objectID;
            using(UnitOfWorkScope scope = new UnitOfWorkScope()) {
                Site site = Bus.Dal.GetSiteBySiteID(objectID);
                if (site == null) throw new ApplicationException("Unable to find site ID " + objectID);

                lblName.Text = site.Name;
                lblSiteID.Text = site.SiteID.ToString();
                // Uses the site's own DateFormat when set and falls back to MM/dd/yyyy when it is
                // null or empty.
                string dateFormat = string.IsNullOrEmpty(site.DateFormat) ? "MM/dd/yyyy" : site.DateFormat;
                lblCreatedDt.Text = site.CreatedDt.ToString(dateFormat);
                
                Master.CommentControl.Visible = false;
            }
		}

		/// <summary>
		/// Direct cast, so the page throws InvalidCastException if it runs under a master page that
		/// is not a SiteForm.
		/// </summary>
		public new SiteForm Master
		{
			get
			{
				return (SiteForm)base.Master;
			}
		}
		#endregion
	}
}
