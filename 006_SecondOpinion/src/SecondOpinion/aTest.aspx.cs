/*
 * Builds a query for users linked to the site with ID 5 inside a unit-of-work scope, and writes
 * the full text of any exception to label1 instead of failing the page.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Linq;
using System.Data.Entity;

namespace SecondOpinion
{
    public partial class aTest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {


            try
            {

                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    IQueryable<User> iq = unitOfWork.DbContext.Users;

                    IQueryable<User> newIq = iq.Where(u => u.Sites.Any(us => us.SiteID == 5));

                    // Converting an Entity Framework query to a string gives its SQL text without
                    // running it.
                    String test = newIq.ToString();
                }
            }
            catch (Exception ex)
            {
                this.label1.Text = ex.ToString();
            }
        }
    }
}
