/*
 * Configures Entity Framework migrations for SecondOpinionDbContext so they run only as explicit
 * migration classes, produce MySQL DDL, and insert no seed data.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using MySql.Data.Entity;

    internal sealed class Configuration : DbMigrationsConfiguration<SecondOpinionDbContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
            SetSqlGenerator("MySql.Data.MySqlClient", new MySqlMigrationSqlGenerator());
		}

        protected override void Seed(SecondOpinionDbContext context) { }
    }
}
