/*
 * Loads the dashboard's list views. Each loader opens its own UnitOfWorkScope, turns the entities
 * into the flat row classes declared here, orders them newest first by CreatedDt, keeps the result
 * in the page's matching field and binds it to its ListView. The rows hold display values only,
 * including image paths and "TRUE"/"FALSE" text for the markup. Dynamically made consultation
 * buttons are restored from session state. The consultations list is re-sorted from the rows
 * already held in its field and rebound without a new query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using ButtonInfo = SecondOpinion.Dashboard.WReferralsAssignedToMe.ButtonInfo;

namespace SecondOpinion
{
    /// <summary>
    /// The dashboard's list rows and the lists no other piece loads.
    /// </summary>
    public partial class dashboard : SOBasePage
    {
        /// <summary>
        /// Row of the public referrals list; [Serializable] lets ASP.NET store these rows wherever
        /// it serializes page state, and patientID holds the patient's integer key as text.
        /// </summary>
        [Serializable]
        private class ReferralsAssignedToPublicInfo
        {
            public string Summary { get; set; }
            public string Patient { get; set; }
            public string Specialty { get; set; }
            public string SubSpecialty { get; set; }
            public string Author { get; set; }
            public DateTime CreatedDt { get; set; }
            public string Urgency { get; set; }
            public int ReferralID { get; set; }
            public string patientID { get; set; }
        }

        /// <summary>
        /// Row of the user's open referrals; Ready holds an app-relative icon path and ReadyString
        /// the same flag as "TRUE" or "FALSE".
        /// </summary>
        [Serializable]
        private class ReferralsIHaveCreatedInfo
        {
            public string Summary { get; set; }
            public string Patient { get; set; }
            public string Specialty { get; set; }
            public string SubSpecialty { get; set; }
            public DateTime CreatedDt { get; set; }
            public string Urgency { get; set; }
            public int ReferralID { get; set; }
            public string Ready { get; set; }
            public string ReadyString { get; set; }
            public string patientID { get; set; }
        }

        /// <summary>
        /// Row of referrals assigned to the user; unlike the other rows it keeps integer IDs and
        /// carries the consultation entities themselves.
        /// </summary>
        [Serializable]
        private class ReferralsAssignedToMeInfo
        {
            public string Summary { get; set; }
            public int ReferralID { get; set; }
            public int PatientID { get; set; }
            public string Patient { get; set; }
            public int NodeID { get; set; }
            public string Specialty { get; set; }
            public string SubSpecialty { get; set; }
            public string Author { get; set; }
            public string Urgency { get; set; }
            public DateTime CreatedDt { get; set; }
            public IList<Consultation> myConsultations { get; set; }
        }

        /// <summary>
        /// Row of the H list of referrals the user created; Complete and CompleteString follow the
        /// icon-path and TRUE/FALSE pattern used for Ready.
        /// </summary>
        [Serializable]
        private class HReferralsIHaveCreatedInfo
        {
            public string Summary { get; set; }
            public string Patient { get; set; }
            public string Specialty { get; set; }
            public string SubSpecialty { get; set; }
            public DateTime CreatedDt { get; set; }
            public string Urgency { get; set; }
            public int ReferralID { get; set; }
            public string Complete { get; set; }
            public string CompleteString { get; set; }
            public string patientID { get; set; }
        }

        [Serializable]
        private class HReferralsAssignedToMeInfo
        {
            public string Summary { get; set; }
            public string Patient { get; set; }
            public string Specialty { get; set; }
            public string SubSpecialty { get; set; }
            public DateTime CreatedDt { get; set; }
            public string Author { get; set; }
            public int ReferralID { get; set; }
            public string Complete { get; set; }
            public string CompleteString { get; set; }
            public string patientID { get; set; }
        }

        /// <summary>
        /// Row of the consultations the user created; HCIHCSort orders these by Body, Patient,
        /// ReferralSummary or CreatedDt, and the patient, document and referral IDs are kept as
        /// text.
        /// </summary>
        [Serializable]
        private class HConsultationsIHaveCreatedInfo
        {
            public string Body { get; set; }
            public string Patient { get; set; }
            public DateTime CreatedDt { get; set; }
            public int ConsultationID { get; set; }
            public string Complete { get; set; }
            public string CompleteString { get; set; }
            public string patientID { get; set; }
            public string documentID { get; set; }
            public string referralID { get; set; }
            public string ReferralSummary { get; set; }
        }

        /// <summary>
        /// Share row; ExpireDate is short-date text and DaysLeft a non-negative day count, both
        /// worked out once when the row is built.
        /// </summary>
        [Serializable]
        private class SharesIHaveCreatedInfo
        {
            public string Name { get; set; }
            public DateTime CreatedDt { get; set; }
            public string ShareID { get; set; }
            public string ExpireDate { get; set; }
            public string DaysLeft { get; set; }
            public string Active { get; set; }
            public string ActiveString { get; set; }
        }

        /// <summary>
        /// Ready, open, public referrals of the sites the user can reach.
        /// </summary>
        private void loadReferralsAssignedToPublic()
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // The reachable site IDs are read into a list first, so the Contains check below
                // tests each referral's patient site against them.
                var siteIDs = CurrentUserAvailableSites.Select(s => s.SiteID).ToList();
                // ToList loads the referrals before filtering, so the Where and Select run in
                // memory on entity objects, where the CDM.GetUrgencyName call and the string joins
                // are plain C#. A referral shows only when it is Ready, not Complete, public and
                // of a reachable site; a missing SubSpecialty becomes an empty string.
                referralsAssignedToPublic = unitOfWork.DbContext.Referrals.ToList()
                    .Where(r => r.Ready && !r.Complete && r.isPublic && siteIDs.Contains(r.Patient.Site.SiteID))
                    .Select(r => new ReferralsAssignedToPublicInfo
                    {
                        Summary = r.Summary,
                        Patient = r.Patient.FirstName + " " + r.Patient.LastName + " (" + r.Patient.VisibleID + ")",
                        Specialty = r.Specialty.Name,
                        SubSpecialty = r.SubSpecialty == null ? "" : r.SubSpecialty.Name,
                        Author = r.Author.FirstName + " " + r.Author.LastName,
                        CreatedDt = r.CreatedDt,
                        Urgency = Dashboard.CDM.GetUrgencyName(r.Urgency, r.Patient.Site.SiteID),
                        ReferralID = r.ReferralID,
                        patientID = r.Patient.PatientID.ToString()
                    }).OrderByDescending(r => r.CreatedDt).ToList();
            }

            lstvReferralsAssignedToPublic.DataSource = referralsAssignedToPublic;
            lstvReferralsAssignedToPublic.DataBind();
        }

        /// <summary>
        /// The user's own open referrals (completed ones are in the H list).
        /// </summary>
        private void loadReferralsIHaveCreated()
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // Selection is by author alone and leaves out completed referrals, so referrals
                // not yet ready are listed too, told apart by the Ready icon.
                referralsIHaveCreated = unitOfWork.DbContext.Referrals.ToList()
                    .Where(r => r.Author.UserID == CurrentUser.UserID && !r.Complete)
                    .Select(r => new ReferralsIHaveCreatedInfo
                    {
                        Summary = r.Summary,
                        Patient = r.Patient.FirstName + " " + r.Patient.LastName + " (" + r.Patient.VisibleID + ")",
                        Specialty = r.Specialty.Name,
                        SubSpecialty = r.SubSpecialty == null ? "" : r.SubSpecialty.Name,
                        CreatedDt = r.CreatedDt,
                        Urgency = Dashboard.CDM.GetUrgencyName(r.Urgency, r.Patient.Site.SiteID),
                        ReferralID = r.ReferralID,
                        Ready = r.Ready ? "~/images/active-16.png" : "~/images/inactive-16.png",
                        ReadyString = r.Ready ? "TRUE" : "FALSE",
                        patientID = r.Patient.PatientID.ToString()
                    }).OrderByDescending(r => r.CreatedDt).ToList();
            }

            lstvReferralsIHaveCreated.DataSource = referralsIHaveCreated;
            lstvReferralsIHaveCreated.DataBind();
        }

        private void loadSharesIHaveCreated()
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                int userID = CurrentUserID;
                // Here the Where runs before ToList, so only the author's shares are read, and the
                // date text and day count are then built in memory. DaysLeft counts whole calendar
                // days from today's local date: a share expiring on the 10th, seen on the 7th,
                // gives 3, and one that expired yesterday gives -1, clamped to 0.
                sharesIHaveCreated = unitOfWork.DbContext.Shares.Where(s => s.AuthorId == userID).ToList()
                    .Select(s => new SharesIHaveCreatedInfo
                    {
                        Name = s.Name,
                        CreatedDt = s.CreatedDt,
                        ShareID = s.ShareID.ToString(),
                        ExpireDate = s.Expiration.ToString("d"),
                        DaysLeft = Math.Max(0, (s.Expiration.Date - DateTime.Now.Date).Days).ToString(),
                        Active = s.Active ? "~/images/active-16.png" : "~/images/inactive-16.png",
                        ActiveString = s.Active ? "TRUE" : "FALSE"
                    }).OrderByDescending(s => s.CreatedDt).ToList();
            }

            lstvSharesIHaveCreated.DataSource = sharesIHaveCreated;
            lstvSharesIHaveCreated.DataBind();
        }

        private void loadSharesIHaveClaimed()
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                int userID = CurrentUserID;
                // A share is listed once the user is among its Users, whoever created it; the row
                // values are built as in loadSharesIHaveCreated.
                sharesIHaveClaimed = unitOfWork.DbContext.Shares.Where(s => s.Users.Any(u => u.UserID == userID)).ToList()
                    .Select(s => new SharesIHaveClaimedInfo
                    {
                        Name = s.Name,
                        CreatedDt = s.CreatedDt,
                        ShareID = s.ShareID.ToString(),
                        ExpireDate = s.Expiration.ToString("d"),
                        DaysLeft = Math.Max(0, (s.Expiration.Date - DateTime.Now.Date).Days).ToString(),
                        Active = s.Active ? "~/images/active-16.png" : "~/images/inactive-16.png",
                        ActiveString = s.Active ? "TRUE" : "FALSE"
                    }).OrderByDescending(s => s.CreatedDt).ToList();
            }

            lstvSharesIHaveClaimed.DataSource = sharesIHaveClaimed;
            lstvSharesIHaveClaimed.DataBind();
        }

        /// <summary>
        /// Puts the public list's saved consultation buttons back after a postback.
        /// </summary>
        private void createWRATPConsultationButtonFromList()
        {
            // ASP.NET does not keep controls added in code between requests, so the saved buttons
            // are added again on each postback; a missing session entry, or one of another type,
            // leaves nothing to restore.
            IList<ButtonInfo> lbi = Session["WRATPConsultationButtons"] as IList<ButtonInfo>;
            if (lbi == null)
                return;
            foreach (ButtonInfo bi in lbi)
            {
                // The saved placeToAdd is the control object from the request that saved it, so
                // the current tree is searched for a control with the same ID; when none is found,
                // that button is skipped.
                var c = FindControlRecursive(this.Form, bi.placeToAdd.ID);
                if (c != null)
                    c.Controls.Add(bi.imgBtn);
            }
        }

        /// <summary>
        /// Sorts the consultations I have created ("Dec" ascending, else descending) by the column
        /// the command names, then flips the link's argument for the next click.
        /// </summary>
        private void HCIHCSort(string commandName, string commandArgument, LinkButton lnkBtn = null)
        {
            // The key returns object so that string and DateTime columns can share one variable;
            // the ordering then goes through the default comparer, which puts nulls first in
            // ascending order.
            Func<HConsultationsIHaveCreatedInfo, object> key = null;
            switch (commandName)
            {
                case "HCIHCBody": key = c => c.Body; break;
                case "HCIHCPatient": key = c => c.Patient; break;
                case "HCIHCReferral": key = c => c.ReferralSummary; break;
                case "HCIHCCreated": key = c => c.CreatedDt; break;
            }
            // An unknown command name leaves the order unchanged, but the list is still rebound
            // and the link's argument still flipped.
            if (key != null)
                hconsultationsIHaveCreated = (commandArgument == "Dec" ? hconsultationsIHaveCreated.OrderBy(key) : hconsultationsIHaveCreated.OrderByDescending(key)).ToList();

            // Only the link's stored argument flips: "Dec" becomes "Asc", and any other value,
            // empty included, becomes "Dec". The order used on this call comes from the
            // commandArgument passed in.
            if (lnkBtn != null)
                lnkBtn.CommandArgument = lnkBtn.CommandArgument == "Dec" ? "Asc" : "Dec";

            lstvHConsultationsIHaveCreated.DataSource = hconsultationsIHaveCreated;
            lstvHConsultationsIHaveCreated.DataBind();
        }
    }
}
