/*
 * Master page for the form pages. On each load it registers two client scripts through the
 * ScriptManager, adding the hosting page's Version to each script URL as a query value. It also
 * exposes the hosting page as SOBasePage or SOFormBasePage, and exposes the comment block control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace SecondOpinion.forms
{
public partial class SiteForm : System.Web.UI.MasterPage
{
	protected void Page_Load(object sender, EventArgs e)
	{
		ScriptManager1.Scripts.Add(new ScriptReference(this.ResolveUrl("~/scripts/common.js?v=" + Version)));
		ScriptManager1.Scripts.Add(new ScriptReference(this.ResolveUrl("~/scripts/soform.js?v=" + Version)));
	}
        public string Version
        {
            get
            {
                // Requires the content page to derive from SOBasePage, since BasePage is null
                // otherwise.
                return BasePage.Version;
            }
        }
        public SOBasePage BasePage
        {
            get
            {
                if (Page is SOBasePage)
                    return Page as SOBasePage;
                else
                    return null;
            }
        }
        public SOFormBasePage FormBasePage
        {
            get
            {
                if (Page is SOFormBasePage)
                    return Page as SOFormBasePage;
                else
                    return null;
            }
        }


		public CommentBlockControl CommentControl
		{
			get
			{
				return CommentBlockControl1;
			}
		}
}

}
