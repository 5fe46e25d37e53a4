/*
 * Signs a user in with username, password and app developer key, and returns an auth token for the
 * pair of user and developer key. The device record is keyed by the user's ID as a string plus the
 * developer key, and one is created when none exists and the key is known. The password is checked
 * by hashing it with the stored salt. The token is reused unless it is missing or 24 hours have
 * passed since the record was last updated. On success an audit entry goes through the shared bus
 * with a 200; every other path returns 401 with an empty response.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;

using SecondOpinion.RESTApi.v3;

namespace SecondOpinion.RESTApi.Controllers.v3
{
    public class AuthController : ApiController
    {
        public HttpResponseMessage Post(RESTApi.v3.CRACRequest.AuthRequest AuthRequest)
        {
            // Status starts as Unauthorized, so every failed branch falls through to the final
            // return with a 401.
            HttpStatusCode code = HttpStatusCode.Unauthorized;
            RESTApi.v3.CRACResponse.AuthResponse response = new RESTApi.v3.CRACResponse.AuthResponse();
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                try
                {
                    // Match is case-insensitive because both sides are lowered; if several users
                    // match, the first one wins.
                    User user = unitOfWork.DbContext.Users.ToList<User>().Where(u => u.UserName.ToLower() == AuthRequest.Username.ToLower()).FirstOrDefault();
                    if (user != null)
                    {
                        // The user ID string stands in as the client device ID, so each user has
                        // one device record per developer key.
                        string userIDString = user.UserID.ToString();
                        RstDevice rd = unitOfWork.DbContext.RstDevices.Where(d => d.ClientDeviceId == userIDString
                            && (d.RstAppDeveloper.AppDeveloperKey == AuthRequest.AppDeveloperKey))
                            .FirstOrDefault();

                        // With no device yet, one is created only for a known developer key; an
                        // unknown key leaves rd null and the request ends as 401.
                        if (rd == null)
                        {
                            RstAppDeveloper AppDeveloper = unitOfWork.DbContext.RstAppDevelopers.ToList().Where(ad => ad.AppDeveloperKey == AuthRequest.AppDeveloperKey).FirstOrDefault();
                            if (AppDeveloper != null)
                            {
                                RstDevice d = new RstDevice();
                                d.ClientDeviceId = userIDString;
                                d.RstAppDeveloper = AppDeveloper;
                                d.CreatedDt = d.UpdatedDt = DateTime.Now;

                                // The developer is compared by reference here, against the entity
                                // already loaded above.
                                RstDevice existingDevice = unitOfWork.DbContext.RstDevices.ToList().Where(rd2 => rd2.ClientDeviceId == userIDString
                                    && (rd2.RstAppDeveloper == AppDeveloper)).FirstOrDefault();

                                //** Regular saving if we have a device id already
                                if (existingDevice == null)
                                {
                                    unitOfWork.DbContext.Add(d);

                                }
                                else
                                {
                                    existingDevice.UpdatedDt = DateTime.Now;
                                }
                                unitOfWork.DbContext.SaveChanges();
                                rd = d;
                            }
                        }
                        if (rd != null)
                        {
                            // The submitted password is hashed with this user's stored salt and
                            // compared with the stored hash.
                            string cryptoPassword = LanraZo.Util.Util.CreateHashedPassword(user.PasswordSalt, AuthRequest.Password);
                            if(cryptoPassword == user.Password)
                            {
                                //** If it has been more than 24 hours, create a new authtoken for this device
                                if (rd.UpdatedDt.AddHours(24).Ticks <= DateTime.Now.Ticks || rd.AuthToken == null)
                                {
                                    // Example: last update at 09:00 and a request at 09:00 the
                                    // next day makes UpdatedDt+24h equal to now, so the <= test
                                    // holds and a new token (a GUID as 32 hex digits) is issued;
                                    // at 08:59 the old token is kept.
                                    rd.AuthToken = System.Guid.NewGuid().ToString("N");
                                }
                                // UpdatedDt is refreshed on every successful sign-in, so the
                                // 24-hour window counts from the last sign-in.
                                rd.UpdatedDt = DateTime.Now;
                                rd.AuthorizedUser = user;
                                unitOfWork.SaveChanges();

                                //** if we didnt throw an exception, return what valid user we have
                                response.AuthToken = rd.AuthToken;
                                response.UserID = user.UserID;
                                ISecondOpinionBus Bus = SecondOpinionBus.Instance;
                                Bus.SessionName = rd.AuthToken;
                                Bus.AuditEntry(new AuditParams() { Action = "SignIn", Source = "RESTApiV3", CUID = user.UserID, CUUsername = user.UserName, SiteID = 0, SiteName = "", PatientID = 0, PatientVisibleID = "", ReferralID = 0, ReferralVisibleID = "", ObjectType = "User", ObjectID = user.UserID, ObjectAddtnl = user.UserName });
                                code = HttpStatusCode.OK;
                                return Request.CreateResponse(code, response);
                            }
                        }
                    }
                }
                finally
                {
                }
            }

            // Reached for an unknown user, an unknown developer key or a wrong password; the
            // response keeps its default values.
            return Request.CreateResponse(code, response);
        }
    }
}
