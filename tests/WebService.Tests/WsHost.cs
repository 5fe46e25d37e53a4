/*
 * Builds an ASP.NET application domain for a test class and runs scenario methods inside it. The
 * WsHost constructor lays out a temporary site folder with the test assemblies in bin and a
 * web.config that points at a MySQL database and docs folder for that class. It then drops any
 * database left under that name, starts HostRunner in the new domain and has it create the schema.
 * Run forwards a scenario name and string arguments across the domain boundary to HostRunner,
 * which invokes the matching static Scenarios method. Inside that domain, the Scenarios helpers
 * set up request contexts and add or query rows, each in its own unit of work.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using MySql.Data.MySqlClient;
using SecondOpinion;

namespace WebService.Tests
{
    /// <summary>
    /// The site as ASP.NET hosts it (a folder with bin/ and a web.config whose "DbContext" names
    /// the class's own database), the database created from the model by the site's own context,
    /// and the scenarios run inside that application domain.
    /// </summary>
    public abstract class WsHost
    {
        readonly HostRunner _Runner;

        protected WsHost(string database)
        {
            // The folder sits under the temp directory and is named after the database, so each
            // host class gets its own site and a rerun overwrites it.
            string site = Path.Combine(Path.GetTempPath(), "ws-tests", database);
            string bin = Path.Combine(site, "bin");
            Directory.CreateDirectory(bin);
            // Every file next to the test assembly is copied into bin, replacing older copies,
            // because the new application domain loads HostRunner and the site's types from there.
            string from = Path.GetDirectoryName(typeof(WsHost).Assembly.Location);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)), true);
            Directory.CreateDirectory(Path.Combine(site, "docs"));
            File.WriteAllText(Path.Combine(site, "web.config"), WebConfig.Replace("{db}", database).Replace("{docs}", Path.Combine(site, "docs")));
            // This connection names no database, so it can query information_schema even when the
            // target schema does not exist.
            using (var conn = new MySqlConnection("server=127.0.0.1;uid=secondopinion;pwd=secondopinion"))
            {
                conn.Open();
                var exists = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @db", conn);
                exists.Parameters.AddWithValue("@db", database);
                // Dropping a leftover schema gives every run an empty database. The name is quoted
                // with backticks because a parameter cannot stand for an identifier.
                if (Convert.ToInt32(exists.ExecuteScalar()) > 0)
                    new MySqlCommand("DROP DATABASE `" + database + "`", conn).ExecuteNonQuery();
            }
            // The site folder is mounted at virtual root "/", and the call returns a proxy to a
            // HostRunner living in that domain.
            _Runner = (HostRunner)ApplicationHost.CreateApplicationHost(typeof(HostRunner), "/", site);
            // The schema is created from inside the new domain, so the context reads the
            // connection string from the web.config written above.
            _Runner.CreateDatabase();
        }

        /// <summary>
        /// Runs the static method Scenarios.name inside the site's domain and returns its result.
        /// </summary>
        public string Run(string name, params string[] args)
        {
            // The arguments cross the domain as strings, so every parameter of a scenario must be
            // a string.
            return _Runner.Run(name, args);
        }

        const string WebConfig = @"<?xml version=""1.0""?>
<configuration>
  <connectionStrings>
    <add name=""DbContext"" providerName=""MySql.Data.MySqlClient"" connectionString=""server=127.0.0.1;uid=secondopinion;pwd=secondopinion;database={db}"" />
  </connectionStrings>
  <appSettings>
    <add key=""documentsPath"" value=""{docs}"" />
    <add key=""server"" value=""127.0.0.1"" />
    <add key=""SMTPHost"" value=""127.0.0.1"" />
    <add key=""SMTPPort"" value=""2525"" />
    <add key=""SMTPUsername"" value=""noreply@secondopinion.test"" />
    <add key=""SMTPEncryptedPassword"" value=""SghRvRGK/uY5fb7q6Izxc2uuYkCz0q7NxIe1IQoEhYqWLDR8clApC38CKwmxskNw0H/LPYyDLmJKb7l+0JsVVg=="" />
    <add key=""SMTPSubject"" value=""SecondOpinion"" />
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
            // Passing true forces the context's initializer to run, even if this domain already
            // initialized it.
            using (var db = new SecondOpinionDbContext())
                db.Database.Initialize(true);
        }

        public string Run(string name, string[] args)
        {
            try
            {
                // The name must match a public static method of Scenarios, and the number of args
                // must match its parameters. Invoke wraps anything the scenario throws in
                // TargetInvocationException.
                return (string)typeof(Scenarios).GetMethod(name).Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                // Returning the inner exception as text puts the failure into the test's
                // Assert.Equal message instead of throwing it across the domain.
                return "EXCEPTION " + e.InnerException;
            }
        }

        public override object InitializeLifetimeService()
        {
            // A null lease keeps this remoting object alive for the whole life of the host, rather
            // than ending when the default lease runs out between tests.
            return null;
        }
    }

    /// <summary>
    /// What the tests do inside the site's domain; each returns what the test checks.
    /// </summary>
    public static partial class Scenarios
    {
        /// <summary>
        /// The web service as a request of the signed-in user reaches it: a context with a
        /// session holding the user (or no one), set as the current context.
        /// </summary>
        static SecondOpinion.ws.utility Service(User user)
        {
            var ctx = new HttpContext(new SimpleWorkerRequest("ws/utility.asmx", "", new StringWriter()));
            // Each call gets a new session id, so nothing carries over between calls. The session
            // is flagged as new, kept in process, and uses a 20-minute timeout.
            SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer("s" + Guid.NewGuid().ToString("N"), new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // This replaces the current context, so a service obtained from an earlier call now
            // sees this request instead.
            HttpContext.Current = ctx;
            if (user != null)
            {
                ctx.Session["UserID"] = user.UserID;
                // Roles is split on commas, so "serviceadmin" becomes a single role.
                ctx.User = new GenericPrincipal(new GenericIdentity(user.UserName, "Forms"), user.Roles.Split(','));
            }
            else
            {
                // ASP.NET's DefaultAuthenticationModule gives an anonymous request this principal.
                ctx.User = new GenericPrincipal(new GenericIdentity(""), new string[0]);
            }
            return new SecondOpinion.ws.utility();
        }

        static T Add<T>(Action<T, ISecondOpinionDbContext> fill) where T : class
        {
            // The fill callback receives the same context, so the related rows it looks up belong
            // to the unit that saves the item. After SaveChanges the item carries its generated
            // key, which callers use to load it again later.
            using (var uow = new UnitOfWorkScope())
            {
                T item = uow.DbContext.Create<T>();
                fill(item, uow.DbContext);
                uow.DbContext.Add(item);
                uow.SaveChanges();
                return item;
            }
        }

        static User AddUser(string userName, string roles, bool lockAttr = false)
        {
            return Add<User>((u, db) =>
            {
                u.UserName = userName;
                u.FirstName = "First" + userName;
                u.LastName = "Last" + userName;
                u.Email = userName + "@example.test";
                u.Roles = roles;
                u.Status = "Active";
                u.LockAttr = lockAttr;
                u.CreatedDt = u.UpdatedDt = DateTime.Now;
            });
        }

        // A staff user who is a member of the site.
        static User AddSiteStaff(Site site)
        {
            User user = AddUser("s" + Tag(), "siteuser");
            // Load is used here for a write; the SaveChanges count is returned only to fit the
            // Func signature.
            Load(db => { db.Users.Single(u => u.UserID == user.UserID).Sites.Add(db.Sites.Single(s => s.SiteID == site.SiteID)); return db.SaveChanges(); });
            return user;
        }

        static Site AddSite(string name)
        {
            return Add<Site>((s, db) =>
            {
                s.Name = name;
                s.Status = "Active";
                s.DateFormat = "MM/dd/yyyy";
                s.CreatedDt = s.UpdatedDt = DateTime.Now;
            });
        }

        static Patient AddPatient(Site site, string visibleID, User author)
        {
            return Add<Patient>((p, db) =>
            {
                p.FirstName = "First" + visibleID;
                p.LastName = "Last" + visibleID;
                p.VisibleID = visibleID;
                p.Site = db.Sites.Single(s => s.SiteID == site.SiteID);
                p.Author = db.Users.Single(u => u.UserID == author.UserID);
                p.CreatedDt = p.UpdatedDt = DateTime.Now;
            });
        }

        static Referral AddReferral(Patient patient, User author)
        {
            return Add<Referral>((r, db) =>
            {
                r.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID);
                r.Author = db.Users.Single(u => u.UserID == author.UserID);
                r.CreatedDt = r.UpdatedDt = DateTime.Now;
            });
        }

        /// <summary>
        /// Gives six lowercase hex characters taken from a new Guid.
        /// </summary>
        static string Tag() { return Guid.NewGuid().ToString("N").Substring(0, 6); }

        static Site AddChildSite(Site parent, string name, Action<Site> fill = null)
        {
            // The site is first saved as an ordinary site. A second unit of work then sets its
            // parent (none when parent is null) and applies fill before saving.
            Site site = AddSite(name);
            using (var uow = new UnitOfWorkScope())
            {
                Site s = uow.DbContext.Sites.Single(x => x.SiteID == site.SiteID);
                s.ParentSite = parent == null ? null : uow.DbContext.Sites.Single(x => x.SiteID == parent.SiteID);
                if (fill != null)
                    fill(s);
                uow.SaveChanges();
            }
            return site;
        }

        // A document of the patient (of the referral when given) of the seeded type guid.
        static Document AddDocument(Patient patient, Referral referral, User author, string typeGuid, string fileName)
        {
            // The type GUID must match exactly one document type, or Single throws. Description
            // copies the file name, and the created, updated and draft times are all fixed at
            // 2024-03-05.
            return Add<Document>((d, db) =>
            {
                d.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID);
                d.Referral = referral == null ? null : db.Referrals.Single(r => r.ReferralID == referral.ReferralID);
                d.Author = db.Users.Single(u => u.UserID == author.UserID);
                d.DocumentType = db.DocumentTypes.Single(t => t.GUID == typeGuid);
                d.FileName = fileName;
                d.Description = fileName;
                d.CSToolState = "{\"zoom\":2}";
                d.CreatedDt = d.UpdatedDt = d.DraftDtTm = new DateTime(2024, 3, 5);
            });
        }

        /// <summary>
        /// The query runs inside the scope and must return loaded values, because the context is
        /// disposed as soon as Load returns.
        /// </summary>
        static T Load<T>(Func<ISecondOpinionDbContext, T> query)
        {
            using (var uow = new UnitOfWorkScope())
                return query(uow.DbContext);
        }
    }
}
