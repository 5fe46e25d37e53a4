using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SecondOpinion.RESTApi.v10.SOJWT
{
    /// <summary>
    /// The claims every token carries: the issuing application (its AppName) and the expiry in
    /// seconds since 1970 (UTC).
    /// </summary>
    public interface iPayload
    {
        string iss { get; set; }
        long exp { get; set; }
    }

    /// <summary>
    /// A JSON Web Token signed with HMAC-SHA256, the key being the application's AppDeveloperKey.
    /// Tokens are valid for 24 hours, as the REST AuthTokens are.
    /// </summary>
    public class HS256
    {
        private readonly string _key;
        private readonly iPayload _payload;

        public HS256(string issuer, string key, iPayload payload)
        {
            _key = key;
            _payload = payload;
            _payload.iss = issuer;
            _payload.exp = DateTimeOffset.UtcNow.AddHours(24).ToUnixTimeSeconds();
        }

        public string GetToken()
        {
            string signedPart = Encode(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}")) + "."
                + Encode(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(_payload)));
            return signedPart + "." + Sign(signedPart, _key);
        }

        /// <summary>
        /// The token's claims, unverified; null if it is no three-part token with a JSON body.
        /// </summary>
        public static JObject ReadPayload(string token)
        {
            string[] parts = (token ?? "").Split('.');
            if (parts.Length != 3)
                return null;
            string body = parts[1].Replace('-', '+').Replace('_', '/');
            body = body.PadRight(body.Length + (4 - body.Length % 4) % 4, '=');
            try
            {
                return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(body)));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// True if the token is signed with this key and has not expired.
        /// </summary>
        public static bool IsValid(string token, string key)
        {
            string[] parts = token.Split('.');
            long exp = (long?)ReadPayload(token)["exp"] ?? 0;
            return parts[2] == Sign(parts[0] + "." + parts[1], key) && exp > DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private static string Sign(string signedPart, string key)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
                return Encode(hmac.ComputeHash(Encoding.UTF8.GetBytes(signedPart)));
        }

        private static string Encode(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}

namespace SecondOpinion.RESTApi.Utils
{
    /// <summary>
    /// The claims of a user's token (v10 UserJWTAuth).
    /// </summary>
    public class CustomUserJWTPayload : v10.SOJWT.iPayload
    {
        public string iss { get; set; }
        public long exp { get; set; }
        public int AuthenticatedUserID { get; set; }
        public bool IsPatient { get; set; }
        public int PatientID { get; set; }
        public string PatientFirstname { get; set; }
        public string PatientLastname { get; set; }
        public string PatientVisibleId { get; set; }
    }
}
