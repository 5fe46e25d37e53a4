/*
 * Pushes local site, patient and user records to a remote HTTP service and stores the ids it
 * returns. Each Bus method first checks that a remote id exists for the record or its site, then
 * builds a form-encoded request. It fetches a fresh token through getAuth, posts via getResponse
 * and deserializes the JSON reply into one of the PPResponse shapes. A reply carrying an id is
 * written back onto the local object, so the next call sends that id instead of "0". A patient or
 * user with no remote id of its own is sent only once its site has one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Newtonsoft.Json;

namespace SecondOpinion.integrations.ElneNex {
    public static class PPPlusAPI {
        /// <summary>
        /// Ends in '/', so Path.Combine below appends the endpoint directly, e.g. "soe/Auth.php"
        /// joins with no extra separator.
        /// </summary>
        private static string site = @"https://elnenex.com/";

        /// <summary>
        /// Blocks on both the POST and the body read, so callers run synchronously; the body is
        /// returned whatever the HTTP status, leaving error replies to the deserializer and the id
        /// checks in Bus.
        /// </summary>
        private static string getResponse(Dictionary<string, string> request, string endPoint) {
            HttpClient client = new HttpClient();
            var site = Path.Combine(PPPlusAPI.site, endPoint);

            FormUrlEncodedContent content = new FormUrlEncodedContent(request);
            var response = client.PostAsync(site, content);
            var result = response.Result.Content.ReadAsStringAsync();

            return result.Result;
        }

        /// <summary>
        /// A token is requested anew before every Bus call and never reused; an unparsable body
        /// throws and a body of "null" gives null, and either way the failure surfaces in the
        /// caller's try block as a false result.
        /// </summary>
        private static PPResponse.PPAuth getAuth() {
            string endPoint = @"soe/Auth.php";
            Dictionary<string, string> request = new Dictionary<string, string>() {
                    { "AppDeveloperKey", "YOUR_APP_DEVELOPER_KEY" },
                    { "Username", "YOUR_USERNAME" },
                    { "Password", "YOUR_PASSWORD" }
                };
            PPResponse.PPAuth response = JsonConvert.DeserializeObject<PPResponse.PPAuth>(getResponse(request, endPoint));

            return response;
        }

        /// <summary>
        /// Reply shapes filled by Json.NET, which matches JSON keys to these property names without
        /// regard to case; keys missing from a reply leave the property null, and every field,
        /// dates included, is kept as a string.
        /// </summary>
        private static class PPResponse {
            public class PPAuth {
                public string AuthToken { get; set; }
                public string UserId { get; set; }
            }

            public class PPSite {
                public string SiteID { get; set; }
                public string Name { get; set; }
                public string NPI_Number { get; set; }
            }

            public class PPPatient {
                public string PatientID { get; set; }
                public string FirstName { get; set; }
                public string LastName { get; set; }
                public string PDiagnosis { get; set; }
                public string DOB { get; set; }
                public string Gender { get; set; }
                public string CanEdit { get; set; }
            }

            public class PPUser {
                public string UserID { get; set; }
                public string FirstName { get; set; }
                public string LastName { get; set; }
                public string Email { get; set; }
                public string Role { get; set; }
                public string CanEdit { get; set; }
            }
        }

        public static class Bus {
            public static bool CreateEditSite(Site site) {
                // Only a site already known remotely, or one whose parent is, is sent; otherwise
                // nothing is posted and the result is false. The parent's id gates the call but is
                // not part of the request.
                if (site.PPlusSiteID != null || (site.ParentSite != null && site.ParentSite.PPlusSiteID != null)) {
                    string endPoint = @"soe/Sites.php";
                    // SiteID "0" is sent when no remote id is stored yet, and the local key goes
                    // along as SOESiteID.
                    Dictionary<string, string> request = new Dictionary<string, string>() {
                        { "SiteID", site.PPlusSiteID == null ? "0" : site.PPlusSiteID },
                        { "Name", site.Name },
                        { "NPI_Num", site.NPI },
                        { "SOESiteID", site.SiteID.ToString() }
                    };

                    // Any failure, including a null reply or a reply without SiteID (an error
                    // reply), yields false with the stored id unchanged.
                    try {
                        PPResponse.PPAuth auth = PPPlusAPI.getAuth();
                        request.Add("AuthToken", auth.AuthToken);
                        PPResponse.PPSite siteResponse = JsonConvert.DeserializeObject<PPResponse.PPSite>(getResponse(request, endPoint));

                        if (siteResponse.SiteID == null) return false;
                        site.PPlusSiteID = siteResponse.SiteID;

                        return true;
                    } catch (Exception) { }
                }

                return false;
            }

            public static bool CreateEditPatient(Patient patient) {
                // Runs outside the try, so a patient with no Site throws here instead of returning
                // false.
                if (patient.PPlusPatientID != null || patient.Site.PPlusSiteID != null) {
                    string endPoint = @"soe/Patients.php";
                    // The birth date is split into unpadded parts, e.g. 7 March 1985 gives "3",
                    // "7" and "1985"; PDiagnosis is always sent empty.
                    Dictionary<string, string> request = new Dictionary<string, string>() {
                        { "PatientID", patient.PPlusPatientID == null ? "0" : patient.PPlusPatientID },
                        { "SiteID", patient.Site.PPlusSiteID },
                        { "FirstName", patient.FirstName },
                        { "LastName", patient.LastName },
                        { "PDiagnosis", "" },
                        { "Gender", patient.Gender },
                        { "DOB_Month", patient.DateOfBirth.Month.ToString() },
                        { "DOB_Day", patient.DateOfBirth.Day.ToString() },
                        { "DOB_Year", patient.DateOfBirth.Year.ToString() },
                        { "SOEPatientID", patient.PatientID.ToString() }
                    };

                    try {
                        PPResponse.PPAuth auth = PPPlusAPI.getAuth();
                        request.Add("AuthToken", auth.AuthToken);
                        PPResponse.PPPatient patientResponse = JsonConvert.DeserializeObject<PPResponse.PPPatient>(getResponse(request, endPoint));

                        // A reply without PatientID counts as failure and leaves the stored id
                        // untouched.
                        if (patientResponse.PatientID == null) return false;
                        patient.PPlusPatientID = patientResponse.PatientID;

                        return true;
                    } catch (Exception) { }
                }

                return false;
            }

            public static bool CreateEditUser(User user, string plainTextChangedPassword) {
                // The default site is looked up before the try, so a null result throws to the
                // caller rather than returning false.
                Site site = SecondOpinionBus.Instance.GetDefaultSite(user);
                if (user.PPlusUserID != null || site.PPlusSiteID != null) {
                    string endPoint = @"soe/Users.php";
                    // Password is sent as an empty string when no new password is given, so the
                    // field is always present; Roles goes out unchanged as Role.
                    Dictionary<string, string> request = new Dictionary<string, string>() {
                        { "UserID", user.PPlusUserID == null ? "0" : user.PPlusUserID },
                        { "SiteID", site.PPlusSiteID },
                        { "Email", user.Email },
                        { "Password", string.IsNullOrEmpty(plainTextChangedPassword) ? "" : plainTextChangedPassword },
                        { "FirstName", user.FirstName },
                        { "LastName", user.LastName },
                        { "Role", user.Roles },
                        { "SOEUserID", user.UserID.ToString() }
                    };

                    try {
                        PPResponse.PPAuth auth = PPPlusAPI.getAuth();
                        request.Add("AuthToken", auth.AuthToken);
                        PPResponse.PPUser userResponse = JsonConvert.DeserializeObject<PPResponse.PPUser>(getResponse(request, endPoint));

                        if (userResponse.UserID == null) return false;
                        user.PPlusUserID = userResponse.UserID;

                        return true;
                    } catch (Exception) { }
                }

                return false;
            }
        }
    }
}
