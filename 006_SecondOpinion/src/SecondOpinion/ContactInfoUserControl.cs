/*
 * Fills a contact panel with a user's name, email, phone numbers and addresses. The user is either
 * looked up by id through the data layer or passed in already loaded. When the request carries a
 * webview parameter, Page_Load hides the link that opens the panel.
 */
using log4net;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion
{
    public partial class ContactInfoUserControl : SOBaseUserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["webview"] != null)
            {
                lnkContactInfo.Visible = false;
            }
        }

        /// <summary>
        /// An id with no matching user leaves the labels and lists as they were.
        /// </summary>
        public void LoadUserInfo(int userID)
        {
            User user = BasePage.Bus.Dal.GetUserByUserID(userID);
            if (user != null) LoadUserInfo(user);
        }

        /// <summary>
        /// The user must not be null. Both ListViews are rebound from the user's collections.
        /// </summary>
        public void LoadUserInfo(User user)
        {
            lblEmail.Text = user.Email;
            lblUserName.Text = user.FirstName + " " + user.LastName;
            lstvPhoneNumbers.DataSource = user.PhoneNumbers;
            lstvPhoneNumbers.DataBind();
            lstvAddresses.DataSource = user.Addresses;
            lstvAddresses.DataBind();
        }
    }
}
