/*
 * Shows the configured close-tab message text in a label on load.
 */
using System;

namespace SecondOpinion
{
    public partial class closeTab : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            lblMessage.Text = SecondOpinionBus.Instance.GetCloseTabMessage();
        }
    }
}
