/*
 * Builds the program's full SecondOpinionDbContext schema on a fresh database, checks that every
 * mapped table exists, and runs the program's own query shapes against it. Separate contexts run
 * in order. The first drops the database, the next creates and checks it, the next inserts a user
 * with site, share, doctor and patient rows, the next queries, updates and unlinks, and the last
 * reloads to confirm the changes. Keys from the insert step carry the later steps.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;
using MySql.Data.MySqlClient;
using SecondOpinion;
using Xunit;

namespace Provider.Tests
{
    // The program's model: SecondOpinionDbContext created on an empty server by the program's own
    // initializer (CreateDatabaseIfNotExists with its seed), then queried as its call sites do.
    public class SecondOpinionModelTests
    {
        /// <summary>
        /// A database of its own, apart from the blog model's.
        /// </summary>
        readonly string cs = Db.For("provider_secondopinion");

        [Fact]
        public void CreatesEveryTableOfTheModelAndRunsTheProgramsQueries()
        {
            using (var db = new SecondOpinionDbContext(cs))
                db.Database.Delete();
            using (var db = new SecondOpinionDbContext(cs))
            {
                // force runs the program's initializer, with its seed, even if it already ran in
                // this process.
                db.Database.Initialize(true);
                // The store-space container lists every table the mapping needs.
                var store = ((IObjectContextAdapter)db).ObjectContext.MetadataWorkspace.GetItems<EntityContainer>(DataSpace.SSpace).Single();
                var tables = store.BaseEntitySets.OfType<EntitySet>().Select(s => s.Table).ToList();
                Assert.True(tables.Count > 100);
                // TABLE_NAME is converted to a utf8mb4 string so that it reads back as a string.
                // DATABASE() limits the list to the current database.
                var existing = db.Database.SqlQuery<string>("SELECT CONVERT(TABLE_NAME USING utf8mb4) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()").ToList();
                // The server stores table names in lower case (lower_case_table_names=1).
                Assert.Empty(tables.Except(existing, StringComparer.OrdinalIgnoreCase));
                Assert.Contains("siteuser", existing);
                Assert.True(db.Sites.Count() >= 2);
            }
            int userId, siteId, shareId;
            using (var db = new SecondOpinionDbContext(cs))
            {
                // insert with many-to-many links (siteuser, shareuser) and a reference
                var site = db.Sites.OrderBy(s => s.SiteID).First();
                var now = DateTime.Now;
                var user = db.Create<User>();
                user.FirstName = "Ada"; user.LastName = "Lovelace"; user.UserName = "ada"; user.CreatedDt = user.UpdatedDt = now;
                // One site serves as both a many-to-many link and the DefaultSite reference.
                user.Sites = new List<Site> { site };
                user.DefaultSite = site;
                db.Add(user);
                // Listing the user in Users adds a share-user link row.
                var share = new Share { Name = "s1", Active = true, CreatedDt = now, UpdatedDt = now, Expiration = now.AddDays(1), Users = new List<User> { user } };
                db.Add(share);
                db.Add(new Doctor { User = user, isAllSpecialties = true, CreatedDt = now, UpdatedDt = now });
                db.Add(new Patient { FirstName = "Bob", LastName = "Stone", VisibleID = "P-1", Site = site, PatientUser = user, CreatedDt = now, UpdatedDt = now });
                // One save stores all rows and links, and the keys read here carry the later
                // contexts.
                db.SaveChanges();
                userId = user.UserID; siteId = site.SiteID; shareId = share.ShareID;
            }
            using (var db = new SecondOpinionDbContext(cs))
            {
                // SecondOpinionDal.SearchForPatient
                var search = "STON".ToLower();
                Assert.Equal(new[] { "Bob" }, db.Patients.Where(p => p.FirstName.ToLower().Contains(search) || p.LastName.ToLower().Contains(search) || p.VisibleID.ToLower().Contains(search))
                    .Select(p => p.FirstName).ToList());
                // SecondOpinionDal.GetRootSpecialties / MiteRenBus.IsPatientUserDescendantOfSite
                Assert.True(db.Doctors.Where(d => d.User.UserID == userId).FirstOrDefault().isAllSpecialties);
                var patient = db.Patients.Where(x => x.PatientUser.UserID == userId).FirstOrDefault();
                Assert.Equal(siteId, patient.Site.SiteID);
                // MiteRenBus.CountDocumentsDeep, GetGroups
                var siteIds = new List<int> { siteId };
                // No documents exist yet, so the count is 0. The local list enters the query
                // through Contains.
                Assert.Equal(0, db.Documents.Count(d => d.Patient.Site != null && siteIds.Contains(d.Patient.Site.SiteID)));
                Assert.NotNull(db.Groups.Select(x => new { x.GroupID, x.Name }).ToList());
                // MiteRenBus access checks over lazily loaded many-to-many navigations
                var user = db.Users.Where(x => x.UserID == userId).FirstOrDefault();
                Assert.Equal(siteId, user.DefaultSite.SiteID);
                Assert.Contains(user.Sites, s => s.SiteID == siteId);
                Assert.True(user.Shares.Any(us => us.Users.Any(u => u.UserID == userId)));
                Assert.True(db.Sites.Where(s => s.Users.Any(u => u.UserID == userId)).Any());
                // PeerReviewImageSelectionService catalog query
                int patientID = patient.PatientID;
                // The result is empty because the patient has no documents. What is checked is
                // that the filter and the two-key ordering translate.
                Assert.Empty(db.Documents.Where(document => document.DocumentID != 0 && document.Patient != null && document.Patient.PatientID == patientID && !document.isDraft
                        && document.Referral == null).OrderByDescending(document => document.CreatedDt).ThenByDescending(document => document.DocumentID).ToList());
                // update, unlink, delete
                user.LastName = "King";
                // Clearing removes only the user's link rows, and the site stays.
                user.Sites.Clear();
                var share = db.Shares.Include(s => s.Users).Single(s => s.ShareID == shareId);
                // The share's link rows are removed and saved before the share itself is deleted
                // in a second save.
                share.Users.Clear();
                db.SaveChanges();
                db.Remove(share);
                db.SaveChanges();
            }
            using (var db = new SecondOpinionDbContext(cs))
            {
                // A fresh context loads from the store and should show the new last name, no site
                // or share links, and no share row.
                var user = db.Users.Include(u => u.Sites).Include(u => u.Shares).Single(u => u.UserID == userId);
                Assert.Equal("King", user.LastName);
                Assert.Empty(user.Sites);
                Assert.Empty(user.Shares);
                Assert.False(db.Shares.Any(s => s.ShareID == shareId));
            }
        }
    }
}
