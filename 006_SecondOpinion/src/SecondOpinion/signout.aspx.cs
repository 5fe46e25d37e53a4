using System;
using System.Web.Security;

namespace SecondOpinion
{
    /// <summary>
    /// Ends the session and the forms ticket, then goes to returnurl or the sign-in page.
    /// </summary>
    public class signout : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Abandon();
            FormsAuthentication.SignOut();
            LanraZo.Web.WebUtil.ClearLoginCookie("SecondOpinionNET");
            string returnUrl = Request["returnurl"];
            Response.Redirect(string.IsNullOrEmpty(returnUrl) ? "~/signin.aspx" : returnUrl, false);
        }
    }
}
