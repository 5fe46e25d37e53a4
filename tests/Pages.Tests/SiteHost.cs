using System;
using System.IO;
using System.Reflection;
using System.Web.Hosting;
using MySql.Data.MySqlClient;

namespace Pages.Tests
{
    /// <summary>
    /// The site as ASP.NET hosts it: a folder with bin/ (this test's build) and a web.config whose
    /// "DbContext" names the class's own database, an ASP.NET application domain on it, and the
    /// database created there from the model by the site's own context. Scenario methods run
    /// inside that domain (Run).
    /// </summary>
    public abstract class SiteHost : IDisposable
    {
        readonly HostRunner _Runner;

        protected SiteHost(string database, string appSettings = "")
        {
            string site = Path.Combine(Path.GetTempPath(), "pages-tests", database);
            string bin = Path.Combine(site, "bin");
            Directory.CreateDirectory(bin);
            string from = Path.GetDirectoryName(typeof(SiteHost).Assembly.Location);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)), true);
            File.WriteAllText(Path.Combine(site, "web.config"), WebConfig.Replace("{db}", database).Replace("{settings}", appSettings).Replace("{site}", site));
            DropDatabase(database);
            _Runner = (HostRunner)ApplicationHost.CreateApplicationHost(typeof(HostRunner), "/", site);
            _Runner.CreateDatabase();
        }

        /// <summary>
        /// Runs the static method Scenarios.name inside the site's domain and returns its result.
        /// </summary>
        public string Run(string name, params string[] args)
        {
            string result = _Runner.Run(name, args);
            if (result != null && result.StartsWith("EXCEPTION "))
                throw new Exception(result);
            return result;
        }

        public void Dispose()
        {
        }

        static void DropDatabase(string database)
        {
            using (var conn = new MySqlConnection("server=127.0.0.1;uid=secondopinion;pwd=secondopinion"))
            {
                conn.Open();
                // MySql.Data 6.9.12 fails on the warning of DROP DATABASE IF EXISTS, so it asks first.
                var exists = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @db", conn);
                exists.Parameters.AddWithValue("@db", database);
                if (Convert.ToInt32(exists.ExecuteScalar()) > 0)
                    new MySqlCommand("DROP DATABASE `" + database + "`", conn).ExecuteNonQuery();
            }
        }

        const string WebConfig = @"<?xml version=""1.0""?>
<configuration>
  <connectionStrings>
    <add name=""DbContext"" providerName=""MySql.Data.MySqlClient"" connectionString=""server=127.0.0.1;uid=secondopinion;pwd=secondopinion;database={db}"" />
  </connectionStrings>
  <appSettings>
    <add key=""NTPServer"" value=""127.0.0.1"" />
    <add key=""AllowForgotPasswordPage"" value=""true"" />
    <add key=""AllowLanguagePreference"" value=""false"" />
    {settings}
  </appSettings>
  <system.data>
    <DbProviderFactories>
      <remove invariant=""MySql.Data.MySqlClient"" />
      <add name=""MySQL Data Provider"" invariant=""MySql.Data.MySqlClient"" description="".Net Framework Data Provider for MySQL"" type=""MySql.Data.MySqlClient.MySqlClientFactory, MySql.Data, Version=6.9.12.0, Culture=neutral, PublicKeyToken=c5687fc88969c44d"" />
    </DbProviderFactories>
  </system.data>
  <system.web>
    <authentication mode=""Forms""><forms loginUrl=""~/signin.aspx"" timeout=""30"" /></authentication>
    <sessionState mode=""InProc"" />
  </system.web>
</configuration>";
    }

    /// <summary>
    /// Lives in the site's application domain.
    /// </summary>
    public class HostRunner : MarshalByRefObject
    {
        public void CreateDatabase()
        {
            using (var db = new SecondOpinion.SecondOpinionDbContext())
                db.Database.Initialize(true);
        }

        public string Run(string name, string[] args)
        {
            try
            {
                return (string)typeof(Scenarios).GetMethod(name).Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                return "EXCEPTION " + e.InnerException;
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
