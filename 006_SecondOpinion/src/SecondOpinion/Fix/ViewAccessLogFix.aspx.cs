/*
 * Sets the view-access-logs attribute to true for every user whose Roles value is not exactly
 * patientuser, saving after each one. It runs on page load only when the current user's Roles
 * equals serviceadmin. Otherwise the label keeps its refusal text.
 */
using SecondOpinion; using SecondOpinion.Dal; using System; using System.Collections.Generic; using System.Linq; using System.Web; using System.Web.UI; using System.Web.UI.WebControls; using System.Linq.Expressions;

namespace SecondOpinion.Fix
{
    public class ViewAccessLogFix : SOBasePage
    {
        protected System.Web.UI.WebControls.Label lbl;

        /////////////////////////////////////////////////////////////
        protected void Page_Load(object sender, System.EventArgs e)
        {
            lbl.Text = "Unauthorized! Only ServiceAdmin accounts can perform this fix.";

            if (CurrentUser != null && CurrentUser.Roles == "serviceadmin")
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    // Exact comparison: a Roles string that holds patientuser together with other
                    // text is still granted the attribute.
                    List<User> users = scope.DbContext.Users.Where(x => x.Roles != "patientuser").ToList();
                    foreach (User user in users)
                    {
                        user.ViewAccessLogsAttr = true;
                        scope.DbContext.SaveChanges();
                    }
                    lbl.Text = "Fix applied";
                }

            }
        }
    }
}
