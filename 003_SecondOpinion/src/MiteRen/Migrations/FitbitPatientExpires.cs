/*
 * Adds a required Expires date-time column to the fitbitpatient table on upgrade, and removes it
 * again on downgrade.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FitbitPatientExpires : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.fitbitpatient", "Expires", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.fitbitpatient", "Expires");
        }
    }
}
