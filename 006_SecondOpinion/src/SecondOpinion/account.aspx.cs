/*
 * Shows the signed-in user's account details and lets the user join or leave sites. The first
 * request fills the labels and lists from CurrentUser and saves the user's site IDs in ViewState.
 * Later postbacks rebind the site list from those saved IDs through the UnitOfWorkScope overload
 * of LoadUserSites. The add-site popup checks a site name and password before linking the site to
 * the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using myLFLib.Naionals;
using System.Xml.Linq;
using System.Linq.Expressions;

namespace SecondOpinion
{
public partial class account : SOBasePage
{
    private LanraZo.Web.FormInput.FormInputManager _FormInputManager;

    protected void Page_Load(object sender, EventArgs e)
    {
        Security.VerifyUserSignedIn();

        // Labels and lists are filled only on the first request; postbacks keep their state and
        // refresh the site list through the event handlers.
        if (!Page.IsPostBack)
        {
            LoadUserInfo();
        }

        _FormInputManager = LanraZo.Web.FormInput.FormInputManager.InitInstance(Page);
        _FormInputManager.AddAndRegisterFormInputControls();

        // The settings are compared as the exact text "false", so any other value leaves the
        // OpenEMR or Zimbra fieldset visible.
        if(Bus.GetUseOpenEMR() == "false") fldOpenEMR.Visible = false;
        if(Bus.GetUseZimbra() == "false") fldZimbra.Visible = false;
    }

    private void LoadUserInfo()
    {
        using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
        {
            User user = CurrentUser;
            if (user == null) Response.Redirect("/");

            lblAccountType.Text = user.Roles;
            lblEmail.Text = user.Email;
            lblFirstName.Text = user.FirstName;
            lblLastName.Text = user.LastName;

            // Only an empty string is shown as "Not specified"; any other value, whitespace
            // included, is displayed as it is.
            if (user.OEMRUsername == "")
            {
                lblOEMRUsername.Text = "Not specified";
            }
            else
            {
                lblOEMRUsername.Text = user.OEMRUsername;
            }

            if (user.OEMRURL == "")
            {
                lblOEMRURL.Text = "Not specified";
            }
            else
            {
                lblOEMRURL.Text = user.OEMRURL;
            }

            if (user.ZimbraURL == "")
            {
                lblZimbraURL.Text = "Not specified";
            }
            else
            {
                lblZimbraURL.Text = user.ZimbraURL;
            }

            if (user.ZimbraUsername == "")
            {
                lblZimbraUsername.Text = "Not specified";
            }
            else
            {
                lblZimbraUsername.Text = user.ZimbraUsername;
            }

            LoadUserPhoneNumbers(user);
            LoadUserAddresses(user);
            LoadUserSites(user);

            // These IDs are the only site state kept across postbacks; the other LoadUserSites
            // overload and both handlers below read them.
            UserSites = user.Sites.Select(s => s.SiteID).ToList();
        }
    }

    private void LoadUserPhoneNumbers(User user)
    {
        lstvPhoneNumbers.DataSource = user.PhoneNumbers.ToList<PhoneNumber>();
        lstvPhoneNumbers.DataBind();
    }

    private void LoadUserAddresses(User user)
    {
        lstvAddresses.DataSource = user.Addresses.ToList<Address>();
        lstvAddresses.DataBind();
    }

    private void LoadUserSites(User user)
    {
        lstvSites.DataSource = user.Sites.ToList<Site>();
        lstvSites.DataBind();
    }

    private List<int> UserSites
    {
        get
        {
            return (ViewState["UserSites"] == null) ? null : (List<int>)ViewState["UserSites"];
        }
        set
        {
            ViewState["UserSites"] = value;
        }
    }

    /// <summary>
    /// Relies on UserSites having been set on the first load; the site list is rebuilt from the
    /// saved IDs rather than from CurrentUser.
    /// </summary>
    private void LoadUserSites(UnitOfWorkScope unitOfWork)
    {
        lstvSites.DataSource = unitOfWork.DbContext.Sites.Where(s => UserSites.Any(siteID => siteID == s.SiteID)).ToList<Site>();
        lstvSites.DataBind();
    }

    protected void lstvSites_ItemCommand(object sender, ListViewCommandEventArgs e)
    {
        // The command argument is the site ID; the ID is taken out of ViewState and the link is
        // removed from the user before saving, so the rebind no longer shows the site.
        if (e.CommandName == "RemoveSite")
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                int siteID = Convert.ToInt32(e.CommandArgument);
                UserSites.Remove(siteID);
                Site site = Bus.Dal.GetSiteBySiteID(siteID);
                CurrentUser.Sites.Remove(site);
                unitOfWork.SaveChanges();
                LoadUserSites(unitOfWork);
            }
        }
    }

    protected void lnkAddSite_Click(object sender, EventArgs e)
    {
        lblError.Text = "";
        txtSiteName.Text = "";
        txtSitePassword.Text = "";
        mpeAddSite.Show();
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
        {
            // Starts as an empty sequence, so a blank or whitespace-only password skips the lookup
            // and falls into the error branch.
            IEnumerable<Site> selectSite = new List<Site>().ToArray();
            
            if (string.IsNullOrEmpty(txtSitePassword.Text.Trim()) == false)
            {
                // The name and password are compared as typed, untrimmed; the trim above is used
                // only for the blank check.
                selectSite = unitOfWork.DbContext.Sites.Where(ds => ds.Name == txtSiteName.Text && ds.Password == txtSitePassword.Text);
            }

            // The first matching site is linked and saved, then its ID is added to UserSites so
            // the rebind shows it; with no match the popup is shown again with the error.
            if (selectSite.Count() > 0)
            {
                CurrentUser.Sites.Add(selectSite.First());
                unitOfWork.SaveChanges();
                UserSites.Add(selectSite.First().SiteID);
                LoadUserSites(unitOfWork);
            }
            else
            {
                lblError.Text = "Site Name and Site Password are incorrect.";
                mpeAddSite.Show();
            }
        }
    }
}

}
