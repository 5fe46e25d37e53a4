/*
 * Script-callable web service for the signed-in user's own account. Each method first requires
 * both an authenticated identity and a session UserID that resolves to a user, and otherwise
 * returns a failure value. The profile and password methods reload that user inside their own unit
 * of work and save changes there. GetEpicLoginURL builds an OAuth authorize URL whose state value
 * is an encrypted JSON object carrying the user id, redirect URI and forward URL.
 */
using LanraZo.Util;
using LanraZo.Web;
using Newtonsoft.Json;
using SecondOpinion.DataModel;
using SecondOpinion.Dal;
using SecondOpinion.Bus;
using System;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace SecondOpinion.bStrap2.ws
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.Web.Script.Services.ScriptService]
    [System.ComponentModel.ToolboxItem(false)]
    public class accountWS : System.Web.Services.WebService
    {
        /// <summary>
        /// Filled from SecondOpinionBus.Instance on first use and then reused for the life of this
        /// service instance.
        /// </summary>
        private ISecondOpinionBus _Bus;
        private ISecondOpinionBus Bus
        {
            get
            {
                if (_Bus == null)
                    _Bus = SecondOpinionBus.Instance;
                return _Bus;
            }
        }

        /// <summary>
        /// Runs a new lookup through Bus.Dal on every read. A method that reads it several times
        /// queries several times. It returns null when the session holds no UserID.
        /// </summary>
        private User CurrentUser
        {
            get
            {
                if (Session["UserID"] != null)
                {
                    int userid = Convert.ToInt32(Session["UserID"]);
                    return Bus.Dal.GetUserByUserID(userid);
                }
                return null;
            }
        }

        [WebMethod(EnableSession = true)]
        public bool UserIsAuthenticated()
        {
            return HttpContextFactory.Current.User.Identity.IsAuthenticated;
        }

        [WebMethod(EnableSession = true)]
        public bool UpdateProfile(UpdateProfileRequestClass request)
        {
            // Both checks are needed: the identity check alone does not prove that the session
            // holds a user id.
            if (UserIsAuthenticated() && CurrentUser != null)
            {
                using (var uow = new UnitOfWorkScope())
                {
                    // The user is re-read through this unit of work's DbContext so that the edits
                    // below are tracked and written by SaveChanges.
                    var user = uow.DbContext.Users.Where(x => x.UserID == CurrentUser.UserID).FirstOrDefault();
                    if (user != null)
                    {
                        // The request values are copied as given, with no checks in this method.
                        user.FirstName = request.Firstname;
                        user.LastName = request.Lastname;
                        user.Email = request.Email;
                        uow.DbContext.SaveChanges();
                        return true;
                    }
                }
            }
            // Reached when the user is not authenticated, has no session user, or has no matching
            // row.
            return false;
        }

        [WebMethod(EnableSession = true)]
        public UpdatePasswordResponseClass UpdatePassword(UpdatePasswordRequestClass request)
        {
            // This default is returned unchanged when the checks fail or the user row is missing,
            // so a missing row also reports "not authenticated".
            var result = new UpdatePasswordResponseClass() { IsSuccess = false, Message = "You are not an authenticated user!" };
            if (UserIsAuthenticated() && CurrentUser != null)
            {
                using (var uow = new UnitOfWorkScope())
                {
                    var user = uow.DbContext.Users.Where(x => x.UserID == CurrentUser.UserID).FirstOrDefault();
                    if (user != null)
                    {
                        // The supplied current password is hashed with the stored salt and
                        // compared against the stored hash.
                        if (user.Password == Util.CreateHashedPassword(user.PasswordSalt, request.CurrentPassword))
                        {
                            // The new password is checked against the policy together with the
                            // user name and email.
                            var pw_res = Bus.PasswordPolicyHandler.EvaluatePolicyRules(false, request.NewPassword, user.UserName, user.Email);
                            if (pw_res.IsSuccess)
                            {
                                result.IsSuccess = true;
                                result.Message = "";
                                // Both timestamps get the same value, and the existing salt is
                                // reused for the new hash.
                                user.PasswordResetLastDt = user.UpdatedDt = DateTime.Now;
                                user.Password = Util.CreateHashedPassword(user.PasswordSalt, request.NewPassword);
                                uow.DbContext.SaveChanges();
                            }   
                            else
                            {
                                // The policy's message is passed back to the caller, and nothing
                                // is saved.
                                result.Message = pw_res.Message;
                            }     
                        }
                        else
                        {
                            result.Message = "Your current password is incorrect. Please try again.";
                        }
                    }
                }
            }
            return result;
        }

        [WebMethod(EnableSession = true)]
        public string GetEpicLoginURL(GetEpicLoginURLRequestClass request)
        {
            // The caller gets an empty string when not authenticated.
            var result = "";
            if (UserIsAuthenticated() && CurrentUser != null)
            {
                var baseURL = SecondOpinionBus.Instance.GetEPICFHIRBaseURL();
                var clientId = SecondOpinionBus.Instance.GetEPICFHIRClientId();
                // The [redirecturi] and [state] placeholders are filled in below. baseURL is
                // joined directly to the paths, so it must end with a slash.
                result = baseURL + "oauth2/authorize?client_id=" + clientId + "&scope=openid%20fhirUser&response_type=code&redirect_uri=[redirecturi]&state=[state]&aud=" + baseURL + "api/FHIR/R4/";

                // Cutting PathAndQuery from the absolute URI leaves the scheme, host and port with
                // a trailing slash, and the callback page path is appended to that.
                string fulldomain = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/");
                string requesturi = fulldomain + "bstrap2/epic/oauth2-nonprod.aspx";
                bStrap2.epic.oauth2_nonprod.EpicStateVar state = new bStrap2.epic.oauth2_nonprod.EpicStateVar();
                state.requesturi = requesturi;
                state.userid = CurrentUser.UserID;
                state.forwarduri = request.ForwardURL;
                // The state is serialised to JSON and then encrypted, so that the callback can
                // recover the user id and the URIs.
                var stateString = JsonConvert.SerializeObject(state);
                S3DSEncDec.S3DS s3ds = new S3DSEncDec.S3DS();
                result = result.Replace("[redirecturi]", requesturi)
                    .Replace("[state]", s3ds.EncryptData(stateString));
            }
            return result;
        }

        public class UpdateProfileRequestClass
        {
            public string Firstname { get; set; }
            public string Lastname { get; set; }
            public string Email { get; set; }
        }

        public class UpdatePasswordRequestClass
        {
            public string CurrentPassword { get; set; }
            public string NewPassword { get; set; }
        }

        /// <summary>
        /// On failure, IsSuccess is false and Message gives the reason. On success, Message is
        /// empty.
        /// </summary>
        public class UpdatePasswordResponseClass
        {
            public bool IsSuccess { get; set; }
            public string Message { get; set; }
        }

        public class GetEpicLoginURLRequestClass
        {
            public string ForwardURL { get; set; }
        }
    }
}
