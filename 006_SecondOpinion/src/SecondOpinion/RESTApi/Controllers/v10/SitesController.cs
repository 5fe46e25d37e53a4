/*
 * Returns the sites a caller may see, identified by a JWT token string resolved inside a
 * unit-of-work scope. Service admins get every site, other users only those the bus grants them,
 * and an unresolvable token gives Unauthorized.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;


using log4net;

using SecondOpinion.DataModel;
using SecondOpinion.RESTApi.v10;
using SecondOpinion.RESTApi.v10.CRACResponse;
using SecondOpinion.RESTApi.v10.Models;

namespace SecondOpinion.RESTApi.Controllers.v10
{
    public class SitesController : ApiController
    {
        // GET api/sites
        public HttpResponseMessage Get(string UserJWTToken)
        {
            // Default result, kept when the token yields no user info.
            SitesResponse ret = new SitesResponse(System.Net.HttpStatusCode.Unauthorized, null );

            using (UnitOfWorkScope uowScope = new UnitOfWorkScope())
            {
                CRAM.UserJWTTokenInfo jwtTokenInfo = SecondOpinion.RESTApi.v10.CRAM.GetUserJWTTokenInfo( UserJWTToken, uowScope );
                if (jwtTokenInfo != null)
                {
                    List<Site> sites = uowScope.DbContext.Sites.ToList().Select( s => s ).ToList();

                    // Compares the whole Roles string case-insensitively, so a value holding
                    // several roles does not match.
                    if ( jwtTokenInfo.AuhorizedUser.Roles.ToLower() == "serviceadmin" )
                    {
                        ret = new SitesResponse(System.Net.HttpStatusCode.OK, sites);
                    }
                    else
                    {
                        ISecondOpinionBus bus = SecondOpinionBus.Instance;
                        // Filters in memory, one access check per loaded site.
                        sites = sites.Where(s => bus.UserHasAccessToSite(jwtTokenInfo.AuhorizedUser, s, false)).ToList();
                        ret = new SitesResponse(System.Net.HttpStatusCode.OK, sites);
                    }
                }
            }
            // The HTTP status is taken from the response's own ReturnStatus.
            return this.Request.CreateResponse<iResponse>(ret.ReturnStatus, ret);
        }
    }
}
