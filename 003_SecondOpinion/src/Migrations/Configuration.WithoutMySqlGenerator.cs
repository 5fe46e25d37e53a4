/*
 * Binds migrations to SecondOpinionDbContext with automatic migrations turned off, so model
 * changes need an explicit migration class such as InitialSchemaMigration; Seed adds nothing.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity;
    using System.Data.Entity.Migrations;

    internal sealed class Configuration : DbMigrationsConfiguration<SecondOpinion.SecondOpinionDbContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(SecondOpinion.SecondOpinionDbContext context)
        {
        }
    }
}
