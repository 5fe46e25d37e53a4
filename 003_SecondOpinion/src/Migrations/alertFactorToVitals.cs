/*
 * Migration that adds a required integer alertFactor column to the Vital table, which Down drops
 * again.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class alertFactorToVitals : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(alertFactorToVitals));
        
        string IMigrationMetadata.Id
        {
            get { return "201506162220137_alertFactorToVitals"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            // nullable: false makes the column NOT NULL, but Up supplies no default or backfill,
            // so existing rows hold whatever value the database assigns when the column is
            // created.
            AddColumn("Vital", "alertFactor", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Vital", "alertFactor");
        }
    }
}
