/*
 * Sets up request, page and database state for page tests. Context builds an HttpContext with an
 * in-process session, makes it HttpContext.Current, and fills the session and principal from a
 * User, usually one returned by AddUser. Create instantiates a page or control and fills its null
 * control fields by reflection, and Field reads any field back by name. AddUser and AddReferral
 * each commit their rows in one unit of work.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using SecondOpinion;

namespace Plugins.Tests
{
    /// <summary>
    /// Inside the site's domain: a request context with session and a signed-in user, pages and
    /// controls whose declared controls exist (the markup would create them), and the records a
    /// form starts from.
    /// </summary>
    public static class Web
    {
        /// <summary>
        /// Roles must be non-null. It is split on commas without trimming, so "a,b" gives roles "a"
        /// and "b" while "a, b" gives "a" and " b".
        /// </summary>
        public static HttpContext Context(string page, string query, User user)
        {
            var ctx = new HttpContext(new SimpleWorkerRequest(page, query, new StringWriter()));
            // The session gets a fresh random ID ("s" plus 32 hex digits) and a 20-minute timeout,
            // and is marked new, in-process and writable.
            var session = new HttpSessionStateContainer("s" + Guid.NewGuid().ToString("N"), new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
            SessionStateUtility.AddHttpSessionStateToContext(ctx, session);
            // Code under test that reads HttpContext.Current sees this request, and each call
            // replaces the previous one.
            HttpContext.Current = ctx;
            ctx.Session["UserID"] = user.UserID;
            // The UserName session value holds the display name, so a user made by AddUser("ann",
            // ...) gets "Firstann Lastann".
            ctx.Session["UserName"] = user.FirstName + " " + user.LastName;
            ctx.User = new GenericPrincipal(new GenericIdentity(user.UserName, "Forms"), user.Roles.Split(','));
            return ctx;
        }

        /// <summary>
        /// A page or control with its declared controls created; a control is placed on page.
        /// </summary>
        public static T Create<T>(Page page = null) where T : Control, new()
        {
            T control = new T();
            // Walks from T up its base classes and stops at Page or UserControl, so their own
            // fields are left alone. A field is filled only if it is null, is typed as a Control,
            // and its type can be constructed without arguments.
            for (Type t = typeof(T); t != typeof(Page) && t != typeof(UserControl) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (typeof(Control).IsAssignableFrom(f.FieldType) && f.GetValue(control) == null && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    {
                        var c = (Control)Activator.CreateInstance(f.FieldType);
                        // The ID is the field's name, so a field txtName gets a control whose ID
                        // is "txtName".
                        c.ID = f.Name;
                        f.SetValue(control, c);
                    }
            if (page != null)
                page.Controls.Add(control);
            return control;
        }

        public static T Field<T>(object target, string name)
        {
            // DeclaredOnly lookups are repeated for each class, so private fields of base classes
            // are found too. The most derived declaration wins, and a name found nowhere throws
            // MissingFieldException.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        public static User AddUser(string userName, string roles)
        {
            using (var uow = new UnitOfWorkScope())
            {
                User user = uow.DbContext.Create<User>();
                user.UserName = userName;
                user.FirstName = "First" + userName;
                user.LastName = "Last" + userName;
                user.Email = userName + "@example.test";
                user.Roles = roles;
                user.Status = "Active";
                user.CreatedDt = user.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(user);
                uow.SaveChanges();
                return user;
            }
        }

        /// <summary>
        /// A site, its patient and a referral of the patient; returns the referral's ID.
        /// </summary>
        public static int AddReferral(string siteName, string visibleID)
        {
            using (var uow = new UnitOfWorkScope())
            {
                Site site = uow.DbContext.Create<Site>();
                site.Name = siteName;
                site.Status = "Active";
                site.DateFormat = "MM/dd/yyyy";
                site.CreatedDt = site.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(site);
                Patient p = uow.DbContext.Create<Patient>();
                p.FirstName = "Pat";
                p.LastName = "Ient";
                p.VisibleID = visibleID;
                p.Site = site;
                p.CreatedDt = p.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(p);
                Referral r = uow.DbContext.Create<Referral>();
                r.Patient = p;
                r.CreatedDt = r.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(r);
                // One save stores site, patient and referral, which are linked through navigation
                // properties, and the referral's ID is read after it.
                uow.SaveChanges();
                return r.ReferralID;
            }
        }
    }
}
