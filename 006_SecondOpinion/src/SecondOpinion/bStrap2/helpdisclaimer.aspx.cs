/*
 * Code-behind for a help and disclaimer page built on SOBasePage; it adds no server-side
 * behaviour.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LanraZo.Util;

namespace SecondOpinion.bStrap2
{
    public partial class helpdisclaimer : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
