/*
 * Builds the seed site records for an initializer derived from Entity Framework's
 * CreateDatabaseIfNotExists: a root site and a demo site placed beneath it. SeedSite is a private
 * step of a partial class. It takes the caller's context and one timestamp that stamps both
 * records. The root is added and saved at once. The demo site is only added, so it is written when
 * SaveChanges next runs on the same context.
 */
using System;
using System.Data.Entity;

namespace SecondOpinion
{
    /// Database Seeder, Please Only Add Top Level Parents Here. ex. Site, UserRole, etc...
    public partial class SecondOpinionDbInitializer : CreateDatabaseIfNotExists<SecondOpinionDbContext>
    {
        /// <summary>
        /// Takes dt from the caller so both sites get the same CreatedDt and UpdatedDt values.
        /// </summary>
        private void SeedSite(SecondOpinionDbContext context, DateTime dt)
        {
            var rootSite = new Site
                         {
                             SiteID = 1,
                             PhoneNumber = "310-555-0100",
                             DateFormat = "MM/dd/yyyy",
                             Name = "Second Opinion",
                             Description = "Second Opinion Root",
                             Password = "123456",
                             UseGlobalZoomCredentials = true,
                             ZoomAPIHostUserID = "",
                             ZoomAPIKey = "",
                             ZoomAPISecret = "",
                             ZoomAPISite = "",
                             ZimbraPassword = "",
                             ZimbraURL = "",
                             ZimbraUsername = "",
                             Website = "https://www.telemed.example", 
                             CreatedDt = dt,
                             UpdatedDt = dt                           
                         };

            context.Sites.Add(rootSite);
            // Saving here writes the root row before the child is even built, so the root stays
            // stored even if the later save of the demo site fails.
            context.SaveChanges();

            // Links to the root through the ParentSite navigation property rather than a parent
            // ID, so the relation follows rootSite itself.
            var demoSite = new Site
                          {
                              SiteID = 2,
                              PhoneNumber = "310-555-0100",
                              DateFormat = "MM/dd/yyyy",
                              Name = "Demo Site",
                              Description = "",
                              Password = "123456",
                              UseGlobalZoomCredentials = true,
                              ZoomAPIHostUserID = "",
                              ZoomAPIKey = "",
                              ZoomAPISecret = "",
                              ZoomAPISite = "",
                              ZimbraPassword = "",
                              ZimbraURL = "",
                              ZimbraUsername = "",
                              Website = "",
                              ParentSite = rootSite,
                              CreatedDt = dt,
                              UpdatedDt = dt      
                          };
            // This is left unsaved, so it reaches the database only on a later SaveChanges on this
            // context. Its ParentSite link then points at the root that is already stored.
            context.Sites.Add(demoSite);
        }
    }
}
