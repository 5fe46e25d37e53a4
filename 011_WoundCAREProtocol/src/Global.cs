/*
 * Declares the ASP.NET application and session lifecycle handlers. All of them are empty, so
 * starting, errors and session start or end trigger no work here.
 */
using System;
using System.Web;
using System.Web.SessionState;
using SecondOpinion;
using SecondOpinion.DataModel;


namespace WoundCAREProtocol
{
    public class Global : System.Web.HttpApplication
    {
        private void Application_Start(object sender, EventArgs e)
        {
        }

        private void Application_End(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unhandled errors are neither logged nor cleared here, so the default ASP.NET error
        /// handling applies.
        /// </summary>
        private void Application_Error(object sender, EventArgs e)
        {
        }

        private void Session_Start(object sender, EventArgs e)
        {
        }

        private void Session_End(object sender, EventArgs e)
        {
        }
    }
}
