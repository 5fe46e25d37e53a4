/*
 * Gates a report page by role and gives its client script the list of sites the user can access.
 * Page_Load requires authentication, and IsAllowed then switches between the Allowed and
 * NotAllowed panels. For permitted users, the accessible sites are sorted by name and serialized
 * as JSON into hfCUSites. The master page's circle-button stylesheet is hidden for permitted and
 * denied users alike.
 */
using log4net;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using Spire.Pdf.Exporting.XPS.Schema;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mail;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SecondOpinion.reports
{
	public class ProviderSummary : SOBasePage

	{
		protected HiddenField hidIsEditing;
		protected HiddenField hfCUSites;
		protected HtmlGenericControl Allowed;
		protected HtmlGenericControl NotAllowed;

		protected void Page_Load(object sender, EventArgs e)
		{
			Security.VerifyUserIsAuthenticated();

			if (IsAllowed()) // serviceadmin, supersiteadmin
			{
				using (UnitOfWorkScope scope = new UnitOfWorkScope())
				{
					// Reads the current user again through this scope's DbContext; the result is
					// null if no row matches.
					User curAdminUser = scope.DbContext.Users.Where(x => x.UserID == CurrentUser.UserID).FirstOrDefault();

					List<CUSitesList> sites = Bus.GetUserAccessibleSites(curAdminUser)
									 .Select(x => new CUSitesList { SiteID = x.SiteID, SiteName = x.Name })
									 .OrderBy(x => x.SiteName)
									 .ToList();

					hfCUSites.Value = Newtonsoft.Json.JsonConvert.SerializeObject(sites);
				}
			}
			HtmlLink circleButtonCssStyle = Master.FindControl("buttonscss") as HtmlLink;
			if (circleButtonCssStyle != null)
			{
				// hide circle CSS styles
				circleButtonCssStyle.Visible = false;
			}
		}

		/// <summary>
		/// NotAllowed is shown by default. Returns true only for serviceadmin, supersiteadmin, or a
		/// siteuser whose CoordinatorAttr is true; a null CurrentUser is denied.
		/// </summary>
		private bool IsAllowed()
		{
			bool InstIsEnabled = false;
			NotAllowed.Visible = true;
			Allowed.Visible = false;
			InstIsEnabled = (CurrentUser != null);

			if (InstIsEnabled)
			{
				if (CurrentUser.Roles.Contains("serviceadmin") || CurrentUser.Roles.Contains("supersiteadmin")
					||
					(CurrentUser.Roles.Contains("siteuser") && CurrentUser.CoordinatorAttr == true)
					)
				{
					NotAllowed.Visible = false;
					Allowed.Visible = true;
					return true;

				}
			}

			return false;
		}

		/// <summary>
		/// Shape of the JSON sent to the client, for example [{"SiteID":3,"SiteName":"North"}].
		/// </summary>
		public class CUSitesList
		{
			public int SiteID { get; set; }
			public string SiteName { get; set; }
		}

	}
}
