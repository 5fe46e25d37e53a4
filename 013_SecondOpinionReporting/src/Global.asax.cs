/*
 * Application class whose start, end, error and session lifecycle handlers are all declared but
 * empty, so the application adds no behaviour at these events.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace SecondOpinion.Reporting
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

    }
}
