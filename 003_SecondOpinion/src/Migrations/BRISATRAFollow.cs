/*
 * An Entity Framework code-first migration that adds 29 follow-up form columns to the
 * dbo.brisatrafollowupform table, and removes them again on rollback. Up adds several groups of
 * columns: Yes/No boolean pairs, each with a free-text Describe column; workout frequency flags;
 * reasons for not working out; and text satisfaction answers. Down drops exactly the same 29
 * columns in the reverse of Up's order. The explicit IMigrationMetadata members give the
 * migrations runner this migration's identity and the model snapshot it leaves behind.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class BRISATRAFollow : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Reads resources embedded alongside this type; only the Target property uses it.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(BRISATRAFollow));
        
        /// <summary>
        /// The migrations runner records this Id in its history table to decide whether this
        /// migration has already been applied. The leading timestamp digits set its order among the
        /// other migrations.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202212232205559_BRISATRAFollow"; }
        }
        
        string IMigrationMetadata.Source
        {
            // Returning null means this migration supplies no stored source model snapshot.
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            // The model snapshot after this migration, loaded from the "Target" resource. The next
            // scaffolded migration is diffed against it, so it must match the model that includes
            // these columns.
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            // Each question gets a Yes flag, a No flag and a text column for details. Nothing in
            // the schema stops both flags from being true, or both false. Because the flags are
            // non-nullable, every existing row must end up holding a value for them.
            AddColumn("dbo.brisatrafollowupform", "HealthChangesYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "HealthChangesNo", c => c.Boolean(nullable: false));
            // With unicode: false and no maxLength, the column uses the provider's default
            // non-Unicode string type and length.
            AddColumn("dbo.brisatrafollowupform", "HealthChangesDescribe", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "MedChangesYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "MedChangesNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "MedChangesDescribe", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "PainTreatmentsYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "PainTreatmentsNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "PainTreatmentsDescribe", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "EmploymentChangedYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "EmploymentChangedNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "EmploymentChangedDescribe", c => c.String(unicode: false));
            // Frequency is stored as three independent flags rather than one value, so the schema
            // does not enforce a single choice.
            AddColumn("dbo.brisatrafollowupform", "WorkoutEveryday", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "Workout4to6Times", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "Workout1to3Times", c => c.Boolean(nullable: false));
            // Each reason is its own flag. The "Other" reason pairs with the
            // NoneWorkoutBecauseOtherDescribe text column added just after it.
            AddColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseLowerBack", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseOtherIllness", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseNoTime", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseDontKnowHow", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseNotInterested", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseOther", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseOtherDescribe", c => c.String(unicode: false));
            // Satisfaction answers are stored as strings rather than booleans, so each column
            // holds whatever answer text the application writes.
            AddColumn("dbo.brisatrafollowupform", "SatisfactionOverallSatisfied", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "SatisfactionWaitTimeSatisfactory", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "SatisfactionUnderstandConditionMoreNow", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "SatisfactionRecommendationsAndAdviceHelpful", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "SatisfactionEducationMaterialsUseful", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "SatisfactionConfidentInClinicianAssigned", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "SatisfactionComments", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // Drops run in exactly the reverse of Up's order. A column added in Up without a
            // matching drop here would survive a rollback. Dropping a column discards the form
            // data stored in it.
            DropColumn("dbo.brisatrafollowupform", "SatisfactionComments");
            DropColumn("dbo.brisatrafollowupform", "SatisfactionConfidentInClinicianAssigned");
            DropColumn("dbo.brisatrafollowupform", "SatisfactionEducationMaterialsUseful");
            DropColumn("dbo.brisatrafollowupform", "SatisfactionRecommendationsAndAdviceHelpful");
            DropColumn("dbo.brisatrafollowupform", "SatisfactionUnderstandConditionMoreNow");
            DropColumn("dbo.brisatrafollowupform", "SatisfactionWaitTimeSatisfactory");
            DropColumn("dbo.brisatrafollowupform", "SatisfactionOverallSatisfied");
            DropColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseOtherDescribe");
            DropColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseOther");
            DropColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseNotInterested");
            DropColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseDontKnowHow");
            DropColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseNoTime");
            DropColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseOtherIllness");
            DropColumn("dbo.brisatrafollowupform", "NoneWorkoutBecauseLowerBack");
            DropColumn("dbo.brisatrafollowupform", "Workout1to3Times");
            DropColumn("dbo.brisatrafollowupform", "Workout4to6Times");
            DropColumn("dbo.brisatrafollowupform", "WorkoutEveryday");
            DropColumn("dbo.brisatrafollowupform", "EmploymentChangedDescribe");
            DropColumn("dbo.brisatrafollowupform", "EmploymentChangedNo");
            DropColumn("dbo.brisatrafollowupform", "EmploymentChangedYes");
            DropColumn("dbo.brisatrafollowupform", "PainTreatmentsDescribe");
            DropColumn("dbo.brisatrafollowupform", "PainTreatmentsNo");
            DropColumn("dbo.brisatrafollowupform", "PainTreatmentsYes");
            DropColumn("dbo.brisatrafollowupform", "MedChangesDescribe");
            DropColumn("dbo.brisatrafollowupform", "MedChangesNo");
            DropColumn("dbo.brisatrafollowupform", "MedChangesYes");
            DropColumn("dbo.brisatrafollowupform", "HealthChangesDescribe");
            DropColumn("dbo.brisatrafollowupform", "HealthChangesNo");
            DropColumn("dbo.brisatrafollowupform", "HealthChangesYes");
        }
    }
}
