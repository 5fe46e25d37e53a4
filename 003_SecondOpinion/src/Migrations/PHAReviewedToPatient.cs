/*
 * Adds a Boolean PHAReviewed column to the Patient table on upgrade and removes it on rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PHAReviewedToPatient : DbMigration
    {
        public override void Up()
        {
            AddColumn("Patient", "PHAReviewed", c => c.Boolean());
        }
        
        public override void Down()
        {
            // Rolling back discards any stored PHAReviewed values.
            DropColumn("Patient", "PHAReviewed");
        }
    }
}
