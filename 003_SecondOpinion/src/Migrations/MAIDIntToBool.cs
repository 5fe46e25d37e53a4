/*
 * Changes maidintakeform.HasPatientExperiencedConfusion from a required integer to a required
 * boolean; Down switches it back to a required integer.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MAIDIntToBool : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.maidintakeform", "HasPatientExperiencedConfusion", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.maidintakeform", "HasPatientExperiencedConfusion", c => c.Int(nullable: false));
        }
    }
}
