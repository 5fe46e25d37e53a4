/*
 * Serves a page whose load only reads the current session ID into an unused local, so requesting
 * it accesses session state and has no other effect here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
using System.Net.Configuration;
using System.Web.Configuration;

namespace SecondOpinion
{
    public partial class RefreshSessionState : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String sid = Session.SessionID;
        }
    }
}
