using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web.Hosting;
using MySql.Data.MySqlClient;

namespace Plugins.Tests
{
    /// <summary>
    /// The main site as it hosts the form plug-ins: a folder whose bin/ holds this test's build
    /// (the site's and the plug-ins' DLLs), a web.config with App.config's connection strings
    /// under the class's own database names, and an ASP.NET application domain on it with the
    /// main database created by the site's own context. Scenario methods run inside that domain.
    /// </summary>
    public abstract class PluginHost : IDisposable
    {
        readonly HostRunner _Runner;

        protected PluginHost(string database)
        {
            string site = Path.Combine(Path.GetTempPath(), "plugins-tests", database);
            string bin = Path.Combine(site, "bin");
            Directory.CreateDirectory(bin);
            string from = Path.GetDirectoryName(typeof(PluginHost).Assembly.Location);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)), true);

            var connections = new StringBuilder();
            foreach (ConnectionStringSettings cs in ConfigurationManager.ConnectionStrings)
            {
                if (!cs.Name.StartsWith("DbContext")) continue;
                var builder = new MySqlConnectionStringBuilder(cs.ConnectionString);
                builder.Database = builder.Database.Replace("so_test_plugins", database);
                DropDatabase(builder.Database);
                connections.AppendFormat("    <add name=\"{0}\" providerName=\"{1}\" connectionString=\"{2}\" />\n", cs.Name, cs.ProviderName, builder.ConnectionString);
            }
            File.WriteAllText(Path.Combine(site, "web.config"), WebConfig.Replace("{connections}", connections.ToString()));
            _Runner = (HostRunner)ApplicationHost.CreateApplicationHost(typeof(HostRunner), "/", site);
            _Runner.CreateDatabase();
        }

        /// <summary>
        /// Runs the static method name of the scenarios type inside the site's domain and returns
        /// its result, or "EXCEPTION " and the exception.
        /// </summary>
        public string Run(Type scenarios, string name, params string[] args)
        {
            return _Runner.Run(scenarios.AssemblyQualifiedName, name, args);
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
  <configSections>
    <section name=""entityFramework"" type=""System.Data.Entity.Internal.ConfigFile.EntityFrameworkSection, EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"" requirePermission=""false"" />
  </configSections>
  <connectionStrings>
{connections}  </connectionStrings>
  <appSettings>
    <add key=""NTPServer"" value=""127.0.0.1"" />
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
  <entityFramework codeConfigurationType=""SecondOpinion.SecondOpinionDbConfiguration, SecondOpinion.DataModel"" />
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

        public string Run(string type, string name, string[] args)
        {
            try
            {
                return (string)Type.GetType(type).GetMethod(name).Invoke(null, args);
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
