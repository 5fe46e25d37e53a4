/*
 * Connects patients to the Oura cloud API and stores their daily sleep summaries.
 * GetPatientRequestLink sends the patient to Oura's consent page with the patient ID in state. The
 * returned code goes to GetAuthorizationFromCode, and that token, or a refreshed one, is saved on
 * the patient's OuraringPatient row by UpdatePatientTokenInfo. GetAsync and PostAsync share one
 * HttpClient whose default headers are replaced on each call, so a single lock lets only one
 * request run at a time. GetDailySleepSummary renews a token that is close to expiring, fetches
 * one day, and adds or updates one stored row for each sleep period.
 */
using SecondOpinion.MiviVan;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace SecondOpinion.integrations.Ouraring
{
    public partial class OuraringRequests
    {
        /// <summary>
        /// An empty marker interface, so that PostAsync can accept any request object and send its
        /// fields as form values.
        /// </summary>
        public interface iOuraringRequests
        {
        }
    }

    /// <summary>
    /// Oura ring cloud API client: the patient's OAuth2 link and token exchange, and the daily
    /// sleep summaries stored per patient (built like FitbitAPI).
    /// </summary>
    public static class OuraringAPI
    {
        /// <summary>
        /// Used as client_id in the consent link and the token request, and together with
        /// ClientSecret as Basic credentials for the token endpoint.
        /// </summary>
        static string ClientID = "YOUR_OURARING_CLIENT_ID";
        static string ClientSecret = "YOUR_OURARING_CLIENT_SECRET";
        static string AuthURI = "https://cloud.ouraring.com/oauth/authorize";
        static string RedirectURI = System.IO.Path.Combine(ServerURL, "integrations/ouraring/ouraringauthorization.aspx");

        private static string _ServerURL { get; set; }
        private static string ServerURL
        {
            get
            {
                if (string.IsNullOrEmpty(_ServerURL))
                {
                    System.Uri uri = new Uri(new utility().Url);
                    _ServerURL = uri.AbsoluteUri.Replace(uri.PathAndQuery, "/");
                }
                return _ServerURL;
            }
        }

        private static HttpClient _httpClient;
        private static readonly object _requestLock = new object();
        private static HttpClient httpClient
        {
            get
            {
                // Created lazily and shared by every call, so the relative endpoints such as
                // "oauth/token" and "v1/sleep" resolve against api.ouraring.com.
                if (_httpClient == null)
                {
                    _httpClient = new HttpClient();
                    _httpClient.BaseAddress = new Uri("https://api.ouraring.com/");
                }
                return _httpClient;
            }
        }

        public static string GetPatientRequestLink(int patientId)
        {
            // The state parameter carries the patient ID, for example state=42, so the redirect
            // page knows which patient's code it has received.
            return AuthURI + $"?response_type=code&client_id={ClientID}&redirect_uri={RedirectURI}&scope=email personal daily&state={patientId}";
        }

        private static void SetHeadersAndCheckForExpiredAuth(OuraringPatient orPatient)
        {
            // With no patient the request is a token call and gets client Basic credentials; with
            // a patient it gets that patient's Bearer token.
            httpClient.DefaultRequestHeaders.Clear();
            if (orPatient == null)
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(ClientID + ":" + ClientSecret)));
            }
            else
            {
                // a token that expires within 30 minutes is renewed first
                if (DateTime.Now.AddMinutes(30) >= orPatient.Expires)
                {
                    // For example, with Expires at 10:20 and the time now 10:00, 10:30 is at or
                    // past 10:20, so the token is refreshed. The stored row gets both new tokens,
                    // but only the access token is copied onto this object.
                    var auth = GetAuthorizationFromRefreshToken(orPatient.RefreshToken, orPatient.Patient.PatientID);
                    if (auth != null && !string.IsNullOrEmpty(auth.access_token))
                        orPatient.AccessToken = auth.access_token;
                }
                // The refresh goes through PostAsync, which has put Basic credentials into the
                // shared headers, so they are cleared again before the Bearer token is added. The
                // nested lock is taken on the same thread, so it does not wait on itself.
                httpClient.DefaultRequestHeaders.Clear();
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + orPatient.AccessToken);
            }
        }

        private static string PostAsync(OuraringRequests.iOuraringRequests request, string endPoint)
        {
            // The lock covers both setting the headers and sending, so another request cannot
            // change the shared headers in between.
            lock (_requestLock)
            {
            SetHeadersAndCheckForExpiredAuth(null);
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            // Converting to JSON and back turns both the public fields and the properties into
            // name/value pairs, such as grant_type, and null values are left out of the form body.
            var dict = JsonConvert.DeserializeObject<IDictionary<string, string>>(JsonConvert.SerializeObject(request));
            var content = new FormUrlEncodedContent(dict.Where(x => x.Value != null));
            // Waiting on Result blocks the caller until the response body has been read.
            return httpClient.PostAsync(endPoint, content).Result.Content.ReadAsStringAsync().Result;
            }
        }

        private static string GetAsync(string endPoint, OuraringPatient orPatient)
        {
            lock (_requestLock)
            {
            SetHeadersAndCheckForExpiredAuth(orPatient);
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            return httpClient.GetAsync(endPoint).Result.Content.ReadAsStringAsync().Result;
            }
        }

        public static OuraringResponses.AuthResponse GetAuthorizationFromCode(string code, int patientId, string scope)
        {
            var request = new OuraringRequests.AuthRequest(code, ClientID, RedirectURI);
            var resp = JsonConvert.DeserializeObject<OuraringResponses.AuthResponse>(PostAsync(request, "oauth/token"));
            // The scope the caller passed in is used only when Oura's response leaves scope empty.
            if (resp != null && string.IsNullOrEmpty(resp.scope))
                resp.scope = scope;
            UpdatePatientTokenInfo(patientId, resp);
            return resp;
        }

        public static OuraringResponses.AuthResponse GetAuthorizationFromRefreshToken(string refreshToken, int patientId)
        {
            var request = new OuraringRequests.RefreshAuthRequest(refreshToken);
            var resp = JsonConvert.DeserializeObject<OuraringResponses.AuthResponse>(PostAsync(request, "oauth/token"));
            UpdatePatientTokenInfo(patientId, resp);
            return resp;
        }

        private static void UpdatePatientTokenInfo(int patientId, OuraringResponses.AuthResponse auth)
        {
            // A response with no access token leaves the stored tokens as they are.
            if (auth == null || string.IsNullOrEmpty(auth.access_token))
                return;
            using (UnitOfWorkScope SOScope = new UnitOfWorkScope())
            {
                OuraringPatient orPatient = SOScope.DbContext.OuraringPatients.Where(x => x.Patient.PatientID == patientId).FirstOrDefault();
                if (orPatient == null)
                {
                    // The patient's first token creates the OuraringPatient row; later tokens
                    // overwrite the same row.
                    orPatient = SOScope.DbContext.Create<OuraringPatient>();
                    orPatient.Patient = SOScope.DbContext.Patients.Where(x => x.PatientID == patientId).FirstOrDefault();
                    SOScope.DbContext.Add(orPatient);
                }
                orPatient.AccessToken = auth.access_token;
                orPatient.RefreshToken = auth.refresh_token;
                if (!string.IsNullOrEmpty(auth.scope)) orPatient.Scope = auth.scope;
                // expires_in is a count of seconds, so "3600" gives an expiry one hour from now.
                orPatient.Expires = DateTime.Now.AddSeconds(Double.Parse(auth.expires_in));
                SOScope.DbContext.SaveChanges();
            }
        }

        public static List<OuraringSleepSummary> GetDailySleepSummary(OuraringPatient orPatient, DateTime date)
        {
            var result = new List<OuraringSleepSummary>();
            if (orPatient == null)
                return result;
            // The start and end dates are the same, so the request covers only that one day, such
            // as 2024-03-05 to 2024-03-05.
            string dateStr = date.ToString("yyyy-MM-dd");
            var response = JsonConvert.DeserializeObject<OuraringResponses.SleepSummaryResponse>(GetAsync($"v1/sleep?start={dateStr}&end={dateStr}", orPatient));
            // No patient or an empty response gives an empty list, and nothing is stored.
            if (response == null || response.sleep == null)
                return result;
            using (UnitOfWorkScope SOScope = new UnitOfWorkScope())
            {
                int patientId = orPatient.Patient.PatientID;
                foreach (var s in response.sleep)
                {
                    // A stored row is matched by patient, period_id and summary_date, so fetching
                    // the same day again updates rows instead of adding new ones.
                    var existing = SOScope.DbContext.OuraringSleepSummaries.Where(x => x.Patient.PatientID == patientId && x.period_id == s.period_id && x.summary_date == s.summary_date).FirstOrDefault();
                    if (existing == null)
                    {
                        existing = new OuraringSleepSummary();
                        existing.Patient = SOScope.DbContext.Patients.Where(x => x.PatientID == patientId).FirstOrDefault();
                        SOScope.DbContext.Add(existing);
                    }
                    existing.FetchedDateTime = DateTime.Now;
                    existing.summary_date = s.summary_date;
                    existing.bedtime_start = s.bedtime_start;
                    existing.bedtime_end = s.bedtime_end;
                    existing.duration = s.duration;
                    existing.total = s.total;
                    existing.awake = s.awake;
                    existing.rem = s.rem;
                    existing.deep = s.deep;
                    existing.light = s.light;
                    existing.efficiency = s.efficiency;
                    existing.restless = s.restless;
                    existing.onset_latency = s.onset_latency;
                    existing.score = s.score;
                    existing.score_alignment = s.score_alignment;
                    existing.score_deep = s.score_deep;
                    existing.score_disturbances = s.score_disturbances;
                    existing.score_efficiency = s.score_efficiency;
                    existing.score_latency = s.score_latency;
                    existing.score_rem = s.score_rem;
                    existing.score_total = s.score_total;
                    existing.hr_lowest = s.hr_lowest;
                    existing.hr_average = s.hr_average;
                    existing.period_id = s.period_id;
                    // The heart-rate samples are kept as the comma-delimited text from
                    // hr_5minCommaDelim, or null when there are none.
                    existing.hr_5min = s.hr_5min == null ? null : s.hr_5minCommaDelim;
                    // Each period is saved as soon as it is filled in, so periods already saved
                    // stay stored even if a later one fails.
                    SOScope.DbContext.SaveChanges();
                    result.Add(existing);
                }
            }
            return result;
        }
    }
}
