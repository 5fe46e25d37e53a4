using System;
using System.Web;
using System.Web.Security;
using System.Web.Http;
using System.Web.Routing;

namespace FormPlugin_XRay
{
    /// <summary>
    /// Application and session events are left empty, so these hooks change nothing.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        private void Application_Start(Object sender, EventArgs e)
        {

        }

        private void Application_End(Object sender, EventArgs e)
        {
            //  Code that runs on application shutdown
        }

        private void Application_Error(Object sender, EventArgs e)
        {
            // Code that runs when an unhandled error occurs
        }

        private void Session_Start(Object sender, EventArgs e)
        {
            // Code that runs when a new session is started
        }

        private void Session_End(Object sender, EventArgs e)
        {
            // Code that runs when a session ends. 
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.
        }
    }
}
