/*
 * Answers authenticated lookups of consultations through Web API. The token is checked with
 * v1.CRAM.Auth inside one unit-of-work scope. Consultations are then picked by referral, author or
 * consultation ID. Unless the caller is a service admin, the result is narrowed to patients the
 * caller may see. Without a valid token the answer is 401 with an empty list.
 */
using System;
using System.Data;
using System.Net;
using System.Web;
using System.Linq;
using System.Web.UI;
using System.Net.Http;
using System.Collections.Generic;
using System.Web.Http;

using log4net;




namespace SecondOpinion.RESTApi.Controllers
{
    public class ConsultationsController : ApiController
    {

        public HttpResponseMessage Get(string AuthToken = "", int id = 0, string By = "")
        {

            var Status = HttpStatusCode.Unauthorized;
            var ConsultationResponses = new List<v1.CRACResponse.ConsultationResponse>();

            using (var uow = new UnitOfWorkScope())
            {
                var AuthorizedUser = v1.CRAM.Auth(AuthToken, uow);

                if (AuthorizedUser != null)
                {


                    var Consultations = new List<Consultation>();

                    // By is compared ignoring case, and any other value, including the default
                    // empty string, treats id as a ConsultationID. All consultations are loaded
                    // with ToList before the filter runs in memory. Example: By=Referral and id=12
                    // returns the consultations whose document belongs to referral 12.
                    if (By.ToLower() == "referral")
                    {
                        Consultations = uow.DbContext.Consultations.ToList().Where(c => c.Document.Referral.ReferralID == id).ToList();
                    }
                    else if (By.ToLower() == "author")
                    {
                        Consultations = uow.DbContext.Consultations.ToList().Where(c => c.Document.Author.UserID == id).ToList();
                    }
                    else
                    {
                        Consultations = uow.DbContext.Consultations.ToList().Where(c => c.ConsultationID == id).ToList();
                    }

                    // The whole Roles string must equal serviceadmin, ignoring case, for the
                    // caller to skip the per-patient check.
                    if (AuthorizedUser.Roles.ToLower() == "serviceadmin")
                    {
                        ConsultationResponses = Consultations.ToList().Select(c => new v1.CRACResponse.ConsultationResponse(c, AuthToken)).ToList();
                    }
                    else
                    {
                        var Bus = SecondOpinionBus.Instance;

                        // Other callers keep only the consultations whose referral patient passes
                        // the bus access check, and each response carries the caller's token.
                        ConsultationResponses = Consultations.ToList().Where(c => Bus.UserHasAccessToPatient(AuthorizedUser, c.Document.Referral.Patient)).Select(c => new v1.CRACResponse.ConsultationResponse(c, AuthToken)).ToList();
                    }

                    Status = HttpStatusCode.OK;
                }


            }

            return Request.CreateResponse(Status, ConsultationResponses);


        }       
        
    }
}
