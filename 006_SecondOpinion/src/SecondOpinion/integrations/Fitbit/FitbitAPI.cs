/*
 * Connects patients to the Fitbit Web API over OAuth2 and stores what it fetches. A patient is
 * sent to Fitbit's authorize page with their ID as the state value, and the returned code or a
 * later refresh token is exchanged for tokens that are saved on a FitbitPatient row. All calls go
 * through GetAsync or PostAsync, which share one HttpClient and reset its default Authorization
 * header under a lock on each call. With no patient, that header carries the app's Basic client
 * credentials; with a patient, it carries the patient's Bearer token, which is refreshed first if
 * it expires within 30 minutes. The sleep and daily activity methods fetch one date and upsert the
 * results through a UnitOfWorkScope.
 */
using SecondOpinion.integrations.Fitbit;
using SecondOpinion.MiviVan;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Text;

namespace SecondOpinion.integrations.Fitbit
{
    public static class FitbitAPI
    {
        static string ClientID = "YOUR_FITBIT_CLIENT_ID";
        static string ClientSecret = "YOUR_FITBIT_CLIENT_SECRET";
        static string AuthURI = "https://www.fitbit.com/oauth2/authorize";
        /// <summary>
        /// ServerURL always ends in "/", and Path.Combine treats '/' as a separator, so it appends
        /// the relative page path without adding a backslash.
        /// </summary>
        static string RedirectURI = System.IO.Path.Combine(ServerURL, "integrations/fitbit/fitbitauthorization.aspx");

        private static string _ServerURL { get; set; }
        private static string ServerURL
        {
            get
            {
                // Computed once and cached for the life of the process, from the first utility.Url
                // seen.
                if (string.IsNullOrEmpty(_ServerURL))
                {
                    utility ut = new utility();
                    System.Uri uri = new Uri(ut.Url);
                    // Cuts the path and query out of the absolute URL, so a request for
                    // "/app/page.aspx?id=3" leaves only scheme and host with a trailing "/".
                    _ServerURL = uri.AbsoluteUri.Replace(uri.PathAndQuery, "/");
                    ut = null;
                }
                return _ServerURL;
            }
        }

        private static HttpClient _httpClient { get; set; }

        /// <summary>
        /// Serializes requests because every call rewrites the default headers of the one shared
        /// HttpClient.
        /// </summary>
        private static readonly object _requestLock = new object();

        private static HttpClient httpClient
        {
            get
            {
                if (_httpClient == null)
                {
                    // Created lazily with the API base address, so endpoints elsewhere are
                    // relative paths such as "1/user/-/...".
                    _httpClient = new HttpClient();
                    _httpClient.BaseAddress = new Uri("https://api.fitbit.com/");
                }
                return _httpClient;
            }
        }

        private static string _Authorization { get; set; }
        private static string Authorization
        {
            get
            {
                // Cached Base64 of "ClientID:ClientSecret", the credential form HTTP Basic
                // authentication expects for the token endpoint.
                if (string.IsNullOrEmpty(_Authorization))
                {
                    // init authorization token with the Client's ID and Secret
                    string authenticationString = ClientID + ":" + ClientSecret;
                    byte[] authenticationBytes = Encoding.UTF8.GetBytes(authenticationString);

                    _Authorization = Convert.ToBase64String(authenticationBytes);
                }
                return _Authorization;
            }
        }
		
		public static void DoOAuth2(Page page, int patientId)
        {
            string link = GetPatientRequestLink(patientId);

            // Opens the authorize link in a separate window named 'LaunchFitbitOAuth' rather than
            // navigating the current page away.
            string script = "window.open('" + link + "', 'LaunchFitbitOAuth');";

            // Registered under the fixed key "LaunchFitbitAuth", so a second registration in the
            // same page request is ignored by ScriptManager.
            ScriptManager.RegisterStartupScript(page, page.GetType(), "LaunchFitbitAuth", script, true);
        }

        public static string GetPatientRequestLink(int patientId)
        {
            // The state parameter carries patientId, which OAuth2 echoes back with the
            // authorization code so the token can be tied to the right patient. The scopes are
            // space-separated and the values are inserted without URL encoding.
            return AuthURI + $"?response_type=code&client_id={ClientID}&redirect_uri={RedirectURI}&scope=activity nutrition heartrate location nutrition profile settings sleep social weight&state={patientId}";
        }

        private static void SetHeadersAndCheckForExpiredAuth(FitbitPatient fbPatient)
        {
            // A null patient means a call to the token endpoint, which authenticates the
            // application rather than a user.
            if (fbPatient == null)
            {
                httpClient.DefaultRequestHeaders.Clear();
                httpClient.DefaultRequestHeaders.Add("Authorization", "Basic " + Authorization);
            }
            else
            {
                // add 30 minutes to current time
                // if that's greater or equal than when it expires, then obtain new access token
                if (DateTime.Now.AddMinutes(30) >= fbPatient.Expires)
                {
                    // The refresh goes through PostAsync with a null patient, which switches the
                    // headers to Basic. A C# lock is re-entrant on the same thread, so this nested
                    // call does not block. It must run before the Bearer header is set below, or
                    // it would overwrite that header.
                    FitbitResponses.AuthResponse auth = GetAuthorizationFromRefreshToken(fbPatient.RefreshToken, fbPatient.Patient.PatientID);
                    // If the refresh fails, the old access token is kept and still used below.
                    if (auth != null && !string.IsNullOrEmpty(auth.access_token))
                    {
                        fbPatient.AccessToken = auth.access_token;
                        fbPatient.RefreshToken = auth.refresh_token;
                        // expires_in is in seconds; for example "28800" sets Expires eight hours
                        // from now. Example for the check above: if Expires is 10:20 and the time
                        // is 10:00, then 10:30 ≥ 10:20 and a refresh happens.
                        fbPatient.Expires = DateTime.Now.AddSeconds(Double.Parse(auth.expires_in));
                    }
                }
                httpClient.DefaultRequestHeaders.Clear();
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + fbPatient.AccessToken);
            }
        }

        #region Send Requests

        private static string PostAsync(FitbitRequests.iFitbitRequests request, string endPoint, FitbitPatient fbPatient)
        {
            lock (_requestLock)
            {
            // Headers are set inside the lock so no other request can change them between this
            // step and the send.
            SetHeadersAndCheckForExpiredAuth(fbPatient);

            // resolve underlying SSL/TLS exception
            System.Net.ServicePointManager.Expect100Continue = true;
            // These ServicePointManager settings are process-wide, so they affect every outgoing
            // connection, not only Fitbit calls.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            string urlparameters = "";
            if (request != null)
            {
                //Convert Request object to url query string
                string req = JsonConvert.SerializeObject(request);
                // Round-tripping through JSON turns the request object's public properties into
                // name/value pairs. Property names must therefore match Fitbit's parameter names,
                // and every value must deserialize as a string.
                var dict = JsonConvert.DeserializeObject<IDictionary<string, string>>(req);
                // Example: a property code with value "a b" becomes "code=a+b".
                var arguements = dict.Select(x => HttpUtility.UrlEncode(x.Key) + "=" + HttpUtility.UrlEncode(x.Value));
                urlparameters = "?" + string.Join("&", arguements);
            }

            //Create full EndPoint Url
            string requestUri = endPoint + urlparameters;
            //Get Response from Resource
            var stringContent = new StringContent("", Encoding.UTF8, "application/x-www-form-urlencoded");
            // Parameters travel in the query string; the body is empty but typed as form-encoded.
            // The status code is not checked, so error bodies are returned to the caller as-is.
            var response = httpClient.PostAsync(requestUri, stringContent);
            var readResult = response.Result.Content.ReadAsStringAsync();
            // Blocks on .Result, so the calling thread waits for the full response while still
            // holding the lock.
            return readResult.Result;
            }
        }

        public static string GetAsync(string endPoint, FitbitPatient fbPatient)
        {
            lock (_requestLock)
            {
            SetHeadersAndCheckForExpiredAuth(fbPatient);

            // resolve underlying SSL/TLS exception
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            string requestUri = endPoint;
            var response = httpClient.GetAsync(requestUri);
            // Unlike PostAsync, a non-success status throws HttpRequestException here before any
            // body is read.
            response.Result.EnsureSuccessStatusCode();
            //Read Response from endpoint
            var readResult = response.Result.Content.ReadAsStringAsync();
            return readResult.Result; ;
            }
        }
        #endregion

        public static FitbitResponses.AuthResponse GetAuthorizationFromCode(string code, int patientId)
        {
            string endPoint = "oauth2/token";
            // The redirect URI must be the same one sent in the authorize link, which is why both
            // use RedirectURI.
            FitbitRequests.AuthRequest request = new FitbitRequests.AuthRequest(code, ClientID, RedirectURI);

            string jsonResponse = PostAsync(request, endPoint, null);
            FitbitResponses.AuthResponse resp = JsonConvert.DeserializeObject<FitbitResponses.AuthResponse>(jsonResponse);

            // Persisting happens here, so callers get back the parsed response and an updated
            // database row together.
            UpdatePatientTokenInfo(patientId, resp);

            return resp;
        }

        public static FitbitResponses.AuthResponse GetAuthorizationFromRefreshToken(string refreshToken, int patientId)
        {
            string endPoint = "oauth2/token";
            FitbitRequests.RefreshAuthRequest request = new FitbitRequests.RefreshAuthRequest(refreshToken);

            string jsonResponse = PostAsync(request, endPoint, null);
            FitbitResponses.AuthResponse resp = JsonConvert.DeserializeObject<FitbitResponses.AuthResponse>(jsonResponse);

            // Saves the new refresh token; a refresh token that has been used is not reused by
            // this code.
            UpdatePatientTokenInfo(patientId, resp);

            return resp;
        }

        private static void UpdatePatientTokenInfo(int patientId, FitbitResponses.AuthResponse auth)
        {
            // Responses without an access token, such as error bodies, change nothing in the
            // database.
            if (auth != null && !string.IsNullOrEmpty(auth.access_token))
            {
                using (UnitOfWorkScope SOScope = new UnitOfWorkScope())
                {
                    FitbitPatient fbPatient = null;

                    // At most one FitbitPatient per patient is used; the first match is updated in
                    // place.
                    fbPatient = SOScope.DbContext.FitbitPatients.Where(x => x.Patient.PatientID == patientId).FirstOrDefault();
                    if (fbPatient == null)
                    {
                        fbPatient = SOScope.DbContext.Create<FitbitPatient>();
                        // If no Patient has this ID, the new row is saved with a null Patient.
                        fbPatient.Patient = SOScope.DbContext.Patients.Where(x => x.PatientID == patientId).FirstOrDefault();
                        SOScope.DbContext.Add(fbPatient);

                        // Only when a new row is created, any other row already linked to the same
                        // Fitbit user ID is removed, so one Fitbit account is not tied to two
                        // patients.
                        FitbitPatient fbPatientbyFbUserId = SOScope.DbContext.FitbitPatients.Where(x => x.FitbitUserID == auth.user_id).FirstOrDefault();

                        if (fbPatientbyFbUserId != null)
                        {
                            SOScope.DbContext.Remove(fbPatientbyFbUserId);
                        }
                    }

                    fbPatient.AccessToken = auth.access_token;
                    fbPatient.FitbitUserID = auth.user_id;
                    fbPatient.RefreshToken = auth.refresh_token;

                    // Keeps the previously stored scope when the response omits it.
                    if (!string.IsNullOrEmpty(auth.scope)) fbPatient.Scope = auth.scope;

                    // Expiry is measured from when the response is processed here, not from when
                    // Fitbit issued the token.
                    fbPatient.Expires = DateTime.Now.AddSeconds(Double.Parse(auth.expires_in));

                    SOScope.DbContext.SaveChanges();
                }
            }

        }

        public static void GetPatientSubscriptionsForWebhook(FitbitPatient fbPatient)
        {
            // "-" in the path stands for the user who owns the Bearer token. The response text is
            // read but not parsed or returned.
            string endPoint = $"1/user/-/apiSubscriptions.json";
            string jsonResponse = GetAsync(endPoint, fbPatient);
        }

        public static void SubscribePatientForWebhook(FitbitPatient fbPatient)
        {
            //NOTE: Until we register the subscription with a unique ID we won't be able to get back the list of subscriptions, and we will not be able to receive notifications with an subscription we didn't create (an Id that we always use is different then others that consume the API, but we can receive notifications with those if the are givien an Id other then the default value of 1(one))
            string endPoint = $"1/user/-/apiSubscriptions/{1}.json";
            // A null request adds no query string, and the patient's token authorizes the call.
            string jsonResponse = PostAsync(null, endPoint, fbPatient);
        }

        public static List<FitbitSleepSummary> GetSleepSummary(FitbitPatient fbPatient, DateTime date)
        {
            string endPointConstruct = "sleep";
            string dateStr = date.ToString("yyyy-MM-dd");

            // Uses API version 1.2 for sleep, while activities below use version 1; the date is
            // formatted as yyyy-MM-dd.
            string endPoint = $"1.2/user/-/{endPointConstruct}/date/{dateStr}.json";
            string jsonResponse = GetAsync(endPoint, fbPatient);

            FitbitResponses.SleepSummaryResponse sleepSummaryResponse = JsonConvert.DeserializeObject<FitbitResponses.SleepSummaryResponse>(jsonResponse);
            return SaveOrUpdateFitbitSleepSummary(fbPatient, sleepSummaryResponse);
        }

        private static List<FitbitSleepSummary> SaveOrUpdateFitbitSleepSummary(FitbitPatient fbPatient, FitbitResponses.SleepSummaryResponse fbSleepSummaryResponse)
        {
            using (UnitOfWorkScope SOScope = new UnitOfWorkScope())
            {
                List<FitbitSleepSummary> retListResult = new List<FitbitSleepSummary>();
                // Each sleep log is matched by Fitbit's logId, so fetching the same date again
                // updates rows instead of duplicating them. An empty list returns an empty result.
                foreach (FitbitResponses.SleepSummaryResponse.Sleep fbsl in fbSleepSummaryResponse.sleep)
                {
                    FitbitSleepSummary existing = SOScope.DbContext.FitbitSleepSummaries.Where(x => x.LogId == fbsl.logId).FirstOrDefault();
                    if (existing == null)
                    {
                        existing = new FitbitSleepSummary();
                        existing.LogId = fbsl.logId;
                        SOScope.DbContext.Add(existing);
                    }
                    existing.FetchedDateTime = System.DateTime.Now;
                    existing.DateOfSleep = fbsl.dateOfSleep;
                    // Example: 27,000,000 ms / 60,000 = 450 minutes.
                    existing.DurationMinutes = (fbsl.duration / 60000);  //Duration is in milliseconds
                    existing.Efficiency = fbsl.efficiency;
                    existing.EndTime = fbsl.endTime;
                    existing.MinutesAfterWakeup = fbsl.minutesAfterWakeup;
                    existing.MinutesToFallAsleep = fbsl.minutesToFallAsleep;
                    existing.StartTime = fbsl.startTime;
                    existing.TimeInBedMinutes = fbsl.timeInBed;
                    existing.TotalMinutesAsleep = fbsl.minutesAsleep;
                    existing.TotalMinutesAwake = fbsl.minutesAwake;
                    // A sleep stage missing from the summary is stored as 0 minutes.
                    existing.MinutesRestless = (fbsl.levels.summary.restless == null ? 0 : fbsl.levels.summary.restless.minutes);
                    existing.MinutesWake = (fbsl.levels.summary.wake == null ? 0 : fbsl.levels.summary.wake.minutes);
                    existing.MinutesRem = (fbsl.levels.summary.rem == null ? 0 : fbsl.levels.summary.rem.minutes);
                    existing.MinutesLight = (fbsl.levels.summary.light == null ? 0 : fbsl.levels.summary.light.minutes);
                    existing.MinutesDeep = (fbsl.levels.summary.deep == null ? 0 : fbsl.levels.summary.deep.minutes);
                    existing.Patient = fbPatient.Patient;

                    // Saves after each log, so logs already processed stay saved if a later one
                    // fails.
                    SOScope.DbContext.SaveChanges();

                    retListResult.Add(existing);
                }

                return retListResult;
            }
        }

        public static FitbitActivitySummary GetDailyActivitySummary(FitbitPatient fbPatient, DateTime date)
        {
            string dateStr = date.ToString("yyyy-MM-dd");
            string endPoint = $"1/user/-/activities/date/{dateStr}.json";
            string jsonResponse = GetAsync(endPoint, fbPatient);

            FitbitResponses.ActivitySummaryResponse dailyActivitiesSummaryResponse = JsonConvert.DeserializeObject<FitbitResponses.ActivitySummaryResponse>(jsonResponse);
            //Strip off Time off of Date Time in response
            if (dailyActivitiesSummaryResponse != null)
                dailyActivitiesSummaryResponse.summary.date = new DateTime(date.Year, date.Month, date.Day);
            return SaveOrUpdateFitbitActivitySummary(fbPatient, dailyActivitiesSummaryResponse);
        }

        private static FitbitActivitySummary SaveOrUpdateFitbitActivitySummary(FitbitPatient fbPatient, FitbitResponses.ActivitySummaryResponse fbActivitySummaryResponse)
        {
            using (UnitOfWorkScope SOScope = new UnitOfWorkScope())
            {
                // A FitbitPatient with no linked Patient looks up summaries whose patient ID is
                // null.
                int? patientId = (fbPatient.Patient == null ? (int?)null : fbPatient.Patient.PatientID);
                // One summary per patient per day: the lookup matches both patient ID and the
                // time-stripped date.
                FitbitActivitySummary f = SOScope.DbContext.FitbitActivitySummaries.Where(x => x.Patient.PatientID == patientId).Where(x => x.Date == fbActivitySummaryResponse.summary.date).FirstOrDefault();
                if (f == null)
                {
                    f = new FitbitActivitySummary();
                    f.Date = fbActivitySummaryResponse.summary.date;
                    SOScope.DbContext.Add(f);
                }
                else
                {
                    //Remove existing FitbitActivities, if they were already registered with this day
                    if (f.Activities != null)
                    {
                        // Copies the activities first, because removing items from a collection
                        // while enumerating it throws.
                        var existingFitbitActivities = new List<FitbitActivity>();
                        foreach (FitbitActivity item in f.Activities)
                            existingFitbitActivities.Add(item);
                        foreach (FitbitActivity item in existingFitbitActivities)
                        {
                            // Detaches each activity from the summary and saves before deleting
                            // the activity entity itself.
                            f.Activities.Remove(item);
                            SOScope.DbContext.SaveChanges();
                            SOScope.DbContext.Remove(item);
                            SOScope.DbContext.SaveChanges();
                        }
                    }
                }

                f.FetchedDateTime = System.DateTime.Now;
                f.ActivityCalories = fbActivitySummaryResponse.summary.activityCalories;
                f.CaloriesBMR = fbActivitySummaryResponse.summary.caloriesBMR;
                f.CaloriesOut = fbActivitySummaryResponse.summary.caloriesOut;
                f.TotalSteps = fbActivitySummaryResponse.summary.steps;
                f.MarginalCalories = fbActivitySummaryResponse.summary.marginalCalories;
                f.MinutesFairlyActive = fbActivitySummaryResponse.summary.fairlyActiveMinutes;
                f.MinutesLightlyActive = fbActivitySummaryResponse.summary.lightlyActiveMinutes;
                f.MinutesSedentary = fbActivitySummaryResponse.summary.sedentaryMinutes;
                f.MinutesVeryActive = fbActivitySummaryResponse.summary.veryActiveMinutes;
                f.RestingHeartRate = fbActivitySummaryResponse.summary.restingHeartRate;
                f.Patient = fbPatient.Patient;

                // Zones are matched by exact name; a zone with any other name is ignored and its
                // fields keep their previous values.
                foreach (FitbitResponses.ActivitySummaryResponse.Summary.HeartRateZone hrz in fbActivitySummaryResponse.summary.heartRateZones)
                {
                    switch (hrz.name)
                    {
                        case "Out of Range":
                            f.CaloriesOutHRZoneOutOfRange = hrz.caloriesOut;
                            f.MinutesHRZoneOutOfRange = hrz.minutes;
                            break;
                        case "Fat Burn":
                            f.CaloriesOutHRZoneFatBurn = hrz.caloriesOut;
                            f.MinutesHRZoneFatBurn = hrz.minutes;
                            break;
                        case "Cardio":
                            f.CaloriesOutHRZoneCardio = hrz.caloriesOut;
                            f.MinutesHRZoneCardio = hrz.minutes;
                            break;
                        case "Peak":
                            f.CaloriesOutHRZonePeak = hrz.caloriesOut;
                            f.MinutesHRZonePeak = hrz.minutes;
                            break;
                    }
                }

                // Distance categories work the same way: only the seven listed names are stored.
                foreach (FitbitResponses.ActivitySummaryResponse.Summary.Distance d in fbActivitySummaryResponse.summary.distances)
                {
                    switch (d.activity)
                    {
                        case "total":
                            f.TotalDistance = d.distance;
                            break;
                        case "tracker":
                            f.TrackerDistance = d.distance;
                            break;
                        case "loggedActivities":
                            f.LoggedActivitiesDistance = d.distance;
                            break;
                        case "veryActive":
                            f.VeryActiveDistance = d.distance;
                            break;
                        case "moderatelyActive":
                            f.ModeratelyActiveDistance = d.distance;
                            break;
                        case "lightlyActive":
                            f.LightlyActiveDistance = d.distance;
                            break;
                        case "sedentaryActive":
                            f.SedentaryActiveDistance = d.distance;
                            break;
                    }
                }

                // Saves the summary before adding activities, so a new summary exists in the
                // database before activities are attached to it.
                SOScope.DbContext.SaveChanges();

                // Activities are always inserted as new rows. The earlier removal is what keeps a
                // repeated fetch from duplicating them for the day.
                foreach (FitbitResponses.ActivitySummaryResponse.Activity activity in fbActivitySummaryResponse.activities)
                {
                    FitbitActivity rActivity = new FitbitActivity();
                    rActivity.LogId = activity.logId;
                    SOScope.DbContext.Add(rActivity);
                    rActivity.ActivityId = activity.activityId;
                    rActivity.ActivityParentId = activity.activityParentId;
                    rActivity.ActivityParentName = activity.activityParentName;
                    rActivity.Calories = activity.calories;
                    rActivity.Description = activity.description;
                    rActivity.DurationMinutes = (activity.duration / 60000); //Duration is in Milliseconds
                    rActivity.Name = activity.name;

                    rActivity.Patient = fbPatient.Patient;

                    // Takes the date part from startDate and the time of day from startTime; for
                    // example 2024-03-05 and 07:15:30 become 07:15:30 on that date.
                    rActivity.StartDateTime = new DateTime(activity.startDate.Year, activity.startDate.Month, activity.startDate.Day, activity.startTime.Hour, activity.startTime.Minute, activity.startTime.Second);
                    rActivity.Steps = activity.steps;
                    rActivity.Patient = fbPatient.Patient;

                    SOScope.DbContext.SaveChanges();
                    // Attaches the saved activity to the day's summary and saves again to store
                    // the link.
                    f.Activities.Add(rActivity);
                    SOScope.DbContext.SaveChanges();
                }
                return f;
            }
        }

    }
}
