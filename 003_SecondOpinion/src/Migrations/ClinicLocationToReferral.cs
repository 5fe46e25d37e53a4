/*
 * Adds a nullable ClinicLocation text column to Referral on upgrade; downgrade drops it,
 * discarding any stored values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ClinicLocationToReferral : DbMigration
    {
        public override void Up()
        {
            AddColumn("Referral", "ClinicLocation", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("Referral", "ClinicLocation");
        }
    }
}
