using System.Web;

namespace SecondOpinion.Web
{
    /// <summary>
    /// URLs for the site's markup: the namespace Dashboard/WReferralsIHaveCreated1.aspx imports
    /// for its script tag <c>Where("/js/Global.js")</c>.
    /// </summary>
    public static class WebPaths
    {
        /// <summary>
        /// A path under the application root ("/js/Global.js") as the browser asks for it.
        /// </summary>
        public static string Where(string path)
        {
            return VirtualPathUtility.ToAbsolute("~" + path);
        }
    }
}
