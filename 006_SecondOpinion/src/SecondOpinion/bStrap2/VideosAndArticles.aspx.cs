/*
 * Code-behind with an empty Page_Load, so this class adds only the form1 control field to its
 * SOBasePage base.
 */
using LanraZo.Util;
using System;
using System.Data.Entity;
using System.Web.UI;

namespace SecondOpinion.bStrap2
{
    public partial class videosandarticles : SOBasePage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
