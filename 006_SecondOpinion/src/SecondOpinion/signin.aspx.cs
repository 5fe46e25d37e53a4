using System;
using System.Threading;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SecondOpinion
{
    /// <summary>
    /// The staff sign-in page: the licence check (an unlicensed server sends the browser on to
    /// licensing.aspx), then user name and password through SecurityHelper.SignIn.
    /// </summary>
    public class signin : SOBasePage
    {
        protected HtmlForm form1;
        protected TextBox txtUsername;
        protected TextBox txtPassword;
        protected CheckBox chkRememberMe;
        protected Button btnSubmit;
        protected Label lblResult;

        protected void Page_Load(object sender, EventArgs e)
        {
            // if sign-in goes through the external AIMS page, the main sign-in page is not allowed
            if (!Bus.GetAllowMainSignInPage())
            {
                Response.Redirect(Bus.GetAIMsExternalSignInPageURL(), false);
                return;
            }
            if (!IsPostBack)
                txtUsername.Focus();
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (!isValidLicense())
                return;
            string message = Security.SignIn(txtUsername.Text.Trim(), txtPassword.Text.Trim(), null, false, chkRememberMe.Checked, false);
            if (message == null)
                return;
            lblResult.Text = message;
            txtPassword.Focus();
            Thread.Sleep(3000); // To curb brute-force attacks
        }
    }
}
