/*
 * Serves script-callable web methods that read and advance the status values of a review bar tied
 * to either a patient or a referral. Each data method first checks that the request is
 * authenticated. Then, inside one unit-of-work scope, it checks that the session user can access
 * the patient, either directly or through the referral's patient, before it queries the matching
 * ReviewBarPrimaryMD row. getStatus creates the row when it is missing and returns all of its
 * values. updateItem cycles one named value, saves it and returns the full set.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using MiteRen.Bus;
using System.Data.Entity;
using MiteRen.DataModel;


namespace MiteRen.ReviewBars.PrimaryMD
{
    /// <summary>
    /// Summary description for PrimaryMDws
    /// </summary>
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.Web.Script.Services.ScriptService]
    [System.Web.Services.WebService(Namespace = "http://miteren.example/")]
    [System.ComponentModel.ToolboxItem(false)]
    public class PrimaryMDws : System.Web.Services.WebService
    {
        #region Members
        /// <summary>
        /// Filled lazily from MiteRenBus.Instance on first use and then reused for the rest of this
        /// service instance's life.
        /// </summary>
        private IMiteRenBus _Bus;
        private IMiteRenBus Bus
        {
            get
            {
                if (_Bus == null)
                    _Bus = MiteRenBus.Instance;
                return _Bus;
            }
        }
        
        /// <summary>
        /// Returns null when the session holds no "UserID". Each read of this property runs a fresh
        /// user lookup through the data layer.
        /// </summary>
        private User CurrentUser
        {
            get
            {
                if (Session["UserID"] != null)
                {
                    int userID = System.Convert.ToInt32(Session["UserID"]);
                    return Bus.Dal.GetUserByUserID(userID);
                }
                return null;
            }
        }

        /// <summary>
        /// Property names must match the ReviewBarPrimaryMD property names, because updateItem
        /// finds the same item by name on both types. A response that is never filled carries zero
        /// in every field.
        /// </summary>
        public class StatusResponse
        {
            public int PatInfo { get; set; }
            public int ConsentRandU { get; set; }
            public int GovtPhotoUp { get; set; }
            public int PrescCardUp { get; set; }
            public int PrescCardFinder { get; set; }
            public int PrescEligibility { get; set; }
            public int PreBill { get; set; }
            public int QuickTransTelemed { get; set; }
            public int ApptTelemed { get; set; }
            public int ApptChaser { get; set; }
            public int PatVWaitingRoom { get; set; }
            public int TeleVisitCons { get; set; }
            public int MedPrescribed { get; set; }
            public int MedShipped { get; set; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Determine if user is authenticated.
        /// </summary>
        [WebMethod(EnableSession = true)]

        public bool UserIsAuthenticated()
        {
            // Reports whether the request's identity is authenticated. The data methods call this
            // first and return an all-zero response when it is false.
            return HttpContextFactory.Current.User.Identity.IsAuthenticated;

        }

        /// <summary>
        /// Advances a status through the cycle 1, 2, 3, then back to 1. For example, 0 becomes 1, 2
        /// becomes 3 and 3 becomes 1. For PatInfo, the step from 1 lands on 3 instead of 2, so that
        /// item cycles 1, 3, 1.
        /// </summary>
        private int changeValue(int x, string name)
        {
            x++;
            if (x > 3)
                x = 1;
            if (name == "PatInfo" && x == 2)
                x = 3;

            return x;
        }

        /// <summary>
        /// For "Referral", the patient comes from the loaded referral, and a missing referral
        /// yields null. For "Patient", the patient is loaded directly. Any other type string yields
        /// no patient, so access is denied. A missing session user also denies access.
        /// </summary>
        private bool UserHasAccessToObject(string objectIDType, int objectID)
        {
            User user = CurrentUser;
            Referral referral = objectIDType == "Referral" ? Bus.Dal.GetReferralByReferralID(objectID) : null;
            Patient patient = objectIDType == "Patient" ? Bus.Dal.GetPatientByPatientID(objectID) : referral == null ? null : referral.Patient;
            return user != null && patient != null && Bus.UserHasAccessToPatient(user, patient);
        }

        /// <summary>
        /// Unlike getStatus, this never creates a row. With no authentication, no access or no
        /// matching row, it returns an all-zero response and saves nothing.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public StatusResponse updateItem(string item, string objectIDType, int objectID)

        {
            StatusResponse status = new StatusResponse();
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    if (!UserHasAccessToObject(objectIDType, objectID)) return status;
                    // Each ternary lets only the branch for the given objectIDType test its key,
                    // so a patient ID is never compared against referral IDs. If several rows
                    // match, only the first is used.
                    ReviewBarPrimaryMD reviewBarPrimaryMD = scope.DbContext.ReviewBarPrimaryMDs
                        .Where(rb =>
                            (objectIDType == "Patient" ? rb.Patient.PatientID == objectID : false) ||
                            (objectIDType == "Referral" ? rb.Referral.ReferralID == objectID : false) ||
                            false
                        ).FirstOrDefault();

                    if (reviewBarPrimaryMD != null)
                    {
                        // All current values are copied so that the caller receives the whole bar,
                        // not just the item that changed.
                        status.PatInfo = reviewBarPrimaryMD.PatInfo;
                        status.ConsentRandU = reviewBarPrimaryMD.ConsentRandU;
                        status.GovtPhotoUp = reviewBarPrimaryMD.GovtPhotoUp;
                        status.PrescCardUp = reviewBarPrimaryMD.PrescCardUp;
                        status.PrescCardFinder = reviewBarPrimaryMD.PrescCardFinder;
                        status.PrescEligibility = reviewBarPrimaryMD.PrescEligibility;
                        status.PreBill = reviewBarPrimaryMD.PreBill;
                        status.QuickTransTelemed = reviewBarPrimaryMD.QuickTransTelemed;
                        status.ApptTelemed = reviewBarPrimaryMD.ApptTelemed;
                        status.ApptChaser = reviewBarPrimaryMD.ApptChaser;
                        status.PatVWaitingRoom = reviewBarPrimaryMD.PatVWaitingRoom;
                        status.TeleVisitCons = reviewBarPrimaryMD.TeleVisitCons;
                        status.MedPrescribed = reviewBarPrimaryMD.MedPrescribed;
                        status.MedShipped = reviewBarPrimaryMD.MedShipped;
                        
                        Type t = status.GetType();
                        // item is matched to a property by its exact, case-sensitive name, on the
                        // response here and on the entity below.
                        System.Reflection.PropertyInfo pi = t.GetProperty(item);

                        Type t1 = reviewBarPrimaryMD.GetType();
                        System.Reflection.PropertyInfo pi1 = t1.GetProperty(item);

                        // The cast requires the entity property to hold an int. For example, a
                        // stored PatInfo of 1 becomes 3, which is then written to both the
                        // response and the entity.
                        Int32 val = changeValue((Int32)pi1.GetValue(reviewBarPrimaryMD, null), pi1.Name);

                        pi.SetValue(status, val, null);
                        pi1.SetValue(reviewBarPrimaryMD, val, null);
                        // Persists only the one changed value, within the same scope that loaded
                        // the row.
                        scope.SaveChanges();
                    }
                    return (status == null ? new StatusResponse() : status);
                }
            }
            return (status);
        }

        /// <summary>
        /// Returns the bar for the patient or referral, creating a row with default values the
        /// first time one is requested.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public StatusResponse getStatus(string objectIDType, int objectID)
        {
            StatusResponse status = new StatusResponse();
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    // Any objectIDType other than "Patient" or "Referral" fails the access check
                    // here, so the creation branch below only ever sees those two types.
                    if (!UserHasAccessToObject(objectIDType, objectID)) return status;
     
                    status = scope.DbContext.ReviewBarPrimaryMDs
                        .Where(rb =>
                            (objectIDType == "Patient" ? rb.Patient.PatientID == objectID : false) ||
                            (objectIDType == "Referral" ? rb.Referral.ReferralID == objectID : false) ||
                            false
                        )
                        .Select(rb => new StatusResponse
                        {
                            PatInfo = rb.PatInfo,
                            ConsentRandU = rb.ConsentRandU,
                            GovtPhotoUp = rb.GovtPhotoUp,
                            PrescCardUp = rb.PrescCardUp,
                            PrescCardFinder = rb.PrescCardFinder,
                            PrescEligibility = rb.PrescEligibility,
                            PreBill = rb.PreBill,
                            QuickTransTelemed = rb.QuickTransTelemed,
                            ApptTelemed = rb.ApptTelemed,
                            ApptChaser = rb.ApptChaser,
                            PatVWaitingRoom = rb.PatVWaitingRoom,
                            TeleVisitCons = rb.TeleVisitCons,
                            MedPrescribed = rb.MedPrescribed,
                            MedShipped = rb.MedShipped
                        }).FirstOrDefault();


                    // No row exists yet. A new entity is linked to the patient or the referral
                    // according to the type and saved. The same query then runs again so that the
                    // response reflects the stored row.
                    if (status == null)
                    {
                        ReviewBarPrimaryMD reviewBarPrimaryMD = new ReviewBarPrimaryMD();
                        if (objectIDType == "Patient")
                        {
                            reviewBarPrimaryMD.Patient = Bus.Dal.GetPatientByPatientID(objectID);
                        }
                        else if (objectIDType == "Referral")
                        {
                            reviewBarPrimaryMD.Referral = Bus.Dal.GetReferralByReferralID(objectID);
                        }

                        scope.DbContext.Add(reviewBarPrimaryMD);
                        scope.SaveChanges();

                        status = scope.DbContext.ReviewBarPrimaryMDs
                            .Where(rb =>
                                (objectIDType == "Patient" ? rb.Patient.PatientID == objectID : false) ||
                                (objectIDType == "Referral" ? rb.Referral.ReferralID == objectID : false) ||
                                false
                            )
                            .Select(rb => new StatusResponse
                            {
                                PatInfo = rb.PatInfo,
                                ConsentRandU = rb.ConsentRandU,
                                GovtPhotoUp = rb.GovtPhotoUp,
                                PrescCardUp = rb.PrescCardUp,
                                PrescCardFinder = rb.PrescCardFinder,
                                PrescEligibility = rb.PrescEligibility,
                                PreBill = rb.PreBill,
                                QuickTransTelemed = rb.QuickTransTelemed,
                                ApptTelemed = rb.ApptTelemed,
                                ApptChaser = rb.ApptChaser,
                                PatVWaitingRoom = rb.PatVWaitingRoom,
                                TeleVisitCons = rb.TeleVisitCons,
                                MedPrescribed = rb.MedPrescribed,
                                MedShipped = rb.MedShipped
                            }).FirstOrDefault();
                    }

                    // Falls back to an all-zero response if the second query still finds no row.
                    return (status == null ? new StatusResponse() : status);
                }
            }
             

            return (status);

        }

        /// <summary>
        /// Returns true only when a session user exists and that user's ViewRefContentAttr is
        /// false. There is no authentication check here, and CurrentUser is read twice, which runs
        /// two lookups.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool setRestrictions()
        {
            return CurrentUser != null && !CurrentUser.ViewRefContentAttr;
        }
        #endregion

    }
}
