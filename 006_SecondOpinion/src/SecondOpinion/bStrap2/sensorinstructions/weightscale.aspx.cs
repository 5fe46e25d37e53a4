/*
 * Code-behind with an empty Page_Load; the class only declares the form1 control on top of its
 * SOBasePage base, so the server does no page-specific work here.
 */
using System;
using System.Data.Entity;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LanraZo.Util;
using LanraZo.Web;

namespace SecondOpinion.bStrap2.sensorinstructions
{
    public partial class weightscale : SOBasePage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
