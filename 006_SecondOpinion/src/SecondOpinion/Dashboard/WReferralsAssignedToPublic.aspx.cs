/*
 * Lists ready, open referrals waiting on a doctor for one dashboard tab. loadList takes them from
 * GetReferrals, flattens each into a row of display strings and binds the ListView.
 * lstvReferrals_ItemDataBound then gives each row's patient and summary links client-side
 * navigation. ListsPublic switches between the public list and the subclass's private unassigned
 * list. Filtering runs in two stages: a database query by state, visibility and site, then an
 * in-memory pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace SecondOpinion.Dashboard
{
    /// <summary>
    /// Dashboard tab "tabPR": ready, open, public referrals of the dashboard's sites (for a
    /// restricted specialist only those of their specialties) that the user has not completed a
    /// consultation on; the filter of ws utility.ReferralCompleteSignalR / SignalRHelper. WReferralsUnassigned lists
    /// the private ones with no doctor assigned instead.
    /// </summary>
    public class WReferralsAssignedToPublic : SOBasePage
    {
        private IList<ReferralInfo> referrals;

        protected HtmlForm form1;
        protected ListView lstvReferrals;

        [Serializable]
        private class ReferralInfo
        {
            public string Summary { get; set; }
            public string Urgency { get; set; }
            public string Patient { get; set; }
            public string SiteName { get; set; }
            public string Specialty { get; set; }
            public string Author { get; set; }
            public string CreatedDt { get; set; }
            public int ReferralID { get; set; }
            public string patientID { get; set; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            loadList();
        }

        /// <summary>Public referrals here; private ones with no doctor in WReferralsUnassigned.</summary>
        protected virtual bool ListsPublic { get { return true; } }

        private List<Referral> GetReferrals(UnitOfWorkScope unitOfWork)
        {
            // Copied to a local, so the query captures a plain bool rather than calling the
            // virtual property.
            bool isPublic = ListsPublic;
            // A valid, accessible siteid narrows the list to that one site; otherwise every site
            // the user can reach is used.
            List<int> sitesToUse = CDM.GetSitesToUse(Request, CurrentUser, Bus, unitOfWork);
            int userID = CurrentUser.UserID;
            bool restricted = CurrentUser.RestrictedSpecialist;
            // These are the user's specialty IDs, found through the doctors linked to the user.
            // They load before the referral query, so the in-memory restricted check tests a plain
            // list.
            List<int> specialtyIDs = unitOfWork.DbContext.Specialties.Where(sp => sp.Doctors.Any(d => d.User.UserID == userID)).Select(sp => sp.SpecialtyID).ToList();

            // For the public list the doctor-count clause is always true; for the private list it
            // keeps only referrals with no doctor. ToList ends the database stage, so the
            // following filter runs in memory.
            List<Referral> rr = (from p in unitOfWork.DbContext.Patients
                                 from r in p.Referrals
                                 where r.Ready == true && r.Complete == false && r.isPublic == isPublic &&
                                     (isPublic || r.Doctors.Count() == 0) &&
                                     sitesToUse.Contains(p.Site.SiteID)
                                 select r).ToList();

            // As in the live updates: a restricted specialist sees only referrals of their
            // specialties, and a referral the user has completed a consultation on is not waiting
            // on them.
            return rr.Where(r => (!restricted || (r.Specialty != null && specialtyIDs.Contains(r.Specialty.SpecialtyID))) &&
                    !r.Consultations.Any(c => c.Complete && c.Document != null && c.Document.Author != null && c.Document.Author.UserID == userID))
                .ToList();
        }

        private void loadList()
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // Patient and its Site are read without checks, because each referral was reached
                // through a patient whose site is in sitesToUse. Names read "Last, First
                // (VisibleID)", or "First (VisibleID)" when the last name is empty. Author leaves
                // out the ID and is empty when there is no author.
                referrals = GetReferrals(unitOfWork).Select(r => new ReferralInfo
                {
                    Summary = r.Summary,
                    Patient = (String.IsNullOrEmpty(r.Patient.LastName) ? r.Patient.FirstName : r.Patient.LastName + ", " + r.Patient.FirstName) + " (" + r.Patient.VisibleID + ")",
                    SiteName = r.Patient.Site.Name,
                    Specialty = r.Specialty == null ? "" : r.Specialty.Name,
                    Author = r.Author == null ? "" : (String.IsNullOrEmpty(r.Author.LastName) ? r.Author.FirstName : r.Author.LastName + ", " + r.Author.FirstName),
                    CreatedDt = r.CreatedDt.ToString("MM/dd/yyyy"),
                    Urgency = CDM.GetUrgencyName(r.Urgency, r.Patient.Site.SiteID),
                    ReferralID = r.ReferralID,
                    patientID = r.Patient.PatientID.ToString()
                }).ToList();
            }

            lstvReferrals.DataSource = referrals;
            lstvReferrals.DataBind();
        }

        protected void lstvReferrals_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            // Other item kinds, such as the empty-data item, carry no row links and are skipped.
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                LinkButton patientLink = (LinkButton)e.Item.FindControl("lnkPatient");
                if (patientLink != null)
                {
                    // The script navigates the frame two levels up to the patient and calls
                    // selectHomeTab. It returns false so the link does not post back.
                    string patientID = patientLink.Attributes["patientID"].ToString();
                    patientLink.OnClientClick = "parent.parent.ObjHandler.navigate('Patient', '" + patientID + "', false);parent.parent.ObjHandler.selectHomeTab();return false;";
                }

                LinkButton summaryLink = (LinkButton)e.Item.FindControl("lnkSummary");
                if (summaryLink != null)
                {
                    // Int32.Parse throws FormatException on a non-numeric attribute, and the
                    // parsed number, not the raw attribute, goes into the script.
                    int referralID = Int32.Parse(summaryLink.Attributes["referralID"].ToString());
                    summaryLink.OnClientClick = "parent.parent.ObjHandler.navigate('Referral', '" + referralID.ToString() + "', false);parent.parent.ObjHandler.selectHomeTab();return false;";
                }
            }
        }
    }
}
