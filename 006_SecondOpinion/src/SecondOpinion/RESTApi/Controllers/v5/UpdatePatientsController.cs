/*
 * Handles a POST that writes creation and update times onto an existing patient record. The caller
 * is checked by token inside one unit-of-work scope. The parent site is then looked up by ID, and
 * the matching child site is found among the descendants visible to that user, or created and
 * saved if absent. Only when that site already existed is the patient looked up by client folder
 * ID; if found, its dates are written and saved. The status code moves from Unauthorized to
 * BadRequest to OK as each step succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Net;
using System.Net.Http;
using SecondOpinion.DataModel;
using SecondOpinion.RESTApi.v5.CRACRequest;
using SecondOpinion.RESTApi.v5.CRACResponse;
using SecondOpinion.RESTApi.v1;


namespace SecondOpinion.RESTApi.Controllers.v5
{
    public class UpdatePatientsController  : ApiController
    {       
        ISecondOpinionBus Bus = SecondOpinionBus.Instance;

        public UpdatePatientsController()
        {
        
        }

        public HttpResponseMessage Post(SecondOpinion.RESTApi.v5.CRACRequest.PatientRequest PatientRequest, string AuthToken = "")
        {
            // Starts at Unauthorized, so a failed token check falls straight through to the final
            // response with a null body.
            HttpStatusCode HttpStatusCode = HttpStatusCode.Unauthorized;
            PatientResponse PatientResponse = null;

            using (UnitOfWorkScope UWS = new UnitOfWorkScope())
            {
                User u = CRAM.Auth(AuthToken, UWS);
                if (u != null)
                {
                    // Once authenticated, a missing parent site leaves this as BadRequest.
                    HttpStatusCode = HttpStatusCode.BadRequest;

                    Site ParentSite = Bus.Dal.GetSiteBySiteID(PatientRequest.ParentSiteID);
                    if (ParentSite != null)
                    {
                        Patient Patient = null;

                        IList<Site> lstDescendents = Bus.getSiteDescendents(ParentSite, u, true);
                        // Only sites returned for this user and parent are searched, so a matching
                        // site outside that list counts as absent and a new one is created.
                        Site siteReal = lstDescendents.Where(y => y.SOClientSiteID == PatientRequest.SOSrcSiteID).FirstOrDefault();

                        Boolean SiteExist = true;
                        if (siteReal == null)
                        {
                            SiteExist = false;

                            //site doesn't exist, create it on the fly
                            siteReal = new Site();
                            siteReal.ParentSite = ParentSite;
                            siteReal.Name = "SOP "+ PatientRequest.SOSrcSiteName;
                            siteReal.SOClientSiteID = PatientRequest.SOSrcSiteID;
                            siteReal.UseGlobalZoomCredentials = true;
                            siteReal.CreatedDt = siteReal.UpdatedDt = DateTime.Now;
                            UWS.DbContext.Add<Site>(siteReal);
                            // The new site is saved at once, before and independent of any patient
                            // lookup.
                            UWS.DbContext.SaveChanges();
                        }

                        // A site created just above is not searched, so Patient stays null and no
                        // dates are written.
                        if(SiteExist)
                        {
                            Patient = siteReal.Patients.Where(p => p.SOClientFolderID == PatientRequest.SOClientFolderID).FirstOrDefault();
                        }

                        if (Patient != null)
                        {
                           DateTime CreatedDt = DateTime.Now;
                           DateTime UpdatedDt = DateTime.Now;

                           // A request date equal to DateTime.MinValue, the value of an unset
                           // DateTime, is ignored and the current time kept. For example,
                           // CreatedDt = MinValue with UpdatedDt given stores now as created and
                           // the request value as updated.
                           if(PatientRequest.CreatedDt != null && PatientRequest.CreatedDt != DateTime.MinValue)
                           {
                                CreatedDt = PatientRequest.CreatedDt;
                           }

                           if(PatientRequest.UpdatedDt != null && PatientRequest.UpdatedDt != DateTime.MinValue)
                           {
                                UpdatedDt = PatientRequest.UpdatedDt;
                           }

                            
                                Patient.CreatedDt = CreatedDt;
                                Patient.UpdatedDt = UpdatedDt;
                                UWS.DbContext.SaveChanges();
                        }

                        // OK is returned whenever the parent site exists, even when no patient
                        // matched and nothing was updated.
                        HttpStatusCode = HttpStatusCode.OK;
                        PatientResponse = new PatientResponse(Patient);
                    }
                }
            }

            return Request.CreateResponse(HttpStatusCode, PatientResponse);
        }
    }
}
