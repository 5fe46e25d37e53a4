/*
 * Drops the ChlCultLoc column from dbo.patientcareplan. Down re-adds it as a required string, but
 * the values it held are not restored.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class cultureLocRemoval : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.patientcareplan", "ChlCultLoc");
        }
        
        public override void Down()
        {
            AddColumn("dbo.patientcareplan", "ChlCultLoc", c => c.String(nullable: false));
        }
    }
}
