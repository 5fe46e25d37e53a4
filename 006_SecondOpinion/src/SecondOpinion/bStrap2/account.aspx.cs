/*
 * Shows the signed-in user's account page. After the authentication check, it renders the password
 * policy as an HTML bullet list and fills the name, email and patient ID boxes from the database.
 * The user row is looked up by the current user ID. The FHIR link row is looked up only once a
 * user is found, and either lookup leaves its boxes unchanged when nothing matches.
 */
namespace SecondOpinion.bStrap2
{
    using System;
    using System.Data.Entity;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class account : SOBasePage
    {
        protected HtmlForm form1;
        protected TextBox txtFirstname;
        protected TextBox txtLastname;
        protected TextBox txtEmail;
        protected Label lblResult;
        protected TextBox txtEpicPatientID;
        protected TextBox txtCurrentPassword;
        protected TextBox txtNewPassword;
        protected TextBox txtConfirmPassword;
        protected Label lblPasswordInstructions;
        protected Label lblResult2;

        protected void Page_Load(object sender, EventArgs e)
        {
            Security.VerifyUserIsAuthenticated();
            SetPasswordRequirementsTextInLabel();
            LoadUserInfo();
        }

        private void SetPasswordRequirementsTextInLabel()
        {
            var requirements = Bus.PasswordPolicyHandler.GetRequirements();
            // Each requirement becomes one li element; with no requirements the label gets an
            // empty ul pair.
            var sb = new StringBuilder("<ul>");
            foreach (var requirement in requirements)
            {
                sb.AppendFormat("<li>{0}</li>", requirement);
            }
            sb.Append("</ul>");

            this.lblPasswordInstructions.Text = sb.ToString();
        }

        private void LoadUserInfo()
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                User user = scope.DbContext.Users.Where(x => x.UserID == CurrentUserID).FirstOrDefault();
                if (user != null)
                {
                    txtFirstname.Text = user.FirstName;
                    txtLastname.Text = user.LastName;
                    txtEmail.Text = user.Email;
                    // The FHIR user is matched through its User navigation property, and rows with
                    // no linked user are skipped.
                    FHIRUser fhirUser = scope.DbContext.FHIRUsers.Where(x => x.User != null && x.User.UserID == user.UserID).FirstOrDefault();
                    if (fhirUser != null)
                    {
                        txtEpicPatientID.Text = fhirUser.FHIRPatientID;
                    }
                }
            }
        }
    }
}
