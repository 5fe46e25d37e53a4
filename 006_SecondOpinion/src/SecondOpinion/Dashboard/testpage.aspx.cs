/*
 * Runs on every load of this page; it only opens and disposes an empty unit-of-work scope and
 * touches no controls or data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanraZo.Web.FormInput;
using log4net;
using log4net.Config;
using SecondOpinion.Bus;
using SecondOpinion.Dal;

namespace SecondOpinion.Dashboard
{
    public partial class testpage : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
            }

        }
    }
}
