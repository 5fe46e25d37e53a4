/*
 * Shows a user's name, email, phone numbers and addresses, and hides the contact link when the
 * request carries a "webview" value. The ID overload of LoadUserInfo looks the user up, does
 * nothing if none is found, and otherwise hands the user to the overload that fills the labels and
 * binds both lists.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;

namespace FormPlugin_XRay
{
    public partial class ContactInfoUserControl : SOBaseUserControl
    {
        public int UserID
        {
            get
            {
                // The ID is kept in ViewState so it survives postbacks; before it is set, 0 is
                // returned.
                if (ViewState["UserID"] != null)
                    return Convert.ToInt32(ViewState["UserID"]);
                else
                    return 0;
            }
            set { ViewState["UserID"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["webview"] != null)
            {
                lnkContactInfo.Visible = false;
            }
        }
        
        public void LoadUserInfo(int userID)
        {
            var user = Bus.Dal.GetUserByUserID(userID);

            if(user != null)
                LoadUserInfo(user);
        }

        public void LoadUserInfo(User user)
        {
            lblEmail.Text = user.Email;
            lblUserName.Text = user.FirstName + " " + user.LastName;

            // Each list needs DataBind after its DataSource is set, or it renders nothing.
            lstvPhoneNumbers.DataSource = user.PhoneNumbers;
            lstvPhoneNumbers.DataBind();

            lstvAddresses.DataSource = user.Addresses;
            lstvAddresses.DataBind();
        }
    }
}
