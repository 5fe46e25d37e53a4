/*
 * Up adds a non-nullable boolean column to dbo.patient, and Down drops it again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class HasSentCovidExposureSymptomNotification : DbMigration
    {
        public override void Up()
        {
            // The false default fills existing patient rows, which a non-nullable column requires.
            AddColumn("dbo.patient", "HasSentCovidExposureSymptomNotification", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.patient", "HasSentCovidExposureSymptomNotification");
        }
    }
}
