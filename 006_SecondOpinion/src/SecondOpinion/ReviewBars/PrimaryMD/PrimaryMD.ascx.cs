/*
 * Code-behind for a user control derived from SOBaseUserControl; its load handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SecondOpinion.ReviewBars.PrimaryMD
{
    public partial class PrimaryMD : SOBaseUserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
