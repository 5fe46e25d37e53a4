/*
 * Returns the sites visible to the holder of a user token: every site for the serviceadmin role
 * and an access-filtered subset for everyone else, with Unauthorized and no list when the token
 * does not resolve.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using SecondOpinion;
using SecondOpinion.RESTApi.v10;
using SecondOpinion.RESTApi.v9.CRACRequest;
using SecondOpinion.RESTApi.v10.CRACResponse;
using log4net;

namespace SecondOpinion.RESTApi.Controllers.v9
{
    public class SitesController : ApiController
    {
        // GET /api/sites/?UserJWTToken=abc
        //
        // ServiceAdmin: Get all Sites
        // Others: Get the Sites the user has access to

        public HttpResponseMessage Get(string UserJWTToken)
        {
            // Create the initial response
            SitesResponse response = new SitesResponse(HttpStatusCode.Unauthorized,null);

            //Retrieve the JWT Token info
            using (UnitOfWorkScope ctx = new UnitOfWorkScope())
            {
                CRAM.UserJWTTokenInfo jwtTokenInfo = CRAM.GetUserJWTTokenInfo(UserJWTToken, ctx);
                if (jwtTokenInfo != null)
                {
                    // All sites are pulled into memory first, so the per-site access check below
                    // runs in memory rather than inside the query.
                    var epList = ctx.DbContext.Sites.ToList().Select(s=>s).ToList();

                    // The role compare is case-insensitive, so "ServiceAdmin" and "serviceadmin"
                    // both see every site.
                    if (jwtTokenInfo.AuhorizedUser.Roles.ToLower() == "serviceadmin")
                    {
                        response = new SitesResponse(HttpStatusCode.OK, epList);
                    }
                    else
                    {
                        // Each site is kept only if the bus grants this user access to it.
                        var eps = epList.Where(s => SecondOpinionBus.Instance.UserHasAccessToSite(jwtTokenInfo.AuhorizedUser, s, false)).ToList();
                        response = new SitesResponse(HttpStatusCode.OK, eps);
                    }
                }
            }
            return Request.CreateResponse(response.ReturnStatus, response);
        }
    }
}
