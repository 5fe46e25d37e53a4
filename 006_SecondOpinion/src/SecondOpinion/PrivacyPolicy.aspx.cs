/*
 * Loads the privacy policy location from the shared SecondOpinionBus on every page load and points
 * the ifPP element's src attribute at it.
 */
using System;
using System.Security.Policy;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion
{
    public partial class PrivacyPolicy : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string html = SecondOpinionBus.Instance.GetPrivacyPolicy();

            ifPP.Attributes["src"] = html;
        }
    }
}
