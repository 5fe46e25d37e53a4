/*
 * Creates a patient, or updates one when PatientID is positive, through a single POST. Post first
 * sets the shared response field to Unauthorized and authenticates. It then calls checkRequired,
 * which writes either a BadRequest message or OK into that same field, and Post writes to the
 * database only when OK. checkRequired and the uniqueness checks open their own units of work,
 * separate from Post's. A new patient is placed in the site named in the request, found among the
 * descendants of the user's first site or created under it.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using SecondOpinion.RESTApi.v6.CRACRequest;
using SecondOpinion.RESTApi.v6.CRACResponse;

namespace SecondOpinion.RESTApi.Controllers.v6
{
    public class PatientsController : ApiController
    {
        /// <summary>
        /// Carries state from Post into checkRequired and back: its ReturnStatus decides whether
        /// Post writes and is also the HTTP status sent.
        /// </summary>
        private PatientResponse response;

        public HttpResponseMessage Post(PatientRequest PatientRequest)
        {
            response = new PatientResponse(HttpStatusCode.Unauthorized);

            var AuthToken = PatientRequest.AuthToken;
            
            int id = PatientRequest.PatientID;

            using (var unitOfWork = new UnitOfWorkScope())
            {
                var AuthorizedUser = v1.CRAM.Auth(AuthToken, unitOfWork);

                if (AuthorizedUser != null)
                {

                    // Must run before the status test below, since only checkRequired can move the
                    // status to OK.
                    checkRequired(PatientRequest, AuthorizedUser, id);
                 
                    if (response.ReturnStatus == HttpStatusCode.OK)
                    {
                        if (id>0)
                        {
                            // checkRequired has already confirmed in its own unit of work that
                            // this patient exists and is accessible.
                            var patient = unitOfWork.DbContext.Patients.Where(s => s.PatientID == id).FirstOrDefault();

                            // Empty request fields keep the stored value, so an update cannot
                            // clear a field; DOB is replaced only when it parses.
                            patient.FirstName = string.IsNullOrEmpty(PatientRequest.FirstName) ? patient.FirstName : PatientRequest.FirstName;
                            patient.LastName = string.IsNullOrEmpty(PatientRequest.LastName) ? patient.LastName : PatientRequest.LastName;
                            patient.Email = string.IsNullOrEmpty(PatientRequest.Email) ? patient.Email : PatientRequest.Email;
                            patient.Gender = string.IsNullOrEmpty(PatientRequest.Gender) ? patient.Gender : PatientRequest.Gender;
                            patient.DateOfBirth = !isValidDate(PatientRequest.DOB) ? patient.DateOfBirth : DateTime.Parse(PatientRequest.DOB);
                            patient.VisibleID = string.IsNullOrEmpty(PatientRequest.VisibleID) ? patient.VisibleID : PatientRequest.VisibleID;
                            patient.UpdatedDt = DateTime.UtcNow;
                            unitOfWork.DbContext.SaveChanges();
                            response = new PatientResponse(patient);
                        }
                        else
                        {
                            // A blank VisibleID becomes a 32-character hex GUID; checkRequired
                            // treated the blank value as unique.
                            if (string.IsNullOrEmpty(PatientRequest.VisibleID))
                            {
                                PatientRequest.VisibleID = Guid.NewGuid().ToString("N");
                            }
                            var p = new Patient();
                            p.UpdatedDt = p.CreatedDt = DateTime.UtcNow;
                            p.Author = AuthorizedUser; 
                            p.FirstName = PatientRequest.FirstName;
                            p.LastName = PatientRequest.LastName;
                            p.Email = PatientRequest.Email;
                            p.Gender = PatientRequest.Gender;
                            // Safe to parse here because checkRequired rejected any DOB that
                            // TryParse cannot read.
                            p.DateOfBirth = DateTime.Parse(PatientRequest.DOB);
                            p.VisibleID = PatientRequest.VisibleID;
                            // May create and save a new site before the patient is added and
                            // saved.
                            p.Site = GetOrCreateSite(unitOfWork, PatientRequest.SiteName, AuthorizedUser);
                            unitOfWork.DbContext.Add(p);
                            unitOfWork.DbContext.SaveChanges();
                            response = new PatientResponse(p);
                        }
                    }
                }
                
            }
            return Request.CreateResponse<iResponse>(response.ReturnStatus, response);
           
        }

        /// <summary>
        /// Validates the request and records the outcome in the response field. Each failure sets
        /// BadRequest with a message and returns at once, so the first failing check wins; only
        /// reaching the end sets OK. For an update, the patient must exist and be accessible, DOB
        /// is checked only if supplied, and VisibleID must be unique in the patient's current site,
        /// ignoring the patient itself. For a new patient, FirstName, LastName, Email, Gender, a
        /// valid DOB and SiteName are required, in that order.
        /// </summary>
        private void checkRequired(PatientRequest PatientRequest, User AuthorizedUser, int PatientID)
        {            
            using (var unitOfWork = new UnitOfWorkScope())
            {
                if (PatientID > 0)
                {
                    var patient = unitOfWork.DbContext.Patients.Where(p => p.PatientID == PatientID).FirstOrDefault();

                    if (patient != null)
                    {
                        if (Bus.UserHasAccessToPatient(AuthorizedUser, patient))
                        {
                            if (!string.IsNullOrEmpty(PatientRequest.DOB))
                            {
                                if (!isValidDate(PatientRequest.DOB))
                                {
                                    response.SetStatus(HttpStatusCode.BadRequest, "DOB is invalid.");
                                    return;
                                }
                            }

                            if (!string.IsNullOrEmpty(PatientRequest.VisibleID))
                            {
                                if (!isUniqueVisibleID(PatientRequest.VisibleID, patient.Site, patient))
                                {
                                    response.SetStatus(HttpStatusCode.BadRequest, "VisibleID is not unique within the site.");
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Denied access is reported as BadRequest, not Unauthorized.
                            response.SetStatus(HttpStatusCode.BadRequest, "You do not have access to Patient with PatientID=" + patient.PatientID);
                            return;
                        }
                    }
                    else
                    {
                        response.SetStatus(HttpStatusCode.BadRequest, "Patient with PatientID=" + PatientID + " does not exist");
                        return;
                    }
                }
                else 
                {
                    if (string.IsNullOrEmpty(PatientRequest.FirstName))
                    {
                        response.SetStatus(HttpStatusCode.BadRequest, "FirstName cannot be empty for new patient.");
                        return;
                    }
                    if (string.IsNullOrEmpty(PatientRequest.LastName))
                    {
                        response.SetStatus(HttpStatusCode.BadRequest, "LastName cannot be empty for new patient.");
                        return;
                    }
                    if (string.IsNullOrEmpty(PatientRequest.Email))
                    {
                        response.SetStatus(HttpStatusCode.BadRequest, "Email cannot be empty for new patient.");
                        return;
                    }
                    if (string.IsNullOrEmpty(PatientRequest.Gender))
                    {
                        response.SetStatus(HttpStatusCode.BadRequest, "Gender cannot be empty for new patient.");
                        return;
                    }
                    if (!isValidDate(PatientRequest.DOB))
                    {
                        response.SetStatus(HttpStatusCode.BadRequest, "DOB is invalid.");
                        return;
                    }
                    if (string.IsNullOrEmpty(PatientRequest.SiteName))
                    {
                        response.SetStatus(HttpStatusCode.BadRequest, "SiteName cannot be empty for new patient.");
                        return;
                    }
                  

                    var site = TryGetSiteFromName(unitOfWork, PatientRequest.SiteName, AuthorizedUser);
                   
                    // Uniqueness is checked only against an existing site; a site that
                    // GetOrCreateSite will create has no patients yet.
                    if (site != null)
                    {
                        if (!isUniqueVisibleID(PatientRequest.VisibleID, site, null))
                        {
                            response.SetStatus(HttpStatusCode.BadRequest, "VisibleID is not unique within the site.");
                            return;
                        }
                    }
                }
            }

            response.SetStatus(HttpStatusCode.OK, "");
          
        }

        /// <summary>
        /// Uses the user's first site as the root, asks the bus for its descendants with the flag
        /// true, and returns the first site whose Name matches exactly (case-sensitive), or null.
        /// </summary>
        private Site TryGetSiteFromName(UnitOfWorkScope unitOfWork, string siteName, User authorizedUser)
        {
            var ParentSite = authorizedUser.Sites.FirstOrDefault();               
            var sites = Bus.getSiteDescendents(ParentSite, authorizedUser, true);
            var site = sites.Where(x => x.Name == siteName)                
            .FirstOrDefault();
            return site;
        }

        /// <summary>
        /// Reuses the site found by name; otherwise creates one under the user's first site with a
        /// default MM/dd/yyyy date format, a random GUID password, empty Zimbra fields and
        /// local-time dates, and saves it right away.
        /// </summary>
        private Site GetOrCreateSite(UnitOfWorkScope unitOfWork, string siteName, User authorizedUser)
        {
            var ParentSite = authorizedUser.Sites.FirstOrDefault();

            var site = TryGetSiteFromName(unitOfWork, siteName, authorizedUser);

            if (site == null)
            {
                site = unitOfWork.DbContext.Create<Site>();
                site.CreatedDt = site.UpdatedDt = DateTime.Now;
                site.DateFormat = "MM/dd/yyyy";
                site.Name = siteName;
                site.Description = "created from /api/v6/Specialists";
                site.ParentSite = ParentSite;
                site.Password = Guid.NewGuid().ToString("N");
                site.UseGlobalZoomCredentials = true;
                site.ZimbraPassword = "";
                site.ZimbraURL = "";
                site.ZimbraUsername = "";
                unitOfWork.DbContext.Add(site);
                unitOfWork.SaveChanges();
            }

            return site;
        }

        /// <summary>
        /// Null or empty is invalid; anything else must parse with DateTime.TryParse under the
        /// current culture, so "1990-05-14" passes and "14th May" fails.
        /// </summary>
        private bool isValidDate(string aDate)
        {
            if (string.IsNullOrEmpty(aDate))
                return false;

            DateTime result;
            return DateTime.TryParse(aDate, out result);
        }

        /// <summary>
        /// An empty VisibleID counts as unique. Otherwise it counts patients in the site that share
        /// the VisibleID, leaving out the given patient; e.g. updating patient 7 with its own
        /// VisibleID "A1" counts 0 and passes.
        /// </summary>
        private bool isUniqueVisibleID(string VisibleID, Site site, Patient patient)
        {

            using (var unitOfWork = new UnitOfWorkScope())
            {
                if (string.IsNullOrEmpty(VisibleID))
                    return true;

                var count = 0;

                if (patient == null)
                {
                    count = unitOfWork.DbContext.Patients
                   .Where(p => p.Site.SiteID == site.SiteID && p.VisibleID == VisibleID)
                   .Count();
                }
                else
                {
                    count = unitOfWork.DbContext.Patients
                    .Where(p => p.Site.SiteID == site.SiteID && p.VisibleID == VisibleID && p.PatientID != patient.PatientID)
                    .Count();
                }

                    return (count == 0);
            }
        }

        /// <summary>
        /// Looks the site up by SiteID first and returns false when no such site exists.
        /// </summary>
        private bool isUniqueVisibleID(string VisibleID, int SiteID, Patient patient)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
                var site = unitOfWork.DbContext.Sites.Where(s => s.SiteID == SiteID).FirstOrDefault();
                if (site != null)
                {
                    return isUniqueVisibleID(VisibleID, site, patient);
                }              
                return false;
            }
        }

        /// <summary>
        /// Singleton bus shared by the access check in checkRequired and the site-descendant lookup
        /// in TryGetSiteFromName.
        /// </summary>
        private ISecondOpinionBus Bus = SecondOpinionBus.Instance;

    }
}
