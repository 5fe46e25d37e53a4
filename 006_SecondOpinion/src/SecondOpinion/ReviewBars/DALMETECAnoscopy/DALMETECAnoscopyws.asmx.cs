/*
 * Reads and cycles the status flags of the single non-voided ReviewBarDALMETECAnoscopy record tied
 * to a patient or referral, for callers from client script. getStatus looks up the record for a
 * referral, creating and saving one if none exists, and returns its eleven integer flags as a
 * StatusResponse. updateItem finds the record, checks that the session user may see its patient,
 * moves one named flag through 0, 1, 2 and back to 0 by reflection, and saves. Both require an
 * authenticated request identity, and updateItem also needs a UserID in the session.
 * setRestrictions reports from the session user whether editing is allowed.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using SecondOpinion.DataModel;
using System.ComponentModel;
using log4net;
using System.DirectoryServices.ActiveDirectory;
using System.Reflection;
using System.Data;
using System.Web.UI.WebControls;
using System.Drawing.Imaging;
using System.Web.UI;
using Microsoft.AspNet.SignalR;

namespace SecondOpinion.ReviewBars.DALMETECAnoscopy
{
    /// <summary>
    /// ScriptService lets client script call these web methods directly, and EnableSession on a
    /// method is what makes Session usable inside it.
    /// </summary>
    [System.Web.Script.Services.ScriptService]
    [WebService(Namespace = "http://reviewservice.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    /// <summary>
    /// DALMETECAnoscopyws class
    /// </summary>
    public class DALMETECAnoscopyws : System.Web.Services.WebService
    {

        /// <summary>
        /// The bus is fetched from the shared SecondOpinionBus singleton on first use and then kept
        /// for the life of this service instance.
        /// </summary>
        private ISecondOpinionBus _Bus;
        private ISecondOpinionBus Bus
        {
            get
            {
                if (_Bus == null)
                    _Bus = SecondOpinionBus.Instance;
                return _Bus;
            }
        }

        /// <summary>
        /// Gets the current user.
        /// </summary>
        /// <value>The current user.</value>
        private User CurrentUser
        {
            get
            {
                // With no UserID in the session the user is null, which updateItem and
                // setRestrictions treat as no access; every read of this property queries the data
                // layer again.
                if (Session["UserID"] != null)
                {
                    int uid = Convert.ToInt32(Session["UserID"]);
                    return Bus.Dal.GetUserByUserID(uid);
                }
                else
                    return null;
            }
        }


        // section to authenticate the logged-in user
        /// <summary>
        /// Whether the user is authenticated or not
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool UserIsAuthenticated()
        {
            // Relies on the request identity rather than the session, so it can be true even when
            // no UserID has been stored.
            return HttpContextFactory.Current.User.Identity.IsAuthenticated;
        }


        /// <summary>
        /// Changes the value.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="name">The property name.</param>
        /// <returns></returns>
        private int changeValue(int x, string name)
        {
            // Advances a flag through the cycle 0 to 1 to 2 and back to 0, so a value of 2 becomes
            // 0; any value outside 0 to 2 falls through the switch and is returned unchanged.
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
        /// Updates the item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="objectIDType">The object ID type.</param>
        /// <param name="objectID">The object ID.</param>
        /// <returns></returns>
        [WebMethod(EnableSession = true)]
        public StatusResponse updateItem(string item, string objectIDType, int objectID)
        {
            StatusResponse sr = new StatusResponse();
            // An unauthenticated caller gets null here, whereas getStatus returns an empty
            // response in the same case.
            if (UserIsAuthenticated() == true)
            {
                using (var savescope = new UnitOfWorkScope())
                {
                    // A Patient type matches on patient ID and a Referral type on referral ID, and
                    // only non-voided rows count; any other type string matches nothing, so rb is
                    // null.
                    var rb = savescope.DbContext.ReviewBarDALMETECAnoscopies.Where(r => (objectIDType == "Patient" && r.Patient.PatientID == objectID || objectIDType == "Referral" && r.Referral.ReferralID == objectID) && r.VoidedInd == false).FirstOrDefault();
                    // If the record is missing or the user lacks access, nothing is changed or
                    // saved and the caller receives a response with every flag at zero.
                    if (rb != null && CurrentUser != null && Bus.UserHasAccessToPatient(CurrentUser, rb.Patient))
                    {
                        // All current flags are copied first so the response reflects the whole
                        // bar, not just the flag being toggled.
                        sr.PatConsent = rb.PatConsent;
                        sr.HIPAAandMedReleaseComplete = rb.HIPAAandMedReleaseComplete;
                        sr.IntakeFormComplete = rb.IntakeFormComplete;
                        sr.ExamComplete = rb.ExamComplete;
                        sr.PathResultReceived = rb.PathResultReceived;
                        sr.PathResultReviewed = rb.PathResultReviewed;
                        sr.PatPostTestCounseled = rb.PatPostTestCounseled;
                        sr.ReportLetterApproved = rb.ReportLetterApproved;
                        sr.ReportLetterSentToMD = rb.ReportLetterSentToMD;
                        sr.LetterDrafted = rb.LetterDrafted;
                        sr.DocsUploaded = rb.DocsUploaded;
                        // The item string must exactly match, case included, an int property name
                        // that exists on both StatusResponse and the entity, because the same name
                        // is looked up on each type.
                        Type type = sr.GetType();
                        System.Reflection.PropertyInfo propertyInfo = type.GetProperty(item);
                        Type t = rb.GetType();
                        System.Reflection.PropertyInfo propertyInfoRB = t.GetProperty(item);

                        // For example, with item "ExamComplete" and a stored value of 1, newVal is
                        // 2, and that value is written to both the response and the entity.
                        int newVal = changeValue((int)propertyInfoRB.GetValue(rb, null), propertyInfoRB.Name);
                        propertyInfo.SetValue(sr, newVal, null);

                        propertyInfoRB.SetValue(rb, newVal, null);
                        // The timestamp is set before SaveChanges so it is committed in the same
                        // save as the flag change.
                        rb.UpdatedDt = DateTime.Now;

                        savescope.SaveChanges();
                    }

                    return sr == null ? new StatusResponse() : sr;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <param name="objectIDType">The object ID type.</param>
        /// <param name="objectID">The object ID.</param>
        /// <returns></returns>
        [WebMethod]
        public StatusResponse getStatus(string objectIDType, int objectID)
        {
            StatusResponse sr = new StatusResponse();
            // An unauthenticated caller gets a response with all flags at zero rather than null.
            if (UserIsAuthenticated() == true)
            {
                // Only referrals are handled, so a Patient or any other type skips the query and
                // returns the empty response below.
                if (objectIDType == "Referral")
                {
                    using (var savescope = new UnitOfWorkScope())
                    {
                        // Projects the first non-voided record for the referral straight into a
                        // response, so no entity is loaded.
                        sr = savescope.DbContext.ReviewBarDALMETECAnoscopies.Where(rb => objectIDType == "Referral" && rb.Referral.ReferralID == objectID && rb.VoidedInd == false)
                               .Select(rb => new StatusResponse
                               {
                                   PatConsent = rb.PatConsent,
                                   HIPAAandMedReleaseComplete = rb.HIPAAandMedReleaseComplete,
                                   IntakeFormComplete = rb.IntakeFormComplete,
                                   ExamComplete = rb.ExamComplete,
                                   PathResultReceived = rb.PathResultReceived,
                                   PathResultReviewed = rb.PathResultReviewed,
                                   PatPostTestCounseled = rb.PatPostTestCounseled,
                                   ReportLetterApproved = rb.ReportLetterApproved,
                                   ReportLetterSentToMD = rb.ReportLetterSentToMD,
                                   LetterDrafted = rb.LetterDrafted,
                                   DocsUploaded = rb.DocsUploaded
                               }
                        ).FirstOrDefault();

                        // With no record yet, one is created, so the first status request for a
                        // referral also sets up its bar.
                        if (sr == null)
                        {
                            ReviewBarDALMETECAnoscopy newRb = new ReviewBarDALMETECAnoscopy();
                            if (objectIDType == "Patient")
                                newRb.Patient = Bus.Dal.GetPatientByPatientID(objectID);
                            else if (objectIDType == "Referral")
                            {
                                // The referral's patient is linked too, so the new record can
                                // later be found by patient ID and checked for access in
                                // updateItem.
                                newRb.Referral = Bus.Dal.GetReferralByReferralID(objectID);
                                newRb.Patient = newRb.Referral.Patient;
                            }
                            newRb.UpdatedDt = DateTime.Now;
                            savescope.DbContext.Add(newRb);

                            // Saving before the re-query lets the new row's stored flag values
                            // come back from the database.
                            savescope.SaveChanges();

                            // Re-reads the record just created, through the same projection as
                            // above, to build the response.
                            sr = savescope.DbContext.ReviewBarDALMETECAnoscopies.Where(rb => objectIDType == "Patient" && rb.Patient.PatientID == objectID || objectIDType == "Referral" && rb.Referral.ReferralID == objectID && rb.VoidedInd == false)
                                        .Select(rb => new StatusResponse
                                        {
                                            PatConsent = rb.PatConsent,
                                            HIPAAandMedReleaseComplete = rb.HIPAAandMedReleaseComplete,
                                            IntakeFormComplete = rb.IntakeFormComplete,
                                            ExamComplete = rb.ExamComplete,
                                            PathResultReceived = rb.PathResultReceived,
                                            PathResultReviewed = rb.PathResultReviewed,
                                            PatPostTestCounseled = rb.PatPostTestCounseled,
                                            ReportLetterApproved = rb.ReportLetterApproved,
                                            ReportLetterSentToMD = rb.ReportLetterSentToMD,
                                            LetterDrafted = rb.LetterDrafted,
                                            DocsUploaded = rb.DocsUploaded
                                        }
                                  ).FirstOrDefault();
                        }
                    }
                    // A null result from the re-query still yields an empty response rather than
                    // null.
                    return sr == null ? new StatusResponse() : sr;
                }
                return sr;
            }
            else
                return sr;
        }

        /// <summary>
        /// Sets the restrictions.
        /// </summary>
        /// <returns></returns>
        [WebMethod(EnableSession = true)]
        public bool setRestrictions()
        {
            bool canEditSD = false;

            // Editing is allowed only when a session user exists and its ViewRefContentAttr is
            // false; a missing user gives false.
            if (CurrentUser != null && !CurrentUser.ViewRefContentAttr)
            {
                canEditSD = true;
            }
            else
            {
                canEditSD = false;
            }

            return canEditSD;
        }

        /// <summary>
        /// Carries the eleven flag values to the client, and its property names are the item values
        /// that updateItem accepts.
        /// </summary>
        public class StatusResponse
        {
            public int PatConsent { get; set; }
            public int HIPAAandMedReleaseComplete { get; set; }
            public int IntakeFormComplete { get; set; }
            public int ExamComplete { get; set; }
            public int PathResultReceived { get; set; }
            public int PathResultReviewed { get; set; }
            public int PatPostTestCounseled { get; set; }
            public int ReportLetterApproved { get; set; }
            public int ReportLetterSentToMD { get; set; }
            public int LetterDrafted { get; set; }
            public int DocsUploaded { get; set; }
        }

    }
}
