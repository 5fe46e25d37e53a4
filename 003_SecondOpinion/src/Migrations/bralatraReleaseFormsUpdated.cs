/*
 * Adds a non-nullable OmittedAddressAndPhone boolean to both dbo.bralatrareleaserequest and
 * dbo.bralatrarelease, and Down removes it from both.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class bralatraReleaseFormsUpdated : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.bralatrareleaserequest", "OmittedAddressAndPhone", c => c.Boolean(nullable: false));
            AddColumn("dbo.bralatrarelease", "OmittedAddressAndPhone", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Drops run in the reverse of Up's order, and any flags stored in these columns are
            // lost.
            DropColumn("dbo.bralatrarelease", "OmittedAddressAndPhone");
            DropColumn("dbo.bralatrareleaserequest", "OmittedAddressAndPhone");
        }
    }
}
