/*
 * Adds a required SecondaryID text column to both Referral and Consultation, and Down drops both.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SecondaryID : DbMigration
    {
        public override void Up()
        {
            AddColumn("Referral", "SecondaryID", c => c.String(nullable: false));
            AddColumn("Consultation", "SecondaryID", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Drops run in the reverse order of the adds in Up.
            DropColumn("Consultation", "SecondaryID");
            DropColumn("Referral", "SecondaryID");
        }
    }
}
