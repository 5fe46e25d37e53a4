/*
 * Changes dbo.GlucoseVitals.DateTime to a required date-time column; Down turns it back into a
 * required non-Unicode string, and existing values must convert each way.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class GlucoseVitalsDateTime : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.GlucoseVitals", "DateTime", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.GlucoseVitals", "DateTime", c => c.String(nullable: false, unicode: false));
        }
    }
}
