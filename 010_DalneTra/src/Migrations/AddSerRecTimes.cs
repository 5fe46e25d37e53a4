/*
 * Adds a required string column AddSerRecTimes to dbo.patientcareplan; Down drops it again, so
 * each step undoes the other.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddSerRecTimes : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.patientcareplan", "AddSerRecTimes", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.patientcareplan", "AddSerRecTimes");
        }
    }
}
