/*
 * Adds a non-nullable DateTime column, LastCDNotificationSent, to dbo.patient in Up; Down drops it
 * and discards any stored values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class patientLastCDNotificationSent : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.patient", "LastCDNotificationSent", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.patient", "LastCDNotificationSent");
        }
    }
}
