/*
 * Master page for the blank layout; its properties let markup reach the content page as SOBasePage
 * or SOFormBasePage, or get null when the page is another type.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.bStrap
{
    public partial class Blank : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public string Version
        {
            get
            {
                // Reads the version from the content page, so this needs that page to derive from
                // SOBasePage.
                return BasePage.Version;
            }
        }


        public SOBasePage BasePage
        {
            get
            {
                if (this.Page is SOBasePage)
                    return this.Page as SOBasePage;

                return null;
            }
        }

        public SOFormBasePage FormBasePage
        {
            get
            {
                if (this.Page is SOFormBasePage)
                    return (SOFormBasePage)this.Page;

                return null;
            }
        }
    }
}
