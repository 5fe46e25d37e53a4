using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data.Entity;
using System.Web.Security;

using System.Web.Services;
using System.Web.Http;
using System.Net.Http;


using LanraZo.Util;

using System.ComponentModel.DataAnnotations;

using LanraZo.Web.FormInput;

namespace SecondOpinion
{
	/// <summary>
	/// Provides a page where someone can edit their account.
	/// </summary>
	public partial class editaccountoemr : SOBasePage
	{
		protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
		protected global::LanraZo.Web.FormInput.FormInputField fldOEMRAddress;
		protected global::System.Web.UI.WebControls.TextBox txtOEMRAddress;
		protected global::LanraZo.Web.FormInput.FormInputField fldOEMRUsername;
		protected global::System.Web.UI.WebControls.TextBox txtOEMRUsername;
		protected global::LanraZo.Web.FormInput.FormInputField fldOEMRPassword;
		protected global::System.Web.UI.WebControls.TextBox txtOEMRPassword;
		protected global::System.Web.UI.WebControls.Button btnSubmit;
		protected global::System.Web.UI.WebControls.HyperLink HyperLink1;

		private FormInputManager _FormInputManager;

		/// <summary>
		/// Handles the Page_Load event of the page.
		/// </summary>
		/// <param name="sender">The object raising the event.</param>
		/// <param name="e">The event argument containing application event data.</param>
		protected void Page_Load(object sender, EventArgs e)
		{
			// Ensure user is signed in.
			Security.VerifyUserSignedIn();

			// Initialize the form.
			if (!Page.IsPostBack)
			{
				// Filled only on the first load. Refilling on a postback would overwrite the
				// user's edits before btnSubmit_Click reads them.
				LoadOEMRInfo();
			}

			// Wire up the form input manager and C#-type controls to the page.
			_FormInputManager = FormInputManager.InitInstance(this);
			// Runs on every request, postbacks included, so the form controls are registered
			// before click handlers, which run after Page_Load.
			_FormInputManager.AddAndRegisterFormInputControls();
		}

		/// <summary>
		/// Loads the OEMR Info on the form.
		/// </summary>
		private void LoadOEMRInfo()
		{
			// The password box is not prefilled. On submit, whatever it holds, including an empty
			// value, becomes the stored password.
			txtOEMRAddress.Text = CurrentUser.OEMRURL;
			txtOEMRUsername.Text = CurrentUser.OEMRUsername;
		}

		/// <summary>
		/// Submits the user's info to the database.
		/// </summary>
		/// <param name="sender">The object raising the event.</param>
		/// <param name="e">The event argument containing application event data.</param>
		protected void btnSubmit_Click(object sender, EventArgs e)
		{
			using (UnitOfWorkScope scope = new UnitOfWorkScope())
			{
				// Get user from database.
				User user = CurrentUser;

				// Update attributes of user object.
				user.OEMRURL = txtOEMRAddress.Text.TrimEnd('/');
				user.OEMRUsername = txtOEMRUsername.Text;
				user.OEMRPassword = txtOEMRPassword.Text;
				user.UpdatedDt = DateTime.Now;

				// Save changes to the database.
				scope.SaveChanges();

				// Update session info since we've possibly changed some properties of the user above.
				Security.UpdateUserSignIn(user);

				// Redirect to account overview.
				Response.Redirect("account.aspx");
			}
		}
	}
}
