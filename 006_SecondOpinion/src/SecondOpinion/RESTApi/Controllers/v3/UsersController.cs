/*
 * Creates or updates user accounts through one token-authenticated Post action. checkRequired
 * validates the request first in its own unit-of-work scope and calls isUsernameUnique, which
 * opens another scope. Only after a 200 from checkRequired does Post load or build the user in its
 * scope and save. A positive id edits that user: it applies non-empty fields, rehashes a supplied
 * password and may attach a new site. Otherwise a site user with fixed permission flags is created
 * on the requested site. Access checks for both the target user and the site go through the shared
 * bus.
 */
using System;
using System.Data;
using System.Net;
using System.Web;
using System.Linq;
using System.Web.UI;
using System.Net.Http;
using System.Web.Http;
using System.Web.Script.Serialization;

using log4net;

using LanraZo.Util;



namespace SecondOpinion.RESTApi.Controllers.v3
{
    public class UsersController : ApiController
    {
        private ISecondOpinionBus Bus = SecondOpinionBus.Instance;

        public HttpResponseMessage Post(RESTApi.v3.CRACRequest.UserRequest UserRequest, string AuthToken = "", int id = 0)
        {


            var Status = HttpStatusCode.Unauthorized;
            RESTApi.v3.CRACResponse.UserResponse UserResponse = null;

            using (var uow = new UnitOfWorkScope())
            {
                var AuthorizedUser = RESTApi.v1.CRAM.Auth(AuthToken, uow);

                if (AuthorizedUser != null)
                {
                    // Validation runs before any change, so a 400 leaves the database untouched.
                    // On 401 or 400 the response body is null.
                    Status = checkRequired(UserRequest, AuthorizedUser, id);

                    if (Status == HttpStatusCode.OK)
                    {

                        if (id > 0)
                        {


                            // checkRequired returned 400 for an id with no matching user, so this
                            // lookup finds the user it validated.
                            var UpdateUser = uow.DbContext.Users.Where(u => u.UserID == id).FirstOrDefault();


                            // Empty request fields keep the stored value, so only the supplied
                            // fields change and none can be cleared.
                            UpdateUser.FirstName = string.IsNullOrEmpty(UserRequest.FirstName) ? UpdateUser.FirstName : UserRequest.FirstName;
                            UpdateUser.LastName = string.IsNullOrEmpty(UserRequest.LastName) ? UpdateUser.LastName : UserRequest.LastName;
                            UpdateUser.Email = string.IsNullOrEmpty(UserRequest.Email) ? UpdateUser.Email : UserRequest.Email;
                            UpdateUser.UserName = string.IsNullOrEmpty(UserRequest.Username) ? UpdateUser.UserName : UserRequest.Username;
                            UpdateUser.PPlusUserID = string.IsNullOrEmpty(UserRequest.PPPlusUserID) ? UpdateUser.PPlusUserID : UserRequest.PPPlusUserID;

                            // A new password gets a fresh salt from Util.CreatePasswordSalt and is
                            // stored as the hash of salt and password. An empty password leaves
                            // both the salt and the hash as they are.
                            if (!string.IsNullOrEmpty(UserRequest.Password))
                            {
                                UpdateUser.PasswordSalt = Util.CreatePasswordSalt();
                                var HashedPassword = Util.CreateHashedPassword(UpdateUser.PasswordSalt, UserRequest.Password);
                                UpdateUser.Password = HashedPassword;
                            }


                            // The site changes only when the user is not yet in that site and the
                            // caller passes the site-access check; the site is then added and
                            // becomes the default. Otherwise the request's SiteID is ignored
                            // without affecting the status. Example: a site the caller cannot
                            // reach still yields 200.
                            if (!UpdateUser.Sites.Any(s => s.SiteID == UserRequest.SiteID))
                            {

                                var Site = uow.DbContext.Sites.Where(s => s.SiteID == UserRequest.SiteID).FirstOrDefault();

                                if (Site != null && Bus.UserHasAccessToSite(AuthorizedUser, Site, true))
                                {

                                    UpdateUser.DefaultSite = Site;
                                    UpdateUser.Sites.Add(Site);

                                }

                            }

                            UpdateUser.UpdatedDt = DateTime.Now;

                            uow.DbContext.SaveChanges();

                            UserResponse = new RESTApi.v3.CRACResponse.UserResponse(UpdateUser);

                        }
                        else
                        {


                            // Creation path: checkRequired has already required every field, a
                            // unique username and a reachable site.
                            var NewUser = new User();

                            NewUser.UpdatedDt = NewUser.CreatedDt = DateTime.Now;
                            // New users start Active with role siteuser. The flags below grant
                            // view, modify, create, lock, referral-content, share and meeting
                            // rights, but not coordinator, and mark the user as not a restricted
                            // specialist.
                            NewUser.Status = "Active";

                            NewUser.FirstName = UserRequest.FirstName;
                            NewUser.LastName = UserRequest.LastName;
                            NewUser.Email = UserRequest.Email;
                            NewUser.UserName = UserRequest.Username;

                            NewUser.PasswordSalt = Util.CreatePasswordSalt();
                            var HashedPassword = Util.CreateHashedPassword(NewUser.PasswordSalt, UserRequest.Password);
                            NewUser.Password = HashedPassword;

                            // The requested site becomes both the default site and the first
                            // membership; checkRequired confirmed that it exists.
                            NewUser.DefaultSite = uow.DbContext.Sites.Where(s => s.SiteID == UserRequest.SiteID).FirstOrDefault();
                            NewUser.Sites.Add(NewUser.DefaultSite);

                            NewUser.PPlusUserID = UserRequest.PPPlusUserID;

                            NewUser.Roles = "siteuser";

                            NewUser.ViewAttr = true;
                            NewUser.ModifyAttr = true;
                            NewUser.CreateAttr = true;
                            NewUser.LockAttr = true;
                            NewUser.CoordinatorAttr = false;
                            NewUser.ViewRefContentAttr = true;
                            NewUser.CreateShares = true;
                            NewUser.CreateMeetings = true;
                            NewUser.RestrictedSpecialist = false;

 
                            uow.DbContext.Add(NewUser);
                            uow.DbContext.SaveChanges();

                            UserResponse = new RESTApi.v3.CRACResponse.UserResponse(NewUser);

                        }

                    }


                }

            }

            return Request.CreateResponse(Status, UserResponse);


        }

        /// <summary>
        /// Returns 400 on the first failed rule and 200 otherwise. For an update (UserID &gt; 0),
        /// the target must exist, the caller must pass UserHasAccessToUser, and a supplied username
        /// must not be used by any other user. For a create, first name, last name, password, email
        /// and username are required, the username must be unused, and the requested site must
        /// exist and pass UserHasAccessToSite.
        /// </summary>
        private HttpStatusCode checkRequired(RESTApi.v3.CRACRequest.UserRequest UserRequest, User AuthorizedUser, int UserID)
        {

            using (var uow = new UnitOfWorkScope())
            {
                if (UserID > 0)
                {
                    var MasterUser = uow.DbContext.Users.Where(u => u.UserID == UserID).FirstOrDefault();

                    if (MasterUser == null)
                        return HttpStatusCode.BadRequest;

                    if (!Bus.UserHasAccessToUser(AuthorizedUser, MasterUser))
                        return HttpStatusCode.BadRequest;

                    if (!string.IsNullOrEmpty(UserRequest.Username))
                    {

                        if (!this.isUsernameUnique(UserRequest.Username, UserID))
                            return HttpStatusCode.BadRequest;

                    }

                }
                else
                {

                    if (string.IsNullOrEmpty(UserRequest.FirstName))
                        return HttpStatusCode.BadRequest;

                    if (string.IsNullOrEmpty(UserRequest.LastName))
                        return HttpStatusCode.BadRequest;

                    if (string.IsNullOrEmpty(UserRequest.Password))
                        return HttpStatusCode.BadRequest;

                    if (string.IsNullOrEmpty(UserRequest.Email))
                        return HttpStatusCode.BadRequest;

                    if (string.IsNullOrEmpty(UserRequest.Username))
                        return HttpStatusCode.BadRequest;

                    if (!this.isUsernameUnique(UserRequest.Username, UserID))
                            return HttpStatusCode.BadRequest;

                    var RequestedSite = uow.DbContext.Sites.Where(s => s.SiteID == UserRequest.SiteID).FirstOrDefault();

                    if (RequestedSite == null || !Bus.UserHasAccessToSite(AuthorizedUser, RequestedSite, true))
                        return HttpStatusCode.BadRequest;

                    
                }
            
            }

            return HttpStatusCode.OK;


        }

        /// <summary>
        /// Counts the users with this UserName. A positive UserID leaves that user out, so a user
        /// may keep their own name. Example: user 7 renaming to a name only user 7 holds counts 0
        /// and returns true, while a name held by user 9 counts 1 and returns false.
        /// </summary>
        private bool isUsernameUnique(string Username, int UserID)
        {

            using (var uow = new UnitOfWorkScope())
            {
                var C = 0;

                if (UserID > 0)
                {

                    C = uow.DbContext.Users.Where(u => u.UserName == Username && u.UserID != UserID).Count();

                }
                else
                {

                    C = uow.DbContext.Users.Where(u => u.UserName == Username).Count();


                }


                if (C == 0)
                    return true;
                else
                    return false;
            
            }

        }

    }
}
