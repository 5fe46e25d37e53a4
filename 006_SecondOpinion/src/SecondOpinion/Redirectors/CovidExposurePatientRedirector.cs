/*
 * Redirects a patient user under the configured COVID exposure parent site to that day's next
 * exposure form. When the user's own profile has nothing due, it looks under the same site tree
 * for another patient profile with the same visible ID, switches the login to it, and redirects
 * there. TryRedirect is the entry point and GetNavigateToPage decides each profile's target path.
 * HandleNavigationToAllOtherPatientProfiles walks the candidates from GetAllOtherPatientProfiles
 * and, for the first with a form due and a linked user, rewrites the session through
 * UpdateUserLogin before redirecting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace SecondOpinion.Redirectors
{
    public static class CovidExposurePatientRedirector
    {
        public static List<Patient> GetAllOtherPatientProfiles(Patient patient, UnitOfWorkScope unitOfWork)
        {
            int covidPSiteId = SecondOpinionBus.Instance.GetCovidExposurePSite();
            
            Site covidPSite = unitOfWork.DbContext.Sites.Where(x=>x.SiteID == covidPSiteId).FirstOrDefault();
            // The search set is every descendant site plus the parent site itself.
            IList<Site> relatedSites = SecondOpinionBus.Instance.getSitesRecursive(covidPSite);
            relatedSites.Add(covidPSite);
            // remove patient's site from search
            Site patientSite = relatedSites.Where(x => x.SiteID == patient.Site.SiteID).FirstOrDefault();
            // Removing the patient's whole site also excludes any other matching profiles at that
            // same site.
            if (patientSite != null)
            {
                relatedSites.Remove(patientSite);
            }

            List<Patient> relatedPatients = new List<Patient>();
            foreach (var site in relatedSites)
            {
                // Visible IDs are compared case-insensitively under the current culture.
                List<Patient> sitePatients = site.Patients.Where(y => 
                    string.Equals(y.VisibleID, patient.VisibleID, StringComparison.CurrentCultureIgnoreCase)
                ).ToList();
                relatedPatients.AddRange(sitePatients);
            }
            
            return relatedPatients;
        }
        
        public static void HandleNavigationToAllOtherPatientProfiles(System.Web.UI.Page page, Patient patient, UnitOfWorkScope unitOfWork)
        {
            var allProfiles = GetAllOtherPatientProfiles(patient, unitOfWork);
            foreach(var otherProfile in allProfiles) 
            {
                string navToPage = GetNavigateToPage(otherProfile, unitOfWork);
                // Profiles with no target, or with only the not-in-range page, are skipped.
                if (!string.IsNullOrEmpty(navToPage) && !navToPage.Contains("CovidExposureNotInRange.aspx"))
                {
                    if (otherProfile.PatientUser != null)
                    {
                        // The session is switched to the other profile's user first; Redirect with
                        // endResponse true ends the request, so at most one profile is used.
                        UpdateUserLogin(otherProfile.PatientUser, page);
                        // navigate
                        page.Response.Redirect(navToPage, true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns "" for a null patient. It returns the not-in-range page if the follow-up end
        /// date has been reached, if there is no next form GUID, or if a document of that form type
        /// was already created today. Otherwise it returns "/forms/" plus the view page of the
        /// matching Patient document type, or "" if there is none.
        /// </summary>
        private static string GetNavigateToPage(Patient patient, UnitOfWorkScope unitOfWork)
        {
            string formRelPath = "";
            if (patient != null)
            {
                DateTime todaysDate = DateTime.Now.Date;
                // The comparison uses date parts only, so on the end date itself the patient is
                // already out of range.
                if (DateTime.Now.Date >= patient.CovidDailyFollowupEnd.Date)
                {
                    formRelPath = "/bstrap/CovidExposureNotInRange.aspx";
                }
                else
                {
                    if (string.IsNullOrEmpty(patient.CovidExposureNextFormGUID))
                    {
                        formRelPath = "/bstrap/CovidExposureNotInRange.aspx";
                    }
                    else
                    {
                        // "Today" is the server's local date, compared field by field with each
                        // document's creation time.
                        if (patient.Documents.Any(x =>
                            (x.DocumentType.GUID == patient.CovidExposureNextFormGUID) &&
                            (x.CreatedDt.Year == todaysDate.Year) &&
                            (x.CreatedDt.Month == todaysDate.Month) &&
                            (x.CreatedDt.Day == todaysDate.Day)))
                        {
                            formRelPath = "/bstrap/CovidExposureNotInRange.aspx";
                        }
                    }
                }

                DocumentType dt = unitOfWork.DbContext.DocumentTypes.FirstOrDefault(x =>
                    x.GUID == patient.CovidExposureNextFormGUID &&
                    x.ParentIDType == "Patient"
                );
                // The form path is used only when no not-in-range decision was made above.
                if (dt != null && string.IsNullOrEmpty(formRelPath))
                {
                    formRelPath = "/forms/" + dt.ViewPageName;
                }
            }

            return formRelPath;
        }
        
        private static void UpdateUserLogin(User user, System.Web.UI.Page page)
        {
            // Trim removes the stray space when either name part is empty.
            string userName = (user.FirstName + " " + user.LastName).Trim();
            LanraZo.Web.WebUtil.LoginUserWithRoles(userName, user.Roles);
            page.Session["UserID"] = user.UserID;
            page.Session["UserName"] = userName;
            page.Session["GotUserPAssword"] = false;
        }
        
        /// <summary>
        /// Acts only for a user whose Roles string is exactly "patientuser" and only when an
        /// exposure site is configured, since -1 means none.
        /// </summary>
        public static void TryRedirect(User user, System.Web.UI.Page page)
        {
            int covidPSitePID = SecondOpinionBus.Instance.GetCovidExposurePSite();
            if (
                    (user.Roles == "patientuser")
                && 
                    (covidPSitePID != -1)
            )
            {
                if (SecondOpinionBus.Instance.IsPatientUserDescendantOfSite(user, covidPSitePID))
                {
                    using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                    {
                        Patient p = unitOfWork.DbContext.Patients.Where(x => x.PatientUser.UserID == user.UserID).FirstOrDefault();
                        string navToPage = GetNavigateToPage(p, unitOfWork);
                        // check all other patient profiles -- if "not in range page" only, redirect
                        if (string.IsNullOrEmpty(navToPage) || navToPage.Contains("CovidExposureNotInRange.aspx"))
                        {
                            HandleNavigationToAllOtherPatientProfiles(page, p, unitOfWork);
                        }
                        if (!string.IsNullOrEmpty(navToPage)) 
                        {
                            page.Response.Redirect(navToPage, true);
                        }
                    }
                }
            }
        }
    }
}
