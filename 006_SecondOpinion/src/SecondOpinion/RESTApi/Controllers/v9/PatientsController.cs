/*
 * Returns the patients a token holder may see: Get resolves UserJWTToken to token info inside one
 * unit-of-work scope, then loads either all patients or those of one site. A role of serviceadmin,
 * compared after ToLower, sees every loaded patient; other roles keep only those the bus's
 * UserHasAccessToPatient accepts. A token that does not resolve leaves the Unauthorized response
 * with a null list.
 */
using log4net;
using SecondOpinion.RESTApi.v9.CRACResponse;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace SecondOpinion.RESTApi.Controllers.v9
{
    public class PatientsController : ApiController
    {

        /// <summary>
        /// SiteId defaults to -1, which means no site filter; any other value restricts the result
        /// to patients whose Site is set and has that SiteID.
        /// </summary>
        public HttpResponseMessage Get(string UserJWTToken, int SiteId = -1)
        {
            PatientsResponse response = new PatientsResponse(HttpStatusCode.Unauthorized, null);
            using (UnitOfWorkScope SOScope = new UnitOfWorkScope())
            {
                //Validate UserJWTToken
                SecondOpinion.RESTApi.v10.CRAM.UserJWTTokenInfo jwtTokenInfo = SecondOpinion.RESTApi.v10.CRAM.GetUserJWTTokenInfo(UserJWTToken, SOScope);

                if (jwtTokenInfo != null)
                {
                    List<Patient> patients = null;

                    // Process Request
                    // determine access of service admins, site admins, and clinicians to patients

                    if (SiteId == -1)
                    {
                        // query all patients
                        if (jwtTokenInfo.AuhorizedUser.Roles.ToLower() == "serviceadmin")
                        {
                            // no filtering needed
                            patients = SOScope.DbContext.Patients.ToList();
                            response = new PatientsResponse(HttpStatusCode.OK, patients);
                        }
                        else
                        {
                            // filter the patients by patient access, due to not being a service admin
                            List<Patient> rawPatients = SOScope.DbContext.Patients.ToList();
                            // All patients are loaded into memory first, so the access check runs
                            // per patient in process rather than as part of the database query.
                            patients = rawPatients.Where(p => SecondOpinionBus.Instance.UserHasAccessToPatient(jwtTokenInfo.AuhorizedUser, p)).ToList();
                            response = new PatientsResponse(HttpStatusCode.OK, patients);
                        }
                    }
                    else
                    {
                        // Patients with no Site are excluded by the null check; a SiteId that
                        // matches no site gives an empty list, still returned with OK.
                        patients = SOScope.DbContext.Patients.Where(p => p.Site != null && p.Site.SiteID == SiteId).ToList();

                        if (patients != null)
                        {
                            // trim the patients based on access
                            if (jwtTokenInfo.AuhorizedUser.Roles.ToLower() == "serviceadmin")
                            {
                                response = new PatientsResponse(HttpStatusCode.OK, patients);
                            }
                            else
                            {
                                // filter the patients by patient access, due to not being a service admin
                                patients = patients.Where(p => SecondOpinionBus.Instance.UserHasAccessToPatient(jwtTokenInfo.AuhorizedUser, p)).ToList();
                                response = new PatientsResponse(HttpStatusCode.OK, patients);
                            }
                        }
                    }
                }
            }
            // The status comes from the response object: Unauthorized unless a token was resolved,
            // otherwise OK.
            return Request.CreateResponse<iResponse>(response.ReturnStatus, response);
        }
    }
}
