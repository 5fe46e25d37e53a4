using System.Collections.Generic;
using System.Net.Http;

namespace SecondOpinion.bStrap2.epic
{
    /// <summary>
    /// Epic backend (system) access: a client-credentials token got with a JWT signed by the
    /// configured backend client's private key, then FHIR reads made with it.
    /// </summary>
    public static class oauth2_Backend
    {
        private static string GetBackendAccessToken(string fhirBaseUrl)
        {
            string tokenEndpoint = fhirBaseUrl + "oauth2/token";
            // no key id is configured: the JWT names none
            string jwt = JwtGenerator.GenerateSignedJWT(SecondOpinionBus.Instance.GetEPICFHIRBackendClientId(), null, SecondOpinionBus.Instance.GetEPICFHIRBackendPrivateKeyLocation(), tokenEndpoint);
            using (var httpClient = new HttpClient())
            {
                var tokenRequest = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("grant_type", "client_credentials"),
                    new KeyValuePair<string, string>("client_assertion_type", "urn:ietf:params:oauth:client-assertion-type:jwt-bearer"),
                    new KeyValuePair<string, string>("client_assertion", jwt)
                });
                var tokenJson = httpClient.PostAsync(tokenEndpoint, tokenRequest).Result.Content.ReadAsStringAsync().Result;
                return oauth2_nonprod.GetAccessTokenFromAccessTokenJSON(tokenJson);
            }
        }

        /// <summary>
        /// The FHIR Patient resource of the given FHIR patient ID, as the server returns it.
        /// </summary>
        public static string GetPatientInfoFromBackendAPI(string fhirPatientId, string fhirBaseUrl)
        {
            return oauth2_nonprod.GetPatientInfo(GetBackendAccessToken(fhirBaseUrl), fhirPatientId, fhirBaseUrl);
        }
    }
}
