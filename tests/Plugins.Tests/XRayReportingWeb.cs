/*
 * Helpers that let scenarios drive the reporting and X-ray pages inside the site's domain without
 * a web server: calling a page's handlers through reflection, giving a created page the current
 * request, building a posted form request, setting a list's templates and adding a site to a user.
 * Post and Web.Context set HttpContext.Current, and Page reads it, so a request must be set before
 * the page is made. ReportingSiteHost builds a host site the way PluginHost does, but writes
 * web.config with XDocument and adds the SpecialtyVariation setting.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using MySql.Data.MySqlClient;
using SecondOpinion;

namespace Plugins.Tests
{
    /// <summary>
    /// What the X-ray and reporting scenarios add to Web inside the site's domain: a page's
    /// (non-public) handlers called as ASP.NET calls them, a posted form, and the user's sites.
    /// </summary>
    public static class XRayReportingWeb
    {
        /// <summary>
        /// Calls the method; its exception is thrown as is, a redirect ending the response ends it.
        /// </summary>
        public static object Invoke(object target, string method, params object[] args)
        {
            // Reflection wraps whatever the method throws in TargetInvocationException, so both
            // catches look at the inner exception.
            try
            {
                // NonPublic is included so protected handlers such as Page_Load and button clicks
                // are found.
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException e) when (e.InnerException is ThreadAbortException)
            {
                // Response.End and redirects abort the thread; ResetAbort cancels that so the
                // scenario goes on, and the call returns null.
                Thread.ResetAbort();
                return null;
            }
            catch (TargetInvocationException e)
            {
                // The inner exception is rethrown with its own stack trace; the throw after it is
                // never reached, as Throw does not return.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Web.Create's page at the request's path, given the request as ProcessRequest gives it first.
        /// </summary>
        public static T Page<T>() where T : Page, new()
        {
            T page = Web.Create<T>();
            // The path is app-relative, for example
            // "~/forms/Plugins/Reporting/ReportDesigner.aspx".
            page.AppRelativeVirtualPath = HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath;
            // SetContext gives the page its Context as request processing would; it needs
            // HttpContext.Current to be set already.
            typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
            return page;
        }

        /// <summary>
        /// SimpleWorkerRequest sends a GET with no body; these overrides make it a url-encoded POST
        /// whose body is preloaded, so Request.Form parses the given fields.
        /// </summary>
        class PostRequest : SimpleWorkerRequest
        {
            readonly byte[] _Body;
            /// <summary>
            /// Output goes to a StringWriter that is not kept.
            /// </summary>
            public PostRequest(string page, string query, string form) : base(page, query, new StringWriter()) { _Body = Encoding.UTF8.GetBytes(form); }
            public override string GetHttpVerbName() { return "POST"; }
            public override byte[] GetPreloadedEntityBody() { return _Body; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }
            public override string GetKnownRequestHeader(int index)
            {
                if (index == HeaderContentType) return "application/x-www-form-urlencoded";
                // Content-Length is the body's byte count in UTF-8.
                if (index == HeaderContentLength) return _Body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
        }

        /// <summary>
        /// Web.Context for a request that posts the form (name=value&amp;...).
        /// </summary>
        public static HttpContext Post(string page, string query, string form, User user)
        {
            // The GET context is made first only to get the user and session that Web.Context sets
            // up.
            HttpContext get = Web.Context(page, query, user);
            var ctx = new HttpContext(new PostRequest(page, query, form)) { User = get.User };
            // The same session object is handed on, so values already in it stay visible to the
            // posted request.
            SessionStateUtility.AddHttpSessionStateToContext(ctx, SessionStateUtility.GetHttpSessionStateFromContext(get));
            // The POST request replaces the current context, so pages made afterwards see the
            // posted form.
            HttpContext.Current = ctx;
            return ctx;
        }

        /// <summary>
        /// The list's templates as markup gives them, with the item placeholder ListView needs.
        /// </summary>
        public static void Templates(ListView list)
        {
            // ListView looks for a control with the ID itemPlaceholder in its layout; the item
            // template adds nothing to each row.
            list.LayoutTemplate = new CompiledTemplateBuilder(c => c.Controls.Add(new PlaceHolder { ID = "itemPlaceholder" }));
            list.ItemTemplate = new CompiledTemplateBuilder(c => { });
        }

        /// <summary>
        /// Gives the user the site of the referral's patient.
        /// </summary>
        public static void Works(User user, int referralID)
        {
            using (var uow = new SecondOpinion.UnitOfWorkScope())
            {
                Site site = uow.DbContext.Referrals.Single(r => r.ReferralID == referralID).Patient.Site;
                // The user is given the site of the referral's patient.
                uow.DbContext.Users.Single(u => u.UserID == user.UserID).Sites.Add(site);
                uow.SaveChanges();
            }
        }
    }

    /// <summary>
    /// PluginHost's site whose web.config also has the appSettings of the site's own Web.config
    /// (006 web/Web.config) that the reporting pages read: SpecialtyVariation (empty).
    /// </summary>
    public abstract class ReportingSiteHost
    {
        readonly HostRunner _Runner;

        /// <summary>
        /// The same steps as PluginHost: copy the build into bin, drop and rename the databases,
        /// write web.config, start the domain and create the main database.
        /// </summary>
        protected ReportingSiteHost(string database)
        {
            string site = Path.Combine(Path.GetTempPath(), "plugins-tests", database);
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            string from = Path.GetDirectoryName(typeof(ReportingSiteHost).Assembly.Location);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(site, "bin", Path.GetFileName(file)), true);
            // XAttribute escapes the connection strings' characters when the file is saved.
            var config = XDocument.Parse(@"<configuration>
  <configSections><section name=""entityFramework"" type=""System.Data.Entity.Internal.ConfigFile.EntityFrameworkSection, EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"" /></configSections>
  <connectionStrings />
  <appSettings><add key=""NTPServer"" value=""127.0.0.1"" /><add key=""SpecialtyVariation"" value="""" /></appSettings>
  <system.data><DbProviderFactories><remove invariant=""MySql.Data.MySqlClient"" />
    <add name=""MySQL Data Provider"" invariant=""MySql.Data.MySqlClient"" description=""MySQL"" type=""MySql.Data.MySqlClient.MySqlClientFactory, MySql.Data, Version=6.9.12.0, Culture=neutral, PublicKeyToken=c5687fc88969c44d"" />
  </DbProviderFactories></system.data>
  <system.web><authentication mode=""Forms""><forms loginUrl=""~/signin.aspx"" /></authentication><sessionState mode=""InProc"" /></system.web>
  <entityFramework codeConfigurationType=""SecondOpinion.SecondOpinionDbConfiguration, SecondOpinion.DataModel"" />
</configuration>");
            using (var conn = new MySqlConnection("server=127.0.0.1;uid=secondopinion;pwd=secondopinion"))
            {
                conn.Open();
                foreach (ConnectionStringSettings cs in ConfigurationManager.ConnectionStrings)
                {
                    if (!cs.Name.StartsWith("DbContext")) continue;
                    var builder = new MySqlConnectionStringBuilder(cs.ConnectionString);
                    // For example "so_test_plugins" becomes "so_test_plugins_rep"; names without
                    // that text stay as they are.
                    builder.Database = builder.Database.Replace("so_test_plugins", database);
                    // MySql.Data 6.9.12 fails on the warning of DROP DATABASE IF EXISTS, so it asks first.
                    var exists = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @db", conn);
                    exists.Parameters.AddWithValue("@db", builder.Database);
                    if (Convert.ToInt32(exists.ExecuteScalar()) > 0)
                        new MySqlCommand("DROP DATABASE `" + builder.Database + "`", conn).ExecuteNonQuery();
                    config.Root.Element("connectionStrings").Add(new XElement("add", new XAttribute("name", cs.Name), new XAttribute("providerName", cs.ProviderName),
                        new XAttribute("connectionString", builder.ConnectionString)));
                }
            }
            // The file is written before the domain starts, because the new domain reads it from
            // the site folder.
            config.Save(Path.Combine(site, "web.config"));
            // The domain loads HostRunner from the site's bin, which is why the build is copied
            // there first.
            _Runner = (HostRunner)ApplicationHost.CreateApplicationHost(typeof(HostRunner), "/", site);
            _Runner.CreateDatabase();
        }

        public string Run(Type scenarios, string name)
        {
            // Scenarios here take no arguments.
            return _Runner.Run(scenarios.AssemblyQualifiedName, name, new string[0]);
        }
    }
}
