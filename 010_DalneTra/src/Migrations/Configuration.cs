namespace DalneTra.Migrations
{
    using System.Data.Entity.Migrations;
    using MySql.Data.Entity;

    internal sealed class Configuration : DbMigrationsConfiguration<fpDalneTraDbContext>
    {
        public Configuration()
        {
            // Schema changes are applied only through explicit migrations.
            this.AutomaticMigrationsEnabled = false;
            // Migrations for this provider go through the MySQL generator instead of Entity
            // Framework's default SQL Server one.
            this.SetSqlGenerator("MySql.Data.MySqlClient", new MySqlMigrationSqlGenerator());
        }

        protected override void Seed(fpDalneTraDbContext context)
        {
            //  This method will be called after migrating to the latest version.
        }
    }
}
