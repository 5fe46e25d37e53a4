/*
 * Sends patient and referral updates as JSON to the OpenEMR address stored on a user, and issues
 * the one-time tokens that a referral update carries. post looks up the user, builds the endpoint
 * from that address, and returns without sending when the address is not set. updateReferral calls
 * setToken while it builds its body, so every referral update stores a new token row, even when
 * post then sends nothing.
 */
using System;
using System.Net;
using Newtonsoft.Json;

namespace SecondOpinion.SOOEMRAPI
{
    /// <summary>
    /// The site's link with OpenEMR: one-time sign-in tokens (read back by
    /// ISecondOpinionDal.GetUserByValidToken within 3 minutes) and the patient and referral
    /// updates sent to the OpenEMR server the user has set (User.OEMRURL).
    /// </summary>
    public static class SOOEMRAPI
    {
        public static string setToken(int userID)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // The "N" format gives 32 hex digits with no hyphens or braces.
                Token token = new Token { myToken = Guid.NewGuid().ToString("N"), UserId = userID, CreatedDt = DateTime.Now, UpdatedDt = DateTime.Now };
                scope.DbContext.Add(token);
                scope.SaveChanges();
                return token.myToken;
            }
        }

        public static void updatePatient(Patient patient, int userID)
        {
            post(userID, "patient", new { patient.PatientID, patient.VisibleID, patient.OEMRpid, patient.FirstName, patient.LastName, patient.DateOfBirth, patient.Gender, patient.Email });
        }

        public static void updateReferral(Referral referral, int userID, string remoteServerBaseUri)
        {
            post(userID, "referral", new { referral.ReferralID, referral.Patient.OEMRpid, Token = setToken(userID), remoteServerBaseUri });
        }

        private static void post(int userID, string what, object body)
        {
            User user = SecondOpinionBus.Instance.Dal.GetUserByUserID(userID);
            if (user == null || string.IsNullOrEmpty(user.OEMRURL))
                return;
            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // TrimEnd keeps a single slash between the parts, so "X/" and "X" both give
                // "X/secondopinion/patient". UploadString sends a POST by default, and any
                // WebException it throws reaches the caller.
                client.UploadString(user.OEMRURL.TrimEnd('/') + "/secondopinion/" + what, JsonConvert.SerializeObject(body));
            }
        }
    }
}
