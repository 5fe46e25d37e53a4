/*
 * Sends a logged-in patient user to the patient portal page if the user belongs under any site
 * returned by GetNewPatientPortalPSite. The user's role is checked first, and then each listed
 * site in turn. Only the query string of any returnurl parameter is carried over; its path is
 * dropped.
 */
using SecondOpinion.Bus;
using System;
using System.Web;

namespace SecondOpinion.Redirectors
{
    public static class NewPatientPortalRedirector
    {
        public static void TryRedirect(User user, System.Web.UI.Page page)
        {
            var siteIds = SecondOpinionBus.Instance.GetNewPatientPortalPSite();
            if (user.Roles == "patientuser" && siteIds.Count > 0)
            {
                foreach (var siteId in siteIds)
                {
                    if (SecondOpinionBus.Instance.IsPatientUserDescendantOfSite(user, siteId))
                    {
                        // Request.Url.Query keeps its leading '?', so "returnurl=" can only match
                        // at index 1 or later; the match is case-sensitive.
                        string urlQuery = page.Request.Url.Query;
                        if (!string.IsNullOrEmpty(urlQuery))
                        {
                            urlQuery = System.Web.HttpUtility.UrlDecode(urlQuery);
                        }

                        int indexOfReturnUrl = urlQuery.IndexOf("returnurl=");
                        if (indexOfReturnUrl > 0)
                        {
                            // Example: "?returnurl=/forms/x.aspx?id=5" becomes
                            // "/forms/x.aspx?id=5" after skipping the 10 characters of
                            // "returnurl=", then "?id=5" after cutting at the next '?'. The
                            // redirect target is then
                            // "/bstrap/patientportal/patientportal.aspx?id=5".
                            urlQuery = urlQuery.Substring(indexOfReturnUrl + 10);
                            indexOfReturnUrl = urlQuery.IndexOf("?");
                            if (indexOfReturnUrl >= 0)
                            {
                                urlQuery = urlQuery.Substring(indexOfReturnUrl);
                            }
                            else
                            {
                                urlQuery = "";
                            }
                        }

                        if (urlQuery == "/")
                        {
                            urlQuery = "";
                        }
                        else if (urlQuery == "/bstrap/patientportal/patientportal.aspx")
                        {
                            urlQuery = "";
                        }

                        // Passing true ends the current response, so the first matching site
                        // decides and later sites are not checked.
                        page.Response.Redirect("/bstrap/patientportal/patientportal.aspx" + urlQuery, true);
                        break;
                    }
                }
            }
        }
    }
}
