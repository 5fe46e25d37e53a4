/*
 * Sends non-admin users from the sign-in page to the auto-meeting review page when they belong to
 * one of the configured auto-meeting sites or get descendant sites back for one.
 */
using LanraZo.Web;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace SecondOpinion.Redirectors
{
    public static class AutoMeetingRedirector
    {
        #region Methods
        public static void TryRedirect(User user, Page page)
        {
            String pageName = System.IO.Path.GetFileNameWithoutExtension(page.AppRelativeVirtualPath);

            // The page's file name is compared case-insensitively, so "~/SignIn.aspx" yields
            // "SignIn" and matches; other pages are left alone.
            if (pageName.ToLower() == "signin")
            {
                if (IsUserWithinAutoMeetingPSite(user))
                {
                    // Passing true ends the current response after the redirect is issued.
                    page.Response.Redirect("/reviewex2.aspx?automeeting=1", true);
                }
            }
        }

        public static Boolean IsUserWithinAutoMeetingPSite(User user)
        {
            Boolean bRet = false;
            var listPSiteIds = SecondOpinionBus.Instance.GetAutoMeetingPSite();
            // An empty configured list returns false without opening a database scope.
            if (listPSiteIds.Count > 0)
            {
                // These role names are compared exactly, so admin roles with other casing are not
                // excluded here.
                if (user.Roles != "serviceadmin" && user.Roles != "siteadmin" && user.Roles != "supersiteadmin")
                {
                    using (UnitOfWorkScope ctx = new UnitOfWorkScope())
                    {
                        foreach (var aSiteId in listPSiteIds)
                        {
                            // Configured ids with no matching site row are skipped.
                            var site = ctx.DbContext.Sites.Where(x => x.SiteID == aSiteId).FirstOrDefault();
                            if (site != null)
                            {   
                                #region If user is in Automeeting psite return true
   
                                if (user.Sites.Any(x => x.SiteID == site.SiteID))
                                {
                                    bRet = true;
                                    break;
                                }
                                #endregion

                                // Failing direct membership, any non-empty descendant list
                                // returned for this site and user also counts; the loop stops at
                                // the first match.
                                var descendents = SecondOpinionBus.Instance.getSiteDescendents(site, user, true);
                                if (descendents != null && descendents.Count > 0)
                                {
                                    bRet = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return bRet;
        }
        #endregion 
    }
}
