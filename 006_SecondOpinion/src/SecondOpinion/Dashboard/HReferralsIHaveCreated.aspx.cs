using System;
using System.Web.UI.HtmlControls;

namespace SecondOpinion.Dashboard
{
    /// <summary>
    /// Dashboard tab "tabHRIHC": hosts UserControls/HReferralsIHaveCreatedControl.ascx, the list of
    /// the user's completed referrals.
    /// </summary>
    public class HReferralsIHaveCreated : SOBasePage
    {
        protected HtmlForm form1;
    }
}
