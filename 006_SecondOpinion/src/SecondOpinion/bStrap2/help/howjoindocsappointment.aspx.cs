/*
 * Help page code-behind that inherits SOBasePage and has an empty load handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.bStrap2.help
{
    public partial class howjoindocsappointment : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
