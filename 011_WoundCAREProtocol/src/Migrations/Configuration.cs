/*
 * Sets up Entity Framework migrations for fpWoundCAREProtocolDbContext. Automatic migrations are
 * off, so schema changes need explicit migration classes, and SQL is generated for MySQL. Seed
 * adds no data.
 */
using System.Data.Entity.Migrations;
using WoundCAREProtocol;

namespace WoundCAREProtocol.Migrations
{
    internal sealed class Configuration : DbMigrationsConfiguration<fpWoundCAREProtocolDbContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
            SetSqlGenerator("MySql.Data.MySqlClient", new MySql.Data.Entity.MySqlMigrationSqlGenerator());
        }

        protected override void Seed(fpWoundCAREProtocolDbContext context)
        {
            
        }
    }
}
