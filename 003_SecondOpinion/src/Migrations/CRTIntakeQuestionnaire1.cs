/*
 * Extends the intake questionnaire table dbo.crtintakeq with 81 new answer columns: 60
 * non-nullable boolean flags and 21 nullable nvarchar text fields. Entity Framework 6 runs Up when
 * the database is migrated forward past this migration and Down when it is rolled back below it.
 * Up adds all 81 columns and Down drops those same 81 columns in exactly the reverse order. The
 * flags record checkbox or radio choices as separate columns, and the text fields hold the
 * matching free-text answers. The two methods share no state; the migration's identity and model
 * snapshot come from the generated partial class.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CRTIntakeQuestionnaire1 : DbMigration
    {
        /// <summary>
        /// Issues one ALTER TABLE per call, in source order, against the existing crtintakeq table.
        /// All boolean columns come before all string columns. Any model property that maps to one
        /// of these columns needs the same column name, or the model and the schema will disagree.
        /// After this runs, rows that existed before it read false in all 60 new flags. For
        /// example, a record saved earlier with no daycare answer shows AttendDaycareYes = false
        /// and AttendDaycareNo = false.
        /// </summary>
        public override void Up()
        {
            // These seven flags are separate columns rather than one choice column, so a single
            // row can set any number of them at once. The FACEW, SLP and TWM suffixes are used
            // exactly as they stand. nullable: false combined with defaultValue: false lets the
            // column be added to a table that already has rows; without the default, a NOT NULL
            // column could not be added to a non-empty table.
            AddColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesFACEW", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesOther", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesPediatrician", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesPublicHealth", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesSLP", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesSocialWork", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesTWM", c => c.Boolean(nullable: false, defaultValue: false));
            // The six picky-eater options are independent flags like the ones above. The free-text
            // PickyEaterExplain column further down holds the written detail for them.
            AddColumn("dbo.crtintakeq", "PickyEaterEatsLessThan20", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "PickyEaterHasMealMeltdowns", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "PickyEaterOther", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "PickyEaterRefusesCertainFoods", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "PickyEaterRefusesEntire", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "PickyEaterRigidlyEatsCertainFoods", c => c.Boolean(nullable: false, defaultValue: false));
            // Adds eleven flags, suffixed 0 through 10, one column per rating value. They appear
            // here in string-sort order (0, 1, 10, 2 … 9), not numeric order. Nothing in the
            // schema stops more than one of them from being true, or all of them from being false.
            // Code that reads a single rating has to scan all eleven columns. Each column defaults
            // to false, so existing rows have no rating set.
            AddColumn("dbo.crtintakeq", "RateLevelOfConcern0", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "RateLevelOfConcern1", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "RateLevelOfConcern10", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "RateLevelOfConcern2", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "RateLevelOfConcern3", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "RateLevelOfConcern4", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "RateLevelOfConcern5", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "RateLevelOfConcern6", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "RateLevelOfConcern7", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "RateLevelOfConcern8", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "RateLevelOfConcern9", c => c.Boolean(nullable: false, defaultValue: false));
            // From here the answers mostly come in Yes/No pairs stored as two independent columns.
            // A pair with both values false means neither option was chosen. The schema itself
            // does not prevent both from being true, so any exclusivity has to be enforced by the
            // code that writes these columns. The four ChallendesAffect columns follow the same
            // pattern, with four options instead of two.
            AddColumn("dbo.crtintakeq", "AttendDaycareNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "AttendDaycareYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "CanAttendAppointmentShortNoticeNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "CanAttendAppointmentShortNoticeYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "ChallendesAffectMany", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "ChallendesAffectMinimal", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "ChallendesAffectSignificant", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "ChallendesAffectSome", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "FeedingNutritionOrGrowthNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "FeedingNutritionOrGrowthYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "FineMotorSkillsNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "FineMotorSkillsYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "GrossMotorSkillsNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "GrossMotorSkillsYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "HaveOfficialDiagnosisNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "HaveOfficialDiagnosisYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "HearingTestNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "HearingTestYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "HistoryOfDevelOrHealthConcernsNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "HistoryOfDevelOrHealthConcernsYes", c => c.Boolean(nullable: false, defaultValue: false));
            // The concern-duration answer uses three flags (1 month, 3 months, 6 months or more),
            // with the same default of false and no constraint linking them. IsFirstChildYes, just
            // below, is a single flag rather than a pair.
            AddColumn("dbo.crtintakeq", "HowLongConcern1Month", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "HowLongConcern3Month", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "HowLongConcern6MonthOrMore", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "IsFirstChildYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "MealtimesStressfulNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "MealtimesStressfulYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "RecentHospitalizationsOrAppointmentsNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "RecentHospitalizationsOrAppointmentsYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "SensoryResponsesNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "SensoryResponsesYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "StartedSchoolNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "StartedSchoolYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "ToiletingOrSleepNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "ToiletingOrSleepYes", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "UnderstandingTalkingSocializingHearingNo", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.crtintakeq", "UnderstandingTalkingSocializingHearingYes", c => c.Boolean(nullable: false, defaultValue: false));
            // The string columns allow NULL and carry a default of an empty string. Under EF6's
            // SQL Server generator, storeType "nvarchar" with maxLength 500 produces
            // nvarchar(500). Because the columns are nullable, code reading them has to handle
            // null values as well as text. Writes longer than the declared length are rejected by
            // the database, not truncated.
            AddColumn("dbo.crtintakeq", "AttendDaycareWhich", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "CaregiverNames", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            // Longer narrative answers get maxLength 1000 rather than 500. The length is chosen
            // per column, not per topic: for example, GrossMotorSkillsDescribe is 500 while
            // FeedingNutritionOrGrowthDescribe is 1000. If a model property that maps here
            // declares a different length, the two have to be reconciled in a later migration.
            AddColumn("dbo.crtintakeq", "ChildStrugglesWith", c => c.String(nullable: true, maxLength: 1000, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "FamilySupport", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "FeedingNutritionOrGrowthDescribe", c => c.String(nullable: true, maxLength: 1000, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "GrossMotorSkillsDescribe", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "HaveOfficialDiagnosisList", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "HistoryOfDevelOrHealthConcernsDescribe", c => c.String(nullable: true, maxLength: 1000, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesDescribeAndIncludeNames", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "LanguageSpoken", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "MainConcern", c => c.String(nullable: true, maxLength: 1000, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "OtherChildAges", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            // The phone number is stored as plain nvarchar(500) text. The schema imposes no
            // numeric type or format on it.
            AddColumn("dbo.crtintakeq", "PhoneNumber", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "PickyEaterExplain", c => c.String(nullable: true, maxLength: 1000, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "QuestionsHopeAnswered", c => c.String(nullable: true, maxLength: 1000, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "ReasonForReferral", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "RecentHospitalizationsOrAppointmentsDescribe", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "ReferralSource", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "SensoryResponsesDescribe", c => c.String(nullable: true, maxLength: 1000, storeType: "nvarchar", defaultValue: ""));
            AddColumn("dbo.crtintakeq", "ToiletingOrSleepDescribe", c => c.String(nullable: true, maxLength: 500, storeType: "nvarchar", defaultValue: ""));
            // This is the last column added. Down removes it first, which keeps Down an exact
            // mirror of Up.
            AddColumn("dbo.crtintakeq", "UnderstandingTalkingSocializingHearingDescribe", c => c.String(nullable: true, maxLength: 1000, storeType: "nvarchar", defaultValue: ""));
        }
        
        /// <summary>
        /// Reverses Up by dropping every column it added, in reverse order. Any answers stored in
        /// these columns are lost when Down runs, and re-running Up afterwards restores only the
        /// defaults, not the old values. Rolling back past this migration is therefore destructive
        /// for any questionnaire data collected after it was applied.
        /// </summary>
        public override void Down()
        {
            // The string columns are dropped first because they were added last. Together they
            // make up the 21 text fields from Up, ordered from
            // UnderstandingTalkingSocializingHearingDescribe back to AttendDaycareWhich.
            DropColumn("dbo.crtintakeq", "UnderstandingTalkingSocializingHearingDescribe");
            DropColumn("dbo.crtintakeq", "ToiletingOrSleepDescribe");
            DropColumn("dbo.crtintakeq", "SensoryResponsesDescribe");
            DropColumn("dbo.crtintakeq", "ReferralSource");
            DropColumn("dbo.crtintakeq", "RecentHospitalizationsOrAppointmentsDescribe");
            DropColumn("dbo.crtintakeq", "ReasonForReferral");
            DropColumn("dbo.crtintakeq", "QuestionsHopeAnswered");
            DropColumn("dbo.crtintakeq", "PickyEaterExplain");
            DropColumn("dbo.crtintakeq", "PhoneNumber");
            DropColumn("dbo.crtintakeq", "OtherChildAges");
            DropColumn("dbo.crtintakeq", "MainConcern");
            DropColumn("dbo.crtintakeq", "LanguageSpoken");
            DropColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesDescribeAndIncludeNames");
            DropColumn("dbo.crtintakeq", "HistoryOfDevelOrHealthConcernsDescribe");
            DropColumn("dbo.crtintakeq", "HaveOfficialDiagnosisList");
            DropColumn("dbo.crtintakeq", "GrossMotorSkillsDescribe");
            DropColumn("dbo.crtintakeq", "FeedingNutritionOrGrowthDescribe");
            DropColumn("dbo.crtintakeq", "FamilySupport");
            DropColumn("dbo.crtintakeq", "ChildStrugglesWith");
            DropColumn("dbo.crtintakeq", "CaregiverNames");
            DropColumn("dbo.crtintakeq", "AttendDaycareWhich");
            // The 60 boolean columns follow in reverse of their Up order, so each Yes column is
            // dropped before its No partner.
            DropColumn("dbo.crtintakeq", "UnderstandingTalkingSocializingHearingYes");
            DropColumn("dbo.crtintakeq", "UnderstandingTalkingSocializingHearingNo");
            DropColumn("dbo.crtintakeq", "ToiletingOrSleepYes");
            DropColumn("dbo.crtintakeq", "ToiletingOrSleepNo");
            DropColumn("dbo.crtintakeq", "StartedSchoolYes");
            DropColumn("dbo.crtintakeq", "StartedSchoolNo");
            DropColumn("dbo.crtintakeq", "SensoryResponsesYes");
            DropColumn("dbo.crtintakeq", "SensoryResponsesNo");
            DropColumn("dbo.crtintakeq", "RecentHospitalizationsOrAppointmentsYes");
            DropColumn("dbo.crtintakeq", "RecentHospitalizationsOrAppointmentsNo");
            DropColumn("dbo.crtintakeq", "MealtimesStressfulYes");
            DropColumn("dbo.crtintakeq", "MealtimesStressfulNo");
            DropColumn("dbo.crtintakeq", "IsFirstChildYes");
            DropColumn("dbo.crtintakeq", "HowLongConcern6MonthOrMore");
            DropColumn("dbo.crtintakeq", "HowLongConcern3Month");
            DropColumn("dbo.crtintakeq", "HowLongConcern1Month");
            DropColumn("dbo.crtintakeq", "HistoryOfDevelOrHealthConcernsYes");
            DropColumn("dbo.crtintakeq", "HistoryOfDevelOrHealthConcernsNo");
            DropColumn("dbo.crtintakeq", "HearingTestYes");
            DropColumn("dbo.crtintakeq", "HearingTestNo");
            DropColumn("dbo.crtintakeq", "HaveOfficialDiagnosisYes");
            DropColumn("dbo.crtintakeq", "HaveOfficialDiagnosisNo");
            DropColumn("dbo.crtintakeq", "GrossMotorSkillsYes");
            DropColumn("dbo.crtintakeq", "GrossMotorSkillsNo");
            DropColumn("dbo.crtintakeq", "FineMotorSkillsYes");
            DropColumn("dbo.crtintakeq", "FineMotorSkillsNo");
            DropColumn("dbo.crtintakeq", "FeedingNutritionOrGrowthYes");
            DropColumn("dbo.crtintakeq", "FeedingNutritionOrGrowthNo");
            DropColumn("dbo.crtintakeq", "ChallendesAffectSome");
            DropColumn("dbo.crtintakeq", "ChallendesAffectSignificant");
            DropColumn("dbo.crtintakeq", "ChallendesAffectMinimal");
            DropColumn("dbo.crtintakeq", "ChallendesAffectMany");
            DropColumn("dbo.crtintakeq", "CanAttendAppointmentShortNoticeYes");
            DropColumn("dbo.crtintakeq", "CanAttendAppointmentShortNoticeNo");
            DropColumn("dbo.crtintakeq", "AttendDaycareYes");
            DropColumn("dbo.crtintakeq", "AttendDaycareNo");
            // The rating flags are dropped 9 down to 2, then 10, 1 and 0. This is the exact
            // reverse of the string-sort order used when they were added.
            DropColumn("dbo.crtintakeq", "RateLevelOfConcern9");
            DropColumn("dbo.crtintakeq", "RateLevelOfConcern8");
            DropColumn("dbo.crtintakeq", "RateLevelOfConcern7");
            DropColumn("dbo.crtintakeq", "RateLevelOfConcern6");
            DropColumn("dbo.crtintakeq", "RateLevelOfConcern5");
            DropColumn("dbo.crtintakeq", "RateLevelOfConcern4");
            DropColumn("dbo.crtintakeq", "RateLevelOfConcern3");
            DropColumn("dbo.crtintakeq", "RateLevelOfConcern2");
            DropColumn("dbo.crtintakeq", "RateLevelOfConcern10");
            DropColumn("dbo.crtintakeq", "RateLevelOfConcern1");
            DropColumn("dbo.crtintakeq", "RateLevelOfConcern0");
            DropColumn("dbo.crtintakeq", "PickyEaterRigidlyEatsCertainFoods");
            DropColumn("dbo.crtintakeq", "PickyEaterRefusesEntire");
            DropColumn("dbo.crtintakeq", "PickyEaterRefusesCertainFoods");
            DropColumn("dbo.crtintakeq", "PickyEaterOther");
            DropColumn("dbo.crtintakeq", "PickyEaterHasMealMeltdowns");
            DropColumn("dbo.crtintakeq", "PickyEaterEatsLessThan20");
            DropColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesTWM");
            DropColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesSocialWork");
            DropColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesSLP");
            DropColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesPublicHealth");
            DropColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesPediatrician");
            DropColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesOther");
            // This is the first column Up added, so dropping it last completes the mirror. After
            // this line, crtintakeq has none of the columns introduced by this migration.
            DropColumn("dbo.crtintakeq", "IsSeeingOtherAgenciesFACEW");
        }
    }
}
