using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.bStrap
{
    /// <summary>
    /// The page of the texted COVID exposure welcome link (suffix, token, usefrench, pid): the
    /// e-mail twin of CovidExposureDaily_12AM, the CovidExposureWelcomeEmail{suffix}[.fr-CA].htm
    /// text with the link to SetPatientPassword.aspx?token= and the site information of the patient.
    /// </summary>
    public partial class CovidExposureWelcomePage : SOBasePage
    {
        protected Literal litBody;
        protected HyperLink lnkSetPassword;

        protected void Page_Load(object sender, EventArgs e)
        {
            string suffix = Request.QueryString["suffix"] == "Patient" ? "Patient" : "HCW";
            bool useFrench = Request.QueryString["usefrench"] == "1";
            string link = ResolveUrl("~/bStrap/SetPatientPassword.aspx?token=" + HttpUtility.UrlEncode(Request.QueryString["token"] ?? ""));

            string template = Server.MapPath("~/bstrap/CovidExposureWelcomeEmail" + suffix + (useFrench ? ".fr-CA" : "") + ".htm");
            string body = File.Exists(template) ? File.ReadAllText(template).Replace("<$LinkHere>", link) : "";

            int patientID;
            if (int.TryParse(Request.QueryString["pid"], out patientID))
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    Patient patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == patientID).FirstOrDefault();
                    if (patient != null)
                        body += CovidExposureNotifications.GetSiteInfoText(patient);
                }
            }

            litBody.Text = body;
            lnkSetPassword.NavigateUrl = link;
        }
    }
}
