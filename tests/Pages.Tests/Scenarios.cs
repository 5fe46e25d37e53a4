/*
 * Setup helpers shared by every scenario file through the partial Scenarios class. AddUser,
 * AddSite and AddPatient each open their own UnitOfWorkScope, save one entity and return it once
 * that scope has ended. Callers use the returned objects for ids and reload them in a new scope
 * before changing or linking them. Rows flattens a list a page bound into text a test can compare.
 */
using System;
using System.Linq;
using SecondOpinion;

namespace Pages.Tests
{
    /// <summary>
    /// What the tests do inside the site's domain; each returns what the test checks.
    /// </summary>
    public static partial class Scenarios
    {
        /// <summary>
        /// A user of the given roles, stored with the site's salted password hash.
        /// </summary>
        static User AddUser(string userName, string roles, string password = "Secret#123")
        {
            // The entity is saved before return so its generated id is set for the caller.
            using (var uow = new UnitOfWorkScope())
            {
                User user = uow.DbContext.Create<User>();
                user.UserName = userName;
                user.FirstName = "First" + userName;
                user.LastName = "Last" + userName;
                user.Email = userName + "@example.test";
                // The salt is made first because the hash is computed from it and the password.
                user.PasswordSalt = LanraZo.Util.Util.CreatePasswordSalt();
                user.Password = LanraZo.Util.Util.CreateHashedPassword(user.PasswordSalt, password);
                // Comma-separated; Web.Context splits this string on ',' to build the principal's
                // roles.
                user.Roles = roles;
                user.Status = "Active";
                user.CreatedDt = user.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(user);
                uow.SaveChanges();
                return user;
            }
        }
    }
}

namespace Pages.Tests
{
    public static partial class Scenarios
    {
        static Site AddSite(string name)
        {
            using (var uow = new UnitOfWorkScope())
            {
                Site site = uow.DbContext.Create<Site>();
                site.Name = name;
                site.Status = "Active";
                // Dates on this site use a month/day/year pattern.
                site.DateFormat = "MM/dd/yyyy";
                site.CreatedDt = site.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(site);
                uow.SaveChanges();
                return site;
            }
        }

        static Patient AddPatient(Site site, string first, string last, string visibleID)
        {
            using (var uow = new UnitOfWorkScope())
            {
                Patient p = uow.DbContext.Create<Patient>();
                p.FirstName = first;
                p.LastName = last;
                p.VisibleID = visibleID;
                // Loaded in this scope by id, so a caller can pass a Site holding only SiteID.
                p.Site = uow.DbContext.Sites.Single(s => s.SiteID == site.SiteID);
                p.CreatedDt = p.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(p);
                uow.SaveChanges();
                return p;
            }
        }

        /// <summary>
        /// Rows of a list the page bound, each object's public properties joined by ";".
        /// </summary>
        static string Rows(System.Collections.IEnumerable list)
        {
            // Each object becomes its public property values joined by ";" (null as empty text),
            // and objects are joined by "|". Two rows with properties A=1, B=2 and A=3, B=4 give
            // "1;2|3;4".
            return string.Join("|", list.Cast<object>().Select(o => string.Join(";", o.GetType().GetProperties().Select(p => Convert.ToString(p.GetValue(o))))));
        }
    }
}
