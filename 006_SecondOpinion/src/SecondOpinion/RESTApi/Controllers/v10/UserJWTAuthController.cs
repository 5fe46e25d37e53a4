/*
 * Authenticates a user for a registered application and, on success, returns a signed JSON Web
 * Token describing that user. The request is checked in order: the developer key must match a
 * stored developer, the username a stored user, and the salted hash of the supplied password the
 * stored hash. Each check is nested in the previous one, so any failure leaves the prepared
 * BadRequest response unchanged. All database reads share one unit-of-work scope, disposed before
 * the response is serialized.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using log4net;
using Newtonsoft.Json;
using SecondOpinion.RESTApi.Utils;
using SecondOpinion.RESTApi.v10.CRACRequest;
using SecondOpinion.RESTApi.v10.CRACResponse;
using SecondOpinion.RESTApi.v10.SOJWT;
using LanraZo.Util;

namespace SecondOpinion.RESTApi.Controllers.v10
{
    public class UserJWTAuthController : System.Web.Http.ApiController
    {
        private ISecondOpinionBus Bus = SecondOpinionBus.Instance;
        private ILog _Log = SecondOpinionBus.Instance.Log;

        public System.Net.Http.HttpResponseMessage Post(UserJWTAuthRequest request)
        {
            UserJWTAuthResponse apiResponse = new UserJWTAuthResponse(HttpStatusCode.Unauthorized);

            // Every failure path returns this same status and message, so a caller cannot tell a
            // wrong key, an unknown user or a wrong password apart.
            apiResponse.SetStatus(HttpStatusCode.BadRequest, "Username and Password or APISecret is invalid.");

            if (request != null)
            {
                using (UnitOfWorkScope uow = new UnitOfWorkScope())
                {
                    RstAppDeveloper appDeveloper = uow.DbContext.RstAppDevelopers.Where(x => x.AppDeveloperKey == request.AppDeveloperKey).FirstOrDefault();

                    if (appDeveloper != null)
                    {
                        // Usernames match regardless of case, and the first matching row is used.
                        User userObject = uow.DbContext.Users.Where(u => u.UserName.Equals(request.Username, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                        if (userObject != null)
                        {
                            // Rehashing the supplied password with this user's stored salt makes
                            // it comparable with the stored hash.
                            string passwordHash = Util.CreateHashedPassword(userObject.PasswordSalt, request.Password);

                            if (passwordHash == userObject.Password)
                            {
                                // A new response replaces the failure one, so the BadRequest
                                // message is dropped on success.
                                apiResponse = new UserJWTAuthResponse(HttpStatusCode.OK);

                                CustomUserJWTPayload userPayload = new CustomUserJWTPayload();
                                userPayload.IsPatient = userObject.Roles.Contains("patientuser");

                                //Default values
                                userPayload.PatientID = -1;
                                userPayload.PatientFirstname = "";
                                userPayload.PatientLastname = "";
                                userPayload.PatientVisibleId = "";

                                userPayload.AuthenticatedUserID = userObject.UserID;
                                if (userPayload.IsPatient) //get patient object to get the ID and Name
                                {
                                    Patient patient = uow.DbContext.Patients.Where(p => p.PatientUser != null && p.PatientUser.UserID == userObject.UserID).FirstOrDefault();
                                    userPayload.PatientID = patient.PatientID;
                                    userPayload.PatientFirstname = patient.FirstName;
                                    userPayload.PatientLastname = patient.LastName;
                                    userPayload.PatientVisibleId = patient.VisibleID;
                                }

                                // The token is built from the application's name, its developer
                                // key and the payload.
                                HS256 hs256 = new HS256(appDeveloper.AppName, appDeveloper.AppDeveloperKey, userPayload);
                                apiResponse.JWTToken = hs256.GetToken();
                            }
                        }
                    }
                }
            }

            // Convert to JSON
            var response = Request.CreateResponse<iResponse>(apiResponse.ReturnStatus, apiResponse);

            return response;
        }
    }
}
