/*
 * Entity Framework migration that creates the wdiagrams table with an identity integer key
 * WDiagramsID and a non-Unicode text column Diagrams, and drops the table on rollback. Id names
 * this step in the migration history, and Target reads the stored model snapshot from this class's
 * resources.
 */
namespace WoundCAREProtocol.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class wdiagrams : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(wdiagrams));

        string IMigrationMetadata.Id
        {
            get { return "201907061559158_wdiagrams"; }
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
            CreateTable(
                "dbo.wdiagrams",
                c => new
                    {
                        WDiagramsID = c.Int(nullable: false, identity: true),
                        Diagrams = c.String(unicode: false),
                    })
                .PrimaryKey(t => t.WDiagramsID);
            
        }
        
        public override void Down()
        {
            // Dropping the table discards every stored diagram.
            DropTable("dbo.wdiagrams");
        }
    }
}
