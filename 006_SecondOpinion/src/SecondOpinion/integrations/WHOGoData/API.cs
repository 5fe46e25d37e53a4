/*
 * Calls the remote service described by the MiteRenBus WHOGoDataInfo settings: GetAuth posts the
 * stored credentials to oauth/token, and GetContactByVisualId and SaveFollowUpQuestionnaire build
 * outbreak URLs carrying that token to find a contact and post a follow-up. Settings load once and
 * one shared HttpClient is made lazily from them; without settings each public method returns
 * null. Every read of EndpointAuthSection requests a new token, so one follow-up save signs in
 * twice.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using MiteRen;

namespace SecondOpinion.integrations.WHOGoData
{
    public static class API
    {
        private static MiteRenBus.WHOGoDataInfo _WHOGoDataInfo { get; set; }

        /// <summary>
        /// Loads the settings at most once; the _TriedGetWHOGoDataInfo flag keeps a null result
        /// from being requested again.
        /// </summary>
        private static MiteRenBus.WHOGoDataInfo WHOGoDataInfo
        {
            get
            {
                if (_WHOGoDataInfo == null && _TriedGetWHOGoDataInfo == false)
                {
                    _TriedGetWHOGoDataInfo = true;
                    _WHOGoDataInfo = MiteRenBus.Instance.GetWHOGoDataInfo();
                }

                return _WHOGoDataInfo;
            }
        }

        private static HttpClient _httpClient { get; set; }

        /// <summary>
        /// Its BaseAddress is set only if settings exist at first use and is not revisited later.
        /// </summary>
        private static HttpClient httpClient
        {
            get
            {
                if (_httpClient == null)
                {
                    _httpClient = new HttpClient();

                    if (WHOGoDataInfo != null)
                    {
                        _httpClient.BaseAddress = new System.Uri(WHOGoDataInfo.APISite);
                    }                    
                }

                return _httpClient;
            }
        }

        private static string EndpointAuthSection
        {
            get
            {
                // Yields access_token= with an empty value when sign-in fails.
                string accessToken = "";
                var authInfo = GetAuth();
                if (authInfo != null)
                {
                    accessToken = authInfo.response.access_token;
                }

                return "access_token=" + accessToken;
            }
        }

        /// <summary>
        /// Returns the response body whatever the status code, blocking until the post and the read
        /// finish.
        /// </summary>
        private static string PostAsync(WHOGDRequests.iWHOGDRequests request, string endPoint)
        {
            var path = endPoint;
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            var task = httpClient.PostAsync(path, content);

            var task2 = task.Result.Content.ReadAsStringAsync();

            return task2.Result;
        }

        private static T GetAsync<T>(string endPoint)
        {
            var path = endPoint;
            var task = httpClient.GetAsync(path);

            var task2 = task.Result.Content.ReadAsStringAsync();

            return JsonConvert.DeserializeObject<T>(task2.Result);
        }

        public static WHOGDResponses.OAuthTokenResponse2 GetAuth()
        {
            if (WHOGoDataInfo == null)
                return null;

            var endPoint = "oauth/token";
            var request = new WHOGDRequests.OAuthTokenRequest()
            {
                username = WHOGoDataInfo.Username,
                password = WHOGoDataInfo.Password
            };

            var responseAsText = PostAsync(request, endPoint);

            // Wraps a bare token object so both reply shapes deserialize alike:
            // {"access_token":"a"} becomes {"response":{"access_token":"a"}}.
            if (responseAsText.StartsWith(@"{""response""") == false)
            {
                responseAsText = @"{""response"":" + responseAsText + "}";
            }

            var response = JsonConvert.DeserializeObject<WHOGDResponses.OAuthTokenResponse2>(responseAsText);
            if (response == null || response.response == null || string.IsNullOrEmpty(response.response.access_token))
                return null;
            return response;
        }

        public static WHOGDResponses.ContactResponse GetContactByVisualId(string visualId)
        {
            if (WHOGoDataInfo == null)
                return null;

            // JsonConvert.ToString quotes and escapes the id before the whole filter is
            // URL-escaped; visualId C-1 gives {"where":{"and":[{"visualId":"C-1"}]}}.
            var WhereFilter = "filter=" + Uri.EscapeDataString(@"{""where"":{""and"":[{""visualId"":" + JsonConvert.ToString(visualId) + @"}]}}");
            var endPoint = "outbreaks/" + WHOGoDataInfo.OutbreakID + "/contacts?" + EndpointAuthSection + "&" + WhereFilter;
            var response = GetAsync<System.Collections.Generic.List<WHOGDResponses.ContactResponse>>(endPoint);
            // Takes the first contact returned, or null when the list is empty.
            return response.FirstOrDefault();
        }

        public static WHOGDResponses.FollowUpResponse SaveFollowUpQuestionnaire(string contactVisualId, WHOGDRequests.FollowUpRequest followUpRequest)
        {
            if (WHOGoDataInfo == null)
                return null;

            // The follow-up path needs the contact's internal id, not its visual id, so the lookup
            // runs first; with no contact nothing is posted.
            var contact = GetContactByVisualId(contactVisualId);
            if (contact != null)
            {
                var endPoint = "outbreaks/" + WHOGoDataInfo.OutbreakID + "/contacts/" + contact.id + "/follow-ups?" + EndpointAuthSection;
                var responseAsText = PostAsync(followUpRequest, endPoint);
                return JsonConvert.DeserializeObject<WHOGDResponses.FollowUpResponse>(responseAsText);
            }

            return null;
        }

        private static bool _TriedGetWHOGoDataInfo = false;
    }
}
