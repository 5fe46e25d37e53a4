/*
 * Wraps the Zoom REST API v2 for one account using server-to-server OAuth. The account id and a
 * Base64 "key:secret" pair buy a bearer token, which is cached in _accessToken and fetched again
 * shortly before it expires. Each public call builds a URI from apiSite through
 * QueryStringParameters, serializes any body with Newtonsoft.Json, and sends it through
 * getZoomResponse_s2s with the header from GetBearerAuthToken_s2s. The JSON reply is deserialized
 * into the nested response classes, and list calls repeat the request with each page's
 * next_page_token until it comes back empty. One instance holds the credentials in _apiInfo, whose
 * HostUserId picks the user for meeting calls, plus a single tryCount that every request reads and
 * resets. Host keys travel in the user's dept field through the static Encryption object, and the
 * credentials round-trip as an '&'-separated string through getSecurityContext and the string
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Text;
using System.Security;

using Newtonsoft.Json;


namespace DravoFen
{
    /// <summary>
    /// An instance is bound to one set of credentials. Its state changes only through
    /// ChangeHostUserID, token refresh and tryCount.
    /// </summary>
    public class ZoomAPI
    {
        /// <summary>
        /// One static instance is shared by every ZoomAPI, and by the nested UserResponse and
        /// User_SetHostKeyRequest, which call its EncryptData and DecryptData on host keys.
        /// </summary>
        public static S3DSEncDec.S3DS Encryption = new S3DSEncDec.S3DS();
        public const System.Security.Authentication.SslProtocols _Tls12 = System.Security.Authentication.SslProtocols.Tls12;
        public const System.Net.SecurityProtocolType Tls12 = System.Net.SecurityProtocolType.Tls12;
        /// <summary>
        /// A value type, so getAPIInfo hands back a copy, and changing that copy leaves the client
        /// untouched.
        /// </summary>
        public struct APIInfo
        {
            /// <summary>
            /// Base URL that every request except the token request and the add-on update is built
            /// on; endpoint paths starting with "/v2" are appended to it.
            /// </summary>
            public string apiSite;
            /// <summary>
            /// apiKey and apiSecret are joined as "key:secret" and Base64-encoded for the Basic
            /// header of the token request.
            /// </summary>
            public string apiKey;
            public string apiSecret;
            /// <summary>
            /// The user whose meetings Meeting_List and the Meeting_Create methods act on, and
            /// whose host key GetCurrentUserHostKey reads; ChangeHostUserID replaces it.
            /// </summary>
            public string HostUserId;
            /// <summary>
            /// Sent as account_id in the token request's query string.
            /// </summary>
            public string AccountId;
            /// <summary>
            /// sdkKey and sdkSecret are carried only through the security-context string; no shown
            /// request sends them.
            /// </summary>
            public string sdkKey;
            public string sdkSecret;
            

        }

        /// <summary>
        /// Filled by one of the two constructors; after that, only ChangeHostUserID changes it.
        /// </summary>
        APIInfo _apiInfo;
        /// <summary>
        /// Serializes every credential except apiSite. host_id must stay last, because the string
        /// constructor reads host_id to the end of the string instead of up to an '&amp;'.
        /// </summary>
        string _securityContext
        {
            get
            {

                return $"api_key={_apiInfo.apiKey}&api_secret={_apiInfo.apiSecret}&account_id={_apiInfo.AccountId}&sdk_key={_apiInfo.sdkKey}&sdk_secret={_apiInfo.sdkSecret}&host_id={_apiInfo.HostUserId}";
            }

        }
        /// <summary>
        /// Attribute that gives an enum member its wire text. StringValue_FromEnum reads it by
        /// reflection; for example, RequestMethodVerb.PATCH gives "PATCH" for
        /// HttpWebRequest.Method.
        /// </summary>
        private class StringValue : System.Attribute
        {
            private string _value;

            public StringValue(string value)
            {
                _value = value;
            }

            public string Value
            {
                get { return _value; }
            }


        }
        public static class XML_and_Enum_Helpers
        {

            /// <summary>
            /// Looks up the enum member's field by the member's name and returns the first
            /// StringValue text on it, or null when the member has none. The value must be a named
            /// member, since ToString of an unnamed number gives digits that match no field.
            /// Example: TimeZone.GMT_neg08_00 yields "GMT-8:00".
            /// </summary>
            public static string StringValue_FromEnum(Enum value)
            {
                string output = null;
                Type type = value.GetType();

                FieldInfo fi = type.GetField(value.ToString());
                StringValue[] attrs = fi.GetCustomAttributes(typeof(StringValue), false) as StringValue[];
                // A member with no StringValue yields an empty array, so output stays null.
                if (attrs.Length > 0)
                {
                    output = attrs[0].Value;
                }

                return output;

            }

            /// <summary>
            /// Appends deep copies of every child of XML2's root element to the end of XML1's root
            /// and returns XML1 itself, modified in place; XML2 is left unchanged. ImportNode is
            /// needed because a node owned by one XmlDocument cannot be appended to another. Both
            /// documents must have a root element.
            /// </summary>
            public static XmlDocument mergeXML(XmlDocument XML1, XmlDocument XML2)
            {
                XmlNode importNode;

                foreach (XmlNode node in XML2.DocumentElement.ChildNodes)
                {
                    importNode = XML1.ImportNode(node, true);
                    XML1.DocumentElement.AppendChild(importNode);
                }

                return XML1;


            }

            /// <summary>
            /// Parses aString. On any parse failure it returns a document whose &lt;error&gt; root
            /// holds the exception text followed by an &lt;errorMain&gt; child with the raw input,
            /// so callers get a document rather than an exception.
            /// </summary>
            public static System.Xml.XmlDocument StringToXML(string aString)
            {
                System.Xml.XmlDocument anXMLDoc;
                try
                {

                    anXMLDoc = new System.Xml.XmlDocument();
                    anXMLDoc.LoadXml(aString);
                    return anXMLDoc;
                }
                catch (Exception ex)
                {
                    anXMLDoc = new System.Xml.XmlDocument();
                    // The exception text and raw input are concatenated without escaping, so this
                    // wrapper can itself fail to parse, for example when aString contains '<' or
                    // '&'. StringToXML2 then falls back further.
                    return StringToXML2("<error>" + ex.ToString() + "<errorMain>" + aString + "</errorMain></error>");
                }


            }

            /// <summary>
            /// Second stage of the fallback: if the wrapped error text does not parse either, it
            /// returns StringToXML on a fixed literal that parses, which ends the mutual recursion
            /// after at most three parse attempts.
            /// </summary>
            private static System.Xml.XmlDocument StringToXML2(string aString)
            {
                System.Xml.XmlDocument anXMLDoc;
                try
                {

                    anXMLDoc = new System.Xml.XmlDocument();
                    anXMLDoc.LoadXml(aString);
                    return anXMLDoc;
                }
                catch (Exception ex)
                {
                    anXMLDoc = new System.Xml.XmlDocument();
                    return StringToXML("<error>Unknown Error.</error>");
                }


            }

            /// <summary>
            /// Serializes the whole document through an XmlTextWriter into a StringWriter and
            /// returns the collected text, without indentation; an XML declaration, if the document
            /// has one, is written too.
            /// </summary>
            public static string XMLToString(System.Xml.XmlDocument anXMLDocument)
            {

                System.IO.StringWriter sw = new System.IO.StringWriter();
                System.Xml.XmlTextWriter xw = new System.Xml.XmlTextWriter(sw);
                anXMLDocument.WriteTo(xw);
                return sw.ToString();

                }

            }
        
        /// <summary>
        /// Shape of the token endpoint's JSON reply. Newtonsoft fills access_token and expires_in
        /// (seconds) by name, while the constructor stamps setDateTime at the moment the reply is
        /// parsed.
        /// </summary>
        public class AccessToken
        {
            public string access_token { get; set; }
            public int expires_in { get; set; }

            private DateTime setDateTime { get; set; }

            /// <summary>
            /// Runs both for the field initializer and for every deserialization, so the expiry
            /// clock starts when a token reply is read. A default instance has expires_in 0 and
            /// counts as expired from the start.
            /// </summary>
            public AccessToken()
            {
                setDateTime = DateTime.Now;
        }

            /// <summary>
            /// Treats the token as expired 300 seconds early, so calls made just before the real
            /// expiry still carry a valid token. Example: with expires_in 3600, a token stamped at
            /// time t counts as expired after t + 3300 s. Both sides use local DateTime.Now.
            /// </summary>
            public bool isExpired()
            {
                DateTime endDateTime = setDateTime.AddSeconds(this.expires_in - 300);
                return DateTime.Now > endDateTime;



            }
        }

        /// <summary>
        /// Ordered list of query parameters with unique keys, appended to a fixed base URI. Keys
        /// and values are written as given, with no URL encoding.
        /// </summary>
        public class QueryStringParameters
        {
           
            private List<KeyValuePair> Parameters { get; set; }
            private string RequestURI { get; set; }
            

            public QueryStringParameters()
            {
                Parameters = new List<KeyValuePair>();
            }

            public QueryStringParameters(string requestURI)
            {
                Parameters = new List<KeyValuePair>();
                RequestURI = requestURI;
            }


            /// <summary>
            /// Removes any earlier entry with the same key before appending, which keeps keys
            /// unique; a replaced key moves to the end of the order. The paging loops rely on this
            /// to swap in each new next_page_token.
            /// </summary>
            public void AddOrReplace(string key, string value)
            {
                Parameters.RemoveAll(x => x.Key == key);
                Parameters.Add(
                    new KeyValuePair()
                    {
                        Key = key,
                        Value = value
                    });
                
            }

            /// <summary>
            /// Returns the value for key, or "" when no entry has that key. A stored null value
            /// comes back as null. Being a class, KeyValuePair lets FirstOrDefault signal "not
            /// found" with null.
            /// </summary>
            public string GetValue(string key)
            {
                KeyValuePair queryStringParameter = Parameters.Where(x => x.Key == key).FirstOrDefault();
                if (queryStringParameter != null)
                {
                    return queryStringParameter.Value;
                }

                else return "";
            }

            /// <summary>
            /// Joins the entries as key=value pairs after a '?', each followed by '&amp;', then
            /// trims the final '&amp;' and drops a bare '?'. Example: base ".../v2/users" with
            /// page_size=300 and next_page_token=abc yields
            /// ".../v2/users?page_size=300&amp;next_page_token=abc". With no entries the base comes
            /// back unchanged.
            /// </summary>
            public string GetFullRequestURI()
            {
                string parameters = "?";

                foreach (KeyValuePair queryStringParameter in Parameters)
                {
                    parameters += queryStringParameter.Key + "=" + queryStringParameter.Value + "&";
                }

                parameters = parameters.TrimEnd('&');

                if(parameters == "?")
                {
                    parameters = "";
                }

                return RequestURI + parameters;



            }



            private class KeyValuePair
            {
                public string Key { get; set; }
                public string Value { get; set; }


            }




        }

        /// <summary>
        /// Encodes the text's UTF-8 bytes as Base64; for example, "ab:cd" becomes "YWI6Y2Q=".
        /// GetBearerAuthToken_s2s uses it to build the Basic credentials.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Returns a complete "Authorization: Bearer ..." header line, ready for
        /// WebHeaderCollection.Add. A new token is requested only when the cached one is within 300
        /// seconds of expiry or forceNew is set; the retry paths of getZoomResponse_s2s pass true.
        /// </summary>
        private string GetBearerAuthToken_s2s(bool forceNew = false)
        {
            if (_accessToken.isExpired() || forceNew)
            {
                // The endpoint comes from the ZoomTokenURL app setting when present, otherwise
                // from the built-in default. The query carries the account_credentials grant and
                // the account id.
                string tokenURI = (System.Configuration.ConfigurationManager.AppSettings["ZoomTokenURL"] ?? "https://zoom.us/oauth/token") + "?grant_type=account_credentials&account_id=" + _apiInfo.AccountId;
                string body = "";
                // On any failure the exception is dropped and the cached _accessToken is kept as
                // it was, and its access_token goes into the returned header.
                try
                {
                    // The token request goes through the same sender with a Basic header. That
                    // prefix keeps the 429 branch from fetching a bearer token for the token
                    // request itself.
                    string response = getZoomResponse_s2s(tokenURI, RequestMethodVerb.POST, body, "Authorization: Basic " + Base64Encode(_apiInfo.apiKey + ":" + _apiInfo.apiSecret));
                    _accessToken = JsonConvert.DeserializeObject<AccessToken>(response);
                }
                catch (Exception)
                {

                }
            }

            return "Authorization: Bearer " + _accessToken.access_token;
        }

        /// <summary>
        /// Sends one request and returns the body text, retrying up to five times through
        /// recursion. newAuthInfo must be a full "Name: value" header line, as
        /// GetBearerAuthToken_s2s produces. tryCount lives on the instance, so it spans the nested
        /// calls of one retry chain, and it goes back to 0 on success.
        /// </summary>
        private string getZoomResponse_s2s(string requestURI, RequestMethodVerb verb, string body = "", string newAuthInfo = "")
        {
            // Collapses a doubled slash before v2; for example, "site//v2/users" becomes
            // "site/v2/users". This matters for an apiSite that ends in '/', since the string
            // constructor does not trim it.
            requestURI = requestURI.Replace("//v2", "/v2");
            string responseText = "";

            try
            {
                // Sets TLS 1.2 on the process-wide ServicePointManager before each request, so it
                // also applies to other HttpWebRequest users in the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestURI);
                request.Headers.Add(newAuthInfo);
                request.ContentType = "application/json;charset=UTF-8";
                request.Accept = "application/json";

                // GET sends no body. Every other listed verb writes body as UTF-8, even when it is
                // empty.
                if (verb == RequestMethodVerb.GET)
                {
                    request.Method = "GET";
                }
                else if (verb == RequestMethodVerb.POST ||
                    verb == RequestMethodVerb.PATCH ||
                    verb == RequestMethodVerb.DELETE ||
                    verb == RequestMethodVerb.PUT)
                {
                    request.Method = XML_and_Enum_Helpers.StringValue_FromEnum(verb);
                    Stream requestStream = request.GetRequestStream();
                    byte[] bodyBytes = Encoding.UTF8.GetBytes(body);
                    requestStream.Write(bodyBytes, 0, bodyBytes.Length);
                    requestStream.Close();
                }

                // GetResponse throws WebException for non-success status codes, which moves
                // control to the retry handling below. Exceptions of other types propagate to the
                // caller unchanged.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(responseStream);
                responseText = reader.ReadToEnd();

                // A 204 on PATCH or DELETE returns ""; every other success returns the body text.
                if (verb == RequestMethodVerb.PATCH || verb == RequestMethodVerb.DELETE)
                {
                    if (response.StatusCode == HttpStatusCode.NoContent)
                    {
                        tryCount = 0;
                        return "";
                    }
                }

                tryCount = 0;
                return responseText;
            }
            catch (WebException ex)
            {
                // Any exception thrown in this block, including one escaping the nested retry
                // call, is handled by the catch below. A WebException with no Response, such as a
                // connection failure, makes the cast yield null, so reading StatusCode throws and
                // lands there as well.
                try
                {
                    // Only a 429 with fewer than five retries used takes this branch; any other
                    // status falls through to the throw at the end.
                    if (((HttpWebResponse)ex.Response).StatusCode.ToString() == "429" && tryCount < 5)
                    {
                        // A 429 response waits one second and retries with a newly fetched token,
                        // or with the same Basic auth for a token request. This path counts
                        // against the five-try limit.
                        tryCount++;
                        // currentTry is saved because fetching a new token calls this method, and
                        // its success resets tryCount to 0. Restoring it keeps the chain's count.
                        // Example: the first 429 makes tryCount 1, the token fetch resets it to 0,
                        // and it is set back to 1 before the retry.
                        int currentTry = tryCount;
                        System.Threading.Thread.Sleep(1000);
                        if (!newAuthInfo.StartsWith("Authorization: Basic"))
                            newAuthInfo = GetBearerAuthToken_s2s(true);
                        tryCount = currentTry;
                        return getZoomResponse_s2s(requestURI, verb, body, newAuthInfo);
                    }
                }
                catch (Exception)
                {
                    // Catch-all retry, also used for failures without a status code. Unlike the
                    // 429 branch, it fetches a new bearer token before every retry.
                    if (tryCount < 5)
                    {
                        tryCount++;
                        int currentTry = tryCount;
                        System.Threading.Thread.Sleep(1000);
                        newAuthInfo = GetBearerAuthToken_s2s(true);
                        tryCount = currentTry;
                        return getZoomResponse_s2s(requestURI, verb, body, newAuthInfo);
                    }
                }

                // Reached once five retries are used up, or when the status is not one that
                // retries. The original WebException is kept as InnerException.
                throw new Exception("Could not recover from error", ex);
            }
        }

        /// <summary>
        /// Starts expired (expires_in 0), so the first call to GetBearerAuthToken_s2s requests a
        /// token.
        /// </summary>
        private AccessToken _accessToken = new AccessToken();
        /// <summary>
        /// Retry counter shared by every request on this instance. getZoomResponse_s2s raises it on
        /// each retry and sets it to 0 on success.
        /// </summary>
        private int tryCount = 0;


        /// <summary>
        /// Copies the struct and trims one trailing '/' from apiSite; for example, "site/" becomes
        /// "site", so paths starting with "/v2" join with a single slash. apiSite must be non-null,
        /// and only one slash is removed.
        /// </summary>
        public ZoomAPI(APIInfo apiInfo)
        {
            _apiInfo = apiInfo;

            if (apiInfo.apiSite.EndsWith("/"))
            {
                _apiInfo.apiSite = apiInfo.apiSite.Remove(apiInfo.apiSite.Length - 1);
            }

            
        }

        /// <summary>
        /// Parses the '&amp;'-separated string that getSecurityContext writes. Each key's value is
        /// taken from its first occurrence, and api_site is removed from the working string once
        /// read. Values must not contain '&amp;'.
        /// </summary>
        public ZoomAPI(string securityContext)
        {
            // The "[^&]*&" takes the value, possibly empty, up to the first '&' after the key. A key
            // with no following '&' is not matched, and its field stays null.
            Regex keyPattern = new Regex(@"api_site=[^&]*&");
            Match m = keyPattern.Match(securityContext);
            if (m.Length > 0)
            {
                // Strips the key prefix and the trailing '&' from the match; for example,
                // "api_site=site&" gives "site".
                _apiInfo.apiSite = m.Value.Replace(@"api_site=", "").Replace("&", "");
                securityContext = securityContext.Replace(m.Value, "");
            }

            keyPattern = new Regex(@"api_key=[^&]*&");
            m = keyPattern.Match(securityContext);
            if (m.Length > 0)
            {
                _apiInfo.apiKey = m.Value.Replace(@"api_key=", "").Replace("&", "");
            }


            keyPattern = new Regex(@"api_secret=[^&]*&");
            m = keyPattern.Match(securityContext);
            if (m.Length > 0)
            {
                _apiInfo.apiSecret = m.Value.Replace(@"api_secret=", "").Replace("&", "");
            }


            keyPattern = new Regex(@"account_id=[^&]*&");
            m = keyPattern.Match(securityContext);
            if (m.Length > 0)
            {
                _apiInfo.AccountId = m.Value.Replace(@"account_id=", "").Replace("&", "");
            }

            keyPattern = new Regex(@"sdk_key=[^&]*&");
            m = keyPattern.Match(securityContext);
            if (m.Length > 0)
            {
                _apiInfo.sdkKey = m.Value.Replace(@"sdk_key=", "").Replace("&", "");
            }


            keyPattern = new Regex(@"sdk_secret=[^&]*&");
            m = keyPattern.Match(securityContext);
            if (m.Length > 0)
            {
                _apiInfo.sdkSecret = m.Value.Replace(@"sdk_secret=", "").Replace("&", "");
            }


            // host_id is read to the end of the line with no '&' needed, because
            // getSecurityContext writes it last; for example, "...&host_id=u1" gives "u1".
            keyPattern = new Regex(@"host_id=.*");
            m = keyPattern.Match(securityContext);
            if (m.Length > 0)
            {
                _apiInfo.HostUserId = m.Value.Replace(@"host_id=", "");
            }

           
        }

        /// <summary>
        /// Changes the user for later meeting calls and host-key lookups, and the host_id that
        /// getSecurityContext writes. The cached token is unaffected.
        /// </summary>
        public void ChangeHostUserID(string HostUserID)
        {
            _apiInfo.HostUserId = HostUserID;

        }

        public string getCurrentHostUserID()
        {
            return _apiInfo.HostUserId;
        }

        UserResponse GetCurrentUserInfo()
        {
            return User_Get(_apiInfo.HostUserId);
        }
        /// <summary>
        /// Fetches the current host user and returns its decrypted host key. The HostKey getter
        /// returns "" when DecryptData throws.
        /// </summary>
        public string GetCurrentUserHostKey()
        {
            UserResponse user = GetCurrentUserInfo();

            return user.HostKey;
        }

        /// <summary>
        /// Produces the string the string constructor reads back, with api_site first and host_id
        /// last.
        /// </summary>
        public string getSecurityContext()
        {
            return $"api_site={_apiInfo.apiSite}&{_securityContext}";
        }

        /// <summary>
        /// Returns a copy of the struct, not a reference to the client's own credentials.
        /// </summary>
        public APIInfo getAPIInfo()
        {
            return _apiInfo;
        }

        /// <summary>
        /// Wire values for option_start_type in meeting bodies, read through StringValue_FromEnum.
        /// </summary>
        public enum StartType
        {
            [StringValue("video")]
            Video,
            [StringValue("screen_share")]
            Screen_Share
        }

        /// <summary>
        /// Only the StringValue text is sent, as the timezone field. Because of the explicit 25 and
        /// 28, the numeric values skip 24 and 27, which matters when casting an int to this type.
        /// </summary>
        public enum TimeZone
        {
           
            [StringValue("GMT-12:00")]
            GMT_neg12_00,
            [StringValue("GMT-11:00")]
            GMT_neg11_00,
            [StringValue("GMT-10:00")]
            GMT_neg10_00,
            [StringValue("GMT-9:00" )]
            GMT_neg09_00,
            [StringValue("GMT-8:00" )]
            GMT_neg08_00,
            [StringValue("GMT-7:00" )]
            GMT_neg07_00,
            [StringValue("GMT-6:00" )]
            GMT_neg06_00,
            [StringValue("GMT-5:00" )]
            GMT_neg05_00,
            [StringValue("GMT-4:30" )]
            GMT_neg04_30,
            [StringValue("GMT-4:00" )]
            GMT_neg04_00,
            [StringValue("GMT-3:30" )]
            GMT_neg03_30,
            [StringValue("GMT-3:00" )]
            GMT_neg03_00,
            [StringValue("GMT-2:00" )]
            GMT_neg02_00,
            [StringValue("GMT-1:00" )]
            GMT_neg01_00,
            [StringValue("GMT-0:00" )]
            GMT_00_00,
            [StringValue("GMT+1:00" )]
            GMT_pos01_00,
            [StringValue("GMT+2:00" )]
            GMT_pos02_00,
            [StringValue("GMT+3:00" )]
            GMT_pos03_00,
            [StringValue("GMT+3:30" )]
            GMT_pos03_30,
            [StringValue("GMT+4:00" )]
            GMT_pos04_00,
            [StringValue("GMT+4:30" )]
            GMT_pos04_30,
            [StringValue("GMT+5:00" )]
            GMT_pos05_00,
            [StringValue("GMT+5:30" )]
            GMT_pos05_30,
            [StringValue("GMT+5:45" )]
            GMT_pos05_45,
            [StringValue("GMT+6:00" )]
            GMT_pos06_00 = 25,
            [StringValue("GMT+6:30" )]
            GMT_pos06_30,
            [StringValue("GMT+7:00" )]
            GMT_pos07_00 = 28,
            [StringValue("GMT+8:00" )]
            GMT_pos08_00,
            [StringValue("GMT+9:00" )]
            GMT_pos09_00,
            [StringValue("GMT+9:30" )]
            GMT_pos09_30,
            [StringValue("GMT+10:00")]
            GMT_pos10_00,
            
            [StringValue("GMT+11:00")]
            GMT_pos11_00,
       
            [StringValue("GMT+12:00")]
            GMT_pos12_00,
            
            [StringValue("GMT+13:00")]
            GMT_pos13_00
        }

        /// <summary>
        /// The attribute text becomes HttpWebRequest.Method for every verb except GET, which is set
        /// directly.
        /// </summary>
        public enum RequestMethodVerb
        {
            [StringValue("GET")]
            GET,
            [StringValue("POST")]
            POST,
            [StringValue("PATCH")]
            PATCH,
            [StringValue("DELETE")]
            DELETE,
            [StringValue("PUT")]
            PUT

        }

        /// <summary>
        /// Returns the raw JSON of a meeting's participant metrics. type=past is part of the base
        /// URI, and with no parameters added, GetFullRequestURI returns it unchanged.
        /// </summary>
        public string test_meetingParticipant(string meetingID)
        {
            RequestMethodVerb verb = RequestMethodVerb.GET;

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/metrics/meetings/{meetingID}/participants?type=past");

            return getZoomResponse_s2s(params_.GetFullRequestURI(), verb, "", GetBearerAuthToken_s2s(false));
        }
        /// <summary>
        /// Raw JSON for a meeting by id; the test_ methods return the body text without
        /// deserializing it.
        /// </summary>
        public string test_GetMeetingByMeetingID(string meetingID)
        {
            RequestMethodVerb verb = RequestMethodVerb.GET;

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/meetings/{meetingID}");

            return getZoomResponse_s2s(params_.GetFullRequestURI(), verb, "", GetBearerAuthToken_s2s(false));
        }
        /// <summary>
        /// Raw JSON for a past meeting by id, fetched the same way.
        /// </summary>
        public string test_GetPastMeetingByMeetingID(string meetingID)
        {
            RequestMethodVerb verb = RequestMethodVerb.GET;

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/past_meetings/{meetingID}");

            return getZoomResponse_s2s(params_.GetFullRequestURI(), verb, "", GetBearerAuthToken_s2s(false));
        }
        /// <summary>
        /// Reads the account's plan usage and returns the first plan_room_connector entry, or null
        /// when the list is missing or empty.
        /// </summary>
        public RoomConnectorResponse.plan_room_connector PlanUsage_RoomConnector_Get()
        {
            RequestMethodVerb verb = RequestMethodVerb.GET;

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/accounts/me/plans/usage");

            string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, "", GetBearerAuthToken_s2s(false));

            RoomConnectorResponse roomConnectors = JsonConvert.DeserializeObject<RoomConnectorResponse>(response);

            if (roomConnectors != null &&
                roomConnectors.RoomConnectorInfo != null && 
                roomConnectors.RoomConnectorInfo.Count >= 1) {
                return roomConnectors.RoomConnectorInfo.FirstOrDefault();
            } else
                return null;
        }
        /// <summary>
        /// Tries PUT on the add-ons endpoint, and if that still throws after getZoomResponse_s2s's
        /// own retries, tries POST with the same body; returns true if either succeeds. The
        /// endpoint uses a fixed host rather than apiSite, and subscriptionsToAdd goes out as hosts
        /// with type roomconnector_monthly.
        /// </summary>
        public bool PlanUsage_RoomConnector_Update(int subscriptionsToAdd)
        {
            bool result = false;
            RequestMethodVerb verb = RequestMethodVerb.PUT;

            QueryStringParameters params_ = new QueryStringParameters("https://api.zoom.us/v2/accounts/me/plans/addons");

            string body = JsonConvert.SerializeObject(
                new RoomConnectorUpdateRequest()
                {
                    type = "roomconnector_monthly",
                    hosts = subscriptionsToAdd
                });


            string response;
            try
            {
                response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, body, GetBearerAuthToken_s2s(false));
                result = true;
            }
            catch (Exception ex)
            {
                verb = RequestMethodVerb.POST;

                try
                {
                    response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, body, GetBearerAuthToken_s2s(false));
                    result = true;
                }
                catch(Exception ex2)
                {
                    
                }

            }

            return result;
        }
        /// <summary>
        /// Fetches one user and maps id, email and dept; the host key is then read through HostKey.
        /// </summary>
        public UserResponse User_Get(string userID)
        {

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/users/{userID}");

            RequestMethodVerb verb = RequestMethodVerb.GET;

            string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, "", GetBearerAuthToken_s2s(false));

            return JsonConvert.DeserializeObject<UserResponse>(response);
        }

        /// <summary>
        /// Collects every user by paging with page_size 300, stopping when next_page_token is null
        /// or empty. Example: pages of 300, 300 and 40 users return 640 users in one UsersResponse,
        /// whose own paging fields stay at their defaults.
        /// </summary>
        public UsersResponse User_List()
        {

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/users");
            params_.AddOrReplace("page_size", "300");

            RequestMethodVerb verb = RequestMethodVerb.GET;

            UsersResponse users = new UsersResponse();

            do
            {
                string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, "", GetBearerAuthToken_s2s(false));

                UsersResponse usersPage = JsonConvert.DeserializeObject<UsersResponse>(response);
                users.Users.AddRange(usersPage.Users);

                // A null or empty token is stored too, and GetValue then returns it, which ends
                // the loop.
                params_.AddOrReplace("next_page_token", usersPage.next_page_token);


            } while (!string.IsNullOrEmpty(params_.GetValue("next_page_token")));





            return users;
        }

        /// <summary>
        /// Same paging as User_List, accumulating groups instead of users.
        /// </summary>
        public GroupsResponse Group_List()
        {

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/groups");
            params_.AddOrReplace("page_size", "300");

            RequestMethodVerb verb = RequestMethodVerb.GET;

            GroupsResponse groups = new GroupsResponse();

            do
            {

                string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, "", GetBearerAuthToken_s2s(false));

                GroupsResponse groupsPage = JsonConvert.DeserializeObject<GroupsResponse>(response);
                groups.Groups.AddRange(groupsPage.Groups);

                params_.AddOrReplace("next_page_token", groupsPage.next_page_token);


            } while (!string.IsNullOrEmpty(params_.GetValue("next_page_token")));


            return groups;
        }

        /// <summary>
        /// Pages through the group's members, which arrive under "members", and gathers them into a
        /// UsersResponse so callers get the same shape as User_List.
        /// </summary>
        public UsersResponse Group_Members_List(string groupId)
        {

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/groups/{groupId}/members");
            params_.AddOrReplace("page_size", "300");

            RequestMethodVerb verb = RequestMethodVerb.GET;

            UsersResponse users = new UsersResponse();

            do
            {
                string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, "", GetBearerAuthToken_s2s(false));

                GroupMembersResponse groupMembers = JsonConvert.DeserializeObject<GroupMembersResponse>(response);

                users.Users.AddRange(groupMembers.Members);

                params_.AddOrReplace("next_page_token", groupMembers.next_page_token);


            } while (!string.IsNullOrEmpty(params_.GetValue("next_page_token")));

            return users;
        }
        /// <summary>
        /// Lists the scheduled meetings of the current HostUserId, paging as in User_List.
        /// </summary>
        public ListMeetingResponse Meeting_List()
        {

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/users/{_apiInfo.HostUserId}/meetings");
            params_.AddOrReplace("page_size", "300");
            params_.AddOrReplace("type", "scheduled");

            RequestMethodVerb verb = RequestMethodVerb.GET;

            ListMeetingResponse meetings = new ListMeetingResponse();

            do
            {
                string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, "", GetBearerAuthToken_s2s(false));

                ListMeetingResponse meetingsPage = JsonConvert.DeserializeObject<ListMeetingResponse>(response);
                meetings.Meetings.AddRange(meetingsPage.Meetings);

                params_.AddOrReplace("next_page_token", meetingsPage.next_page_token);


            } while (!string.IsNullOrEmpty(params_.GetValue("next_page_token")));


            return meetings;
        }


        /// <summary>
        /// Creates one group and returns it as the only entry of a GroupsResponse. groupName is
        /// spliced into the JSON without escaping, so it must not contain a double quote or
        /// backslash.
        /// </summary>
        public GroupsResponse Group_Create(string groupName)
        {

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/groups");
            params_.AddOrReplace("page_size", "300");

            RequestMethodVerb verb = RequestMethodVerb.POST;

            string body = "{\"name\": \"" + groupName + "\"}";


            GroupsResponse groups = new GroupsResponse();

            string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, body, GetBearerAuthToken_s2s(false));

            GroupResponse createdGroup = JsonConvert.DeserializeObject<GroupResponse>(response);
            groups.Groups.Add(createdGroup);



            return groups;
        }

        /// <summary>
        /// Serializes as {"id": ...}; GroupMembers wraps one batch as the "members" array of the
        /// add-members body.
        /// </summary>
        struct GroupMember
        {
            public string id { get; set; }
        }

        struct GroupMembers
        {
            public List<GroupMember> members { get; set; }
        }

        /// <summary>
        /// Batches of at most 30 members each, built by GetMax30GroupsList.
        /// </summary>
        struct GroupMembersIn30
        {
            public List<List<GroupMember>> max30 { get; set; }
        }

        /// <summary>
        /// Splits users into consecutive batches of at most 30, keeping input order. count tracks
        /// the size of the current batch, and the 31st user flushes a copy of the full batch and
        /// starts a new one. Example: 65 users give batches of 30, 30 and 5, and an empty list
        /// gives no batches.
        /// </summary>
        GroupMembersIn30 GetMax30GroupsList(List<UserResponse> soeUsers)
        {
            int count = 0;
            GroupMembersIn30 batches = new GroupMembersIn30();
            batches.max30 = new List<List<GroupMember>>();

            List<GroupMember> groupMembers = new List<GroupMember>();
            foreach (UserResponse soeUser in soeUsers)
            {
                if (count < 30)
                {


                    groupMembers.Add(new GroupMember()
                    {
                        id = soeUser.UserID
                    });
                }
                else
                {
                    // ToList copies the batch before Clear; adding groupMembers itself would let
                    // Clear and later additions change the stored batch.
                    batches.max30.Add(groupMembers.ToList());
                    groupMembers.Clear();
                    groupMembers.Add(new GroupMember()
                    {
                        id = soeUser.UserID
                    });
                    // Set to 0 here, then raised to 1 by count++ below, counting the user just
                    // added.
                    count = 0;
                }

                count++;
            }
            if (groupMembers.Count > 0)
            {
                batches.max30.Add(groupMembers.ToList());
            }
            return batches;
        }
        /// <summary>
        /// Posts the members in batches of 30, one request each, and returns true once all have
        /// been sent. A failing batch throws out of getZoomResponse_s2s and stops the loop, leaving
        /// earlier batches added. An empty list sends nothing and returns true.
        /// </summary>
        public bool Group_Members_Add(string groupId, List<UserResponse> groupMembers)
        {
            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/groups/{groupId}/members");
            params_.AddOrReplace("page_size", "300");

            RequestMethodVerb verb = RequestMethodVerb.POST;

            GroupMembersIn30 batches = GetMax30GroupsList(groupMembers);

            foreach (List<GroupMember> batch in batches.max30)
            {
                string body = JsonConvert.SerializeObject(new GroupMembers()
                {
                    members = batch
                });

                string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, body, GetBearerAuthToken_s2s(false));
            }



            return true;
        }

        /// <summary>
        /// Numeric user types sent as user_info.type.
        /// </summary>
        public enum UserType
        {
            Basic = 1,
            Pro = 2,
            Corp = 3
        }

        /// <summary>
        /// Creates a user with a generated address, "soe-" plus 32 lowercase hex digits at
        /// managedEmailDomain, then sets its host key with a second request. HostKey is filled in
        /// on the returned object only when that PATCH succeeds, and the generated password is not
        /// returned.
        /// </summary>
        public UserResponse User_Create_Auto(UserType userType, string managedEmailDomain, string hostKey)
        {

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/users");

            RequestMethodVerb verb = RequestMethodVerb.POST;



            string email = $"soe-{Guid.NewGuid().ToString("N")}@{managedEmailDomain}";
            // Takes the first 31 of a GUID's 32 hex digits and appends "A", giving a 32-character
            // password with one uppercase letter.
            string password = Guid.NewGuid().ToString("N").Substring(0, 31) + "A";
            string body = JsonConvert.SerializeObject(new UserInfoParent()
            {
                action = "autoCreate",
                user_info = new UserInfo()
                {
                    password = password,
                    type = (int)userType,
                    email = email,
                }

            }); ;
            string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, body, GetBearerAuthToken_s2s(false));


            UserResponse soeUser = JsonConvert.DeserializeObject<UserResponse>(response);
            if (User_SetHostKey(soeUser.UserID, hostKey))
            {
                soeUser.HostKey = hostKey;
            }

            return soeUser;
        }
        /// <summary>
        /// Same two-step flow as User_Create_Auto, using the caller's email and password.
        /// </summary>
        public UserResponse User_Create(UserType userType, string userEmail, string password, string hostKey)
        {

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/users");

            RequestMethodVerb verb = RequestMethodVerb.POST;



            string body = JsonConvert.SerializeObject(new UserInfoParent()
            {
                action = "autoCreate",
                user_info = new UserInfo()
                {
                    password = password,
                    type = (int)userType,
                    email = userEmail,
                }

            }); ;
            string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, body, GetBearerAuthToken_s2s(false));


            UserResponse soeUser = JsonConvert.DeserializeObject<UserResponse>(response);
            if (User_SetHostKey(soeUser.UserID, hostKey))
            {
                soeUser.HostKey = hostKey;
            }

            return soeUser;
        }
        /// <summary>
        /// Sends host_key and its encrypted form as dept in one PATCH, so a later User_Get can read
        /// the key back through HostKey. Returns false when the request still fails after retries.
        /// The body is built before the try, so an exception from EncryptData reaches the caller.
        /// </summary>
        public bool User_SetHostKey(string userID, string hostKey)
        {

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/users/{userID}");

            RequestMethodVerb verb = RequestMethodVerb.PATCH;

            string body = JsonConvert.SerializeObject(new User_SetHostKeyRequest(hostKey));
            try
            {
                string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, body, GetBearerAuthToken_s2s(false));

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Struct that the meeting create, update and delete calls return. An API error text under
        /// "message" lands in Error, and update and delete fill only Id.
        /// </summary>
        public struct CreateMeetingResponse
        {
            [JsonProperty("start_url")]
            public string StartURL { get; set; }

            [JsonProperty("join_url")]
            public string JoinURL { get; set; }

            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("message")]
            public string Error { get; set; }

            [JsonProperty("password")]
            public string Password { get; set; }


        }

        /// <summary>
        /// Formats a time as ISO-8601 with the seconds forced to 00 and a literal 'Z'. It does not
        /// convert the time, so callers pass a UTC value. Example: 14:37:52 UTC gives
        /// "...T14:37:00Z".
        /// </summary>
        public class ZoomDateTime
        {
            public string Datetime;
            public ZoomDateTime()
            {

            }

            public ZoomDateTime(DateTime datetime)
            {
                Datetime = datetime.ToString("yyyy-MM-ddTHH:mm:00Z", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Request body for meeting create and update; the property names are the JSON field names.
        /// </summary>
        public class MeetingRequest
        {
            public string topic { get; set; }
            public string password { get; set; }
            public string option_start_type { get; set; }
            public string start_time { get; set; }


            public int duration { get; set; }
            public string timezone { get; set; }
            public int type { get; set; }

            public MeetingRequestSettings settings { get; set; }

            public string schedule_for { get; set; }
        }

        public class MeetingRequestSettings
        {
            public bool join_before_host { get; set; }
            public int jbh_time { get; set; }
        }

        /// <summary>
        /// Creates a type 1 (instant) meeting for HostUserId that starts now in UTC and lasts 60
        /// minutes. The timezone is fixed at GMT-8:00, and participants may join before the host
        /// with jbh_time 0.
        /// </summary>
        public CreateMeetingResponse Meeting_Create_Instant(string topic, string password, StartType startType)
        {

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/users/{_apiInfo.HostUserId}/meetings");

            RequestMethodVerb verb = RequestMethodVerb.POST;

            ZoomDateTime start_time = new ZoomDateTime(DateTime.Now.ToUniversalTime());


            string body = JsonConvert.SerializeObject(new MeetingRequest()
            {
                topic = topic,

                duration = 60,
                option_start_type = XML_and_Enum_Helpers.StringValue_FromEnum(startType), //   screen_share  video
                password = password,
                start_time = start_time.Datetime,
                timezone = XML_and_Enum_Helpers.StringValue_FromEnum(TimeZone.GMT_neg08_00),
                type = 1, //Instant = 1, Scheduled = 2, Recurring with no fixed time = 3, Recurring with fixed time = 8)

                settings = new MeetingRequestSettings()
                {
                    join_before_host = true,
                    jbh_time = 0

                }
            });
            string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, body, GetBearerAuthToken_s2s(false));

            return JsonConvert.DeserializeObject<CreateMeetingResponse>(response);
        }

        /// <summary>
        /// Creates a type 2 (scheduled) meeting. startDateTime is converted with ToUniversalTime,
        /// which treats a Local or Unspecified kind as local time, and timeZone is sent alongside
        /// it; jbh_time is fixed at 10.
        /// </summary>
        public CreateMeetingResponse Meeting_Create_Scheduled(string topic, string password, StartType startType, DateTime startDateTime, int duration, TimeZone timeZone, bool JoinBeforeHost)
        {

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/users/{_apiInfo.HostUserId}/meetings");

            RequestMethodVerb verb = RequestMethodVerb.POST;

            ZoomDateTime start_time = new ZoomDateTime(startDateTime.ToUniversalTime());

            string body = JsonConvert.SerializeObject(new MeetingRequest()
            {
                topic = topic,

                duration = duration, //In minutes
                option_start_type = XML_and_Enum_Helpers.StringValue_FromEnum(startType), //   screen_share  video
                password = password,
                start_time = start_time.Datetime,
                timezone = XML_and_Enum_Helpers.StringValue_FromEnum(timeZone),
                type = 2, //Instant = 1, Scheduled = 2, Recurring with no fixed time = 3, Recurring with fixed time = 8)

                settings = new MeetingRequestSettings()
                {
                    join_before_host = JoinBeforeHost,
                    jbh_time = 10

                }
            });
            string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, body, GetBearerAuthToken_s2s(false));

            return JsonConvert.DeserializeObject<CreateMeetingResponse>(response);
        }
        /// <summary>
        /// Deletes a meeting and swallows any failure that remains after retries. The returned
        /// object carries only the given id and does not show whether the deletion happened.
        /// </summary>
        public CreateMeetingResponse Meeting_Delete_Scheduled(string id)
        { 

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/meetings/{id}");

            RequestMethodVerb verb = RequestMethodVerb.DELETE;

            try
            {
                string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, "", GetBearerAuthToken_s2s(false));
            } catch(Exception)
            {

            }

            var meetingResponse = new CreateMeetingResponse();
            meetingResponse.Id = id;

            return meetingResponse;
        }
        /// <summary>
        /// Replaces a meeting's fields with PATCH, using the same body as Meeting_Create_Scheduled.
        /// Failures propagate, and on success it returns an object holding only the id, since the
        /// reply body is not parsed.
        /// </summary>
        public CreateMeetingResponse Meeting_Update_Scheduled(string id, string topic, string password, StartType startType, DateTime startDateTime, int duration, TimeZone timeZone, bool JoinBeforeHost)
        {

            QueryStringParameters params_ = new QueryStringParameters(_apiInfo.apiSite + $"/v2/meetings/{id}");

            RequestMethodVerb verb = RequestMethodVerb.PATCH;

            ZoomDateTime start_time = new ZoomDateTime(startDateTime.ToUniversalTime());


            string body = JsonConvert.SerializeObject(new MeetingRequest()
            {
                topic = topic,

                duration = duration, //In minutes
                option_start_type = XML_and_Enum_Helpers.StringValue_FromEnum(startType), //   screen_share  video
                password = password,
                start_time = start_time.Datetime,
                timezone = XML_and_Enum_Helpers.StringValue_FromEnum(timeZone),
                type = 2, //Instant = 1, Scheduled = 2, Recurring with no fixed time = 3, Recurring with fixed time = 8)

                settings = new MeetingRequestSettings()
                {
                    join_before_host = JoinBeforeHost,
                    jbh_time = 10

                }
            });
            string response = getZoomResponse_s2s(params_.GetFullRequestURI(), verb, body, GetBearerAuthToken_s2s(false));

            var meetingResponse = new CreateMeetingResponse();
            meetingResponse.Id = id;

            return meetingResponse;
        }

        /// <summary>
        /// Paging fields common to list replies; only next_page_token drives the list loops.
        /// </summary>
        public class PageResponseHeader
        {
            public int page_count { get; set; }
            public int page_number { get; set; }
            public int page_size { get; set; }
            public int total_records { get; set; }
            public string next_page_token { get; set; }
        }
        /// <summary>
        /// The constructor's empty list stays when a reply has no "users" key, so AddRange in the
        /// list methods receives an empty list.
        /// </summary>
        public class UsersResponse : PageResponseHeader
        {
            [JsonProperty("users")]
            public List<UserResponse> Users { get; set; }

            public UsersResponse()
            {
                Users = new List<UserResponse>();
            }
        }

        /// <summary>
        /// User record as the API returns it; dept holds the encrypted host key.
        /// </summary>
        public class UserResponse
        {
            [JsonProperty("id")]
            public string UserID { get; set; }
            [JsonProperty("email")]
            public string Email { get; set; }

            //Encrypted HostKey
            [JsonProperty("dept")]
            internal string dept { get; set; }


            /// <summary>
            /// Decrypts dept on read and encrypts into dept on write through the shared Encryption
            /// object. A failure in either direction gives "" instead of an exception.
            /// </summary>
            public string HostKey
            {
                get
                {
                    try
                    {
                        return Encryption.DecryptData(dept);
                    }
                    catch (Exception ex)
                    {
                        return "";
                    }
                }

                set
                {
                    try
                    {
                        dept = Encryption.EncryptData(value);
                    }
                    catch (Exception ex)
                    {
                        dept = "";
                    }
                }
            }


        }

        /// <summary>
        /// Plan-usage reply; only the room connector entries are mapped.
        /// </summary>
        public class RoomConnectorResponse
        {
            [JsonProperty("plan_room_connector")]
            public List<plan_room_connector> RoomConnectorInfo { get; set; }

            public class plan_room_connector
            {
                public string type { get; set; }
                public int hosts { get; set; }
                public int usage { get; set; }
            }
        }

        /// <summary>
        /// Add-on body for PlanUsage_RoomConnector_Update.
        /// </summary>
        public class RoomConnectorUpdateRequest
        {
            public string type { get; set; }
            public int hosts { get; set; }
        }

        public class GroupsResponse: PageResponseHeader
        {
            [JsonProperty("groups")]
            public List<GroupResponse> Groups { get; set; }

            public GroupsResponse()
            {
                Groups = new List<GroupResponse>();
            }
        }

        public class GroupResponse
        {
            [JsonProperty("id")]
            public string GroupID { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Parses like UsersResponse, but reads its list under "members".
        /// </summary>
        public class GroupMembersResponse : PageResponseHeader
        {
            [JsonProperty("members")]
            public List<UserResponse> Members { get; set; }

            public GroupMembersResponse()
            {
                Members = new List<UserResponse>();
            }
        }
        public class ListMeetingResponse : PageResponseHeader
        {
            [JsonProperty("meetings")]
            public List<Meeting> Meetings { get; set; }

            public ListMeetingResponse()
            {
                Meetings = new List<Meeting>();
            }
        }


        /// <summary>
        /// Fields kept from each listed meeting, all as strings, including duration.
        /// </summary>
        public class Meeting
        {
            public string start_time { get; set; }
            public string duration { get; set; }
            public string id { get; set; }
            public string host_id { get; set; }
        }

        /// <summary>
        /// Body for user creation: action picks the creation mode and user_info carries the new
        /// user.
        /// </summary>
        public class UserInfoParent
        {
            public string action { get; set; }
            public UserInfo user_info { get; set; }


            public UserInfoParent()
            {
                user_info = new UserInfo();
            }
        }

        public class UserInfo
        {
            public string email { get; set; }
            /// <summary>
            /// 1 = BASIC, 2 = PRO, 3 = CORP
            /// </summary>
            public int type { get; set; }

            public string first_name { get; set; }
            public string last_name { get; set; }
            public string password { get; set; }
        }

        /// <summary>
        /// The private setters fix the values at construction, and Newtonsoft still serializes them
        /// through their public getters. The constructor calls EncryptData directly, so any
        /// exception it throws propagates to the caller.
        /// </summary>
        public class User_SetHostKeyRequest
        {
            public string host_key { get; private set; }
            public string dept { get; private set; }

            public User_SetHostKeyRequest(string host_key)
            {
                this.host_key = host_key;
                this.dept = Encryption.EncryptData(host_key);
            }
        }
    }



}
