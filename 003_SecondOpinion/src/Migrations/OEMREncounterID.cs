/*
 * Entity Framework code-first migration that adds an integer OEMREncounterID column to
 * dbo.Referral in Up and drops it again in Down. The explicitly implemented IMigrationMetadata
 * members give EF the migration's identity and its stored model snapshot.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
namespace SecondOpinion.Migrations
{
    public sealed class OEMREncounterID : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(OEMREncounterID));

        string IMigrationMetadata.Id
        {
            // EF sorts migrations by this timestamp-prefixed Id, so it fixes where this step runs
            // in the sequence.
            get { return "201312040010415_OEMREncounterID"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // The "Target" model snapshot is read from the resources bound to this class's type.
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.Referral", "OEMREncounterID", c => c.Int(nullable: false, defaultValue: null));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Referral", "OEMREncounterID");
        }
    }
}
