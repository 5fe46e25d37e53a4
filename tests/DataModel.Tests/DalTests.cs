/*
 * Integration tests for SecondOpinionDal and UnitOfWorkScope against the database behind the
 * "DbContext" connection string. The DalDatabase fixture drops and recreates that database once,
 * before the DalTests tests run, so the seeded admin user and "Demo Site" exist. Each test adds
 * its own rows through a UnitOfWorkScope and then checks them with the Dal's look-ups. Most added
 * rows stay in the database, so each test uses its own visible IDs and names to keep searches
 * unambiguous.
 */
using System;
using System.Linq;
using SecondOpinion;
using Xunit;

namespace DataModel.Tests
{
    /// <summary>Creates so_test_dal (App.config "DbContext") once for the Dal tests.</summary>
    public class DalDatabase
    {
        public DalDatabase()
        {
            // Dropping first makes Initialize(true) create and seed the schema from nothing,
            // instead of finding a database left by an earlier run.
            TestDb.Drop("DbContext");
            using (var db = new SecondOpinionDbContext())
                db.Database.Initialize(true);
        }
    }

    /// <summary>SecondOpinionDal look-ups and UnitOfWorkScope, on the context read from "DbContext".</summary>
    public class DalTests : IClassFixture<DalDatabase>
    {
        readonly SecondOpinionDal Dal = new SecondOpinionDal();

        static Patient AddPatient(string visibleId, string first, string last)
        {
            // The row is saved in its own scope, so it is stored by the time the method returns
            // and the Dal can find it. The returned entity carries the PatientID assigned on save.
            using (var scope = new UnitOfWorkScope())
            {
                var now = DateTime.Now;
                // Single throws unless exactly one "Demo Site" exists; the seed provides it.
                var patient = new Patient
                {
                    VisibleID = visibleId, FirstName = first, LastName = last, Gender = "F",
                    DateOfBirth = new DateTime(1980, 5, 1), CreatedDt = now, UpdatedDt = now,
                    Site = scope.DbContext.Sites.Single(s => s.Name == "Demo Site")
                };
                scope.DbContext.Add(patient);
                scope.SaveChanges();
                return patient;
            }
        }

        [Fact]
        public void UserLookupsFindTheSeededAdmin()
        {
            // The upper-case name still finds "admin", so this look-up does not depend on case.
            var admin = Dal.GetUserByUserName("ADMIN");
            Assert.Equal("admin@clinicportal.example", admin.Email);
            Assert.Equal("admin", Dal.GetUserByUserID(admin.UserID).UserName);
            Assert.Null(Dal.GetUserByUserName("nobody"));
        }

        [Fact]
        public void TokenLoginHoldsForThreeMinutes()
        {
            var admin = Dal.GetUserByUserName("admin");
            using (var scope = new UnitOfWorkScope())
            {
                scope.DbContext.Add(new Token { myToken = "fresh", UserId = admin.UserID, CreatedDt = DateTime.Now, UpdatedDt = DateTime.Now });
                // Created four minutes ago, this token falls outside the window the test name
                // gives, while "fresh" falls inside it.
                scope.DbContext.Add(new Token { myToken = "stale", UserId = admin.UserID, CreatedDt = DateTime.Now.AddMinutes(-4), UpdatedDt = DateTime.Now });
                scope.SaveChanges();
            }
            Assert.Equal(admin.UserID, Dal.GetUserByValidToken("fresh").UserID);
            // A token that no longer counts yields a User whose UserID is 0, not null.
            Assert.Equal(0, Dal.GetUserByValidToken("stale").UserID);
        }

        [Fact]
        public void SiteLookupsNeedNameAndPassword()
        {
            var site = Dal.GetSiteBySiteNameAndPassword("Demo Site", "123456");
            Assert.Equal("Demo Site", Dal.GetSiteBySiteID(site.SiteID).Name);
            Assert.Null(Dal.GetSiteBySiteNameAndPassword("Demo Site", "wrong"));
        }

        [Fact]
        public void PatientIsFoundByIdAndBySearch()
        {
            var id = AddPatient("MRN-7781", "Ada", "Quillfeather").PatientID;
            // The checks run inside an open scope, and stored.Site is read while that scope is
            // still open.
            using (new UnitOfWorkScope())
            {
                var stored = Dal.GetPatientByPatientID(id);
                Assert.Equal("Quillfeather", stored.LastName);
                Assert.Equal("Demo Site", stored.Site.Name);

                // Search matches a fragment of the last name or the visible ID regardless of case:
                // "QUILL" finds Quillfeather and "mrn-778" finds MRN-7781.
                Assert.Equal(id, Dal.SearchForPatient("QUILL").Single().PatientID);
                Assert.Equal(id, Dal.SearchForPatient("mrn-778").Single().PatientID);
                Assert.Empty(Dal.SearchForPatient("zzzz"));
            }
            // A null search term throws rather than matching everything.
            Assert.Throws<ArgumentNullException>(() => Dal.SearchForPatient(null));
        }

        [Fact]
        public void DeleteByIdRemovesTheRow()
        {
            var id = AddPatient("MRN-DEL", "Del", "Etable").PatientID;
            Dal.DeletePatientByPatientID(id);
            Assert.Null(Dal.GetPatientByPatientID(id));

            using (var scope = new UnitOfWorkScope())
            {
                var user = new User { UserName = "temp", Email = "temp@example.test", CreatedDt = DateTime.Now, UpdatedDt = DateTime.Now };
                scope.DbContext.Add(user);
                scope.SaveChanges();
                id = user.UserID;
            }
            Dal.DeleteUserByUserID(id);
            Assert.Null(Dal.GetUserByUserID(id));
        }

        [Fact]
        public void NestedScopesShareOrSeparateTheContext()
        {
            var now = DateTime.Now;
            using (var outer = new UnitOfWorkScope())
            {
                // This site is added but never saved, so it must not reach the database when the
                // outer scope ends.
                outer.DbContext.Add(new Site { Name = "Outer unsaved", CreatedDt = now, UpdatedDt = now });
                using (var required = new UnitOfWorkScope())
                {
                    // A default scope opened inside another reuses the outer DbContext and records
                    // the outer scope as its parent.
                    Assert.Same(outer.DbContext, required.DbContext);
                    Assert.Same(outer, required.ParentScope);
                }
                Assert.Same(outer, UnitOfWorkScope.Current);

                // RequiresNew gets a DbContext of its own, so its SaveChanges commits the inner
                // site and not the outer scope's pending one.
                using (var separate = new UnitOfWorkScope(UnitOfWorkScope.UnitOfWorkScopeOption.RequiresNew))
                {
                    Assert.NotSame(outer.DbContext, separate.DbContext);
                    separate.DbContext.Add(new Site { Name = "Inner saved", CreatedDt = now, UpdatedDt = now });
                    separate.SaveChanges();
                }
                Assert.Same(outer, UnitOfWorkScope.Current);
            }
            Assert.Null(UnitOfWorkScope.Current);

            // This look-up runs outside any scope and shows that the RequiresNew save was kept
            // while the outer scope's unsaved site was dropped.
            var names = Dal.GetSites().Select(s => s.Name).ToList();
            Assert.Contains("Inner saved", names);
            Assert.DoesNotContain("Outer unsaved", names);
        }
    }
}
