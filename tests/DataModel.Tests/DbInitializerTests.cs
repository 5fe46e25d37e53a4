/*
 * Checks that SecondOpinionDbContext, opened on the DbContextInit connection, builds a missing
 * database and fills it with seed data. It also checks that reopening an existing database leaves
 * its rows alone and adds no second copy of the seed. Each test drops the database first, so
 * neither test depends on the other or on an earlier run.
 */
using System.Linq;
using SecondOpinion;
using Xunit;

namespace DataModel.Tests
{
    /// <summary>
    /// The context creates its database from the model when it is missing and seeds it once
    /// (SecondOpinionDbInitializer, CreateDatabaseIfNotExists). Database so_test_init.
    /// </summary>
    public class DbInitializerTests
    {
        /// <summary>
        /// The "name=" form makes the context take its connection string from the DbContextInit
        /// entry of the configuration file.
        /// </summary>
        const string Name = "name=DbContextInit";

        [Fact]
        public void MissingDatabaseIsCreatedAndSeeded()
        {
            TestDb.Drop("DbContextInit");
            using (var db = new SecondOpinionDbContext(Name))
            {
                db.Database.Initialize(true);

                Assert.Equal("serviceadmin", db.Users.Single(u => u.UserName == "admin").Roles);
                Assert.Equal("supersiteadmin", db.Users.Single(u => u.UserName == "ssadmin").Roles);
                var demo = db.Sites.Single(s => s.Name == "Demo Site");
                Assert.Equal("Second Opinion", demo.ParentSite.Name);
                Assert.Equal(6, db.Races.Count());
                Assert.Equal(4, db.RstAppDevelopers.Count());
                Assert.True(db.DocumentTypes.Any(d => d.Name == "Patient" && d.ParentIDType == "Site"));
                Assert.Contains(db.Specialties.Single(s => s.Name == "Dermatology").Templates, t => t.Name == "Skin Eval Form");
            }
        }

        [Fact]
        public void ExistingDatabaseIsKeptAndNotSeededAgain()
        {
            TestDb.Drop("DbContextInit");
            using (var db = new SecondOpinionDbContext(Name))
            {
                db.Database.Initialize(true);
                var site = db.Sites.Single(s => s.Name == "Demo Site");
                site.Description = "kept";
                db.SaveChanges();
            }
            using (var db = new SecondOpinionDbContext(Name))
            {
                // Initialize(true) runs the initializer again on the now-existing database. The
                // kept description and the single admin show that it neither recreated nor
                // re-seeded the database.
                db.Database.Initialize(true);
                Assert.Equal("kept", db.Sites.Single(s => s.Name == "Demo Site").Description);
                Assert.Equal(1, db.Users.Count(u => u.UserName == "admin"));
            }
        }
    }
}
