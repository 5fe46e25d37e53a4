/*
 * Issues a web token for one user, chosen by id, to a caller identified by AuthToken. The caller
 * is authenticated, the target user is loaded, and caller-to-user access is checked before
 * setToken produces the token. The status starts as Unauthorized, becomes BadRequest once
 * authentication succeeds, and becomes OK only when every check passes. The body is always a
 * WebTokenResponse, and its token is set only in the OK case.
 */
using Newtonsoft.Json;
using SecondOpinion.DataModel;
using SecondOpinion.RESTApi.v3.CRACResponse;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace SecondOpinion.RESTApi.Controllers.v3
{
    public class WebTokensController : ApiController
    {
        public HttpResponseMessage Get(string AuthToken = "", int id = 0)
        {
            var statusCode = HttpStatusCode.Unauthorized;
            WebTokenResponse respObj = new RESTApi.v3.CRACResponse.WebTokenResponse();

            using (var unitOfWork = new UnitOfWorkScope())
            {
                var AuthorizedUser = SecondOpinion.RESTApi.v1.CRAM.Auth(AuthToken, unitOfWork);
                if (AuthorizedUser != null)
                {
                    statusCode = HttpStatusCode.BadRequest;
                    // id defaults to 0, so an authenticated request that omits it ends as
                    // BadRequest.
                    if (id > 0)
                    {
                        var u = unitOfWork.DbContext.Users.Where(x => x.UserID == id).FirstOrDefault();
                        if (u != null)
                        {
                            if (Bus.UserHasAccessToUser(AuthorizedUser, u))
                            {
                                respObj.WebToken = SecondOpinion.SOOEMRAPI.SOOEMRAPI.setToken(id);
                                statusCode = HttpStatusCode.OK;
                            }
                        }
                    }

                }

            }

            return Request.CreateResponse(statusCode, respObj);
        }

        private ISecondOpinionBus Bus = SecondOpinionBus.Instance;
    }
}
