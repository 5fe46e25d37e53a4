/*
 * Adds an optional VisibleID column of up to 50 characters, stored as nvarchar, to the consent
 * table. Down drops it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class visidToConsent : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.consent", "VisibleID", c => c.String(maxLength: 50, unicode: false, storeType: "nvarchar"));
        }
        
        public override void Down()
        {
            DropColumn("dbo.consent", "VisibleID");
        }
    }
}
