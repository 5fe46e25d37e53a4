using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.ComponentModel;
using System.Web.Services;
using System.Data.SqlClient;

using SecondOpinion;
using System.Data.Entity;

namespace SecondOpinion.bStrap
{
	/// <summary>
	/// Script-callable web service that returns the COVID exposure notification site text for a
	/// patient looked up by ID.
	/// </summary>
	[WebService(Namespace = "http://tempuri.org/")]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	[ToolboxItem(false)]
	[ScriptService]
	public class CovidExposureWS : System.Web.Services.WebService
	{
		[WebMethod()]
		public string GetSiteInfoText(int pid)
		{
			// An unknown patient ID yields an empty string rather than an error. The text is built
			// while the unit-of-work scope is still open.
			string siteInfoText = "";
            using (var uows = new UnitOfWorkScope()) {
					Patient patient = uows.DbContext.Patients.SingleOrDefault(x => x.PatientID == pid);
                if (patient != null)
				{
					siteInfoText = CovidExposureNotifications.GetSiteInfoText(patient);
                }
            }

			return siteInfoText;
		}
	}
}
