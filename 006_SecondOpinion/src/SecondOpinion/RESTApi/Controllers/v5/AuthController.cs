/*
 * Authenticates a REST client by username and password and ties the login to a device record keyed
 * by the client device id and the app developer key. Names that contain a domain prefix are
 * checked with an LDAP bind. All other names are checked by comparing a salted hash with the
 * stored password. On success the device gets a fresh token and the user is stored on it. A SignIn
 * audit entry is written and 200 is returned with the token, user id and patient details. Any
 * other completed path returns 401 with the same response object.
 */
using System;
using System.Net;
using System.Net.Http;
using MiteRen;
using System.Web.Http;
using System.Linq;
using SecondOpinion.RESTApi.v5.CRACResponse;
using SecondOpinion.RESTApi.v5.CRACRequest;
using SecondOpinion.RESTApi.v5.CRACModels;
using LanraZo.Util;

namespace SecondOpinion.RESTApi.Controllers.v5
{
    public class AuthController : ApiController
    {
        private ISecondOpinionBus Bus = SecondOpinionBus.Instance;
        private log4net.ILog _Log = SecondOpinionBus.Instance.Log;


        public HttpResponseMessage Post(AuthRequest AuthRequest)
        {
            // Stays Unauthorized unless every check passes. It is changed only right before the
            // successful return.
            HttpStatusCode statusCode = HttpStatusCode.Unauthorized;
            
            AuthResponse authres = new AuthResponse();
            // HitServer is set before any check, so it is true in both the 200 and the 401
            // responses.
            authres.HitServer = true;

            using (UnitOfWorkScope uow = new UnitOfWorkScope())
            {
                _Log.Info("AuthController RESTAPI POST : Post() : (Authorizing User: " + AuthRequest.Username + ")");
                
                User user = null;

                // Lowercased once here, so the LDAP helpers and both user lookups all receive the
                // lowercased name.
                AuthRequest.Username = AuthRequest.Username.ToLower();

                bool IsLDAPUser = false;
                if (AuthRequest.Username.Contains("\\"))
                {
                    //LDAP user authenticating
                    try
                    {
                        string strippedUsername = LDAPHelper.GetStrippedUsername(AuthRequest.Username);
                        string strippedDomain = LDAPHelper.GetStrippedDomain(AuthRequest.Username);
                        string distinguishedName = LDAPHelper.GetDistinguishedName(strippedDomain);
                        // When no distinguished name is found for the domain, the code falls back
                        // to the domain's FQDN, then to the local computer's FQDN.
                        if (string.IsNullOrEmpty(distinguishedName))
                        {
                            string fqdn = LDAPHelper.GetFQDNFromDomain(strippedDomain);
                            if (string.IsNullOrEmpty(fqdn))
                            {
                                fqdn = LDAPHelper.GetFQDNFromComputer();
                            }
                            distinguishedName = fqdn;
                        }
                        

                        object obj = null;
                        // A non-null connection is treated as a successful bind with the submitted
                        // credentials.
                        obj = LDAPHelper.GetLDAPConnection(distinguishedName, strippedUsername, AuthRequest.Password);
                        if (obj != null)
                        {
                            // Matched on the bare username without the domain. IsLDAPUser is true
                            // only when the bind succeeded and a local row exists.
                            user = uow.DbContext.Users.Where(u => u.UserName.Equals(strippedUsername, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                            //If a LDAP user doesnt exist in the db, just declare it invalid here!
                            IsLDAPUser = (user == null ? false : true);
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        // Any LDAP exception leaves user null, so the request falls through to
                        // 401. Only the username is logged.
                        _Log.Error("AuthController RESTAPI POST : Post() : (LDAP authentication failed for user: " + AuthRequest.Username + ")", ex);
                    }
                }
                else
                {
                    
                    // A local account is matched on the full lowercased name, ignoring case.
                    user = uow.DbContext.Users.Where(u => u.UserName.Equals(AuthRequest.Username, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                }

                if (user != null)
                {
                    
                    //whether patient or not
                    authres.IsPatient = user.Roles.Contains("patientuser");

                    //defaults
                    authres.PatientID = 0;
                    // Non-patients keep these zero and empty values in the response.
                    authres.PatientFirstname = "";
                    authres.PatientLastname = "";
                    authres.PatientVisibleId = "";

                    if (authres.IsPatient)
                    {
                        // The patient record is found through its PatientUser link to this user.
                        Patient pat = uow.DbContext.Patients.Where(p => p.PatientUser != null && p.PatientUser.UserID == user.UserID).FirstOrDefault();
                        authres.PatientID = pat.PatientID;
                        authres.PatientFirstname = pat.FirstName;
                        authres.PatientLastname = pat.LastName;
                        authres.PatientVisibleId = pat.VisibleID;
                    }

                    //if this is LDAP user do nothing, the login is sufficient and has passed ldap authentication..
                    bool isValidPasswd = false;
                    // The LDAP bind already proved the password, so no hash check is done.
                    if (IsLDAPUser)
                    {
                        isValidPasswd = true;
                    }
                    else
                    {
                        // The stored salt is combined with the submitted password, and the hash is
                        // compared to the stored one by exact string equality.
                        string hashPassword = Util.CreateHashedPassword(user.PasswordSalt, AuthRequest.Password);
                        if (hashPassword == user.Password)
                        {
                            isValidPasswd = true;
                        }

                    }

                    //authorize app/device/user
                    RstDevice rd = uow.DbContext.RstDevices.Where(d => d.ClientDeviceId == AuthRequest.DeviceId &&
                                                      d.RstAppDeveloper.AppDeveloperKey == AuthRequest.AppDeveloperKey &&
                                                       (d.AuthorizedUser != null && d.AuthorizedUser.UserID == user.UserID)).FirstOrDefault();

                    // rd is null when no device row already has this device id, this developer key
                    // and this user as its authorized user. With a valid password, a row is then
                    // created or refreshed. An unknown developer key leaves rd null, giving 401.
                    if (rd == null && isValidPasswd)
                    {
                        // All app developers are loaded into memory and then filtered by key.
                        RstAppDeveloper appDeveloper = uow.DbContext.RstAppDevelopers.ToList().Where(ad => ad.AppDeveloperKey == AuthRequest.AppDeveloperKey).FirstOrDefault();
                        if (appDeveloper != null)
                        {
                            RstDevice newRstDevice = new RstDevice();
                            newRstDevice.ClientDeviceId = AuthRequest.DeviceId;
                            newRstDevice.RstAppDeveloper = appDeveloper;
                            newRstDevice.CreatedDt = newRstDevice.UpdatedDt = DateTime.Now;
                            newRstDevice.AuthToken = Guid.NewGuid().ToString("N");

                            // This repeats the device search in memory, comparing the developer by
                            // entity reference.
                            RstDevice existingDevice = uow.DbContext.RstDevices.ToList().Where(dev => dev.ClientDeviceId == AuthRequest.DeviceId && dev.RstAppDeveloper == appDeveloper &&
                                                       (dev.AuthorizedUser != null && dev.AuthorizedUser.UserID == user.UserID)).FirstOrDefault();
                            if (existingDevice == null)
                            {
                                uow.DbContext.Add(newRstDevice);
                                rd = newRstDevice;
                            }
                            else
                            {
                                existingDevice.UpdatedDt = DateTime.Now;
                                existingDevice.AuthToken = Guid.NewGuid().ToString("N");
                                rd = existingDevice;
                            }

                            // The new or refreshed device is saved here. Its token is replaced
                            // again below.
                            uow.DbContext.SaveChanges();
                        }
                    }

                    // A matching device with an invalid password still ends in 401.
                    if (rd != null)
                    {
                        //user valid?
                        if (isValidPasswd)
                        {
                            // Each successful login issues a new token, so the device's previous
                            // token is replaced and only the one returned here is current.
                            rd.AuthToken = Guid.NewGuid().ToString("N");
                            rd.UpdatedDt = DateTime.Now;
                            rd.AuthorizedUser = user;
                            // Persists the token, the timestamp and the user's binding to the
                            // device.
                            uow.SaveChanges();

                            authres.AuthToken = rd.AuthToken;
                            authres.UserID = user.UserID;

                            #region Sign In Audit
                            ISecondOpinionBus bus = SecondOpinionBus.Instance;
                            // SessionName is set on the shared singleton before the audit call, so
                            // it holds this login's token when AuditEntry runs.
                            bus.SessionName = rd.AuthToken;
                            AuditParams auditParams = new AuditParams();
                            auditParams.Action = "SignIn";
                            auditParams.Source = "RESTApi";
                            auditParams.CUID = user.UserID;
                            auditParams.CUUsername = user.UserName;
                            // Site, patient and referral fields are zero or empty. The audited
                            // object is the user who signed in.
                            auditParams.SiteID = 0;
                            auditParams.SiteName = "";
                            auditParams.PatientID = 0;
                            auditParams.PatientVisibleID = "";
                            auditParams.ReferralID = 0;
                            auditParams.ReferralVisibleID = "";
                            auditParams.ObjectType = "User";
                            auditParams.ObjectID = user.UserID;
                            auditParams.ObjectAddtnl = user.UserName;
                            bus.AuditEntry(auditParams);
                            #endregion 

                            statusCode = HttpStatusCode.OK;

                            // Returning here disposes the unit of work scope after the saves
                            // above.
                            return Request.CreateResponse(statusCode, authres);
                        }
                    }
                    
                }
            }

            // Reached for an unknown user, a failed LDAP bind, a wrong password or an unknown
            // developer key. All of these return 401.
            return Request.CreateResponse(statusCode, authres);
        }


    }
}
