/*
 * Code-behind for the helpdecision page, inheriting SOBasePage; its Page_Load handler is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MiteRen.bStrap2
{
    public partial class helpdecision : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
