/*
 * Code-behind for a filter dialog that shows date, patient and referral filter panels according to
 * query-string flags and saves the user's choices into session state. On first load it fetches the
 * user's accessible sites and root specialties, puts an "All" entry with ID 0 at the top of each
 * list, and binds them to whichever panel is enabled. On submit it writes the selected values and
 * an optional date range to session keys, then reloads the parent window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;

namespace SecondOpinion.Reporting
{
    public partial class Filters : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps postbacks from rebuilding the lists and
            // resetting the selections that btnSubmit_Click reads.
            if (!IsPostBack)
               {
                   using (SecondOpinion.UnitOfWorkScope scope = new SecondOpinion.UnitOfWorkScope())
                   {
                       User CurrentUser = scope.DbContext.Users.Where(u => u.UserID == this.CurrentUser.UserID).FirstOrDefault();

                       IList<Site> sites = Bus.GetUserAccessibleSites(CurrentUser).ToList();
                       // The "All" item at index 0 is the default selection; if the user leaves
                       // it, its value 0 is what btnSubmit_Click stores in session.
                       sites.Insert(0, new Site() { Name = "All", SiteID = 0 });

                       string specialtyVariation = Bus.GetSpecialtyVariation();

                       IList<Specialty> specialties = Bus.Dal.GetRootSpecialties(specialtyVariation, CurrentUser).ToList();
                       specialties.Insert(0, new Specialty() { Name = "All", SpecialtyID = 0 });

                       pnlDateRange.Visible = false;
                       pnlPatientFilters.Visible = false;
                       pnlReferralFilters.Visible = false;

                       if (!isDateFound)
                       {
                           pnlDateRange.Visible = true;
                       }

                       // When both flags are true only the referral panel is shown, e.g.
                       // ?patientFilter=true&referralFilter=true binds just the lstRef lists.
                       if (usingPatientFilter & !usingReferralFilter)
                       {
                           pnlPatientFilters.Visible = true;

                           lstPatSpecialty.DataSource = specialties;
                           lstPatSpecialty.DataBind();

                           lstPatSite.DataSource = sites;
                           lstPatSite.DataBind();
                       }

                       if (usingReferralFilter)
                       {
                           pnlReferralFilters.Visible = true;

                           lstRefSpecialty.DataSource = specialties;
                           lstRefSpecialty.DataBind();

                           lstRefSite.DataSource = sites;
                           lstRefSite.DataBind();
                       }
                   }
               }
        }

        /// <summary>
        /// The check ignores case, so "True" or "TRUE" count as set, while a missing key or any
        /// other value such as "1" gives false; the two properties below follow the same rule.
        /// </summary>
        private bool usingPatientFilter
        {
            get
            {
                return Request.QueryString["patientFilter"] != null && Request.QueryString["patientFilter"].ToString().ToLower() == "true";
            }
        }

        private bool usingReferralFilter
        {
            get
            {
                return Request.QueryString["referralFilter"] != null && Request.QueryString["referralFilter"].ToString().ToLower() == "true";
            }
        }

        private bool isDateFound
        {
            get
            {
                return Request.QueryString["isDateFound"] != null && Request.QueryString["isDateFound"].ToString().ToLower() == "true";
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Session["filters"] = true;

            // If neither flag is set, filterSite and filterSpecialty keep whatever values the
            // session already held.
            if (usingPatientFilter && !usingReferralFilter)
            {
                Session["filterSite"] = lstPatSite.SelectedItem.Value;
                Session["filterSpecialty"] = lstPatSpecialty.SelectedItem.Value;
            }

            if (usingReferralFilter)
            {
                Session["filterSite"] = lstRefSite.SelectedItem.Value;
                Session["filterSpecialty"] = lstRefSpecialty.SelectedItem.Value;
            }

            // The dates are stored as the entered text, without parsing; in every other case both
            // keys are reset to empty strings.
            if (!isDateFound && chkUserDateRange.Checked && (usingReferralFilter || usingPatientFilter))
            {
                Session["filterFromDate"] = txtFromDate.Text;
                Session["filterToDate"] = txtToDate.Text;
            }
            else
            {
                Session["filterFromDate"] = "";
                Session["filterToDate"] = "";
            }

            // Reassigning the parent window's location to itself reloads the page hosting this one
            // once the response runs in the browser.
            string script = "parent.location = parent.location;";
            ScriptManager.RegisterStartupScript(this, GetType(), "applyFilters", script, true);
        }
    }
}
