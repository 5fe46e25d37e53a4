/*
 * A page whose button passes the password text box's contents to S3DS.EncryptData and shows the
 * returned string in lblEncryptedPassword.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace SecondOpinion
{
    public class EncryptPassword : SOBasePage
    {
        protected Label lblPassword;
        protected TextBox txtPassword;
        protected Button btnEncrypt;
        protected Label lblEncryptedPassword;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnEncrypt_Click(object sender, EventArgs e)
        {
            S3DSEncDec.S3DS x = new S3DSEncDec.S3DS();
            lblEncryptedPassword.Text = x.EncryptData(txtPassword.Text);
            // The request thread then sleeps 5.5 seconds before the page is rendered back.
            System.Threading.Thread.Sleep(5500);
        }
    }
}
