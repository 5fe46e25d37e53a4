using System.Web;

namespace SecondOpinion
{
    /// <summary>
    /// The current request's context behind HttpContextBase, so web services can be tested.
    /// </summary>
    public static class HttpContextFactory
    {
        public static HttpContextBase Current
        {
            get { return HttpContext.Current == null ? null : new HttpContextWrapper(HttpContext.Current); }
        }
    }
}
