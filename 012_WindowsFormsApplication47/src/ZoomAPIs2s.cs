/*
 * Wraps a REST API for users, groups and meetings in synchronous methods. Each method builds a URI
 * from the configured site, attaches a bearer token and parses the JSON reply into nested data
 * classes. Every call goes through two helpers: GetBearerAuthToken_s2s caches an OAuth token that
 * it obtains with the key and secret in a Basic header, and getZoomResponse_s2s sends the request
 * and retries failures, counting them in the instance's tryCount. List methods page by feeding
 * each reply's next_page_token back into a QueryStringParameters object until the token comes back
 * empty. The APIInfo fields can be passed in directly or rebuilt from the string
 * getSecurityContext produces, and a user's host key is stored encrypted in the user's dept field
 * through the shared Encryption object.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using S3DSEncDec;

namespace WindowsFormsApplication47
{
    #region ZoomAPIs

    public class ZoomAPIs2s
    {
        public const System.Security.Authentication.SslProtocols _Tls12 = System.Security.Authentication.SslProtocols.Tls12;
        public const System.Net.SecurityProtocolType Tls12 = System.Net.SecurityProtocolType.Tls12;

        #region Private Properties
        /// <summary>
        /// Holds the site, credentials, host user and account for this instance. ChangeHostUserID
        /// rewrites HostUserId in place, which redirects every later meeting call and
        /// GetCurrentUserHostKey.
        /// </summary>
        private APIInfo _apiInfo;

        /// <summary>
        /// Builds the credential part of the context string as key=value pairs joined by '&amp;',
        /// with values inserted as they are. getSecurityContext puts api_site in front of it, and
        /// the string constructor parses the result back.
        /// </summary>
        private string _securityContext
        {
            get
            {
                return "api_key=" + _apiInfo.apiKey + "&api_secret=" + _apiInfo.apiSecret + "&host_id=" + _apiInfo.HostUserId + "&account_id=" + _apiInfo.AccountId;
            }
        }
        #endregion

        #region Public Structures
        /// <summary>
        /// Because this is a struct, the constructor stores a copy, so changing the caller's
        /// APIInfo afterwards does not affect an existing instance.
        /// </summary>
        public struct APIInfo
        {
            public string apiSite;
            public string apiKey;
            public string apiSecret;
            public string HostUserId;
            public string AccountId;
        }
        #endregion

        #region Public Enums

        /// <summary>
        /// The StringValue text of POST, PATCH and DELETE becomes the HTTP method in
        /// getZoomResponse_s2s; GET is set there directly.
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
        }

        /// <summary>
        /// The attribute text, not the enum number, is sent as option_start_type in meeting
        /// requests.
        /// </summary>
        public enum StartType
        {
            [StringValue("video")]
            Video,
            [StringValue("screen_share")]
            Screen_Share
        }

        /// <summary>
        /// Only the attribute text reaches a request, through StringValue_FromEnum into the
        /// timezone field.
        /// </summary>
        public enum TimeZone
        {
            [StringValue("GMT-12:00")]
            GMT_neg12_00,
            [StringValue("GMT-11:00")]
            GMT_neg11_00,
            [StringValue("GMT-10:00")]
            GMT_neg10_00,
            [StringValue("GMT-9:00")]
            GMT_neg09_00,
            [StringValue("GMT-8:00")]
            GMT_neg08_00,
            [StringValue("GMT-7:00")]
            GMT_neg07_00,
            [StringValue("GMT-6:00")]
            GMT_neg06_00,
            [StringValue("GMT-5:00")]
            GMT_neg05_00,
            [StringValue("GMT-4:30")]
            GMT_neg04_30,
            [StringValue("GMT-4:00")]
            GMT_neg04_00,
            [StringValue("GMT-3:30")]
            GMT_neg03_30,
            [StringValue("GMT-3:00")]
            GMT_neg03_00,
            [StringValue("GMT-2:00")]
            GMT_neg02_00,
            [StringValue("GMT-1:00")]
            GMT_neg01_00,
            [StringValue("GMT-0:00")]
            GMT_00_00,
            [StringValue("GMT+1:00")]
            GMT_pos01_00,
            [StringValue("GMT+2:00")]
            GMT_pos02_00,
            [StringValue("GMT+3:00")]
            GMT_pos03_00,
            [StringValue("GMT+3:30")]
            GMT_pos03_30,
            [StringValue("GMT+4:00")]
            GMT_pos04_00,
            [StringValue("GMT+4:30")]
            GMT_pos04_30,
            [StringValue("GMT+5:00")]
            GMT_pos05_00,
            [StringValue("GMT+5:30")]
            GMT_pos05_30,
            [StringValue("GMT+5:45")]
            GMT_pos05_45,
            /// <summary>
            /// The explicit values leave 24 and 27 with no member, so an int of 24 or 27 cast to
            /// this enum has no field, and StringValue_FromEnum throws for it.
            /// </summary>
            [StringValue("GMT+6:00")]
            GMT_pos06_00 = 25,
            [StringValue("GMT+6:30")]
            GMT_pos06_30,
            [StringValue("GMT+7:00")]
            GMT_pos07_00 = 28,
            [StringValue("GMT+8:00")]
            GMT_pos08_00,
            [StringValue("GMT+9:00")]
            GMT_pos09_00,
            [StringValue("GMT+9:30")]
            GMT_pos09_30,
            [StringValue("GMT+10:00")]
            GMT_pos10_00,
            [StringValue("GMT+11:00")]
            GMT_pos11_00,
            [StringValue("GMT+12:00")]
            GMT_pos12_00,
            [StringValue("GMT+13:00")]
            GMT_pos13_00,
        }

        /// <summary>
        /// The numeric value is sent, cast to int, as user_info.type when a user is created.
        /// </summary>
        public enum UserType
        {
            Basic = 1,
            Pro = 2,
            Corp = 3,
        }
        #endregion

        /// <summary>
        /// Shared by every instance. UserResponse.HostKey and User_SetHostKeyRequest call its
        /// EncryptData and DecryptData to store a host key in the dept field.
        /// </summary>
        public static S3DSEncDec.S3DS Encryption = new S3DS();

        #region Helper Functions
        public static class XML_and_Enum_Helpers
        {
            /// <summary>
            /// Finds the enum field whose name matches value.ToString() and returns the first
            /// StringValue text on it, or null if the field has no such attribute. For a value with
            /// no named member, GetField returns null and the next call throws
            /// NullReferenceException.
            /// </summary>
            public static string StringValue_FromEnum(Enum value)
            {
                string output = null;
                Type type = value.GetType();

                //Look for our 'StringValueAttribute' 
                //in the attribute list for the field.
                System.Reflection.FieldInfo fi = type.GetField(value.ToString());
                StringValue[] attrs =
                   fi.GetCustomAttributes(typeof(StringValue), false) as StringValue[];
                if (attrs.Length > 0)
                {
                    output = attrs[0].Value;
                }

                return output;
            }

            /// <summary>
            /// Deep-imports each child of XML2's root element and appends it under XML1's root.
            /// XML1 is changed in place and returned, and XML2 is left as it was because ImportNode
            /// works on copies.
            /// </summary>
            public static System.Xml.XmlDocument mergeXML(System.Xml.XmlDocument XML1, System.Xml.XmlDocument XML2)
            {
                foreach (System.Xml.XmlNode node in XML2.DocumentElement.ChildNodes)
                {
                    System.Xml.XmlNode impNode = XML1.ImportNode(node, true);
                    XML1.DocumentElement.AppendChild(impNode);
                }
                return XML1;
            }

            /// <summary>
            /// On a parse failure this does not throw. It returns an XmlDocument whose root is an
            /// error element holding the exception text and the original string.
            /// </summary>
            public static System.Xml.XmlDocument StringToXML(string aString)
            {
                System.Xml.XmlDocument aDoc;
                try
                {
                    aDoc = new System.Xml.XmlDocument();
                    aDoc.LoadXml(aString);
                    return aDoc;
                }
                catch (Exception ex)
                {
                    aDoc = new System.Xml.XmlDocument();
                    // The wrapped text can fail to parse as well, for example if aString or the
                    // exception text contains unbalanced markup, so it goes through StringToXML2
                    // and not back through this method.
                    return StringToXML2("<error>" + ex.ToString() + "<errorMain>" + aString + "</errorMain></error>");
                }
            }

            /// <summary>
            /// The second stage of the fallback: if the error wrapper cannot be parsed either, it
            /// returns a fixed error document.
            /// </summary>
            private static System.Xml.XmlDocument StringToXML2(string aString)
            {
                System.Xml.XmlDocument aDoc;
                try
                {
                    aDoc = new System.Xml.XmlDocument();
                    aDoc.LoadXml(aString);
                    return aDoc;
                }
                catch (Exception)
                {
                    aDoc = new System.Xml.XmlDocument();
                    // This literal always parses, so the recursion between the two methods stops
                    // here.
                    return StringToXML("<error>Unknown Error.</error>");
                }
            }

            /// <summary>
            /// Writes the whole document, declaration included, through an XmlTextWriter into a
            /// StringWriter and returns the collected text.
            /// </summary>
            public static string XMLToString(System.Xml.XmlDocument anXMLDocument)
            {

                StringWriter sw = new StringWriter();
                System.Xml.XmlTextWriter xw = new System.Xml.XmlTextWriter(sw);
                anXMLDocument.WriteTo(xw);
                return sw.ToString();
            }

        }

        /// <summary>
        /// Private marker attribute that the enums above use to carry their wire text.
        /// StringValue_FromEnum reads it back through reflection.
        /// </summary>
        private class StringValue : Attribute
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

        /// <summary>
        /// UTF-8 bytes, then Base64. GetBearerAuthToken_s2s uses it to encode "key:secret" for the
        /// Basic header.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }
        #endregion

        #region Internal functions
        /// <summary>
        /// A new AccessToken has expires_in 0, so isExpired is already true and the first request
        /// fetches a token.
        /// </summary>
        private AccessToken _accessToken = new AccessToken();

        /// <summary>
        /// Returns a complete "Authorization: Bearer ..." header line and requests a new token only
        /// when the cached one is past its shortened lifetime. If the token request throws, the
        /// exception is dropped and the previous token, possibly null, is used in the header.
        /// </summary>
        private string GetBearerAuthToken_s2s()
        {
            if (_accessToken.isExpired())
            {
                // The account-credentials grant carries the account id in the query string and
                // sends an empty POST body; the key and secret go in the Basic header.
                var newAuth = "https://zoom.us/oauth/token?grant_type=account_credentials&account_id=" + _apiInfo.AccountId;
                var bodyAuth = "";
                try
                {
                    var reply = getZoomResponse_s2s(newAuth, RequestMethodVerb.POST, bodyAuth, "Authorization: Basic " + Base64Encode(_apiInfo.apiKey + ":" + _apiInfo.apiSecret));
                    // Deserializing builds a new AccessToken through its constructor, so its
                    // lifetime is counted from the moment the reply arrives.
                    _accessToken = JsonConvert.DeserializeObject<AccessToken>(reply);
                }
                catch (Exception)
                {
                    //ignore
                }
            }

            return "Authorization: Bearer " + _accessToken.access_token;
        }

        /// <summary>
        /// Sends one request with the given header line and returns the response body as a string,
        /// or "" for a 204 reply to PATCH or DELETE. tryCount is set back to 0 only when a reply is
        /// read successfully.
        /// </summary>
        private string getZoomResponse_s2s(string requestURI, RequestMethodVerb verb, string body = "", string newauthInfo = "")
        {
            requestURI = requestURI.Replace("//v2", "/v2");
            string reply = "";

            try
            {
                // ServicePointManager is process-wide, so this sets TLS 1.2 for every later
                // request in the application, not just this one.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                var webrequest = (HttpWebRequest)WebRequest.Create(requestURI);

                webrequest.Headers.Add(newauthInfo);
                webrequest.ContentType = @"application/json;charset=UTF-8";
                webrequest.Accept = "application/json";
                switch (verb)
                {
                    // GET sends no body, so the request stream is never opened on this path.
                    case RequestMethodVerb.GET:
                        webrequest.Method = "GET";
                        break;
                    case RequestMethodVerb.POST:
                    case RequestMethodVerb.PATCH:
                    case RequestMethodVerb.DELETE:
                        // POST, PATCH and DELETE always open the request stream and write the
                        // body. An empty body, as used for DELETE and the token request, writes
                        // zero bytes.
                        webrequest.Method = XML_and_Enum_Helpers.StringValue_FromEnum(verb);
                        Stream streamToSend = webrequest.GetRequestStream();
                        byte[] plainTextBytes = Encoding.UTF8.GetBytes(body);
                        streamToSend.Write(plainTextBytes, 0, plainTextBytes.Length);
                        streamToSend.Close();
                        break;
                    default:
                        webrequest.Method = "GET";
                        break;
                }	//sw

                // HttpWebRequest.GetResponse throws WebException for error statuses, so every
                // non-success reply takes the catch path below.
                var response = (HttpWebResponse)webrequest.GetResponse();
                var responseStream = response.GetResponseStream();
                var iStreamReader = new StreamReader(responseStream);
                reply = iStreamReader.ReadToEnd();
                // The body has already been read at this point, so for a 204 this only swaps
                // whatever was read for "".
                if ((verb == RequestMethodVerb.PATCH || verb == RequestMethodVerb.DELETE) && response.StatusCode == System.Net.HttpStatusCode.NoContent)
                {
                    //if we get a successful HTTP 204-No Content message, return "" 
                    //because there is no content after a updating or deleting, obviously
                    tryCount = 0;
                    return "";
                }

                // A successful reply clears the retry count, so the next request starts again with
                // five retries.
                tryCount = 0;
                return reply;
            }
            catch (WebException ex)
            {
                // The cast and StatusCode read throw when the exception carries no HTTP response,
                // for example after a connection failure. That exception lands in the inner catch,
                // which retries.
                try
                {
                    // Only a 429 reply is retried here, after a one-second pause, counting
                    // toward the five-try limit. HttpStatusCode has no named member for 429 in .NET
                    // Framework 4.5, so ToString gives the digits. Any other HTTP status falls
                    // through this block and is rethrown below with no retry.
                    if (((HttpWebResponse)ex.Response).StatusCode.ToString() == "429" && tryCount < 5)
                    {
                        tryCount++;
                        System.Threading.Thread.Sleep(1000);
                        reply = getZoomResponse_s2s(requestURI, verb, body, newauthInfo);
                        return reply; //reply
                    }
                }
                catch (Exception) //response goes here too.
                {
                    #region try the API again
                    //Let us try it again.
                    if (tryCount < 5)
                    {
                        // Any failure that is not an HTTP reply is retried after one second, and
                        // the retry shares the same five-try counter. Each retry is a recursive
                        // call, so at most five extra attempts are stacked.
                        tryCount++;
                        System.Threading.Thread.Sleep(1000);
                        reply = getZoomResponse_s2s(requestURI, verb, body, newauthInfo);
                        return reply; //reply
                    }
                    #endregion
                }
                // Reached when the status is not 429 or when retries are used up. The original
                // WebException is attached as the inner exception.
                throw new Exception("Could not recover from error", ex);
            }
        }


        /// <summary>
        /// Shared by all requests on this instance; counts consecutive retries up to five.
        /// </summary>
        private int tryCount = 0;

        #endregion

        #region Constructors
        public ZoomAPIs2s(APIInfo apiInfo)
        {
            _apiInfo = apiInfo;
            if (apiInfo.apiSite.EndsWith("/"))
            {
                _apiInfo.apiSite = apiInfo.apiSite.Remove(apiInfo.apiSite.Length - 1);
            }
        }

        /// <summary>
        /// Parses the string that getSecurityContext builds, e.g.
        /// "api_site=S&amp;api_key=K&amp;api_secret=P&amp;host_id=H&amp;account_id=A". Every value
        /// before account_id ends at the first '&amp;', so those values may be empty but must hold
        /// no '&amp;'. account_id must come last, and it takes the rest of the string. A key that
        /// is not found leaves its field null. Unlike the other constructor, this one keeps a
        /// trailing slash on api_site.
        /// </summary>
        public ZoomAPIs2s(string securityContext)
        {
            var regex = new Regex("api_site=[^&]*&");
            var match = regex.Match(securityContext);
            if (match.Length > 0)
            {
                _apiInfo.apiSite = match.Value.Replace("api_site=", "").Replace("&", "");
                // Only the api_site segment is cut out of the string, so the later patterns cannot
                // match text inside the site value.
                securityContext = securityContext.Replace(match.Value, "");
            }

            regex = new Regex("api_key=[^&]*&");
            match = regex.Match(securityContext);
            if (match.Length > 0)
            {
                _apiInfo.apiKey = match.Value.Replace("api_key=", "").Replace("&", "");
            }

            regex = new Regex("api_secret=[^&]*&");
            match = regex.Match(securityContext);
            if (match.Length > 0)
            {
                _apiInfo.apiSecret = match.Value.Replace("api_secret=", "").Replace("&", "");
            }

            regex = new Regex("host_id=[^&]*&");
            match = regex.Match(securityContext);
            if (match.Length > 0)
            {
                _apiInfo.HostUserId = match.Value.Replace("host_id=", "").Replace("&", "");
            }

            regex = new Regex("account_id=.*");
            match = regex.Match(securityContext);
            if (match.Length > 0)
            {
                _apiInfo.AccountId = match.Value.Replace("account_id=", "");
            }
        }
        #endregion

        #region Current Host
        /// <summary>
        /// Later meeting calls, GetCurrentUserHostKey and getSecurityContext all read HostUserId,
        /// so they follow the new value.
        /// </summary>
        public void ChangeHostUserID(string HostUserID)
        {
            _apiInfo.HostUserId = HostUserID;
        }

        public string getCurrentHostUserID()
        {
            return _apiInfo.HostUserId;
        }

        /// <summary>
        /// A full GET of the current host's user record; its reply carries the encrypted dept
        /// value.
        /// </summary>
        private UserResponse GetCurrentUserInfo()
        {
            return User_Get(_apiInfo.HostUserId);
        }

        /// <summary>
        /// Decrypts the dept field of the current host's user record. It returns "" when decryption
        /// fails, and throws when the request fails.
        /// </summary>
        public string GetCurrentUserHostKey()
        {
            return GetCurrentUserInfo().HostKey;
        }

        /// <summary>
        /// Example: a site of S, key K, secret P, host H and account A gives
        /// "api_site=S&amp;api_key=K&amp;api_secret=P&amp;host_id=H&amp;account_id=A", which the
        /// string constructor accepts.
        /// </summary>
        public string getSecurityContext()
        {
            return "api_site=" + _apiInfo.apiSite + "&" + _securityContext;
        }
        #endregion

        #region U.S.E.R  A.P.I's
        /// <summary>
        /// Fetches one user by id and deserializes the reply. Request failures surface as the
        /// exception thrown by getZoomResponse_s2s.
        /// </summary>
        public UserResponse User_Get(string userID)
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/users/" + userID);
            var requestType = RequestMethodVerb.GET;
            var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, "", GetBearerAuthToken_s2s());
            return JsonConvert.DeserializeObject<UserResponse>(reply);
        }

        /// <summary>
        /// Collects every user across pages. The first URI has only page_size, and later ones add
        /// next_page_token=T. The loop stops after the reply whose token is null or empty.
        /// </summary>
        public UsersResponse User_List()
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/users");
            apiCall.AddOrReplace("page_size", "300");	//the global default is 30, so give us more please

            var requestType = RequestMethodVerb.GET;
            var users = new UsersResponse();
            do
            {
                var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, "", GetBearerAuthToken_s2s());
                var loopUsers = JsonConvert.DeserializeObject<UsersResponse>(reply);
                users.Users.AddRange(loopUsers.Users);
                // AddOrReplace stores the token as given, and GetValue returns it for the loop
                // test. A null token becomes "key=" in a URI but ends the loop first.
                apiCall.AddOrReplace("next_page_token", loopUsers.next_page_token);
            }
            while (!string.IsNullOrEmpty(apiCall.GetValue("next_page_token")));

            return users;
        }


        #region Data Classes
        /// <summary>
        /// Deserialized from the token endpoint's reply by matching the property names access_token
        /// and expires_in.
        /// </summary>
        public class AccessToken
        {
            private string _access_token;
            public string access_token
            {
                get { return _access_token; }
                set { _access_token = value; }
            }

            private int _expires_in;
            public int expires_in
            {
                get { return _expires_in; }
                set { _expires_in = value; }
            }

            /// <summary>
            /// This property is private, so JSON deserialization leaves it at the constructor's
            /// time.
            /// </summary>
            private DateTime setDateTime { get; set; }

            public AccessToken()
            {
                this.setDateTime = DateTime.Now;
            }
            /// <summary>
            /// Example: expires_in of 3600 makes the token count as expired 3300 seconds after it
            /// was deserialized. A default token with 0 is expired at once, because its limit is
            /// already 300 seconds in the past.
            /// </summary>
            public bool isExpired()
            {
                //take 5 minutes off the expiration date.  Just to be safe.
                return DateTime.Now > this.setDateTime.AddSeconds(this.expires_in - 300);
            }
        }
        /// <summary>
        /// Keeps query parameters as an ordered list and appends them to a base URI as they are,
        /// without escaping.
        /// </summary>
        public class QueryStringParameters
        {
            private List<KeyValuePair> Parameters { get; set; }

            private class KeyValuePair
            {
                public string Key { get; set; }
                public string Value { get; set; }
            }

            /// <summary>
            /// RequestURI stays null here, so GetFullRequestURI returns only the query part.
            /// </summary>
            public QueryStringParameters()
            {
                this.Parameters = new List<KeyValuePair>();
            }

            private string RequestURI { get; set; }

            public QueryStringParameters(string requestURI)
            {
                this.Parameters = new List<KeyValuePair>();
                this.RequestURI = requestURI;
            }

            /// <summary>
            /// Replacing a key moves it to the end of the list, so the query order follows the
            /// latest insert, for example page_size first and next_page_token last.
            /// </summary>
            public void AddOrReplace(string key, string value)
            {
                this.Parameters.RemoveAll(x => x.Key == key);	//remove it if it exists, then add it.
                this.Parameters.Add(new KeyValuePair { Key = key, Value = value });
            }

            /// <summary>
            /// Returns the first match, or "" when the key is absent, so a missing key and an empty
            /// value look the same to the paging loops.
            /// </summary>
            public string GetValue(string key)
            {
                var retVal = this.Parameters.Where(x => x.Key == key).FirstOrDefault();
                if (retVal != null)
                {
                    return retVal.Value;
                }
                return "";
            }

            /// <summary>
            /// Example: page_size=300 and type=scheduled give base +
            /// "?page_size=300&amp;type=scheduled". An empty list gives the base URI with no '?'.
            /// </summary>
            public string GetFullRequestURI()
            {
                var retVal = "?";
                foreach (QueryStringParameters.KeyValuePair Parameter in this.Parameters)
                {
                    retVal += Parameter.Key + "=" + Parameter.Value + "&";
                }
                retVal = retVal.TrimEnd("&".ToCharArray());
                if (retVal == "?")
                {
                    retVal = "";
                }
                return this.RequestURI + retVal;
            }
        }
        #region Page Responses
        //Header for paged responses
        public class PageResponseHeader
        {
            /// <summary>
            /// Filled from reply fields of the same names. The paging loops read only
            /// next_page_token.
            /// </summary>
            public int page_count { get; set; }
            public int page_number { get; set; }
            public int page_size { get; set; }
            public int total_records { get; set; }
            public string next_page_token { get; set; }
        }
        #region /user

        /// <summary>
        /// The constructor creates the list, so the accumulators in User_List and
        /// Group_Members_List can call AddRange on it directly.
        /// </summary>
        public class UsersResponse : PageResponseHeader
        {
            private List<UserResponse> _users;
            [Newtonsoft.Json.JsonPropertyAttribute("users")]
            public List<UserResponse> Users
            {
                get { return _users; }
                set { _users = value; }
            }
            public UsersResponse()
            {
                this.Users = new List<UserResponse>();
            }
        }

        /// <summary>
        /// Holds a user record from the API. Properties without an attribute are matched to JSON
        /// fields by name.
        /// </summary>
        public class UserResponse
        {
            [Newtonsoft.Json.JsonPropertyAttribute("id")]
            public string UserID { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("email")]
            public string Email { get; set; }

            /// <summary>
            /// Carries the encrypted host key. It is internal, and the JsonProperty attribute is
            /// what makes JSON read and write it.
            /// </summary>
            [Newtonsoft.Json.JsonPropertyAttribute("dept")]
            internal string dept { get; set; }
            /// <summary>
            /// Decrypts and encrypts through dept. Any exception gives "" when reading, or clears
            /// dept to "" when writing, so failures never leave this property.
            /// </summary>
            public string HostKey {
                get {
                    try     {
                        return Encryption.DecryptData(dept);
                    }
                    catch (Exception)  {
                        return "";
                    }
                }
                set {
                    try    {
                        dept = Encryption.EncryptData(value);
                    }
                    catch (Exception)  {
                        dept = "";
                    }
                }

            }
        }

        #endregion
        #region /groups
        /// <summary>
        /// The constructor creates the list so that Group_List and Group_Create can add to it.
        /// </summary>
        public class GroupsResponse : PageResponseHeader
        {
            private List<GroupResponse> _groups;
            [Newtonsoft.Json.JsonPropertyAttribute("groups")]
            public List<GroupResponse> Groups
            {
                get { return _groups; }
                set { _groups = value; }
            }
            public GroupsResponse()
            {
                this.Groups = new List<GroupResponse>();
            }
        }

        /// <summary>
        /// Name has no attribute; JSON matching by name ignores case, so it is filled from "name".
        /// </summary>
        public class GroupResponse
        {
            [Newtonsoft.Json.JsonPropertyAttribute("id")]
            public string GroupID { get; set; }

            public string Name { get; set; }
        }
        #endregion


        #region /groups/{groupId}/members
        /// <summary>
        /// Members replies put users under "members". Group_Members_List copies them into a
        /// UsersResponse.
        /// </summary>
        public class GroupMembersResponse : PageResponseHeader
        {
            private List<UserResponse> _members;
            [Newtonsoft.Json.JsonPropertyAttribute("members")]
            public List<UserResponse> Members
            {
                get { return _members; }
                set { _members = value; }
            }
            public GroupMembersResponse()
            {
                this.Members = new List<UserResponse>();
            }
        }
        #endregion
        #region  /users/{userId}/meetings

        /// <summary>
        /// Accumulates scheduled meetings across pages in Meeting_List.
        /// </summary>
        public class ListMeetingResponse : PageResponseHeader
        {
            private List<Meeting> _meetings;
            [Newtonsoft.Json.JsonPropertyAttribute("meetings")]
            public List<Meeting> Meetings
            {
                get { return _meetings; }
                set { _meetings = value; }
            }
            public ListMeetingResponse()
            {
                this.Meetings = new List<Meeting>();
            }
        }
        /// <summary>
        /// Every field is kept as a string, duration included, exactly as it appears in the reply.
        /// </summary>
        public class Meeting
        {
            public string start_time { get; set; }
            public string duration { get; set; }
            public string id { get; set; }
            public string host_id { get; set; }
        }
        #endregion
        #endregion

        #endregion

        #endregion

        #region GROUP A P I's
        /// <summary>
        /// Pages through all groups with page_size 300, following the same next_page_token loop as
        /// User_List.
        /// </summary>
        public GroupsResponse Group_List()
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/groups");
            apiCall.AddOrReplace("page_size", "300");	//the global default is 30, so give us more please
            var requestType = RequestMethodVerb.GET;
            var Groups = new GroupsResponse();

            do
            {
                var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, "", GetBearerAuthToken_s2s());
                var loopGroups = JsonConvert.DeserializeObject<GroupsResponse>(reply);
                Groups.Groups.AddRange(loopGroups.Groups);
                apiCall.AddOrReplace("next_page_token", loopGroups.next_page_token);

            }
            while (!string.IsNullOrEmpty(apiCall.GetValue("next_page_token")));

            return Groups;
        }

        /// <summary>
        /// Reads members pages as GroupMembersResponse but returns them in a UsersResponse. Only
        /// its Users list is filled; the page header fields keep their defaults.
        /// </summary>
        public UsersResponse Group_Members_List(string groupId)
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/groups/" + groupId + "/members");
            apiCall.AddOrReplace("page_size", "300");
            var requestType = RequestMethodVerb.GET;
            var Users = new UsersResponse();

            do
            {
                var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, "", GetBearerAuthToken_s2s());
                var loopMembers = JsonConvert.DeserializeObject<GroupMembersResponse>(reply);
                Users.Users.AddRange(loopMembers.Members);
                apiCall.AddOrReplace("next_page_token", loopMembers.next_page_token);
            }
            while (!string.IsNullOrEmpty(apiCall.GetValue("next_page_token")));

            return Users;
        }

        /// <summary>
        /// Lists the scheduled meetings of the current HostUserId. Both query parameters stay in
        /// place while next_page_token is appended for later pages.
        /// </summary>
        public ListMeetingResponse Meeting_List()
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/users/" + _apiInfo.HostUserId + "/meetings");
            apiCall.AddOrReplace("page_size", "300");
            apiCall.AddOrReplace("type", "scheduled");

            var requestType = RequestMethodVerb.GET;
            var Meetings = new ListMeetingResponse();

            do
            {
                var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, "", GetBearerAuthToken_s2s());
                var loopMeetings = JsonConvert.DeserializeObject<ListMeetingResponse>(reply);
                Meetings.Meetings.AddRange(loopMeetings.Meetings);
                apiCall.AddOrReplace("next_page_token", loopMeetings.next_page_token);
            }
            while (!string.IsNullOrEmpty(apiCall.GetValue("next_page_token")));

            return Meetings;

        }

        #region group creation:  create, get, get list, get member list,
        /// <summary>
        /// Creates one group from a JSON body with the name inserted as given. The single group in
        /// the reply is wrapped in a one-item GroupsResponse.
        /// </summary>
        public GroupsResponse Group_Create(string groupName)
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/groups");
            apiCall.AddOrReplace("page_size", "300");
            var requestType = RequestMethodVerb.POST;
            var body = "{\"name\": \"" + groupName + "\"}";

            var Groups = new GroupsResponse();

            var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, body, GetBearerAuthToken_s2s());
            var group = JsonConvert.DeserializeObject<GroupResponse>(reply);
            Groups.Groups.Add(group);

            return Groups;
        }

        //For bulk processing all users a max of 30 at a time 
        private GroupMembersIn30 GetMax30GroupsList(List<UserResponse> soeUsers)
        {
            // Example: 65 users give batches of 30, 30 and 5. User 31 finds i at 30, so it closes
            // the first batch, starts the next and sets i back to 0, then to 1. An empty input
            // gives no batches.
            int i = 0;
            var myReturn = new GroupMembersIn30();
            myReturn.max30 = new List<List<GroupMember>>();
            var loopList = new List<GroupMember>();

            foreach (var user in soeUsers)
            {
                if (i < 30)
                {
                    loopList.Add(new GroupMember
                    {
                        id = user.UserID
                    });
                }
                else
                {
                    myReturn.max30.Add(loopList.ToList());     //using .ToList() to make sure that it makes a copy and does not just copy the refereneced pointer for max 30
                    loopList.Clear();
                    loopList.Add(new GroupMember
                    {
                        id = user.UserID
                    });
                    // Set to 0 and then raised to 1 by the i++ below, which counts the user just
                    // added to the new batch.
                    i = 0;     //reset the group loop counter
                }
                i++;
            }

            if (loopList.Count > 0)
                myReturn.max30.Add(loopList.ToList());  //using .ToList() to make sure that it makes a copy and does not just copy the refereneced pointer for max 30

            return myReturn;
        }

        /// <summary>
        /// Adds the users in batches of at most 30, one POST per batch, and ignores each reply. An
        /// empty list sends nothing.
        /// </summary>
        public bool Group_Members_Add(string groupId, List<UserResponse> groupMembers)
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/groups/" + groupId + "/members");
            apiCall.AddOrReplace("page_size", "300");
            var requestType = RequestMethodVerb.POST;

            var listOfListOfUsers = GetMax30GroupsList(groupMembers);
            // Each batch is serialized as {"members":[{"id":...}]}. If a later batch throws, the
            // earlier batches have already been sent.
            foreach (var users in listOfListOfUsers.max30)
            {
                var bodyString = JsonConvert.SerializeObject(new GroupMembers { members = users });
                var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, bodyString, GetBearerAuthToken_s2s());
            }
            // Returns true whenever no request threw; a failure propagates as an exception rather
            // than false.
            return true;
        }
        #endregion
        #region Data Classes

        /// <summary>
        /// These are private structs, but their public properties are still serialized into the
        /// request body.
        /// </summary>
        private struct GroupMember
        {
            public string id { get; set; }
        }
        private struct GroupMembers
        {
            public List<GroupMember> members { get; set; }
        }
        private struct GroupMembersIn30
        {
            public List<List<GroupMember>> max30 { get; set; }
        }

        #endregion
        #endregion

        #region User Creation

        /// <summary>
        /// Creates a user with the autoCreate action, a generated email and a generated password,
        /// then tries to set its host key. The reply is returned whether or not the key was stored.
        /// </summary>
        public UserResponse User_Create_Auto(ZoomAPIs2s.UserType userType, string managedEmailDomain, string hostKey)
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/users");

            var requestType = RequestMethodVerb.POST;
            var newEmail = "soe-" + Guid.NewGuid().ToString("N") + "@" + managedEmailDomain;
            // "N" gives 32 lowercase hex digits. Taking 31 of them and adding "A" gives a
            // 32-character password with one uppercase letter.
            var newPassword = Guid.NewGuid().ToString("N").Substring(0, 31) + "A";
            var body = JsonConvert.SerializeObject(new UserInfoParent
            {
                action = "autoCreate",
                user_info = new UserInfo
                {
                    password = newPassword,
                    type = (int)userType,
                    email = newEmail
                }
            });

            var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, body, GetBearerAuthToken_s2s());
            var User = JsonConvert.DeserializeObject<UserResponse>(reply);

            // Only after the PATCH succeeds is HostKey set on the returned object, which encrypts
            // it into dept locally. Otherwise dept stays as the create reply gave it.
            if (User_SetHostKey(User.UserID, hostKey))
            {
                User.HostKey = hostKey;
            }
            return User;
        }

        /// <summary>
        /// Sends a PATCH with the plain host key and its encrypted copy in dept. A 204 reply counts
        /// as success, and any request failure, retries included, gives false.
        /// </summary>
        public bool User_SetHostKey(string userID, string hostKey)
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/users/" + userID);
            var requestType = RequestMethodVerb.PATCH;
            // Building the request encrypts the key outside the try, so an encryption failure
            // throws here instead of returning false.
            var body = JsonConvert.SerializeObject(new User_SetHostKeyRequest(hostKey));

            try
            {
                var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, body, GetBearerAuthToken_s2s());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region Data Classes
        /// <summary>
        /// The constructor makes user_info non-null, so the nested object exists even when an
        /// initializer does not set it.
        /// </summary>
        public class UserInfoParent
        {
            public string action { get; set; }
            public UserInfo user_info { get; set; }

            public UserInfoParent()
            {
                this.user_info = new UserInfo();
            }
        }
        /// <summary>
        /// first_name and last_name are never set in this class's calls, so they serialize as null.
        /// </summary>
        public class UserInfo
        {
            public string email { get; set; }
            public int type { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string password { get; set; }
        }
        /// <summary>
        /// Getters are public, so both values are serialized. dept holds EncryptData(host_key),
        /// which GetCurrentUserHostKey later decrypts.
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

        #endregion
        #endregion

        #region Meeting Creation
        /// <summary>
        /// Creates an instant meeting (type 1) for the current host. It is 60 minutes long, starts
        /// at the current UTC minute and lets participants join before the host with jbh_time 0.
        /// </summary>
        public CreateMeetingResponse Meeting_Create_Instant(string topic, string password, StartType startType)
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/users/" + _apiInfo.HostUserId + "/meetings");

            var requestType = RequestMethodVerb.POST;
            // The current time is converted to UTC and ZoomDateTime drops the seconds.
            var gmt = new ZoomDateTime(DateTime.Now.ToUniversalTime());
            // The timezone is fixed to the GMT-8:00 text for every instant meeting; startType adds
            // its attribute text.
            var body = JsonConvert.SerializeObject(new MeetingRequest
            {
                topic = topic,
                duration = 60,
                option_start_type = XML_and_Enum_Helpers.StringValue_FromEnum(startType),
                password = password,
                start_time = gmt.Datetime,
                timezone = XML_and_Enum_Helpers.StringValue_FromEnum(TimeZone.GMT_neg08_00),
                type = 1,    //1 = instant
                settings = new MeetingRequestSettings
                {
                    join_before_host = true,
                    jbh_time = 0
                }
            });

            var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, body, GetBearerAuthToken_s2s());
            return JsonConvert.DeserializeObject<CreateMeetingResponse>(reply);
        }

        /// <summary>
        /// Creates a type 2 meeting from the given start, duration, time zone and join-before-host
        /// flag, with jbh_time fixed at 10.
        /// </summary>
        public CreateMeetingResponse Meeting_Create_Scheduled(
                                        string topic,
                                        string password,
                                        StartType startType,
                                        DateTime startDateTime,
                                        int duration,
                                        TimeZone timeZone,
                                        bool JoinBeforeHost)
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/users/" + _apiInfo.HostUserId + "/meetings");

            var requestType = RequestMethodVerb.POST;
            // ToUniversalTime treats an Unspecified DateTime as local time and returns a Utc one
            // unchanged, so the caller's Kind affects the time sent.
            var gmt = new ZoomDateTime(startDateTime.ToUniversalTime());
            var body = JsonConvert.SerializeObject(new MeetingRequest
            {
                topic = topic,
                duration = duration,
                option_start_type = XML_and_Enum_Helpers.StringValue_FromEnum(startType),
                password = password,
                start_time = gmt.Datetime,
                timezone = XML_and_Enum_Helpers.StringValue_FromEnum(timeZone),
                type = 2,    //2 = scheduled
                settings = new MeetingRequestSettings
                {
                    join_before_host = JoinBeforeHost,
                    jbh_time = 10
                }
            });

            var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, body, GetBearerAuthToken_s2s());
            return JsonConvert.DeserializeObject<CreateMeetingResponse>(reply);
        }

        /// <summary>
        /// Deletes a meeting and discards the reply. The result carries only the id that was passed
        /// in.
        /// </summary>
        public CreateMeetingResponse Meeting_Delete_Scheduled(string id)
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/meetings/" + id);
            var requestType = RequestMethodVerb.DELETE;

            var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, "", GetBearerAuthToken_s2s());
            return new CreateMeetingResponse { Id = id };
        }

        /// <summary>
        /// Sends the same body shape as Meeting_Create_Scheduled as a PATCH. A 204 reply yields "";
        /// the result carries only the passed id.
        /// </summary>
        public CreateMeetingResponse Meeting_Update_Scheduled(
                                            string id,
                                            string topic,
                                            string password,
                                            StartType startType,
                                            DateTime startDateTime,
                                            int duration,
                                            TimeZone timeZone,
                                            bool JoinBeforeHost)
        {
            var apiCall = new QueryStringParameters(_apiInfo.apiSite + "/v2/meetings/" + id);

            var requestType = RequestMethodVerb.PATCH;
            var gmt = new ZoomDateTime(startDateTime.ToUniversalTime());
            var body = JsonConvert.SerializeObject(new MeetingRequest
            {
                topic = topic,
                duration = duration,
                option_start_type = XML_and_Enum_Helpers.StringValue_FromEnum(startType),
                password = password,
                start_time = gmt.Datetime,
                timezone = XML_and_Enum_Helpers.StringValue_FromEnum(timeZone),
                type = 2,    //2 = scheduled
                settings = new MeetingRequestSettings
                {
                    join_before_host = JoinBeforeHost,
                    jbh_time = 10
                }
            });

            var reply = getZoomResponse_s2s(apiCall.GetFullRequestURI(), requestType, body, GetBearerAuthToken_s2s());
            return new CreateMeetingResponse { Id = id };
        }


        #region Data Classes
        /// <summary>
        /// As a struct, a missing field leaves a null string rather than a missing object. The
        /// reply's "message" field lands in Error.
        /// </summary>
        public struct CreateMeetingResponse
        {
            [Newtonsoft.Json.JsonPropertyAttribute("start_url")]
            public string StartURL { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("join_url")]
            public string JoinURL { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("id")]
            public string Id { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("message")]
            public string Error { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("password")]
            public string Password { get; set; }
        }

        /// <summary>
        /// Formats a DateTime as UTC text with the seconds forced to 00; for example 14:05:47
        /// becomes T14:05:00Z after the date. T and Z are written literally, and InvariantCulture
        /// keeps the digits and separators fixed.
        /// </summary>
        public class ZoomDateTime
        {
            public string Datetime;
            public ZoomDateTime(DateTime datetime)
            {
                this.Datetime = datetime.ToString("yyyy-MM-ddTHH:mm:00Z", System.Globalization.CultureInfo.InvariantCulture);
            }

            public ZoomDateTime() { }
        }
        /// <summary>
        /// schedule_for is never set in this class's calls, so it is sent as null.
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
        /// <summary>
        /// jbh_time is 0 for instant meetings and 10 for scheduled and updated ones.
        /// </summary>
        public class MeetingRequestSettings
        {
            public bool join_before_host { get; set; }
            public int jbh_time { get; set; }
        }
        #endregion
        #endregion



    }
    #endregion

}
