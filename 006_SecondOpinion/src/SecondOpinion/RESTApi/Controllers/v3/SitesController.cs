/*
 * Creates or updates a site record through one Post action, authenticated by token through
 * v1.CRAM.Auth within a unit-of-work scope. A positive id updates that site after a site-access
 * check on the shared bus. An id of 0 or less creates a new site under the caller's default site
 * once checkRequired passes. The response holds a SiteResponse built from the saved entity, or
 * null with a 401 or 400 status.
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
    public class SitesController : ApiController
    {
        private ISecondOpinionBus Bus = SecondOpinionBus.Instance;

        public HttpResponseMessage Post(RESTApi.v3.CRACRequest.SiteRequest SiteRequest, string AuthToken = "", int id = 0)
        {


            var Status = HttpStatusCode.Unauthorized;
            RESTApi.v3.CRACResponse.SiteResponse SiteResponse = null;

            using (var uow = new UnitOfWorkScope())
            {
                var AuthorizedUser = RESTApi.v1.CRAM.Auth(AuthToken, uow);

                if (AuthorizedUser != null)
                {

                    if (id > 0)
                    {

                        // Preset to 400 so that an unknown id or a refused access check ends as a
                        // bad request. Only a completed save changes it to 200.
                        Status = HttpStatusCode.BadRequest;

                        var UpdateSite = uow.DbContext.Sites.Where(s => s.SiteID == id).FirstOrDefault();

                        if (UpdateSite != null)
                        {

                            if (Bus.UserHasAccessToSite(AuthorizedUser, UpdateSite, true))
                            {

                                // Each field is overwritten only when the request value is
                                // non-empty, so a partial request leaves the other fields as they
                                // are, and no field can be cleared through this call. Example: an
                                // empty Name with a new PhoneNumber changes only the phone number.
                                UpdateSite.Description = string.IsNullOrEmpty(SiteRequest.Description) ? UpdateSite.Description : SiteRequest.Description;
                                UpdateSite.Name = string.IsNullOrEmpty(SiteRequest.Name) ? UpdateSite.Name : SiteRequest.Name;
                                UpdateSite.Password = string.IsNullOrEmpty(SiteRequest.Password) ? UpdateSite.Password : SiteRequest.Password;
                                UpdateSite.PhoneNumber = string.IsNullOrEmpty(SiteRequest.PhoneNumber) ? UpdateSite.PhoneNumber : SiteRequest.PhoneNumber;
                                UpdateSite.PPlusSiteID = string.IsNullOrEmpty(SiteRequest.PPPlusSiteID) ? UpdateSite.PPlusSiteID : SiteRequest.PPPlusSiteID;
                                UpdateSite.NPI = string.IsNullOrEmpty(SiteRequest.NPI) ? UpdateSite.NPI : SiteRequest.NPI;

                                UpdateSite.UpdatedDt = DateTime.Now;

                                uow.DbContext.SaveChanges();

                                SiteResponse = new RESTApi.v3.CRACResponse.SiteResponse(UpdateSite);

                                Status = HttpStatusCode.OK;

                            }
                        
                        }

                    }
                    else
                    {

                        // The 200 returned here for a complete request stays as the final status
                        // after the insert.
                        Status = checkRequired(SiteRequest);

                        if (Status == HttpStatusCode.OK)
                        {

                            var NewSite = new Site();

                            // The new site starts with UseGlobalZoomCredentials on and takes the
                            // caller's default site as its parent.
                            NewSite.UseGlobalZoomCredentials = true;
                            NewSite.ParentSite = AuthorizedUser.DefaultSite;

                            NewSite.CreatedDt = NewSite.UpdatedDt = DateTime.Now;
                            NewSite.Description = SiteRequest.Description;
                            NewSite.Name = SiteRequest.Name;
                            NewSite.Password = SiteRequest.Password;
                            NewSite.PhoneNumber = SiteRequest.PhoneNumber;
                            NewSite.PPlusSiteID = SiteRequest.PPPlusSiteID;
                            NewSite.NPI = SiteRequest.NPI;

                            uow.DbContext.Add(NewSite);
                            uow.DbContext.SaveChanges();

                            SiteResponse = new RESTApi.v3.CRACResponse.SiteResponse(NewSite);

                        }


                    }


                }

            }

            return Request.CreateResponse(Status, SiteResponse);


        }

        /// <summary>
        /// Returns 400 at the first missing field, checking Name, Password and PPPlusSiteID in that
        /// order. Description, PhoneNumber and NPI may be empty.
        /// </summary>
        private HttpStatusCode checkRequired(RESTApi.v3.CRACRequest.SiteRequest SiteRequest)
        {
            if (string.IsNullOrEmpty(SiteRequest.Name))
                return HttpStatusCode.BadRequest;

            if (string.IsNullOrEmpty(SiteRequest.Password))
                return HttpStatusCode.BadRequest;

            if (string.IsNullOrEmpty(SiteRequest.PPPlusSiteID))
                return HttpStatusCode.BadRequest;

            return HttpStatusCode.OK;


        }
        

    }
}
