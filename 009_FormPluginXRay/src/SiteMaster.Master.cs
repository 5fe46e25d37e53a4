/*
 * Code-behind for the site master page; page load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;

namespace FormPlugin_XRay {
    public partial class SiteMaster : MasterPage {
        protected void Page_Load(object sender, EventArgs e) {}
    }
}
