// The Zimbra SOAP client of DravoFen, written from its callers (006 ZimbraLink.cs, reached from
// 010 Registration1): a liveness check, a user's auth token (AuthRequest) and a new contact
// (CreateContactRequest), sent as SOAP 1.2 to <server>/service/soap.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace DravoFen
{
    /// <summary>
    /// Every request goes through Call. Only _url is used to reach the server.
    /// </summary>
    public class ZimbraAPI
    {
        /// <summary>
        /// The SOAP 1.2 envelope namespace. The header context uses urn:zimbra, AuthRequest
        /// urn:zimbraAccount, and CreateContactRequest urn:zimbraMail.
        /// </summary>
        static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        static readonly XNamespace Zimbra = "urn:zimbra";
        static readonly XNamespace Account = "urn:zimbraAccount";
        static readonly XNamespace Mail = "urn:zimbraMail";

        readonly string _url;
        // The admin address (port 7071) and the pre-auth key: no called member needs them.
        readonly string _adminUrl, _preAuthKey;

        public ZimbraAPI(string url, string adminUrl, string preAuthKey)
        {
            // url is the server root. Call appends /service/soap after trimming a trailing slash,
            // so a url ending in "/" does not produce a double slash.
            _url = url;
            _adminUrl = adminUrl;
            _preAuthKey = preAuthKey;
        }

        public class ZimbraHelpers
        {
            /// <summary>True when the server answers an HTTP request within timeoutSeconds,
            /// whatever its status.</summary>
            public static bool IsUrlAlive(string url, int timeoutSeconds)
            {
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(url);
                    // HEAD asks for headers only, so liveness is checked without downloading a
                    // body.
                    request.Method = "HEAD";
                    // Timeout is in milliseconds, so a timeoutSeconds of 5 becomes 5000.
                    request.Timeout = timeoutSeconds * 1000;
                    using (request.GetResponse()) return true;
                }
                catch (WebException ex)
                {
                    // A WebException that carries a response means the server answered with an
                    // error status, such as 404, and that still counts as alive. The response is
                    // closed to free the connection. No response means a timeout or a failed
                    // connection.
                    if (ex.Response == null) return false;
                    ex.Response.Close();
                    return true;
                }
                catch (Exception)
                {
                    // Any other failure, such as a malformed URL, counts as not alive.
                    return false;
                }
            }
        }

        public class ContactInfo
        {
            public string email;
            public string firstname;
            public string lastname;
            public string sovisibleid;
            public string sofldid;
            public string sosrcsitename;
            public string sosrcsiteid;
        }

        public class authTokenInfo
        {
            public string authToken;
            public string lifetime;
        }

        public authTokenInfo generate_UserAuthToken(string username, string password)
        {
            // AuthRequest is sent with no auth token. Both fields are read with string casts, so
            // each is null when the answer lacks that element.
            XElement response = Call(new XElement(Account + "AuthRequest",
                new XElement(Account + "account", new XAttribute("by", "name"), username),
                new XElement(Account + "password", password)), null);
            return new authTokenInfo
            {
                authToken = (string)response.Element(Account + "authToken"),
                lifetime = (string)response.Element(Account + "lifetime")
            };
        }

        /// <summary>Creates the contact in the user's address book and returns its ID.</summary>
        public string create_UserContact(ContactInfo contact, authTokenInfo authToken)
        {
            var cn = new XElement(Mail + "cn");
            // Each non-null field becomes one attribute of the contact. Null fields are left out
            // rather than sent empty.
            Action<string, string> add = (name, value) => { if (value != null) cn.Add(new XElement(Mail + "a", new XAttribute("n", name), value)); };
            add("email", contact.email);
            add("firstName", contact.firstname);
            add("lastName", contact.lastname);
            add("sovisibleid", contact.sovisibleid);
            add("sofldid", contact.sofldid);
            add("sosrcsitename", contact.sosrcsitename);
            add("sosrcsiteid", contact.sosrcsiteid);
            // The user's token goes in the SOAP header context, so the contact is created for that
            // user.
            XElement response = Call(new XElement(Mail + "CreateContactRequest", cn), authToken.authToken);
            XElement created = response.Element(Mail + "cn");
            // Returns null when the answer has no cn element.
            return created == null ? null : (string)created.Attribute("id");
        }

        // Posts one request and returns the element in the answer's body; a SOAP fault throws.
        XElement Call(XElement body, string authToken)
        {
            var context = new XElement(Zimbra + "context");
            // Without a token the context element is sent empty, as for AuthRequest.
            if (authToken != null) context.Add(new XElement(Zimbra + "authToken", authToken));
            var envelope = new XElement(Soap + "Envelope", new XElement(Soap + "Header", context), new XElement(Soap + "Body", body));
            // DisableFormatting writes the envelope on one line with no added whitespace.
            byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));

            var request = (HttpWebRequest)WebRequest.Create(_url.TrimEnd('/') + "/service/soap");
            request.Method = "POST";
            request.ContentType = "application/soap+xml; charset=utf-8";
            // The body is written and its stream disposed before GetResponse sends the request.
            using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);

            XElement answer;
            try
            {
                // The answer is the first child of Body, such as the response element or a Fault.
                using (WebResponse response = request.GetResponse())
                    answer = XDocument.Load(response.GetResponseStream()).Root.Element(Soap + "Body").Elements().First();
            }
            catch (WebException ex)
            {
                // With no response, for example a timeout or a refused connection, the original
                // WebException is rethrown unchanged.
                if (ex.Response == null) throw;
                using (ex.Response)
                {
                    string reason = ex.Message;
                    // Faults usually arrive with an error status. The fault's Text becomes the
                    // message, and if the body is not XML the WebException message is kept.
                    try { reason = XDocument.Load(ex.Response.GetResponseStream()).Descendants(Soap + "Text").Select(t => t.Value).FirstOrDefault() ?? reason; }
                    catch (System.Xml.XmlException) { }
                    throw new InvalidOperationException("Zimbra: " + reason, ex);
                }
            }
            // A Fault returned with a success status also throws, so callers only ever get a real
            // answer element.
            if (answer.Name == Soap + "Fault")
                throw new InvalidOperationException("Zimbra: " + answer.Descendants(Soap + "Text").Select(t => t.Value).FirstOrDefault());
            return answer;
        }
    }
}
