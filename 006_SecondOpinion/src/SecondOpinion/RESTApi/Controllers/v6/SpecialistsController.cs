/*
 * Handles a POST that creates or updates a specialist. The caller is authenticated from the
 * request's AuthToken, and checkRequired validates the request before any write. A DaltavioUserID
 * with no matching user creates a User with fixed permission flags, a salted password hash and a
 * Doctor, then links a site and makes it the default. A matching user only has its non-empty
 * fields overwritten, and gains the site link if it is missing. GetOrCreateSite finds the site by
 * name among those reachable from the caller's first site, creating one under it when none
 * matches.
 */
using log4net;
using LanraZo.Util;
using SecondOpinion.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace SecondOpinion.RESTApi.Controllers.v6
{
    /// <summary>
    /// Creates or updates a specialist account keyed by DaltavioUserID. This includes the user,
    /// their doctor record and a site link.
    /// </summary>
    public class SpecialistsController : ApiController
    {
        /// <summary>
        /// responseObj stays null unless the create or update path completes, so a rejected request
        /// returns its status with no body. A null SpecialistRequest throws when AuthToken is read
        /// and ends in the catch as a 500.
        /// </summary>
        public HttpResponseMessage Post(RESTApi.v6.CRACRequest.SpecialistRequest SpecialistRequest)
        {
            try
            {

                var statusCode = HttpStatusCode.Unauthorized;
                SecondOpinion.RESTApi.v6.CRACResponse.SpecialistResponse responseObj = null;

                string authToken = SpecialistRequest.AuthToken;
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    User AuthorizedUser = SecondOpinion.RESTApi.v1.CRAM.Auth(authToken, unitOfWork);
                    if (AuthorizedUser != null)
                    {
                        // checkRequired opens its own UnitOfWorkScope, so its lookups by
                        // DaltavioUserID and username run apart from the unitOfWork used for the
                        // writes below.
                        statusCode = this.checkRequired(SpecialistRequest, AuthorizedUser);
                        if (statusCode == HttpStatusCode.OK)
                        {
                            // DaltavioUserID decides create versus update. checkRequired has
                            // already rejected an empty one.
                            User specUser = unitOfWork.DbContext.Users.Where(x => x.DaltavioUserID == SpecialistRequest.DaltavioUserID).FirstOrDefault();

                            if (specUser == null)
                            {

                                // On the new-user path the permission flags are fixed defaults,
                                // not taken from the request. CreatedDt and UpdatedDt share one
                                // DateTime.Now value.
                                specUser = unitOfWork.DbContext.Create<User>();
                                specUser.UpdatedDt = specUser.CreatedDt = DateTime.Now;
                                specUser.CoordinatorAttr = false;
                                specUser.ViewAttr = true;
                                specUser.CreateAttr = true;
                                specUser.ModifyAttr = true;
                                specUser.CustomizeAttr = false;
                                specUser.LockAttr = true;
                                specUser.ViewRefContentAttr = true;
                                specUser.QAAttr = false;
                                specUser.CreateMeetings = true;
                                specUser.CreateShares = true;
                                specUser.PeerReviewAttr = false;
                                specUser.ViewOnlyPublicAttr = false;
                                specUser.RestrictedSpecialist = false;
                                specUser.Specialist = true;
                                specUser.Roles = "siteuser";

                                specUser.DaltavioUserID = SpecialistRequest.DaltavioUserID;
                                specUser.FirstName = SpecialistRequest.FirstName;
                                specUser.LastName = SpecialistRequest.LastName;
                                specUser.Email = SpecialistRequest.Email;
                                specUser.UserName = SpecialistRequest.Username;

                                // A fresh salt is made for each password and the trimmed password
                                // is hashed with it, so leading or trailing spaces in the request
                                // are not part of the stored hash.
                                specUser.PasswordSalt = Util.CreatePasswordSalt();
                                specUser.Password = Util.CreateHashedPassword(specUser.PasswordSalt, SpecialistRequest.Password.Trim());

                                specUser.Status = "Active";
                                // These credential fields are set to empty strings rather than
                                // left unset.
                                specUser.OEMRURL = "";
                                specUser.OEMRUsername = "";
                                specUser.OEMRPassword = "";
                                specUser.ZimbraURL = "";
                                specUser.ZimbraUsername = "";
                                specUser.ZimbraPassword = "";
                                unitOfWork.DbContext.Add(specUser);
                                

                                // Each new specialist gets one Doctor row pointing at the user,
                                // stamped with the user's creation time.
                                Doctor doc = unitOfWork.DbContext.Create<Doctor>();
                                doc.User = specUser;
                                doc.isRealDoctor = true;
                                doc.UpdatedDt = doc.CreatedDt = specUser.CreatedDt;
                                unitOfWork.DbContext.Add(doc);

                                // User and Doctor are saved before the site is resolved.
                                // GetOrCreateSite saves again if it creates a site, and the later
                                // SaveChanges stores the site link, the default site and the
                                // specialty settings.
                                unitOfWork.SaveChanges();

                                Site newSite = GetOrCreateSite(unitOfWork, SpecialistRequest.SiteName, AuthorizedUser);


                                specUser.Sites.Add(newSite);
                                specUser.DefaultSite = newSite;
                                // A new doctor covers all specialties and starts with an empty
                                // specialty list.
                                doc.isAllSpecialties = true;
                                doc.Specialties = new List<Specialty>();

                                unitOfWork.DbContext.SaveChanges();

                                responseObj = new RESTApi.v6.CRACResponse.SpecialistResponse(doc);
                            }

                            else
                            {   // specUser exists so update it with the values from the request

                                // On the update path each identity field is overwritten only when
                                // the request gives a non-empty value, so omitted fields keep
                                // their stored values. checkRequired has already rejected a
                                // username held by another user.
                                if (!string.IsNullOrEmpty(SpecialistRequest.Username))
                                {
                                    specUser.UserName = SpecialistRequest.Username;
                                }

                                // Supplying a password replaces both salt and hash; omitting it
                                // leaves the stored password as it was.
                                if (!string.IsNullOrEmpty(SpecialistRequest.Password))
                                {
                                    specUser.PasswordSalt = Util.CreatePasswordSalt();
                                    specUser.Password = Util.CreateHashedPassword(specUser.PasswordSalt, SpecialistRequest.Password.Trim());
                                }

                                if (!string.IsNullOrEmpty(SpecialistRequest.FirstName))
                                {
                                    specUser.FirstName = SpecialistRequest.FirstName;
                                }

                                if (!string.IsNullOrEmpty(SpecialistRequest.LastName))
                                {
                                    specUser.LastName = SpecialistRequest.LastName;
                                }

                                if (!string.IsNullOrEmpty(SpecialistRequest.Email))
                                {
                                    specUser.Email = SpecialistRequest.Email;
                                }

                                // The named site is linked only if no current site has the same
                                // SiteID, so a repeated request adds no duplicate link.
                                // DefaultSite is not changed on update.
                                Site aSiteAssociation = GetOrCreateSite(unitOfWork, SpecialistRequest.SiteName, AuthorizedUser);
                                if (!specUser.Sites.Any(x => x.SiteID == aSiteAssociation.SiteID))
                                {
                                    specUser.Sites.Add(aSiteAssociation);
                                }


                                unitOfWork.DbContext.SaveChanges();

                                // The response is built from the Doctor whose user is this
                                // specialist, or from null if there is no such Doctor.
                                responseObj = new RESTApi.v6.CRACResponse.SpecialistResponse(unitOfWork.DbContext.Doctors.Where(x => x.User.UserID == specUser.UserID).FirstOrDefault());


                            }


                        }
                    }
                }

                return Request.CreateResponse(statusCode, responseObj);
            }
            catch(Exception exc)
            {
                // Any exception is logged and becomes a 500 with a generic body.
                _Log.Error("Error processing specialist request.", exc);
                return Request.CreateResponse(HttpStatusCode.InternalServerError, "An internal error occurred.");
            }
        }
        /// <summary>
        /// Looks up siteName by exact name match among the sites getSiteDescendents returns for the
        /// caller's first site. With no match it creates and saves a site named siteName whose
        /// parent is that first site, so naming an unknown site always adds a child under the
        /// caller's site.
        /// </summary>
        private Site GetOrCreateSite(UnitOfWorkScope unitOfWork, string siteName, User authorizedUser)
        {
            Site authorizedSite = authorizedUser.Sites.FirstOrDefault();
            var allowedSites = Bus.getSiteDescendents(authorizedSite, authorizedUser, true);
            Site aSite = allowedSites.Where(x => x.Name == siteName).FirstOrDefault();
            if(aSite == null)
            {
                aSite = unitOfWork.DbContext.Create<Site>();
                aSite.CreatedDt = aSite.UpdatedDt = DateTime.Now;
                aSite.DateFormat = "MM/dd/yyyy";
                aSite.Name = siteName;
                aSite.Description = "created from /api/v6/Specialists";
                aSite.ParentSite = authorizedSite;
                // The site password is a random GUID written as 32 hex digits with no hyphens.
                aSite.Password = Guid.NewGuid().ToString("N");
                aSite.UseGlobalZoomCredentials = true;
                aSite.ZimbraPassword = "";
                aSite.ZimbraURL = "";
                aSite.ZimbraUsername = "";
                unitOfWork.DbContext.Add(aSite);
                unitOfWork.SaveChanges();
            }
            return aSite;
        }
        /// <summary>
        /// Returns OK, BadRequest or Unauthorized. SiteName and DaltavioUserID are always required.
        /// A new user needs all five identity fields and an unused username. An existing user needs
        /// caller access, and a new username must not belong to someone else.
        /// </summary>
        private HttpStatusCode checkRequired(RESTApi.v6.CRACRequest.SpecialistRequest SpecialistRequest, User AuthorizedUser)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // This lookup runs before the empty checks, and its result matters only once
                // SiteName and DaltavioUserID are known to be non-empty.
                User specUser = unitOfWork.DbContext.Users.Where(x => x.DaltavioUserID == SpecialistRequest.DaltavioUserID).FirstOrDefault();

                if (string.IsNullOrEmpty(SpecialistRequest.SiteName))
                {
                    return HttpStatusCode.BadRequest;
                }
                else if (string.IsNullOrEmpty(SpecialistRequest.DaltavioUserID))
                {
                    return HttpStatusCode.BadRequest;
                }
                else if (specUser == null)
                {

                    // The checks run in a fixed order and the first empty field decides the
                    // result. Every one returns BadRequest, so the response does not say which
                    // field failed.
                    if (string.IsNullOrEmpty(SpecialistRequest.Username))
                    {
                        return HttpStatusCode.BadRequest;
                    }
                    else if (string.IsNullOrEmpty(SpecialistRequest.Password))
                    {
                        return HttpStatusCode.BadRequest;
                    }
                    else if (string.IsNullOrEmpty(SpecialistRequest.FirstName))
                    {
                        return HttpStatusCode.BadRequest;
                    }
                    else if (string.IsNullOrEmpty(SpecialistRequest.LastName))
                    {
                        return HttpStatusCode.BadRequest;
                    }
                    else if (string.IsNullOrEmpty(SpecialistRequest.Email))
                    {
                        return HttpStatusCode.BadRequest;
                    }

                    // For a new specialist, any existing user with this username causes a
                    // rejection, whatever that user's status.
                    User specialist = unitOfWork.DbContext.Users.Where(x => x.UserName == SpecialistRequest.Username).FirstOrDefault();
                    if (specialist != null)
                    {
                        return HttpStatusCode.BadRequest;
                    }

                }
                else
                {   // a specUser already exists for the given DaltavioUserID; verify no other user has a matching username

                    // Access is checked before the username, so a caller without access gets
                    // Unauthorized even when the username would also clash.
                    if (!Bus.UserHasAccessToUser(AuthorizedUser, specUser))
                    {
                        return HttpStatusCode.Unauthorized;
                    }

                    if(!string.IsNullOrEmpty(SpecialistRequest.Username))
                    {
                        // Excluding the specialist's own UserID lets a request resend the current
                        // username. If user 7 is named alice, Username alice passes for user 7,
                        // but it fails if user 9 is named alice.
                        User specialist = unitOfWork.DbContext.Users.Where(x => 
                            x.UserID != specUser.UserID &&
                            x.UserName == SpecialistRequest.Username
                        ).FirstOrDefault();

                        if (specialist != null)
                        {
                            return HttpStatusCode.BadRequest;
                        }

                    }


                }


            }

            return HttpStatusCode.OK;
        }
        /// <summary>
        /// Shared bus instance used for access checks and site hierarchy lookups.
        /// </summary>
        private ISecondOpinionBus Bus = SecondOpinionBus.Instance;
        /// <summary>
        /// Logger taken from the bus and used by the catch in Post.
        /// </summary>
        private ILog _Log = SecondOpinionBus.Instance.Log;

    }
}
