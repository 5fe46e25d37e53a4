/*
 * Copies each patient's site onto every schedule appointment whose site differs from it. The work
 * runs on page load, and only for a user whose Roles value is exactly serviceadmin. The label then
 * reports either refusal or completion.
 */
using SecondOpinion; using SecondOpinion.Dal; using System; using System.Collections.Generic; using System.Linq; using System.Web; using System.Web.UI; using System.Web.UI.WebControls; using System.Linq.Expressions;

namespace SecondOpinion.Fix
{
    public class SchedSiteFix : SOBasePage
    {
        protected System.Web.UI.WebControls.Label lbl;

        /////////////////////////////////////////////////////////////
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Set first so that any request which skips the repair shows the refusal text.
            lbl.Text = "Unauthorized! Only ServiceAdmin accounts can perform this fix.";

            if (CurrentUser != null && CurrentUser.Roles == "serviceadmin")
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    List<ScheduleAppointment> scheds = scope.DbContext.ScheduleAppointments.Where(x => x.Patient != null && x.Patient.Site.SiteID != x.Site.SiteID).ToList();
                    foreach (ScheduleAppointment sched in scheds)
                    {
                        sched.Site = sched.Patient.Site;
                        // Saved once per appointment, so rows already updated stay saved if a
                        // later save throws.
                        scope.DbContext.SaveChanges();
                    }
                    lbl.Text = "Fix applied";
                }

            }
        }
    }
}
