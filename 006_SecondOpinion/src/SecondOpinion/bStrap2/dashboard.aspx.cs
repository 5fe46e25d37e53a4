/*
 * Loads the dashboard for an authenticated user and publishes the matching patient's first name as
 * a hidden form field. It also hides the documents section when the lowercased request URL
 * contains a fixed marker.
 */
namespace SecondOpinion.bStrap2
{
	using System;
	using System.Data.Entity;
	using System.Linq;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;

	public class dashboard : SOBasePage
	{
		protected HtmlForm form1;
		protected HtmlGenericControl soeDocuments;

		protected void Page_Load(object sender, EventArgs e)
		{
			Security.VerifyUserIsAuthenticated();
			using (UnitOfWorkScope scope = new UnitOfWorkScope())
			{
				// Takes the first patient linked to the current user; with none, the hidden field
				// holds an empty string.
				Patient patient = scope.DbContext.Patients.Where(x => x.PatientUser.UserID == CurrentUserID).FirstOrDefault();
				ClientScript.RegisterHiddenField("hfUserFirstName", patient != null ? patient.PatientUser.FirstName : string.Empty); // using this instead of the default one because the current one is overridden.
			}

			// Hide Documents to Garvarex
			if (HttpContext.Current.Request.Url.AbsoluteUri.ToLower().Contains("garvarex"))
			{
				soeDocuments.Visible = false;
			}
		}
	}
}
