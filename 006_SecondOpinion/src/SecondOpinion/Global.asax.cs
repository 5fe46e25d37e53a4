using System;
using System.Web;

namespace SecondOpinion
{
    /// <summary>
    /// The site's HttpApplication.
    /// </summary>
    public partial class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// Serialises the IndieHealth TS42B v7 REST calls.
        /// </summary>
        public static readonly object lock_IndieHealthTS42B_v7API = new object();

        /// <summary>
        /// The application's absolute URL ending in a slash, e.g. http://localhost/ (from the
        /// current request).
        /// </summary>
        public static string GetAppPath()
        {
            HttpRequest request = HttpContext.Current.Request;
            string appPath = request.Url.GetLeftPart(UriPartial.Authority) + request.ApplicationPath;
            if (!appPath.EndsWith("/"))
                appPath += "/";
            return appPath;
        }
    }
}
