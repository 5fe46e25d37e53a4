/*
 * Entity Framework migration that adds a required LastNotificationSent date-time column to
 * dbo.complianceform in Up and removes it again in Down.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ComplianceFormLastNotificationSent : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.complianceform", "LastNotificationSent", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.complianceform", "LastNotificationSent");
        }
    }
}
