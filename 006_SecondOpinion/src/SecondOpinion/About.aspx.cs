/*
 * Page code-behind deriving from SOBasePage, with an empty load handler.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace SecondOpinion {
	public partial class About : SOBasePage {
    protected void Page_Load(object sender, EventArgs e) {
    }
	}
}
