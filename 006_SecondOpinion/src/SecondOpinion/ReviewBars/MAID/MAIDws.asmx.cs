/*
 * Serves script-callable web methods that read and change a review bar record kept per patient or
 * per referral: a set of integer step values plus a free-text comment. Each method that reads or
 * writes these records first checks that the request is authenticated. It then looks the record up
 * inside a UnitOfWorkScope, matching objectID against either the patient ID or the referral ID
 * according to the objectIDType string. SubmitComment and updateItem also require a session user
 * with access to the record's patient, save through the scope, and then write an audit entry
 * through the bus. Step values cycle 0, 1, 2 and back to 0, and getStatus creates the record the
 * first time a referral without one is requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web.Script.Serialization;
using System.Web.Script.Services;

namespace SecondOpinion.ReviewBars.MAID
{
    [WebService(Namespace = "http://clinicalreview.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.Web.Script.Services.ScriptService]
    [ToolboxItem(false)]
    public class MAIDws : System.Web.Services.WebService
    {
        /// <summary>
        /// Backing field for Bus; it stays null until the property is first read.
        /// </summary>
        private SecondOpinion.ISecondOpinionBus _Bus;
        private SecondOpinion.ISecondOpinionBus Bus
        {
            get
            {
                // Filled from the shared singleton on first use, so every later read in this
                // service instance returns the same bus.
                if (_Bus == null) _Bus = SecondOpinion.SecondOpinionBus.Instance;
                return _Bus;
            }
        }

        /// <summary>
        /// Resolves the logged-in user from the session's UserID entry on every read, so each
        /// access is a separate GetUserByUserID lookup. It returns null when the session has no
        /// UserID, and Convert.ToInt32 throws if the stored value cannot be converted.
        /// </summary>
        private User CurrentUser
        {
            get
            {
                if (Session["UserID"] != null)
                {
                    int userID = Convert.ToInt32(Session["UserID"]);
                    return Bus.Dal.GetUserByUserID(userID);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Reports whether the user of the context given by HttpContextFactory.Current is
        /// authenticated; every record method here calls it first as its gate.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool UserIsAuthenticated()
        {
            return HttpContextFactory.Current.User.Identity.IsAuthenticated;
        }

        /// <summary>
        /// Returns one item for each review bar whose referral ID is listed in request.ReferralIds
        /// and whose comment is not null or empty; unauthenticated callers get an empty list.
        /// </summary>
        [WebMethod]
        public List<GetCommentsResponseClass> GetComments(GetCommentsRequestClass request)
        {
            var commentsArray = new List<GetCommentsResponseClass>();

            if (UserIsAuthenticated())
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // The referral filter is part of the database query, and the first ToList
                    // loads the matching rows so that the empty-comment test and the constructor
                    // projection run in memory. For example, IDs [5, 9] with stored comments "x"
                    // and "" give a single item for referral 5.
                    commentsArray = unitOfWork.DbContext.ReviewBarMAIDs.Where(rb => request.ReferralIds.Contains(rb.Referral.ReferralID)).ToList()
                                .Where(x => !string.IsNullOrEmpty(x.Comment))
                                .Select(x => new GetCommentsResponseClass(x))
                                .ToList();
                }
            }

            return commentsArray;
        }

        /// <summary>
        /// Moves a step value one place around the cycle 0 → 1 → 2 → 0, so 2 becomes 0. Any other
        /// value is returned unchanged, so 7 stays 7.
        /// </summary>
        private int changeValue(int x, string name)
        {
            switch (x)
            {
                case 0:
                    x = 1;
                    break;
                case 1:
                    x = 2;
                    break;
                case 2:
                    x = 0;
                    break;
            }
            return x;
        }

        /// <summary>
        /// Snapshot of a review bar's step values sent back to the caller. Its property names match
        /// the record's, which lets updateItem find the same property on both types by one name.
        /// ReviewBarComment is 0 when there is no comment and 2 otherwise.
        /// </summary>
        public class StatusResponse
        {
            public int Intake { get; set; }
            public int WrittenRequest { get; set; }
            public int FirstAssessment { get; set; }
            public int SecondAssessment { get; set; }
            public int Consent { get; set; }
            public int WaiverOfFinalConsent { get; set; }
            public int Prescription { get; set; }
            public int RiskManagementCheckList { get; set; }
            public int ProcedurePlanned { get; set; }
            public int FollowUpWithReferringClinician { get; set; }
            public int HealthCanadaPortal { get; set; }
            public int ChartCompleteInHealthRecords { get; set; }
            public int ReviewBarComment { get; set; }
        }

        /// <summary>
        /// Request body for GetComments listing the referral IDs whose comments are wanted.
        /// </summary>
        public class GetCommentsRequestClass
        {
            public List<int> ReferralIds { get; set; }
        }

        public class GetCommentsResponseClass
        {
            public int ReferralId { get; set; }
            public string Comment { get; set; }

            /// <summary>
            /// Public parameterless constructor so the web service serializers can create
            /// instances.
            /// </summary>
            public GetCommentsResponseClass()
            {
            }

            /// <summary>
            /// Copies the referral ID and comment from a record; rb.Referral must be set, which
            /// holds in GetComments because every row there was matched on a referral ID.
            /// </summary>
            public GetCommentsResponseClass(ReviewBarMAID rb)
            {
                ReferralId = rb.Referral.ReferralID;
                this.Comment = rb.Comment;
            }
        }

        /// <summary>
        /// Returns the comment of the first matching review bar, or "" when the caller is
        /// unauthenticated, no record matches, there is no session user, or the user lacks access
        /// to the record's patient. A record's comment is returned exactly as stored.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string LoadComment(string objectIDType, int objectID)
        {
            string comment = "";

            if (!UserIsAuthenticated()) return comment;

            using (var unitOfWork = new UnitOfWorkScope())
            {
                // objectIDType decides which ID objectID is compared with, and any value other
                // than "Patient" or "Referral" matches no record. FirstOrDefault takes a single
                // record if several share the ID.
                var reviewBar = unitOfWork.DbContext.ReviewBarMAIDs.Where(rb =>
                    (objectIDType == "Patient" && rb.Patient.PatientID == objectID) ||
                    (objectIDType == "Referral" && rb.Referral.ReferralID == objectID)).FirstOrDefault();
                if (reviewBar != null && CurrentUser != null && Bus.UserHasAccessToPatient(CurrentUser, reviewBar.Patient))
                {
                    comment = reviewBar.Comment;
                }
            }

            return comment;
        }

        /// <summary>
        /// Stores the new comment, stamps UpdatedDt and saves, then returns the full step snapshot
        /// plus the comment indicator so the caller can redraw the whole bar. If any check fails,
        /// the caller gets a StatusResponse with every value 0.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public StatusResponse SubmitComment(string comment, string objectIDType, int objectID)
        {
            var response = new StatusResponse();

            if (!UserIsAuthenticated() || CurrentUser == null) return response;

            using (var unitOfWork = new UnitOfWorkScope())
            {
                var reviewBar = unitOfWork.DbContext.ReviewBarMAIDs.Where(rb =>
                    (objectIDType == "Patient" && rb.Patient.PatientID == objectID) ||
                    (objectIDType == "Referral" && rb.Referral.ReferralID == objectID)).FirstOrDefault();
                if (reviewBar != null && CurrentUser != null && Bus.UserHasAccessToPatient(CurrentUser, reviewBar.Patient))
                {
                    reviewBar.Comment = comment;
                    reviewBar.UpdatedDt = DateTime.Now;
                    // Saving comes before the snapshot and the audit entry, so if SaveChanges
                    // throws, the exception propagates and no audit entry is written.
                    unitOfWork.DbContext.SaveChanges();

                    response.Intake = reviewBar.Intake;
                    response.WrittenRequest = reviewBar.WrittenRequest;
                    response.FirstAssessment = reviewBar.FirstAssessment;
                    response.SecondAssessment = reviewBar.SecondAssessment;
                    response.Consent = reviewBar.Consent;
                    response.WaiverOfFinalConsent = reviewBar.WaiverOfFinalConsent;
                    response.Prescription = reviewBar.Prescription;
                    response.RiskManagementCheckList = reviewBar.RiskManagementCheckList;
                    response.ProcedurePlanned = reviewBar.ProcedurePlanned;
                    response.FollowUpWithReferringClinician = reviewBar.FollowUpWithReferringClinician;
                    response.HealthCanadaPortal = reviewBar.HealthCanadaPortal;
                    response.ChartCompleteInHealthRecords = reviewBar.ChartCompleteInHealthRecords;
                    // Derived from the comment as stored: 0 for null or empty, otherwise 2.
                    response.ReviewBarComment = (string.IsNullOrEmpty(reviewBar.Comment)) ? 0 : 2;

                    // Referral is null for a record matched only by patient, so the audit falls
                    // back to ID 0 and an empty visible ID. ObjectAddtnl records the new comment
                    // text.
                    Bus.AuditEntry(new AuditParams()
                    {
                        Action = "Update",
                        Source = "ReviewBar",
                        CUID = CurrentUser.UserID,
                        CUUsername = CurrentUser.UserName,
                        SiteID = reviewBar.Patient.Site.SiteID,
                        SiteName = reviewBar.Patient.Site.Name,
                        PatientID = reviewBar.Patient.PatientID,
                        PatientVisibleID = reviewBar.Patient.VisibleID,
                        ReferralID = (reviewBar.Referral == null) ? 0 : reviewBar.Referral.ReferralID,
                        ReferralVisibleID = (reviewBar.Referral == null) ? "" : reviewBar.Referral.SecondaryID,
                        ObjectType = "ReviewBarMAID",
                        ObjectID = reviewBar.ReviewBarMAIDID,
                        ObjectAddtnl = "Comment to " + comment
                    });
                }
            }

            return response;
        }

        /// <summary>
        /// Advances one step of the bar by a single place around the 0 → 1 → 2 cycle and returns
        /// the updated snapshot. item must be the name of an int property that exists on both
        /// StatusResponse and the record.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public StatusResponse updateItem(string item, string objectIDType, int objectID)
        {
            StatusResponse status = new StatusResponse();

            if (UserIsAuthenticated())
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    var reviewBar = unitOfWork.DbContext.ReviewBarMAIDs.Where(rb =>
                    (objectIDType == "Patient" && rb.Patient.PatientID == objectID) ||
                    (objectIDType == "Referral" && rb.Referral.ReferralID == objectID)).FirstOrDefault();
                    if (reviewBar != null && CurrentUser != null && Bus.UserHasAccessToPatient(CurrentUser, reviewBar.Patient))
                    {
                        // All current values are copied first so the returned snapshot shows every
                        // step; only the one named by item is then overwritten with its new value.
                        status.Intake = reviewBar.Intake;
                        status.WrittenRequest = reviewBar.WrittenRequest;
                        status.FirstAssessment = reviewBar.FirstAssessment;
                        status.SecondAssessment = reviewBar.SecondAssessment;
                        status.Consent = reviewBar.Consent;
                        status.WaiverOfFinalConsent = reviewBar.WaiverOfFinalConsent;
                        status.Prescription = reviewBar.Prescription;
                        status.RiskManagementCheckList = reviewBar.RiskManagementCheckList;
                        status.ProcedurePlanned = reviewBar.ProcedurePlanned;
                        status.FollowUpWithReferringClinician = reviewBar.FollowUpWithReferringClinician;
                        status.HealthCanadaPortal = reviewBar.HealthCanadaPortal;
                        status.ChartCompleteInHealthRecords = reviewBar.ChartCompleteInHealthRecords;

                        Type itemType = status.GetType();
                        // GetProperty matches the name case-sensitively. An unknown name returns
                        // null, and the GetValue call that follows then throws, as does the int
                        // cast when the property is not an int.
                        var propertyInfoStatus = itemType.GetProperty(item);
                        Type reviewBarItem = reviewBar.GetType();
                        var propertyInfoReviewBar = reviewBarItem.GetProperty(item);
                        // The new value goes to both the response and the record. For example, a
                        // stored Consent of 1 becomes 2 in both places before the save.
                        int newValue = changeValue((int)propertyInfoReviewBar.GetValue(reviewBar, null), propertyInfoReviewBar.Name);
                        propertyInfoStatus.SetValue(status, newValue, null);
                        propertyInfoReviewBar.SetValue(reviewBar, newValue, null);
                        reviewBar.UpdatedDt = DateTime.Now;
                        unitOfWork.SaveChanges();

                        // Set after the save from the record's current comment, using the same 0
                        // or 2 rule as SubmitComment.
                        status.ReviewBarComment = (string.IsNullOrEmpty(reviewBar.Comment)) ? 0 : 2;

                        // ObjectAddtnl joins the property name and its new value, for example
                        // "Consent to 2".
                        Bus.AuditEntry(new AuditParams()
                        {
                            Action = "Update",
                            Source = "ReviewBar",
                            CUID = CurrentUser.UserID,
                            CUUsername = CurrentUser.UserName,
                            SiteID = reviewBar.Patient.Site.SiteID,
                            SiteName = reviewBar.Patient.Site.Name,
                            PatientID = reviewBar.Patient.PatientID,
                            PatientVisibleID = reviewBar.Patient.VisibleID,
                            ReferralID = (reviewBar.Referral == null) ? 0 : reviewBar.Referral.ReferralID,
                            ReferralVisibleID = (reviewBar.Referral == null) ? "" : reviewBar.Referral.SecondaryID,
                            ObjectType = "ReviewBarMAID",
                            ObjectID = reviewBar.ReviewBarMAIDID,
                            ObjectAddtnl = item + " to " + newValue
                        });
                    }
                }

                return (status == null) ? new StatusResponse() : status;
            }
            else
            {
                return status;
            }
        }

        /// <summary>
        /// Handles only objectIDType "Referral"; any other type returns a StatusResponse with every
        /// value 0. It reads the snapshot for the referral and, if no record exists yet, creates
        /// one and reads it again.
        /// </summary>
        [WebMethod]
        public StatusResponse getStatus(string objectIDType, int objectID)
        {
            StatusResponse response = new StatusResponse();

            if (UserIsAuthenticated())
            {
                if (objectIDType == "Referral")
                {
                    using (var unitOfWork = new UnitOfWorkScope())
                    {
                        // The objectIDType test inside the lambda repeats the enclosing check and
                        // is true here.
                        response = unitOfWork.DbContext.ReviewBarMAIDs.Where(rb => (objectIDType == "Referral" && rb.Referral.ReferralID == objectID))
                            .Select(rb => new StatusResponse
                            {
                                Intake = rb.Intake,
                                WrittenRequest = rb.WrittenRequest,
                                FirstAssessment = rb.FirstAssessment,
                                SecondAssessment = rb.SecondAssessment,
                                Consent = rb.Consent,
                                WaiverOfFinalConsent = rb.WaiverOfFinalConsent,
                                Prescription = rb.Prescription,
                                RiskManagementCheckList = rb.RiskManagementCheckList,
                                ProcedurePlanned = rb.ProcedurePlanned,
                                FollowUpWithReferringClinician = rb.FollowUpWithReferringClinician,
                                HealthCanadaPortal = rb.HealthCanadaPortal,
                                ChartCompleteInHealthRecords = rb.ChartCompleteInHealthRecords,
                                ReviewBarComment = string.IsNullOrEmpty(rb.Comment) ? 0 : 2
                            }).FirstOrDefault();

                        // No record exists yet, so a new one is linked to the referral and to that
                        // referral's patient and saved; the step values are not set by this code.
                        if (response == null)
                        {
                            var reviewBar = new ReviewBarMAID();
                            if (objectIDType == "Patient")
                            {
                                reviewBar.Patient = Bus.Dal.GetPatientByPatientID(objectID);
                            }
                            else if (objectIDType == "Referral")
                            {
                                reviewBar.Referral = Bus.Dal.GetReferralByReferralID(objectID);
                                // The referral returned by GetReferralByReferralID is used
                                // directly, so a referral ID the data layer cannot find throws
                                // here.
                                reviewBar.Patient = reviewBar.Referral.Patient;
                            }

                            reviewBar.UpdatedDt = DateTime.Now;
                            unitOfWork.DbContext.Add(reviewBar);
                            unitOfWork.SaveChanges();

                            // The record is queried again after the save so the response reflects
                            // the row as stored, including any values the save filled in.
                            response = unitOfWork.DbContext.ReviewBarMAIDs.Where(rb => ((objectIDType == "Patient" && rb.Patient.PatientID == objectID) ||
                          (objectIDType == "Referral" && rb.Referral.ReferralID == objectID)))
                          .Select(rb => new StatusResponse
                          {
                              Intake = rb.Intake,
                              WrittenRequest = rb.WrittenRequest,
                              FirstAssessment = rb.FirstAssessment,
                              SecondAssessment = rb.SecondAssessment,
                              Consent = rb.Consent,
                              WaiverOfFinalConsent = rb.WaiverOfFinalConsent,
                              Prescription = rb.Prescription,
                              RiskManagementCheckList = rb.RiskManagementCheckList,
                              ProcedurePlanned = rb.ProcedurePlanned,
                              FollowUpWithReferringClinician = rb.FollowUpWithReferringClinician,
                              HealthCanadaPortal = rb.HealthCanadaPortal,
                              ChartCompleteInHealthRecords = rb.ChartCompleteInHealthRecords,
                              ReviewBarComment = string.IsNullOrEmpty(rb.Comment) ? 0 : 2
                          }).FirstOrDefault();

                        }
                    }
                        // Returns from inside the Referral branch; the empty response covers a
                        // query that still finds nothing.
                        return (response == null) ? new StatusResponse() : response;


                }
            }

            return response;



        }



        /// <summary>
        /// True only when a session user exists and that user's ViewRefContentAttr flag is false;
        /// it is false when there is no session user.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool setRestrictions()
        {
            return CurrentUser != null && !CurrentUser.ViewRefContentAttr;
        }

        /// <summary>
        /// Returns the IDs of the configured parent site and of every site getSitesRecursive
        /// returns for it. The list is empty when GetReviewBar_MAID_PSite gives 0 or less.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<int> GetSupportedSiteList()
        {
            var siteList = new List<int>();

            int pSite = Bus.GetReviewBar_MAID_PSite();
            if (pSite > 0)
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    Site parentSite = unitOfWork.DbContext.Sites.Where(x => x.SiteID == pSite).FirstOrDefault();
                    IList<Site> childSites = SecondOpinionBus.Instance.getSitesRecursive(parentSite);
                    // The parent is added after its descendants, so its ID comes last. For
                    // example, if getSitesRecursive returns sites 7 and 9 for parent 4, the result
                    // is [7, 9, 4].
                    childSites.Add(parentSite);
                    siteList = childSites.Select(x => x.SiteID).ToList();
                }
            }
            return siteList;
        }
    }
}
