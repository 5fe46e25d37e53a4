/*
 * Adds a non-null boolean flag column to the user table on upgrade and drops it on downgrade.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class patientUserNotificationTracking : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.user", "HasSentNotificationBeforeUserSignedIn", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Dropping discards every stored flag value.
            DropColumn("dbo.user", "HasSentNotificationBeforeUserSignedIn");
        }
    }
}
