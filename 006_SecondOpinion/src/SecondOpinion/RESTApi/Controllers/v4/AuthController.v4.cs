/*
 * Signs users in for REST v4 and reports the signed-in user's profile. Post resolves the user in
 * one of two ways. A username with a backslash goes to a directory (LDAP) bind through
 * DomainLogin. Any other username must match a stored user whose salted password hash is checked.
 * Post then finds or creates the device record for the device ID, developer key and user, issues a
 * fresh token, and writes a sign-in audit entry. Get turns an existing token back into its user
 * through v1.CRAM.Auth and returns the same profile fields without changing the token. Both use
 * IsBotswanaUser and the bus singleton held in the fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using MiteRen;
using System.Web;
using System.Web.Http;
using System.DirectoryServices;

using SecondOpinion.RESTApi.v4;

namespace SecondOpinion.RESTApi.Controllers.v4
{
    public class AuthController : ApiController
    {
        #region Properties
        /// <summary>
        /// Both fields are taken from the SecondOpinionBus singleton when the controller instance
        /// is created.
        /// </summary>
        private ISecondOpinionBus Bus = SecondOpinionBus.Instance;
        private log4net.ILog _Log = SecondOpinionBus.Instance.Log;
        #endregion

        /// <summary>
        /// Returns the local user for a domain sign-in, or null if no directory bind succeeds, an
        /// exception is thrown, the user is unknown locally or the user is disabled.
        /// </summary>
        private User DomainLogin(string fullUsername, string password, UnitOfWorkScope unitOfWork)
        {
            User foundUser = null;

            try
            {
                //** GetStrippedUsername removes the @domain from the username
                string strippedUsername = "";
                strippedUsername = LDAPHelper.GetStrippedUsername(fullUsername);

                //** GetStrippedDomain removes the @username from the domain
                string strippedDomain = "";
                strippedDomain = LDAPHelper.GetStrippedDomain(fullUsername);

                DirectoryEntry directoryEntry = null;

                //** Build a set of locations to seach to verify the user:
                //** Checking the client computer machine for its FQDN
                //** Taking the Windows domain and looking up its FQDN
                //** Then looking up the dn, breaking it down to its component parts
                //**   and building a FQDN from those parts

                int i = 0;
                // Up to three LDAP paths are tried in order, and the loop stops at the first one
                // that yields a connection.
                bool stillSearching = true;
                while(stillSearching)
                {
                    string ldapPath = "";
                    // Example: if case 0 returns an empty path or the bind fails, i becomes 1 and
                    // the path from the domain name is tried, then the distinguished-name path at
                    // i == 2.
                    switch (i)
                    {
                        case 0: 
                            ldapPath = LDAPHelper.GetFQDNFromComputer();
                            if (!String.IsNullOrEmpty(ldapPath))
                            {
                                directoryEntry = LDAPHelper.GetLDAPConnection(ldapPath, strippedUsername, password);
                                if (directoryEntry != null)
                                {
                                    stillSearching = false;
                                }
                            }
                            break;
                        case 1: 
                            ldapPath = LDAPHelper.GetFQDNFromDomain(strippedDomain);
                            if (!String.IsNullOrEmpty(ldapPath))
                            {
                                directoryEntry = LDAPHelper.GetLDAPConnection(ldapPath, strippedUsername, password);
                                if (directoryEntry != null)
                                {
                                    stillSearching = false;
                                }
                            }
                            break;
                        case 2:
                            ldapPath = LDAPHelper.GetDistinguishedName(strippedDomain);
                            if (!String.IsNullOrEmpty(ldapPath))
                            {
                                directoryEntry = LDAPHelper.GetLDAPConnection(ldapPath, strippedUsername, password);
                                if (directoryEntry != null)
                                {
                                    stillSearching = false;
                                }
                            }
                            break;
                    }
                    i++;

                    // Once all three cases have run, the loop ends; directoryEntry is still null
                    // only if every attempt failed.
                    if (i == 3)
                    {
                        //** out of things to try, stop looking
                        stillSearching = false;
                    }
                }

                //** We found someone, now see if they really exist in our database
                //** And are active
                if (directoryEntry != null)
                {
                    //** See if we know about this user already; unknown users are denied
                    foundUser = unitOfWork.DbContext.Users.Where(u => u.UserName.Equals(strippedUsername, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    // The local user is matched on the stripped username, ignoring case, so only
                    // accounts already in the database can sign in through the directory.
                    if (foundUser != null)
                    {
                        // Status must equal "Disabled" exactly, case included, to block the user.
                        if (foundUser.Status == "Disabled")
                        {
                            foundUser = null;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //** Eat exception
                //** This exception is hit if we cannot find a valid LDAP
                //** and the other lookups will probably come up with nothing
            }

            // Any exception from the LDAP helpers is swallowed above, so the caller only ever sees
            // null on failure.
            return foundUser;
        }

        public HttpResponseMessage Post(RESTApi.v4.CRACRequest.AuthRequest AuthRequest)
        {
            HttpStatusCode code = HttpStatusCode.Unauthorized;
            RESTApi.v4.CRACResponse.AuthResponse response = new RESTApi.v4.CRACResponse.AuthResponse();
            // HitServer is set on every response, including 401s, so a client can tell a server
            // reply from a failed request.
            response.HitServer = true;
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                try
                {

                    _Log.Info("AuthController RESTAPI POST : Post() : (Authorizing User: " + AuthRequest.Username + ")");
                    User user = null;
                    // The username is lowered in place before either lookup; the log line above
                    // still shows it as sent.
                    AuthRequest.Username = AuthRequest.Username.ToLower();

                    bool ldapLogin = false;
                    
                    //** If we have a username that contains a backslash, there is a domain 
                    //** Try to see if its in our system already
                    if (AuthRequest.Username.Contains("\\"))
                    {
                        //** Make a pass try to see if we recognize the username
                        user = DomainLogin(AuthRequest.Username, AuthRequest.Password, unitOfWork);
                        // ldapLogin is true only when the directory path found an active local
                        // user, and it later replaces the password hash check.
                        ldapLogin = (user != null);
                    }
                    else
                    {
                        user = unitOfWork.DbContext.Users.Where(u => u.UserName.Equals(AuthRequest.Username, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                        // Disabled users are treated the same as unknown ones and get 401.
                        if (user != null && user.Status == "Disabled")
                        {
                            user = null;
                        }
                    }

                    if (user != null)
                    {
                        response.IsPatient = user.Roles.Contains("patientuser");

                        //** Set default values
                        response.PatientID = 0;
                        response.PatientFirstname = "";
                        response.PatientLastname = "";
                        response.PatientVisibleId = "";
                        // Profile fields are filled from the resolved user before the device
                        // lookup and credential check run.
                        response.IsBotswanaUser = IsBotswanaUser(user, unitOfWork);

                        if (response.IsPatient)
                        {

                            // A user with the patient role is expected to have a linked Patient
                            // record, whose fields replace the defaults.
                            Patient patient = unitOfWork.DbContext.Patients.Where(p => p.PatientUser != null && p.PatientUser.UserID == user.UserID).FirstOrDefault();
                            //** Override default values based on what information is available about the user
                            response.PatientID = patient.PatientID; 
                            response.PatientFirstname = patient.FirstName;
                            response.PatientLastname = patient.LastName;
                            response.PatientVisibleId = patient.VisibleID;
                        }

                        // The device record is matched on device ID, developer key and authorized
                        // user together, so two users on the same device get separate records.
                        RstDevice rd = unitOfWork.DbContext.RstDevices
                            .Where(d => d.ClientDeviceId == AuthRequest.DeviceId
                                && (d.RstAppDeveloper.AppDeveloperKey == AuthRequest.AppDeveloperKey)
                                && (d.AuthorizedUser != null && d.AuthorizedUser.UserID == user.UserID))
                            .FirstOrDefault();

                        if (rd == null)
                        {
                            RstAppDeveloper AppDeveloper = unitOfWork.DbContext.RstAppDevelopers.ToList().Where(ad => ad.AppDeveloperKey == AuthRequest.AppDeveloperKey).FirstOrDefault();
                            if (AppDeveloper != null)
                            {
                                RstDevice d = new RstDevice();
                                d.ClientDeviceId = AuthRequest.DeviceId;
                                d.RstAppDeveloper = AppDeveloper;
                                d.CreatedDt = d.UpdatedDt = DateTime.Now;
                                // A new device gets a token at once; it is replaced again when the
                                // credentials are validated below.
                                d.AuthToken = System.Guid.NewGuid().ToString("N");

                                // This second pass uses the same three conditions against the
                                // records held in memory, comparing the developer entity by
                                // reference.
                                RstDevice existingDevice = unitOfWork.DbContext.RstDevices.ToList().Where(rd2 => rd2.ClientDeviceId == AuthRequest.DeviceId
                                    && (rd2.RstAppDeveloper == AppDeveloper)
                                    && (rd2.AuthorizedUser != null && rd2.AuthorizedUser.UserID == user.UserID)).FirstOrDefault();

                                //** Regular saving if we have a device id already
                                if (existingDevice == null)
                                {
                                    unitOfWork.DbContext.Add(d);
                                    rd = d;
                                }
                                else
                                {
                                    existingDevice.UpdatedDt = DateTime.Now;
                                    //** on login, update the auth token
                                    existingDevice.AuthToken = System.Guid.NewGuid().ToString("N");
                                    rd = existingDevice;
                                }
                                // The device record is committed here, before the credentials are
                                // checked.
                                unitOfWork.DbContext.SaveChanges();

                            }
                        }
                        if (rd != null)
                        {
                            bool isValid = false;

                            // A successful directory bind counts as valid, so the local hash check
                            // is skipped for domain sign-ins.
                            if (ldapLogin)
                            {
                                isValid = true;
                            }
                            else
                            {
                                string cryptoPassword = LanraZo.Util.Util.CreateHashedPassword(user.PasswordSalt, AuthRequest.Password);
                                if(cryptoPassword == user.Password)
                                {
                                    isValid = true;
                                }
                            }

                            if (isValid)
                            {
                                // A new token is issued on every successful sign-in, so tokens
                                // from earlier sign-ins on this device record stop matching.
                                rd.AuthToken = System.Guid.NewGuid().ToString("N");
                                rd.UpdatedDt = DateTime.Now;
                                rd.AuthorizedUser = user;
                                unitOfWork.SaveChanges();

                                //** if we didnt throw an exception, return what valid user we have
                                response.AuthToken = rd.AuthToken;
                                response.UserID = user.UserID;
                                ISecondOpinionBus Bus = SecondOpinionBus.Instance;
                                Bus.SessionName = rd.AuthToken;
                                // The session name is set to the new token before the audit entry
                                // is written, and the source is recorded as "RESTApi".
                                Bus.AuditEntry(new AuditParams() { Action = "SignIn", Source = "RESTApi", CUID = user.UserID, CUUsername = user.UserName, SiteID = 0, SiteName = "", PatientID = 0, PatientVisibleID = "", ReferralID = 0, ReferralVisibleID = "", ObjectType = "User", ObjectID = user.UserID, ObjectAddtnl = user.UserName });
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

            // Reached when the user is unknown or disabled, the developer key is unknown or the
            // credentials fail.
            return Request.CreateResponse(code, response);
        }

        /// <summary>
        /// True when any site the user can access is the configured parent site or one of its
        /// descendants; false when no parent site is configured.
        /// </summary>
        private bool IsBotswanaUser(User user, UnitOfWorkScope unitOfWork)
        {
            int botswanaPSiteId = SecondOpinionBus.Instance.GetBotswanaPSite();
            // A value of -1 from GetBotswanaPSite means there is no parent site, so the result is
            // false without any database query.
            if (botswanaPSiteId != -1)
            {
                Site parentSite = unitOfWork.DbContext.Sites.Where(x => x.SiteID == botswanaPSiteId).FirstOrDefault();
                IList<Site> parentSiteAndDescendants = Bus.getSitesRecursive(parentSite);
                // Adding the parent ensures that access to the parent site alone is enough.
                // Example: parent 5 with descendants 7 and 9, and user sites {9, 12}, gives true.
                parentSiteAndDescendants.Add(parentSite);

                return Bus.GetUserAccessibleSites(user).Any(x => {
                    return parentSiteAndDescendants.Any(y => y.SiteID == x.SiteID);
                });
            }
            return false;
        }

        /// <summary>
        /// Validates a token issued by Post and returns the profile fields for its user; the token
        /// defaults to empty when none is passed.
        /// </summary>
        public HttpResponseMessage Get(string AuthToken = "")
        {
            HttpStatusCode code = HttpStatusCode.Unauthorized;
            RESTApi.v4.CRACResponse.AuthResponse response = new RESTApi.v4.CRACResponse.AuthResponse();
            response.HitServer = true;
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // Token lookup is handed to v1.CRAM.Auth; a null user leaves the status at 401.
                User AuthorizedUser = v1.CRAM.Auth(AuthToken, unitOfWork);

                if (AuthorizedUser != null)
                {
                    // The token is echoed back unchanged, and neither the device record nor its
                    // timestamps are touched.
                    response.AuthToken = AuthToken;
                    response.IsPatient = AuthorizedUser.Roles.Contains("patientuser");
                    response.UserID = AuthorizedUser.UserID;
                    //** Set default values
                    response.PatientFirstname = "";
                    response.PatientLastname = "";
                    response.PatientVisibleId = "";
                    response.PatientID = 0;
                    // Same default-then-override profile filling as Post, including the Patient
                    // lookup for users with the patient role.
                    response.IsBotswanaUser = IsBotswanaUser(AuthorizedUser, unitOfWork);

                    if (response.IsPatient)
                    {
                        Patient patient = unitOfWork.DbContext.Patients.Where(p => p.PatientUser != null && p.PatientUser.UserID == AuthorizedUser.UserID).FirstOrDefault();
                        //** Override default values based on what information is available about the user
                        response.PatientID = patient.PatientID;
                        response.PatientFirstname = patient.FirstName;
                        response.PatientLastname = patient.LastName;
                        response.PatientVisibleId = patient.VisibleID;
                    }

                    code = HttpStatusCode.OK;
                }
            }

            // A 401 still carries HitServer true and otherwise default fields.
            return Request.CreateResponse(code, response);
        }
    }
}
