/*
 * Lists all users for service admins: the role check runs first, and then the users are fetched
 * and bound to lstvUsers inside one unit of work.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion.Dal;

namespace SecondOpinion
{
    public partial class users : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e) {
            Security.VerifyUserInRole("serviceadmin");

            using (new UnitOfWorkScope())
            {
                lstvUsers.DataSource = Bus.Dal.GetUsers();
                lstvUsers.DataBind();
            }

        }
    }
}
