/*
 * Sends patient-portal users to the dashboard. A user whose role string is exactly "patientuser"
 * and who descends from any site the bus reports is redirected to /bstrap2/dashboard.aspx,
 * carrying over the query found inside a returnurl parameter. Everyone else falls through with no
 * change to the response.
 */
using System;
using System.Web;
using System.Web.UI;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;

namespace SecondOpinion.Redirectors
{
    public static class GarvarexPatientPortalRedirector
    {
        /// <summary>
        /// A "patientuser" under any site returned by GetGarvarexPatientPortalPSite is sent to the
        /// dashboard, keeping the return URL's query. Anyone else is not redirected.
        /// </summary>
        public static void TryRedirect(User user, Page page)
        {
            var garvarexPSites = SecondOpinionBus.Instance.GetGarvarexPatientPortalPSite();
            if ((user.Roles == "patientuser") && (garvarexPSites.Count > 0))
            {
                foreach (var garvarexPSite in garvarexPSites)
                {
                    if (SecondOpinionBus.Instance.IsPatientUserDescendantOfSite(user, garvarexPSite))
                    {
                        var q = page.Request.Url.Query;
                        if(!string.IsNullOrEmpty(q))
                        {
                            // Decoding first exposes a '?' that was encoded as %3F inside the
                            // return URL, so the nested query can be found below.
                            q = HttpUtility.UrlDecode(q);
                        }
                        // The match is case-sensitive, and Url.Query starts with '?', so a real
                        // hit is at index 1 or later. For example, "?returnurl=/a.aspx?id=5"
                        // becomes "?id=5", "?returnurl=/a.aspx" becomes "", and a query without
                        // returnurl is passed on whole.
                        int idxOfReturnUrl = q.IndexOf("returnurl=");
                        if (idxOfReturnUrl > 0)
                        {
                            q = q.Substring(idxOfReturnUrl + 10);
                            int idxOfQuestionMark = q.IndexOf("?");
                            if (idxOfQuestionMark > 0)
                            {
                                q = q.Substring(idxOfQuestionMark);
                            }
                            else if (idxOfQuestionMark < 0)
                            {
                                q = "";
                            }
                        }
                        if (q == "/")
                        {
                            q = "";
                        }
                        else if (q == "/bstrap2/dashboard.aspx")
                        {
                            q = "";
                        }
                        // Passing true ends the current response once the redirect is issued.
                        page.Response.Redirect("/bstrap2/dashboard.aspx" + q, true);
                        break;
                    } 
                }
            }
           
        }
    }
}
