/*
 * Adds required GuardianName and GuardianRelationship text columns to dbo.patient, and Down drops
 * both.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class guardianinpatient : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.patient", "GuardianName", c => c.String(nullable: false));
            AddColumn("dbo.patient", "GuardianRelationship", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Drops the columns in the reverse of the order Up adds them.
            DropColumn("dbo.patient", "GuardianRelationship");
            DropColumn("dbo.patient", "GuardianName");
        }
    }
}
