/*
 * Fills in a page's branding on every load, postback or not. The logo and privacy policy link come
 * from Bus, and LoadLanguages makes the language block visible and sets its markup from Lang.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using SecondOpinion;

namespace SecondOpinion.bStrap
{
    public partial class PatientPasswordSuccess : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String controlID = ClientScript.GetPostBackEventReference(this, String.Empty);

            imgLoginLogo.ImageUrl = Bus.GetSOEBStrapHeaderLogo();

            lnkPrivacyPolicy.HRef = Bus.GetPrivacyPolicyLink();
            LoadLanguages();
        }

        private void LoadLanguages()
        {
            divLanguage.Visible = true;
            ddlLanguages.InnerHtml = Lang.ddlLanguages2;
        }
    }
}
