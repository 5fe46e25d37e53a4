/*
 * Answers a GET lookup of patient records: the token is checked with CRAM.Auth inside one
 * unit-of-work scope, and only when a user comes back are ePatientLookup rows filtered, wrapped as
 * ePatientLookupResponse items and returned with 200; otherwise the reply is 401 with an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Net;
using log4net;
using System.Web.Http;
using System.Data.Entity;
using SecondOpinion.RESTApi.v1;
using static SecondOpinion.RESTApi.v1.CRACResponse;

namespace SecondOpinion.RESTApi.Controllers
{
    public class ePatientLookupController : ApiController
    {
        public HttpResponseMessage Get(string AuthToken = "", string id = "0", string By = "")
        {
            var respStatusCode = HttpStatusCode.Unauthorized;
            IList<ePatientLookupResponse> serviceResponse = new List<ePatientLookupResponse>();

            using (var scope = new UnitOfWorkScope())
            {
                User realUser = CRAM.Auth(AuthToken, scope);
                if (realUser != null)
                {
                    var result = new List<ePatientLookup>();
                    // Only a By of omangid, in any case, filters anything; any other value returns
                    // an empty list with 200. Rows are loaded into memory first and the id is
                    // compared ignoring case.
                    if (By.ToLower() == "omangid")
                        result = scope.DbContext.ePatientLookups.ToList().Where(e => e.OMANGID.ToLower() == id.ToLower()).ToList();
                    serviceResponse = result.ToList().Select(e => new ePatientLookupResponse(e)).ToList();
                    respStatusCode = HttpStatusCode.OK;
                }
            }

            return Request.CreateResponse(respStatusCode, serviceResponse);
        }
    }
}
