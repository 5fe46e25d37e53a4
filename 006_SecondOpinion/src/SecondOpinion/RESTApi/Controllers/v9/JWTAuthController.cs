/*
 * Issues a signed token to an app developer: Post matches the posted key and secret against stored
 * developer rows and, on a match, builds an HS256 token from that row's name and key. Any other
 * input keeps the preset failure response.
 */
using SecondOpinion.RESTApi.v9.CRACRequest;
using SecondOpinion.RESTApi.v9.CRACResponse;
using SecondOpinion.RESTApi.v10.SOJWT;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace SecondOpinion.RESTApi.Controllers.v9
{
    public class JWTAuthController : ApiController
    {
        #region "SecondOpinion global Variables"
        private ISecondOpinionBus Bus = SecondOpinionBus.Instance;
        private log4net.ILog _Log = SecondOpinionBus.Instance.Log;
        #endregion

        public HttpResponseMessage Post(JWTAuthRequest request)
        {
            // Failure is the default: this response, with BadRequest and the message given to
            // SetStatus, is returned unless a matching developer is found, including when request
            // is null.
            JWTAuthResponse response = new JWTAuthResponse(HttpStatusCode.Unauthorized);
            response.SetStatus(HttpStatusCode.BadRequest, "APIKey and APISecret is invalid.");

            if (request != null)
            {
                using (UnitOfWorkScope SOScope = new UnitOfWorkScope())
                {
                    // Both fields must match on the same row; FirstOrDefault takes the first
                    // match, or null when none does.
                    RstAppDeveloper appDev = SOScope.DbContext.RstAppDevelopers.Where(x => x.AppName == request.APIKey && x.AppDeveloperKey == request.APISecret).FirstOrDefault();
                    if (appDev != null)
                    {
                        HS256 JWT = new HS256(appDev.AppName, appDev.AppDeveloperKey, new CustomJWTPayload());
                        response = new JWTAuthResponse(HttpStatusCode.OK);
                        response.JWTToken = JWT.GetToken();
                    }
                }
            }
            return Request.CreateResponse<iResponse>(response.ReturnStatus, response);
        }

        public class CustomJWTPayload : iPayload
        {
            public string iss { get; set; }
            public long exp { get; set; }
        }
    }
}
