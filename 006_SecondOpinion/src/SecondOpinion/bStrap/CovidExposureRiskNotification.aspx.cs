/*
 * Fills only the header logo and privacy-policy link from Bus on load; it does no role check and
 * reads no patient data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Security;

namespace SecondOpinion.bStrap
{
    public partial class CovidExposureRiskNotification : SOBasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            ClientScript.GetPostBackEventReference(this, string.Empty);            

            imgLoginLogo.ImageUrl = Bus.GetSOEBStrapHeaderLogo();

            lnkPrivacyPolicy.HRef = Bus.GetPrivacyPolicyLink();           
        }
    }
}
