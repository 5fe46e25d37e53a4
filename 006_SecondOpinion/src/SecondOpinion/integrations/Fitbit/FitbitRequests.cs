namespace SecondOpinion.integrations.Fitbit
{
    /// <summary>
    /// Requests sent to the Fitbit OAuth2 token endpoint; FitbitAPI.PostAsync turns their fields
    /// into the query string, so the names are the endpoint's parameter names.
    /// </summary>
    public class FitbitRequests
    {
        public interface iFitbitRequests
        {
        }

        public class AuthRequest : iFitbitRequests
        {
            public string code { get; set; }
            public string client_id { get; set; }
            public string grant_type = "authorization_code";
            public string redirect_uri { get; set; }
            public AuthRequest(string code, string clientId, string redirectURI)
            {
                this.code = code;
                this.client_id = clientId;
                this.redirect_uri = redirectURI;
            }
        }

        public class RefreshAuthRequest : iFitbitRequests
        {
            public string refresh_token { get; set; }
            public string grant_type = "refresh_token";
            public RefreshAuthRequest(string refresh_token)
            {
                this.refresh_token = refresh_token;
            }
        }
    }
}
