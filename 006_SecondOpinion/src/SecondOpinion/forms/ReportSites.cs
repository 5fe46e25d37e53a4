using System.Collections.Generic;
using System.Linq;

namespace SecondOpinion.ReportSites
{
    /// <summary>
    /// Site names as reports and the community forms page show them.
    /// </summary>
    public static class Sites
    {
        /// <summary>
        /// The site's name after the names of its ancestors, top first, e.g. "Root > Region > Clinic".
        /// </summary>
        public static string GetSiteNameAsHierarchy(Site site, UnitOfWorkScope unitOfWork)
        {
            var names = new List<string>();
            var current = unitOfWork.DbContext.Sites.Where(x => x.SiteID == site.SiteID).FirstOrDefault();
            while (current != null)
            {
                names.Insert(0, current.Name);
                current = current.ParentSite;
            }
            return string.Join(" > ", names);
        }
    }
}
