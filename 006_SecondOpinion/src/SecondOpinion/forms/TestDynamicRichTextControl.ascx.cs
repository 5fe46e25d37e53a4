/*
 * Test form for a rich-text box with an HTML editor extender: OpenObject fills in sample HTML, and
 * the buttons show the decoded text or the current time.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using AjaxControlToolkit;

namespace SecondOpinion.forms
{
    public partial class TestDynamicRichTextControl : SOFormBaseUserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs just before the extender renders, so the text box holds decoded markup; for
            // example "&lt;p&gt;" becomes "<p>".
            heeBody.PreRender += fixProblem;
        }

        public override void OpenObject(int objectID)
        {
            // For testing purposes
            txtBody.Text = "<p>This is a test</p>";
        }

        protected void btnTestSave_Click(object sender, EventArgs e)
        {
            lblResult.Text = getFixedText();
        }

        protected void btnTestPartialPostback_Click(object sender, EventArgs e)
        {
            lblResult.Text = DateTime.Now.ToString();
        }

        protected string getFixedText()
        {
            return Server.HtmlDecode(txtBody.Text);
        }

        protected void fixProblem(object sender, EventArgs e)
        {
            txtBody.Text = Server.HtmlDecode(txtBody.Text);
        }
    }
}
