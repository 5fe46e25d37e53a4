/*
 * Answers a GET with the list of patients an authenticated caller may see. An empty list with
 * Unauthorized is returned when the token does not resolve to a user. Otherwise the patients are
 * picked by id and By: id 0 returns every patient whatever By says, "siterecursive" a site and its
 * descendant sites, "site" one site, a "Search-" prefix a substring search, and anything else the
 * single patient with that id. The result is filtered through the bus access check unless the
 * user's role is serviceadmin.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using SecondOpinion.RESTApi.v4.CRACResponse;
using Newtonsoft.Json;
using System;
using System.Data.Entity;
using MySql.Data.MySqlClient;

namespace SecondOpinion.RESTApi.Controllers.v4
{
    public class PatientsController: ApiController
    {               
        /// <summary>
        /// Returns the text after the "Search-" prefix, lowercased, so "Search-Ann" gives "ann". A
        /// null or empty argument, or one without the prefix, gives an empty string, which makes
        /// Get skip the search branch.
        /// </summary>
        public string TryGetSearchTerm(string ByArg)
        {
            string result = "";
            if (!string.IsNullOrEmpty(ByArg))
            {
                if (ByArg.StartsWith("Search-"))
                {
                    result = ByArg.Replace("Search-", "");
                }
            }
            return result.ToLower();
        }

        public HttpResponseMessage Get(string AuthToken = "", int id = 0, string By = "")
        {
            // Stays Unauthorized with an empty list unless authentication succeeds.
            var status = HttpStatusCode.Unauthorized;
            IList<PatientResponse> response = new List<PatientResponse>();
            var searchTerm = TryGetSearchTerm(By);
       
            using (var unitOfWork = new UnitOfWorkScope())
            {
                var AuthorizedUser = v1.CRAM.Auth(AuthToken, unitOfWork);
              
                if (AuthorizedUser != null)
                {
                    IList<Patient> patients = new List<Patient>();
                    // Because this test comes first, By is ignored whenever id is 0.
                    if (id == 0)
                        patients = unitOfWork.DbContext.Patients.ToList<Patient>().Select(p => p).ToList<Patient>();

                    else if (By.ToLower() == "siterecursive")
                    {
                        // Sites are loaded into memory before filtering; the site whose SiteID
                        // equals id is passed to sitesRecursive.
                        var sites = SecondOpinion.RESTApi.v1.CRAM.sitesRecursive(unitOfWork.DbContext.Sites.ToList().Where(u => u.SiteID == id).FirstOrDefault(), true);
                        // Patients without a site are excluded rather than compared.
                        patients = unitOfWork.DbContext.Patients.ToList<Patient>().Where(p => p.Site != null && sites.Any(s => p.Site.SiteID == s.SiteID)).ToList<Patient>();

                    }
                    else if (By.ToLower() == "site")
                        patients = unitOfWork.DbContext.Patients.Where(p => p.Site != null && p.Site.SiteID == id).ToList();

                    else if (!string.IsNullOrEmpty(searchTerm))
                    {
                        // The search runs as raw SQL on a separate context; @searchTerm is bound
                        // as a parameter and matched against lowercased names, IDs and "First
                        // Last".
                        using (var context = new SecondOpinionDbContext())
                        {
                            var sqlQuery = "SELECT * FROM Patient " +
                              "WHERE LOWER(FirstName) LIKE CONCAT('%', @searchTerm, '%') " +
                              "OR LOWER(LastName) LIKE CONCAT('%', @searchTerm, '%') " +
                              "OR LOWER(VisibleID) LIKE CONCAT('%', @searchTerm, '%') " +
                              "OR LOWER(SPatientID) LIKE CONCAT('%', @searchTerm, '%') " +
                              "OR LOWER(CONCAT(FirstName, ' ', LastName)) LIKE CONCAT('%', @searchTerm, '%')";
                            var searchTermParam = new MySqlParameter("@searchTerm", searchTerm);
                            patients = context.Database.SqlQuery<Patient>(sqlQuery, searchTermParam).ToList();

                            if (patients != null && patients.Count > 0)
                            {
                                var patientIds = patients.Select(p => p.PatientID).ToList();
                                // The matches are reloaded by PatientID through the unit-of-work
                                // context, so this branch returns entities from the same context
                                // as the other branches.
                                patients = unitOfWork.DbContext.Patients.Where(x => patientIds.Contains(x.PatientID)).ToList();
                            }
                        }
                    }
                    else
                        patients = unitOfWork.DbContext.Patients.ToList<Patient>().Where(p => p.PatientID == id).ToList<Patient>();

                    // The role comparison ignores case, so "ServiceAdmin" also skips the
                    // per-patient access filter.
                    if (AuthorizedUser.Roles.ToLower() == "serviceadmin")                   
                        response = patients.ToList<Patient>().Select(p => new PatientResponse(p)).ToList<PatientResponse>();                    
                    else
                    {
                        ISecondOpinionBus Bus = SecondOpinionBus.Instance;
                        response = patients.ToList<Patient>()
                            .Where(p => Bus.UserHasAccessToPatient(AuthorizedUser, p))
                            .Select(p => new PatientResponse(p)).ToList<PatientResponse>();
                    }
                    
                    // OK is returned even when no patient matched or passed the access filter.
                    status = HttpStatusCode.OK;
                }
            }
            return Request.CreateResponse<IList<PatientResponse>>(status, response);
        }
    }
}
