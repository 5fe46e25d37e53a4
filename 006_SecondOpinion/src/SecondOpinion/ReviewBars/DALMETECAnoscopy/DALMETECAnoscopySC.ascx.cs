/*
 * Builds a table of anoscopy review-bar records for referrals and binds it to a ListView, each row
 * showing coloured status icons for the steps of a referral. loadStatuses is the entry point: it
 * settles which tab to load and, for the referral tab, calls loadReferralStatuses. That method
 * reads an optional DateFrom/DateTo window from the request, picks records by patient or site
 * scope, author, creation date and completion flag, and trims them to the user's allowed patients.
 * Each record becomes a LoadedReferralStatuses row, and the ItemDataBound handler then turns the
 * patient and referral links into client-side navigation in the parent frame.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SecondOpinion.Dal;
using SecondOpinion.ReviewBars.DALMETECAnoscopy;
using log4net;

namespace SecondOpinion.ReviewBars.DALMETECAnoscopy {
    public class DALMETECAnoscopySC : SOBaseUserControl {
        protected ListView lstvReferralStatuses;

        // What statuses does this hardcoded review bar support?
        private bool _SupportsPatientStatuses = false;
        /// <summary>
        /// These flags are only read through SupportsPatientStatuses and SupportsReferralStatuses;
        /// loadStatuses itself handles only the referral tab.
        /// </summary>
        private bool _SupportsReferralStatuses = true;

        /// <summary>
        /// One display row per review-bar record, holding text for the name columns, ids for the
        /// links and an image path for each status column.
        /// </summary>
        [Serializable]
        private class LoadedReferralStatuses {
            public string SiteName { get; set; }
            public string Patient { get; set; }
            public int patientID { get; set; }
            public string Referral { get; set; }
            public int referralID { get; set; }
            public string PatConsent { get; set; }
            public string HIPAAandMedReleaseComplete { get; set; }
            public string IntakeFormComplete { get; set; }
            public string ExamComplete { get; set; }
            public string PathResultReceived { get; set; }
            public string PathResultReviewed { get; set; }
            public string PatPostTestCounseled { get; set; }
            public string ReportLetterApproved { get; set; }
            public string ReportLetterSentToMD { get; set; }
            public string DocsUploaded { get; set; }
            public string LetterDrafted { get; set; }

            /// <summary>
            /// Reads r.Patient, r.Patient.Site and r.Referral without null checks, so callers pass
            /// only records with a referral; every query below filters on v.Referral != null first.
            /// </summary>
            public LoadedReferralStatuses(ReviewBarDALMETECAnoscopy r) {
                SiteName = r.Patient.Site.Name;
                // Displays as first name, space, last name, then the visible id in parentheses.
                Patient = r.Patient.FirstName + " " + r.Patient.LastName + " (" + r.Patient.VisibleID + ")";
                patientID = r.Patient.PatientID;
                Referral = r.Referral.Summary + " (" + r.Referral.SecondaryID + ")";
                referralID = r.Referral.ReferralID;
                // Each status code maps to an icon in the same way: 0 gives the red image, 1 the
                // yellow one, and any other value, such as 2 or a negative number, falls through
                // to green.
                PatConsent = (r.PatConsent == 0) ? "~/ReviewBars/DALMETECAnoscopy/images/PatConsent_red.png" :
                    ((r.PatConsent == 1) ? "~/ReviewBars/DALMETECAnoscopy/images/PatConsent_yellow.png" : "~/ReviewBars/DALMETECAnoscopy/images/PatConsent_green.png");
                HIPAAandMedReleaseComplete = (r.HIPAAandMedReleaseComplete == 0) ? "~/ReviewBars/DALMETECAnoscopy/images/HIPAAandMedReleaseComplete_red.png" :
                    ((r.HIPAAandMedReleaseComplete == 1) ? "~/ReviewBars/DALMETECAnoscopy/images/HIPAAandMedReleaseComplete_yellow.png" : "~/ReviewBars/DALMETECAnoscopy/images/HIPAAandMedReleaseComplete_green.png");
                IntakeFormComplete = (r.IntakeFormComplete == 0) ? "~/ReviewBars/DALMETECAnoscopy/images/IntakeFormComplete_red.png" :
                    ((r.IntakeFormComplete == 1) ? "~/ReviewBars/DALMETECAnoscopy/images/IntakeFormComplete_yellow.png" : "~/ReviewBars/DALMETECAnoscopy/images/IntakeFormComplete_green.png");
                ExamComplete = (r.ExamComplete == 0) ? "~/ReviewBars/DALMETECAnoscopy/images/ExamComplete_red.png" :
                    ((r.ExamComplete == 1) ? "~/ReviewBars/DALMETECAnoscopy/images/ExamComplete_yellow.png" : "~/ReviewBars/DALMETECAnoscopy/images/ExamComplete_green.png");
                PathResultReceived = (r.PathResultReceived == 0) ? "~/ReviewBars/DALMETECAnoscopy/images/PathResultReceived_red.png" :
                    ((r.PathResultReceived == 1) ? "~/ReviewBars/DALMETECAnoscopy/images/PathResultReceived_yellow.png" : "~/ReviewBars/DALMETECAnoscopy/images/PathResultReceived_green.png");
                PathResultReviewed = (r.PathResultReviewed == 0) ? "~/ReviewBars/DALMETECAnoscopy/images/PathResultReviewed_red.png" :
                    ((r.PathResultReviewed == 1) ? "~/ReviewBars/DALMETECAnoscopy/images/PathResultReviewed_yellow.png" : "~/ReviewBars/DALMETECAnoscopy/images/PathResultReviewed_green.png");
                PatPostTestCounseled = (r.PatPostTestCounseled == 0) ? "~/ReviewBars/DALMETECAnoscopy/images/PatPostTestCounseled_red.png" :
                    ((r.PatPostTestCounseled == 1) ? "~/ReviewBars/DALMETECAnoscopy/images/PatPostTestCounseled_yellow.png" : "~/ReviewBars/DALMETECAnoscopy/images/PatPostTestCounseled_green.png");
                ReportLetterApproved = (r.ReportLetterApproved == 0) ? "~/ReviewBars/DALMETECAnoscopy/images/ReportLetterApproved_red.png" :
                    ((r.ReportLetterApproved == 1) ? "~/ReviewBars/DALMETECAnoscopy/images/ReportLetterApproved_yellow.png" : "~/ReviewBars/DALMETECAnoscopy/images/ReportLetterApproved_green.png");
                ReportLetterSentToMD = (r.ReportLetterSentToMD == 0) ? "~/ReviewBars/DALMETECAnoscopy/images/ReportLetterSentToMD_red.png" :
                    ((r.ReportLetterSentToMD == 1) ? "~/ReviewBars/DALMETECAnoscopy/images/ReportLetterSentToMD_yellow.png" : "~/ReviewBars/DALMETECAnoscopy/images/ReportLetterSentToMD_green.png");
                DocsUploaded = (r.DocsUploaded == 0) ? "~/ReviewBars/DALMETECAnoscopy/images/DocsUploaded_red.png" :
                    ((r.DocsUploaded == 1) ? "~/ReviewBars/DALMETECAnoscopy/images/DocsUploaded_yellow.png" : "~/ReviewBars/DALMETECAnoscopy/images/DocsUploaded_green.png");
                LetterDrafted = (r.LetterDrafted == 0) ? "~/ReviewBars/DALMETECAnoscopy/images/LetterDrafted_red.png" :
                    ((r.LetterDrafted == 1) ? "~/ReviewBars/DALMETECAnoscopy/images/LetterDrafted_yellow.png" : "~/ReviewBars/DALMETECAnoscopy/images/LetterDrafted_green.png");
            }
        }

        //filter stuff
        public class DateRange {
            public DateTime DateFrom { get; set; }
            public DateTime DateTo { get; set; }
            public bool isValidStart { get; set; }
            public bool isValidEnd { get; set; }

            /// <summary>
            /// A missing key leaves its flag false and its date at DateTime.MinValue. An unparsable
            /// value makes TryParse return false and set the out value to its default, so the flag
            /// is false and the date is MinValue too.
            /// </summary>
            public DateRange(HttpRequest request) {
                if (request["DateFrom"] != null) {
                    DateTime df;
                    isValidStart  = DateTime.TryParse(request["DateFrom"], out df);
                    DateFrom = df;
                }

                if (request["DateTo"] != null) {
                    DateTime dt;
                    isValidEnd = DateTime.TryParse(request["DateTo"], out dt);
                    DateTo = dt;
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
        }

        public bool SupportsPatientStatuses() {
            return _SupportsPatientStatuses;
        }

        public bool SupportsReferralStatuses() {
            return _SupportsReferralStatuses;
        }

        /// <summary>
        /// A valid end date applies both bounds; if the start is missing or invalid, DateFrom is
        /// MinValue, so only the upper bound has any effect. With only a valid start, just the
        /// lower bound applies, and with neither, every date passes. Because v.Date drops the time
        /// of day, a referral created late on the DateTo day still passes when DateTo parsed to
        /// midnight.
        /// </summary>
        private bool isInDateRange(DateTime v, DateRange dateRange) {
            if (dateRange.isValidEnd == true) {
                return v.Date >= dateRange.DateFrom && v.Date <= dateRange.DateTo;
            } else if (dateRange.isValidStart == true) {
                return v.Date >= dateRange.DateFrom;
            } else {
                return true;
            }
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public String getDefaultView() {
            return "";
        }

        /// <summary>
        /// The branches run in order and a later one replaces an earlier result. With a patient
        /// selected and also a site, the site query wins. With no site and a PatientID below -1, no
        /// branch runs and the list stays empty. Each query calls ToList() on the whole table
        /// first, so the Where runs in memory, which is what lets the predicate call isInDateRange.
        /// </summary>
        private void loadReferralStatuses(UnitOfWorkScope unitOfWork, Site site, bool includeDescendents, bool includeAllReferrals, bool showActiveComplete) {
            DateRange dateRange = new DateRange(FormBasePage.Request);
            IList<LoadedReferralStatuses> lreferrals = new List<LoadedReferralStatuses>();

            if (FormBasePage.PatientID > -1) {
                // The last condition picks by completion: showActiveComplete true keeps only
                // completed referrals, false keeps only incomplete ones. Unless
                // includeAllReferrals is set, only referrals written by the current user are kept.
                lreferrals = unitOfWork.DbContext.ReviewBarDALMETECAnoscopies
                        .ToList()
                        .Where(v => v.Patient.PatientID == FormBasePage.PatientID && v.Referral != null && (includeAllReferrals || v.Referral.Author.UserID == CurrentUserID) && isInDateRange(v.Referral.CreatedDt, dateRange) && ((showActiveComplete == true) ? v.Referral.Complete == true : v.Referral.Complete == false))
                        .Select(v => new LoadedReferralStatuses(v))
                        .ToList();
            }

            if (site == null && FormBasePage.PatientID == -1) {
                // With neither a site nor a patient chosen, the scope is every site the current
                // user can reach.
                IList<Site> sites = Bus.GetUserAccessibleSites(FormBasePage.CurrentUser).ToList();
                lreferrals = unitOfWork.DbContext.ReviewBarDALMETECAnoscopies
                        .ToList()
                        .Where(v => sites.Any(s => s.SiteID == v.Patient.Site.SiteID) && v.Referral != null && (includeAllReferrals || v.Referral.Author.UserID == CurrentUserID) && isInDateRange(v.Referral.CreatedDt, dateRange) && ((showActiveComplete == true) ? v.Referral.Complete == true : v.Referral.Complete == false))
                        .Select(v => new LoadedReferralStatuses(v))
                        .ToList();
            }
            
            if (site != null) {
                if (includeDescendents == true) {
                    // The descendant list does not contain the chosen site itself, so it is added
                    // before matching.
                    IList<Site> sites = Bus.getSiteDescendents(site, FormBasePage.CurrentUser, false);
                    sites.Add(site);

                    lreferrals = unitOfWork.DbContext.ReviewBarDALMETECAnoscopies
                        .ToList()
                        .Where(v => sites.Any(s => s.SiteID == v.Patient.Site.SiteID) && v.Referral != null && (includeAllReferrals || v.Referral.Author.UserID == CurrentUserID) && isInDateRange(v.Referral.CreatedDt, dateRange) && ((showActiveComplete == true) ? v.Referral.Complete == true : v.Referral.Complete == false))
                        .Select(v => new LoadedReferralStatuses(v))
                        .ToList();
                } else {
                    lreferrals = unitOfWork.DbContext.ReviewBarDALMETECAnoscopies
                        .ToList()
                        .Where(v => v.Patient.Site.SiteID == site.SiteID && v.Referral != null && (includeAllReferrals || v.Referral.Author.UserID == CurrentUserID) && isInDateRange(v.Referral.CreatedDt, dateRange) && ((showActiveComplete == true) ? v.Referral.Complete == true : v.Referral.Complete == false))
                        .Select(v => new LoadedReferralStatuses(v))
                        .ToList();
                }
            }
            
            // If no user row matches CurrentUserID, no patient restriction is applied and the list
            // is bound as it stands.
            User currentUser = unitOfWork.DbContext.Users
               .Where(u => u.UserID == CurrentUserID)
               .FirstOrDefault();
            if (currentUser != null) {
                // Check for Patient Restrictions on this user
                if (currentUser.RestrictedByPatient) {
                    // A restricted user sees only rows whose patientID is in that user's own
                    // Patients collection; rows for any other patient are dropped.
                    lreferrals = lreferrals.Where(l => currentUser.Patients.Any(cp => cp.PatientID == l.patientID)).ToList();
                }
            }
            
            //add to the ListView (it is easy not to have to reget the data when it return from an item click
            lstvReferralStatuses.DataSource = lreferrals;
            // Binding raises lstvStatuses_ItemDataBound once for each row, which wires up the
            // links.
            lstvReferralStatuses.DataBind();

        }


        //event handlers

        public string loadStatuses(UnitOfWorkScope unitOfWork, Site site, bool includeDescendents, string tabSelected, bool includeAllReferrals, bool showActiveComplete) {
            
            // A null or empty tab falls back to the referral tab, the only case the switch
            // handles.
            if (string.IsNullOrEmpty(tabSelected)) {
                tabSelected = "tab-ReferralStats";
            }
            
            switch (tabSelected) {
                case ("tab-ReferralStats"):
                    loadReferralStatuses(unitOfWork, site, includeDescendents, includeAllReferrals, showActiveComplete);
                    break;
            }
            // Returns the tab that was used, so callers learn the default when none was given. An
            // unknown tab name loads nothing and is returned unchanged.
            return tabSelected;
            
        }

        /// <summary>
        /// Runs only for data rows; header, separator and empty-data items are skipped.
        /// </summary>
        protected void lstvStatuses_ItemDataBound(object sender, ListViewItemEventArgs e) {
            if (e.Item.ItemType == ListViewItemType.DataItem)//Performed for each data row in the ListView.
            {
                LinkButton lnkPatient = (LinkButton)e.Item.FindControl("lnkPatient");
                if (lnkPatient != null) {
                    // Expects the markup to put the row's patientID in a patientID attribute on
                    // the link.
                    string patientID = lnkPatient.Attributes["patientID"].ToString();
                    // The script asks the parent frame's ObjHandler to open the patient and switch
                    // to the home tab. The closing return false stops the LinkButton from posting
                    // back.
                    lnkPatient.OnClientClick = "parent.ObjHandler.navigate('Patient', '" + patientID + "', false);parent.ObjHandler.selectHomeTab();return false;";
                }
                
                LinkButton lnkReferral = (LinkButton)e.Item.FindControl("lnkReferral");
                if (lnkReferral != null) {
                    string referralID = lnkReferral.Attributes["referralID"].ToString();
                    // The same wiring for the referral link, using the referralID attribute and
                    // the 'Referral' navigation target.
                    lnkReferral.OnClientClick = "parent.ObjHandler.navigate('Referral', '" + referralID + "', false);parent.ObjHandler.selectHomeTab();return false;";
                }
            }
        }
    }
}
