/*
 * Completes an OAuth2 authorization-code sign-in against a FHIR server. Page_Load reads the code
 * and an encrypted state value from the query string and loads the base URL and client ID from
 * configuration. It exchanges the code for token JSON and reads the patient ID from that JSON. It
 * links that ID to the user named in the state, stores the MRN from the patient record fetched
 * through oauth2_Backend, and notifies the user's SignalR connections. It then closes the tab or
 * redirects. The helpers report failure by returning "Error: " or fixed message strings, so
 * callers test the text they get back.
 */
using Microsoft.AspNet.SignalR;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Utilities;
using SecondOpinion.SignalRHubs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web.Http;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace SecondOpinion.bStrap2.epic
{
    public partial class oauth2_nonprod : System.Web.UI.Page
    {
        /// <summary>
        /// Shape of the decrypted state JSON. userid picks the User and Patient rows to update,
        /// requesturi is sent as redirect_uri in the token exchange, and forwarduri, if set, is a
        /// path appended to the site root after success.
        /// </summary>
        public class EpicStateVar
        {
            public int userid { get; set; }
            public string requesturi { get; set; }
            public string forwarduri { get; set; }
        }

        /// <summary>
        /// These are starting values only: Page_Load replaces the base URL and client ID from
        /// configuration, and requestURI from the state, before any request uses them.
        /// </summary>
        private string requestURI = "https://portal.example/bstrap2/epic/oauth2-nonprod.aspx";
        private string fhirBaseURL = "https://ehr.example/FHIR-APPBLD/";
        private string fhirClientId = "YOUR_EPIC_CLIENT_ID";

        /// <summary>
        /// Assigns both values even when they are empty, then returns false if either one is null
        /// or empty.
        /// </summary>
        protected bool SetFHIRCredentials()
        {
            fhirBaseURL = SecondOpinionBus.Instance.GetEPICFHIRBaseURL();
            fhirClientId = SecondOpinionBus.Instance.GetEPICFHIRClientId();
            return (!String.IsNullOrEmpty(fhirBaseURL) && !String.IsNullOrEmpty(fhirClientId));
        } 

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString.HasKeys())
            {
                if (!SetFHIRCredentials())
                    Response.Write("No EPIC FHIR credentials specified in configuration.");
                else
                {
                    //1. Exchange code for a one-time-use access token
                    string parsedCode = Request.QueryString["code"];
                    if (!string.IsNullOrEmpty(parsedCode))
                    {
                        //Verify state variable
                        EpicStateVar varEpic = GetStateVar();
                        if (varEpic != null)
                        {
                            // If the state has no requesturi, nothing further happens and no
                            // message is written.
                            if (!String.IsNullOrEmpty(varEpic.requesturi))
                            {
                                // OAuth2 requires the redirect_uri in the token request to equal
                                // the one used when the code was requested, so it comes from the
                                // state.
                                requestURI = varEpic.requesturi;

                                //Exchange code for token
                                string accessTokenJson = ExchangeCodeForToken(parsedCode);

                                //Extract access token from access token JSON
                                string accessToken = GetAccessTokenFromAccessTokenJSON(accessTokenJson);

                                //2. Get patient ID from access token
                                string fhirPatientId = ExtractPatientIdFromAccessToken(accessTokenJson);
                                // A failed exchange returns "Error: ..." text instead of JSON.
                                // That text fails to parse in ExtractPatientIdFromAccessToken and
                                // comes back as another "Error: " string, so this check also
                                // catches exchange failures.
                                if (fhirPatientId.StartsWith("Error: ") || fhirPatientId == "Patient ID not found.")
                                {
                                    Response.Write("Could not obtain FHIR patient ID.");
                                    return;
                                }

                                //3. Save FHIR Patient ID to User table
                                SetFHIRPatientIDToUserDB(varEpic.userid, fhirPatientId);

                                //4. Get patient info from Epic, save MRN to Patient table
                                string patientInfoXml = oauth2_Backend.GetPatientInfoFromBackendAPI(fhirPatientId, fhirBaseURL);
                                // An empty MRN, whether from no MRN identifier or an unparsable
                                // response, leaves the patient's VisibleID unchanged.
                                string patientMRN = ExtractMRNFromXml(patientInfoXml);
                                if (!string.IsNullOrEmpty(patientMRN))
                                {
                                    //Save MRN to Patient table
                                    SetFHIRPatientMRNToPatientDB(varEpic.userid, patientMRN);
                                }

                                //5. Display results
                                if (!string.IsNullOrEmpty(fhirPatientId))
                                    Response.Write("Success, you may now close this page.");

                                //6. Send message back to browser so we can recordThisAction
                                SendSignalR(varEpic.userid, fhirPatientId);

                                //7. Forward to request URI, if specified
                                if (string.IsNullOrEmpty(varEpic.forwarduri))
                                    CloseCurrentTab();
                                else
                                    RedirectPage(varEpic.forwarduri);
                            }
                        }
                    }
                    else
                    {
                        Response.Write("Authorization code not found in query string.");
                    }
                }
            }
            else
            {
                Response.Write("No query string parameters received.");
            }
        }

        /// <summary>
        /// Returns the value attribute of the first identifier, in document order, whose type/text
        /// value equals "MRN" after trimming, ignoring case; for example " mrn " matches.
        /// Identifiers that lack type, text or a value attribute are skipped.
        /// </summary>
        public static string ExtractMRNFromXml(string xml)
        {

            try
            {
                var doc = XDocument.Parse(xml);
                XNamespace ns = "http://hl7.org/fhir";

                var identifiers = doc.Descendants(ns + "identifier");
                foreach (var identifier in identifiers)
                {
                    var type = identifier.Element(ns + "type");
                    if (type == null) continue;
                    var text = type.Element(ns + "text");
                    if (text == null || text.Attribute("value") == null) continue;

                    string typeText = text.Attribute("value").Value.Trim();
                    if (!typeText.Equals("MRN", StringComparison.OrdinalIgnoreCase)) continue;

                    var value = identifier.Element(ns + "value");
                    if (value != null && value.Attribute("value") != null)
                    {
                        return value.Attribute("value").Value;
                    }
                }

                // An empty string means no MRN was found; the catch returns the same for
                // unparsable XML, so callers cannot tell the two cases apart.
                return "";
            }
            catch 
            { 
                return "";
            }
        }

        private void RedirectPage(string forwardURI)
        {
            String root = System.Web.HttpContext.Current.Request.Url.AbsoluteUri.Replace(System.Web.HttpContext.Current.Request.Url.PathAndQuery, "/");
            string redirectURL = root + forwardURI;
            // Passing false lets the page finish its lifecycle instead of ending the response at
            // once.
            this.Page.Response.Redirect(redirectURL, false);
        }

        private void CloseCurrentTab()
        {
            // The script runs when the rendered page loads; whether the tab actually closes
            // depends on the browser allowing script to close it.
            string script = "window.close();";            
            ScriptManager.RegisterStartupScript(this, this.GetType(), "CloseCurrentTab", script, true);          
        }

        private void SendSignalR(int UserId, string FHIRPatientId)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var context = GlobalHost.ConnectionManager.GetHubContext<ReviewHub>();
                // Every connection stored for the user gets the patient ID; if none are stored,
                // nothing is sent.
                var connectionIds = uow.DbContext.SigRConnections.Where(x => x.User != null && x.User.UserID == UserId).ToList();
                foreach (var connId in connectionIds)
                {
                    // This is a dynamic client call, so the name must match the handler that the
                    // browser script registers for the hub.
                    context.Clients.Client(connId.ConnectionId).UpdateFHIRPatientID(FHIRPatientId);
                }
            }            
        }

        private void SetFHIRPatientIDToUserDB(int UserId, string FHIRPatientId)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                User u = uow.DbContext.Users.Where(x => x.UserID == UserId).FirstOrDefault();
                if (u != null)
                {
                    // The FHIRUser row is keyed by FHIR patient ID, not by user. An existing row
                    // is reused and re-pointed to this user, otherwise a new one is created, and
                    // UpdatedDt is set in both cases. An unknown UserId changes nothing.
                    var fu = uow.DbContext.FHIRUsers.Where(x => x.FHIRPatientID == FHIRPatientId).FirstOrDefault();
                    if (fu == null)
                    {
                        fu = new FHIRUser();
                        fu.CreatedDt = DateTime.Now;
                        fu.FHIRPatientID = FHIRPatientId;
                        uow.DbContext.Add(fu);
                    }
                    fu.UpdatedDt = DateTime.Now;
                    fu.User = u;
                    uow.DbContext.SaveChanges();
                }
            }
        }

        private void SetFHIRPatientMRNToPatientDB(int UserId, string PatientMRN)
        {
            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                var u = uow.DbContext.Users.Where(x => x.UserID == UserId).FirstOrDefault();
                if (u != null)
                {
                    // Only the first patient whose PatientUser is this user is updated; if the
                    // user or the patient is missing, nothing is saved.
                    var patient = uow.DbContext.Patients.Where(x => x.PatientUser != null && x.PatientUser.UserID == UserId).FirstOrDefault();
                    if (patient != null)
                    {
                        patient.VisibleID = PatientMRN;
                        patient.UpdatedDt = DateTime.Now;
                        uow.DbContext.SaveChanges();
                    }
                }
            }
        }

        private EpicStateVar GetStateVar()
        {
            EpicStateVar epicState = null;

            //Verify state variable
            try
            {
                // Any failure in this block, such as a missing state parameter, undecryptable text
                // or bad JSON, writes a message and returns null, and Page_Load then stops.
                var state = Request.QueryString["state"];
                // Puts back any '+' characters that query-string decoding turned into spaces,
                // before decrypting.
                state = state.Replace(" ", "+");
                S3DSEncDec.S3DS contentDecryption = new S3DSEncDec.S3DS();
                state = contentDecryption.DecryptData(state);
                epicState = JsonConvert.DeserializeObject<EpicStateVar>(state);
            } catch (Exception e)
            {
                Response.Write("Could not verify State variable");
            }

            return epicState;
        }

        /// <summary>
        /// Returns access_token, or "Error: " plus a message when the JSON is invalid or lacks the
        /// key; the throw sends the missing-key case into the same catch.
        /// </summary>
        public static string GetAccessTokenFromAccessTokenJSON(string accessTokenJSON)
        {
            try
            {
                JObject json = JObject.Parse(accessTokenJSON);

                if (json["access_token"] != null)
                {
                    return json["access_token"].ToString();
                }
                else
                {
                    throw new Exception("Access token not found in JSON.");
                }
            }
            catch (Exception ex)
            {
                return "Error: " + ex.Message;
            }
        }

        private string ExchangeCodeForToken(string authCode)
        {
            using (var httpClient = new HttpClient())
            {
                string uri = fhirBaseURL + "oauth2/token";

                var tokenRequest = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("grant_type", "authorization_code"),
                    new KeyValuePair<string, string>("code", authCode),
                    new KeyValuePair<string, string>("redirect_uri", requestURI),
                    new KeyValuePair<string, string>("client_id", fhirClientId)
                });

                try
                {
                    // Blocks on .Result; a non-success status throws in EnsureSuccessStatusCode
                    // and comes back as "Error: " text rather than token JSON.
                    var tokenResponse = httpClient.PostAsync(uri, tokenRequest).Result;
                    tokenResponse.EnsureSuccessStatusCode();

                    var tokenJson = tokenResponse.Content.ReadAsStringAsync().Result;

                    return tokenJson;
                }
                catch (Exception ex)
                {
                    return "Error: " + ex.Message;
                }


            }

        }

        /// <summary>
        /// Gets a FHIR R4 Patient resource with a bearer token and a 30-second timeout. It returns
        /// the body on success, a "Failed to fetch" message with status and body on error statuses,
        /// and "Error: " text on exceptions.
        /// </summary>
        public static string GetPatientInfo(string accessToken, string patientId, string fhirBaseUrl)
        {

            string apiUrl = $"{fhirBaseUrl}api/FHIR/R4/Patient/{patientId}";

            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
                    httpClient.Timeout = TimeSpan.FromSeconds(30);

                    // Send GET request
                    HttpResponseMessage response = httpClient.GetAsync(apiUrl).Result;

                    // Read the response content
                    string responseContent = response.Content.ReadAsStringAsync().Result;

                    if (response.IsSuccessStatusCode)
                    {
                        return responseContent;
                    }
                    else
                    {
                        return $"Failed to fetch patient info. Status Code: {response.StatusCode}, Response: {responseContent}";
                    }
                }
            }
            catch (Exception ex)
            {
                // Build full exception message
                var sb = new System.Text.StringBuilder();
                Exception current = ex;

                // Walks the InnerException chain so the result holds every nested exception's
                // type, message and stack trace; the <br/> suits HTML output.
                while (current != null)
                {
                    sb.AppendLine(current.ToString()); // includes type, message, and stack trace
                    current = current.InnerException;
                }

                return $"Error: Failed to GetPatientInfo with url: {apiUrl}<br/>{sb}";
            }
        }

        /// <summary>
        /// Takes the token response JSON (Page_Load passes accessTokenJson) and returns its
        /// "patient" field. Both failure strings here are the ones Page_Load checks for.
        /// </summary>
        public static string ExtractPatientIdFromAccessToken(string accessToken)
        {
            try
            {
                // Parse JSON string into JObject
                JObject parsedJson = JObject.Parse(accessToken);

                // Check if the key exists in the JSON object
                if (parsedJson["patient"] != null)
                {
                    // Extract the "patient" value
                    string codeValue = parsedJson["patient"].ToString();

                    return codeValue;
                }
                else
                {
                    return "Patient ID not found.";
                }
            }
            catch (Exception ex)
            {
                return "Error: " + ex.Message;
            }
        }

        private static string Base64UrlDecode(string input)
        {
            string padded = input.Replace('-', '+').Replace('_', '/');
            // Pads the length to a multiple of four, so a 6-character input gets "==" and a
            // 7-character input gets "=".
            while (padded.Length % 4 != 0)
            {
                padded += '=';
            }

            byte[] bytes = Convert.FromBase64String(padded);
            return Encoding.UTF8.GetString(bytes);
        }


    }
}
