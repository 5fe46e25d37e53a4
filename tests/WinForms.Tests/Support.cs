using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using LanraZo.Util;
using MySql.Data.MySqlClient;
using SecondOpinion;
using Xunit;

namespace WinForms.Tests
{
    /// <summary>
    /// A fresh, seeded so_test_winforms for the test classes of the collection. The forms' own
    /// contexts all read the one "DbContext" connection string, so the classes share it, each
    /// with rows of its own.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<TestDatabase> { }

    public class TestDatabase
    {
        public TestDatabase()
        {
            MySqlConnection.ClearAllPools();
            var builder = new MySqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["DbContext"].ConnectionString);
            var database = builder.Database;
            builder.Database = "";
            using (var conn = new MySqlConnection(builder.ConnectionString))
            {
                conn.Open();
                // MySql.Data 6.9.12 fails on the warning of DROP DATABASE IF EXISTS, so it asks first.
                var exists = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @db", conn);
                exists.Parameters.AddWithValue("@db", database);
                if (Convert.ToInt32(exists.ExecuteScalar()) > 0)
                    using (var cmd = new MySqlCommand("DROP DATABASE `" + database + "`", conn))
                        cmd.ExecuteNonQuery();
            }
            using (var db = new SecondOpinionDbContext())
                db.Database.Initialize(true);
        }
    }

    static class Forms
    {
        static Process xvfb;

        /// <summary>Windows Forms controls need an X display: start Xvfb once when there is none.</summary>
        public static void NeedDisplay()
        {
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"))) return;
            xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -nolisten tcp") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            Environment.SetEnvironmentVariable("DISPLAY", ":" + xvfb.StandardOutput.ReadLine());
            AppDomain.CurrentDomain.DomainUnload += (s, e) => xvfb.Kill();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => xvfb.Kill();
        }

        /// <summary>A form with no controls made, for handlers that touch none.</summary>
        public static T Bare<T>() => (T)FormatterServices.GetUninitializedObject(typeof(T));

        /// <summary>Runs a form's own event handler (Load, a button's Click) as the form does.</summary>
        public static void Raise(object form, string handler)
        {
            var m = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try { m.Invoke(form, new object[] { form, EventArgs.Empty }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>What the code writes to the console while it runs.</summary>
        public static string Console(Action run)
        {
            var old = System.Console.Out;
            var w = new StringWriter();
            System.Console.SetOut(w);
            try { run(); } finally { System.Console.SetOut(old); }
            return w.ToString();
        }
    }

    /// <summary>The bus's settings for one test: these keys, then the config file.</summary>
    class Settings : IConfigurationManager, IDisposable
    {
        readonly IConfigurationManager old = SecondOpinionBus.Instance.Configuration;
        readonly NameValueCollection values = new NameValueCollection(ConfigurationManager.AppSettings);

        public Settings(string key, string value)
        {
            values[key] = value;
            SecondOpinionBus.Instance.Configuration = this;
        }

        public NameValueCollection AppSettings => values;
        public string ConnectionStrings(string name) => old.ConnectionStrings(name);
        public T GetSection<T>(string sectionName) => old.GetSection<T>(sectionName);
        public void Dispose() => SecondOpinionBus.Instance.Configuration = old;
    }
}

namespace WinForms.Tests
{
    /// <summary>
    /// Runs code in a fresh working folder, where the forms' fixed Windows paths land: with
    /// MONO_IOMAP=all, Mono opens a file C:\Users\x.txt as C:/Users/x.txt under the working folder.
    /// </summary>
    static class Files
    {
        public static void InFolder(Action run)
        {
            var old = Environment.CurrentDirectory;
            var dir = Path.Combine(Path.GetTempPath(), "winforms-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            try { run(); }
            finally { Environment.CurrentDirectory = old; Directory.Delete(dir, true); }
        }

        /// <summary>The file a form opens at this Windows path (MONO_IOMAP=all).</summary>
        public static string Local(string windowsPath)
        {
            var path = windowsPath.Replace('\\', '/');
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }
    }
}
