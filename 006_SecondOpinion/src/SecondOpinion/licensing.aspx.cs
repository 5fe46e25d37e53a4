using System;
using System.Web.UI.WebControls;

namespace SecondOpinion
{
    /// <summary>
    /// Where the licence check sends an unlicensed server: shows the result of the check.
    /// </summary>
    public class licensing : SOBasePage
    {
        protected Label lblLicense;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!isValidLicense())
                lblLicense.Text = "This server has no valid licence (SoEnterprise.lfs) and its grace period is over or was never started.";
            else if (isDemo)
                lblLicense.Text = "Demo licence: " + DaysLeftOnDemo + " days left.";
            else
                lblLicense.Text = "Licensed; " + SitesCount + " sites in use.";
        }
    }
}
