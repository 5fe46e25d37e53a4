/*
 * Entity Framework migration that adds two non-Unicode string columns to the dbo.reviewofsystem
 * table on upgrade and drops them again on rollback.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BralaTraGenito : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.reviewofsystem", "GenitoRev", c => c.String(unicode: false));
            AddColumn("dbo.reviewofsystem", "GenitoRevDesc", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse order that Up adds them.
            DropColumn("dbo.reviewofsystem", "GenitoRevDesc");
            DropColumn("dbo.reviewofsystem", "GenitoRev");
        }
    }
}
