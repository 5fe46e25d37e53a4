/*
 * Holds the two OAuth 2.0 token request bodies for Ouraring: AuthRequest exchanges an
 * authorization code for tokens, and RefreshAuthRequest renews them with a refresh token.
 */
using System.Web;

namespace SecondOpinion.integrations.Ouraring
{
    public partial class OuraringRequests
    {
        public class AuthRequest : iOuraringRequests
        {
            public string code { get; set; }
            public string client_id { get; set; }
            /// <summary>
            /// Fixed grant for the first code exchange; unlike the other members this is a field,
            /// not a property.
            /// </summary>
            public string grant_type = "authorization_code";
            public string redirect_uri { get; set; }
            public AuthRequest(string code, string clientId, string redirectURI)
            {
                this.code = code;
                this.client_id = clientId;
                this.redirect_uri = redirectURI;
            }
        }
        public class RefreshAuthRequest : iOuraringRequests
        {
            public string refresh_token { get; set; }
            /// <summary>
            /// Fixed grant for renewal, so only the refresh token varies between requests.
            /// </summary>
            public string grant_type = "refresh_token";
            public RefreshAuthRequest(string refresh_token)
            {
                this.refresh_token = refresh_token;
            }
        }        
    }
}
