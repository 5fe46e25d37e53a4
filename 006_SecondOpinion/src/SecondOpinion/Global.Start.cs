using System;
using System.Web.Http;
using LanraZo.Web;
using SecondOpinion.services;

namespace SecondOpinion
{
    /// <summary>
    /// The site's start (Global.asax): logging, the database (created and seeded when missing),
    /// the REST routes, the background services and the session list.
    /// </summary>
    public partial class Global
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            log4net.Config.XmlConfigurator.Configure();
            ISecondOpinionBus bus = SecondOpinionBus.Instance;
            bus.Dal.InitializeDatabase();
            GlobalConfiguration.Configure(WebApiConfig.Register);
            SessionUserInfoList.Application_Start();
            if (bus.GetAllowServices())
            {
                SOServiceManager.Instance.StartService(new ComplianceFormsExpirationService());
                SOServiceManager.Instance.StartService(new CovidDaily_3PM());
                SOServiceManager.Instance.StartService(new CovidExposureDaily_12AM());
                SOServiceManager.Instance.StartService(new VitalsPDF_Weekly_12AM());
            }
            bus.Log.Info("Site started");
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // Mono names the character set (the globalization responseEncoding) in a text/html or
            // text/plain Content-Type only once Response.Charset has been read.
            string charset = Response.Charset;
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
            WebUtil.RetrieveLoggedInUserRoles();
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            SessionUserInfoList.Session_Start();
        }

        protected void Session_End(object sender, EventArgs e)
        {
            SessionUserInfoList.Session_End(Application, Session);
        }

        protected void Application_PostRequestHandlerExecute(object sender, EventArgs e)
        {
            SessionUserInfoList.Application_PostRequestHandlerExecute();
        }
    }
}
