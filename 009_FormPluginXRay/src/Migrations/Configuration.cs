/*
 * Sets up Entity Framework migrations for fpXRayDbContext: only explicit migration classes are
 * applied, MySQL-specific SQL is generated for the MySql provider, and seeding adds nothing.
 */
using System.Data.Entity;
using System.Data.Entity.Migrations;
using MySql.Data.Entity;

namespace FormPlugin_XRay.Migrations {
    internal sealed class Configuration : DbMigrationsConfiguration<fpXRayDbContext> {
        public Configuration() {
            AutomaticMigrationsEnabled = false;
            SetSqlGenerator("MySql.Data.MySqlClient", new MySqlMigrationSqlGenerator());
        }

        protected override void Seed(fpXRayDbContext context) {}
    }
}
