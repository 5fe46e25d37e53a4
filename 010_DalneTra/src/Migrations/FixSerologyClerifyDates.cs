/*
 * Entity Framework migration that adds the non-Unicode string column SerologyClerifyDates to
 * dbo.patientcareplan and removes it on rollback.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FixSerologyClerifyDates : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.patientcareplan", "SerologyClerifyDates", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // Reverses Up, and discards any values stored in the column.
            DropColumn("dbo.patientcareplan", "SerologyClerifyDates");
        }
    }
}
