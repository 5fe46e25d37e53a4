/*
 * Entity Framework migration that adds a required boolean ComplianceOfficerAttr column to dbo.user
 * in Up, and drops it together with its values in Down.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ComplianceOfficer : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.user", "ComplianceOfficerAttr", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.user", "ComplianceOfficerAttr");
        }
    }
}
