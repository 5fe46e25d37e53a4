/*
 * Removes the NAASwabLoc column from dbo.patientcareplan; Down puts it back as a non-Unicode
 * string column.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NAASwabNew : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.patientcareplan", "NAASwabLoc");
        }
        
        public override void Down()
        {
            // The restored column does not bring back values that Up deleted.
            AddColumn("dbo.patientcareplan", "NAASwabLoc", c => c.String(unicode: false));
        }
    }
}
