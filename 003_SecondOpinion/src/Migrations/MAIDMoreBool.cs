/*
 * Replaces the single HasPatientExperiencedConfusion flag on dbo.maidintakeform with separate Yes
 * and No boolean columns, so each answer is stored on its own; Down restores the single flag.
 */
namespace SecondOpinion.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class MAIDMoreBool : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.maidintakeform", "HasPatientExperiencedConfusionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidintakeform", "HasPatientExperiencedConfusionNo", c => c.Boolean(nullable: false));
            // Nothing copies the old flag into the new pair before this drop, so its stored
            // answers are lost.
            DropColumn("dbo.maidintakeform", "HasPatientExperiencedConfusion");
        }
        
        public override void Down()
        {
            // The restored flag is non-nullable, so existing rows get a default value rather than
            // their earlier answers.
            AddColumn("dbo.maidintakeform", "HasPatientExperiencedConfusion", c => c.Boolean(nullable: false));
            DropColumn("dbo.maidintakeform", "HasPatientExperiencedConfusionNo");
            DropColumn("dbo.maidintakeform", "HasPatientExperiencedConfusionYes");
        }
    }
}
