using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SecondOpinion.bStrap2
{
    public partial class mysensors : SOBasePage
    {
        /// <summary>
        /// Each load of the page first calls Security.VerifyUserIsAuthenticated; the page's code
        /// does nothing else.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.VerifyUserIsAuthenticated();

        }
    }
}
