/*
 * Empty test page built on SOBasePage, so it still gets the base page's culture setup and cookie
 * sign-in check before it loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

namespace SecondOpinion.test.bootstrap
{
    public partial class bootstrapTesting : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
