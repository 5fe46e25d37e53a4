/*
 * Extends the existing dbo.sleepwakeq table with the columns for a sleep and wake questionnaire,
 * and removes them again on rollback. The migrations runner calls Up when moving the database
 * forward past this migration and Down when moving back below it. The other half of this partial
 * class supplies the migration Id that places it in that sequence, plus the resource-backed Target
 * snapshot. Up adds 130 columns: most are non-Unicode strings and the rest are non-nullable
 * Booleans. Down drops the same 130 names in exactly the reverse order. Neither method reads or
 * rewrites row data; both only record schema operations.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SleepWakeQFields : DbMigration
    {
        /// <summary>
        /// Each AddColumn call queues an add-column operation against dbo.sleepwakeq instead of
        /// touching the database directly. The provider's SQL generator turns that queue into ALTER
        /// TABLE statements when the migration is applied. The table must already exist, since
        /// nothing here creates it, and each column name must be new on it, or the generated
        /// statement fails when it runs.
        /// </summary>
        public override void Up()
        {
            // c.String(unicode: false) gives a non-Unicode text column with no length limit set
            // here. No nullability argument is passed, so the column builder's default applies.
            // Free-text answers and choice answers alike end up in columns of this shape.
            AddColumn("dbo.sleepwakeq", "SleepProblem", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "SleepProblemBegan", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "SleepingSurface", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "SleepingSurfaceOther", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "JobRequiresShiftWork", c => c.String(unicode: false));
            // Hours and times such as IdealSleepHours, WeekBedTime and WeekGetUpTime are text, not
            // numeric or time types, so the database does no range or format check. "7.5", "07:30"
            // and "around 8" are all accepted, and any arithmetic on these values needs parsing in
            // application code first.
            AddColumn("dbo.sleepwakeq", "IdealSleepHours", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WeekBedTime", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WeekendBedTime", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WeekGetUpTime", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WeekendGetUpTime", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WeekActualSleepHours", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WeekendActualSleepHours", c => c.String(unicode: false));
            // Counts and durations, such as minutes to fall asleep and wakings per night, follow
            // the same text pattern. Sorting these columns in SQL therefore compares characters,
            // not numbers, so "10" sorts before "9".
            AddColumn("dbo.sleepwakeq", "HowLongToFallAsleepMins", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WakeUpPerNightAmount", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "CannotSleepAfterWakeup", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "FeelAfterNightSleep", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "Sleep12HoursOrMore", c => c.String(unicode: false));
            // The nap questions are split into whether naps are taken, how many, how long and why
            // not. All four are text, so the database does not sum or numerically compare the
            // count in HowManyDaytimeNaps.
            AddColumn("dbo.sleepwakeq", "DaytimeNaps", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "HowManyDaytimeNaps", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "LengthOfNap", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WhyNoDaytimeNaps", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "AfterNapFeel", c => c.String(unicode: false));
            // The snoring and breathing questions, through WakeUpWithSoreOrDryThroat, stay as
            // text. That leaves room for answers beyond yes and no, such as a frequency in
            // HowOftenSnore or an age in SnoringStatedAge.
            AddColumn("dbo.sleepwakeq", "Snore", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "HowOftenSnore", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "SnoringDescribedAs", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "SnoringCauses", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "SnoreInAllSleepPositions", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "SnoringStatedAge", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "HoldBreathWhileSleep", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "HaveNasalObstruction", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WakeUpBreathProblems", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WakeUpWithHeadache", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WakeUpWithSoreOrDryThroat", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "SedentaryFightOrFallAsleep", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "DrivingFightSleep", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "DrowsinessGreatest", c => c.String(unicode: false));
            // c.Boolean(false) passes false as the nullable argument, which is the first parameter
            // of the Boolean column builder, so these columns are NOT NULL. They act as
            // checkbox-style flags with no "not answered" state. No defaultValue is passed, so the
            // value given to rows that already exist is left to the provider's SQL generation.
            AddColumn("dbo.sleepwakeq", "RecentProblemsConcentrating", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "RecentProblemsRememberingThigns", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "RecentProblemsMakingDescisions", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "RecentProblemsThinkingThroughThings", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "RecentProblemsStrangeThingsWithoutRealizing", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "RecentProblemsStress", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "RecentProblemsSadness", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "RecentProblemsDepression", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "RecentProblemsWorryingAboutMoney", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "RecentProblemsForgettingPeriodsOfTime", c => c.Boolean(false));
            // After the ten RecentProblems flags the columns switch back to the text shape. The
            // Explanation column next to DepressionAnxietyOrStressInterference pairs a choice with
            // a free-text follow-up, the same pattern used by SleepingSurface and
            // SleepingSurfaceOther.
            AddColumn("dbo.sleepwakeq", "DepressionAnxietyOrStressInterference", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "DepressionAnxietyOrStressInterferenceExplanation", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "DecreaseInSexualFunctionAbility", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "DecreaseInSexualInterest", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "SuddenWeeknessWhenLaughingAngryOrScared", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "FeelParalysedWhenFallingOrWakingFromSleep", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "SeeOrHearThingsThatArntRealWhenLyingInBed", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "DreamDuringNaps", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "DreamImmediatelyAfterFallingAsleep", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "FeelingOfRestlessLegs", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "KickOrTwitchLegsWhenAsleep", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "LegCrampsAtNight", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WakeUpWithMuscleOrJointPains", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "StiffAndAchyAfterNightsSleep", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "TossAndTurnAnExtremeAmount", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "BehaveStrangelyNotFullyAwake", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "Sleepwalk", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "TalkOrScreamInSleep", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "BedwettingProblems", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "GrindTeethWhileAsleep", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WakeUpCoughing", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WakeUpWithStomachAcidTaste", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WakeUpWithHeartaBeatingFastOrIrregular", c => c.String(unicode: false));
            // The exercise group stores whether, what kind, when and how often as four separate
            // text columns. Nothing at the schema level ties the follow-up columns to the first
            // answer, so a row can hold an ExerciseKind while Exercise is empty.
            AddColumn("dbo.sleepwakeq", "Exercise", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "ExerciseKind", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "ExerciseTimeOfDay", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "ExersiceHowOften", c => c.String(unicode: false));
            // The tobacco block mixes column shapes. The question about the past six months is
            // text, while the form flags below it and TobaccoPerDayOrMonth are non-nullable
            // Booleans. Each form is therefore answered as its own true/false column rather than
            // as one multi-choice field.
            AddColumn("dbo.sleepwakeq", "TobaccoOrVapeInPast6Months", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "TobaccoFormCigarettes", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "TobaccoFormCigars", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "TobaccoFormPipes", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "TobaccoFormSmokeless", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "TobaccoPerDayOrMonth", c => c.Boolean(false));
            // Alcohol, street drugs and caffeine each start with a text answer followed by text
            // follow-ups for amount, kind or timing. Amounts such as
            // AverageAlcoholConsumptionPerDay are not numeric, for the same reason as the sleep
            // hours above.
            AddColumn("dbo.sleepwakeq", "DrinkAlcohol", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "AverageAlcoholConsumptionPerDay", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "UseStreetDrugs", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "StreetDrugsKind", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "StreetDrugsHowOften", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "DrinkCaffeinatedBeverages", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "CaffeinatedBeveragesTimesOfDay", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "CaffeinatedBeveragesHowMuchPerDay", c => c.String(unicode: false));
            // The weight columns carry their unit (Lbs) in the column name, and CollarSizeInches
            // names inches, but all of these values are text and the database does not enforce any
            // unit. CurrentHeight names no unit at all, so its format is whatever the writer
            // stores.
            AddColumn("dbo.sleepwakeq", "CurrentWeightLbs", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "IdealWeightLbs", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "MostEverWeighedLbs", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "FiveYearsAgoWeightLbs", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "OneYearAgoWeightLbs", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "CurrentHeight", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "CollarSizeInches", c => c.String(unicode: false));
            // Diet, working hours, medications and the open questions about the sleep problem are
            // all free-text columns with no length limit set here. This gives them room for long
            // narrative answers.
            AddColumn("dbo.sleepwakeq", "EatHealthyDiet", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WhatsWrongWithDiet", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "WorkTotalHoursAWeek", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "MedicationsUsedExceptSleepMeds", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "MedicationsUsedSleepMeds", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "TriedMethodsSleepOrStayAwakeNonMeds", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "OtherDifficultiesInLifeDueToSleepProblems", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "UnderstandingOfSleepProblem", c => c.String(unicode: false));
            // The Ever block holds 26 medical-history flags. Like the RecentProblems group, each
            // is a NOT NULL Boolean, so a row cannot leave any of them unknown; false is the only
            // "no" value available.
            AddColumn("dbo.sleepwakeq", "EverKnockedUnconcious", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverNoseOperation", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverTonsilsAdenoidsRemoved", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverHeadInjury", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverCausedCarAccident", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverSinusitisProblems", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverHeartDisease", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverAdmittedToHospital", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverBreathingProblems", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverSwallowingProblems", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverStomachProblems", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverSeizures", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverAdmittedToPsychiatricHospital", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverSevereAllergies", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverLiverProblems", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverKidneyProblems", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverBowelProblems", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverBladderPorblems", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverThyroidProblems", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverChestProblems", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverHighBloodPressureProblems", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverBadNerves", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverNervousBreakdown", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverTriedHarmSelf", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverAlcoholDrugAbuseTreatment", c => c.Boolean(false));
            AddColumn("dbo.sleepwakeq", "EverPsychOrCounsellingTreatment", c => c.Boolean(false));
            // The last two columns are free text. AnythingElseAboutSleep is the final column
            // added, so it is the first one dropped in Down.
            AddColumn("dbo.sleepwakeq", "MembersOfHoushold", c => c.String(unicode: false));
            AddColumn("dbo.sleepwakeq", "AnythingElseAboutSleep", c => c.String(unicode: false));
        }
        
        /// <summary>
        /// Down reverses Up by dropping all 130 columns, starting with the last one added and
        /// ending with the first. Rolling back this migration discards every answer stored in these
        /// columns. The table itself remains, with whatever columns it had before Up ran.
        /// </summary>
        public override void Down()
        {
            // The column names here must match the strings in Up character for character, as
            // written there. A name that differs would make DropColumn target a column that does
            // not exist, and the rollback would fail.
            DropColumn("dbo.sleepwakeq", "AnythingElseAboutSleep");
            DropColumn("dbo.sleepwakeq", "MembersOfHoushold");
            DropColumn("dbo.sleepwakeq", "EverPsychOrCounsellingTreatment");
            DropColumn("dbo.sleepwakeq", "EverAlcoholDrugAbuseTreatment");
            DropColumn("dbo.sleepwakeq", "EverTriedHarmSelf");
            DropColumn("dbo.sleepwakeq", "EverNervousBreakdown");
            DropColumn("dbo.sleepwakeq", "EverBadNerves");
            DropColumn("dbo.sleepwakeq", "EverHighBloodPressureProblems");
            DropColumn("dbo.sleepwakeq", "EverChestProblems");
            DropColumn("dbo.sleepwakeq", "EverThyroidProblems");
            DropColumn("dbo.sleepwakeq", "EverBladderPorblems");
            DropColumn("dbo.sleepwakeq", "EverBowelProblems");
            DropColumn("dbo.sleepwakeq", "EverKidneyProblems");
            DropColumn("dbo.sleepwakeq", "EverLiverProblems");
            DropColumn("dbo.sleepwakeq", "EverSevereAllergies");
            DropColumn("dbo.sleepwakeq", "EverAdmittedToPsychiatricHospital");
            DropColumn("dbo.sleepwakeq", "EverSeizures");
            DropColumn("dbo.sleepwakeq", "EverStomachProblems");
            DropColumn("dbo.sleepwakeq", "EverSwallowingProblems");
            DropColumn("dbo.sleepwakeq", "EverBreathingProblems");
            DropColumn("dbo.sleepwakeq", "EverAdmittedToHospital");
            DropColumn("dbo.sleepwakeq", "EverHeartDisease");
            DropColumn("dbo.sleepwakeq", "EverSinusitisProblems");
            DropColumn("dbo.sleepwakeq", "EverCausedCarAccident");
            DropColumn("dbo.sleepwakeq", "EverHeadInjury");
            DropColumn("dbo.sleepwakeq", "EverTonsilsAdenoidsRemoved");
            DropColumn("dbo.sleepwakeq", "EverNoseOperation");
            DropColumn("dbo.sleepwakeq", "EverKnockedUnconcious");
            // No data is copied anywhere before these drops. A rollback followed by a fresh Up
            // therefore gives empty text columns and Boolean columns whose values for existing
            // rows come from the provider, not from the old answers.
            DropColumn("dbo.sleepwakeq", "UnderstandingOfSleepProblem");
            DropColumn("dbo.sleepwakeq", "OtherDifficultiesInLifeDueToSleepProblems");
            DropColumn("dbo.sleepwakeq", "TriedMethodsSleepOrStayAwakeNonMeds");
            DropColumn("dbo.sleepwakeq", "MedicationsUsedSleepMeds");
            DropColumn("dbo.sleepwakeq", "MedicationsUsedExceptSleepMeds");
            DropColumn("dbo.sleepwakeq", "WorkTotalHoursAWeek");
            DropColumn("dbo.sleepwakeq", "WhatsWrongWithDiet");
            DropColumn("dbo.sleepwakeq", "EatHealthyDiet");
            DropColumn("dbo.sleepwakeq", "CollarSizeInches");
            DropColumn("dbo.sleepwakeq", "CurrentHeight");
            DropColumn("dbo.sleepwakeq", "OneYearAgoWeightLbs");
            DropColumn("dbo.sleepwakeq", "FiveYearsAgoWeightLbs");
            DropColumn("dbo.sleepwakeq", "MostEverWeighedLbs");
            DropColumn("dbo.sleepwakeq", "IdealWeightLbs");
            DropColumn("dbo.sleepwakeq", "CurrentWeightLbs");
            DropColumn("dbo.sleepwakeq", "CaffeinatedBeveragesHowMuchPerDay");
            DropColumn("dbo.sleepwakeq", "CaffeinatedBeveragesTimesOfDay");
            DropColumn("dbo.sleepwakeq", "DrinkCaffeinatedBeverages");
            DropColumn("dbo.sleepwakeq", "StreetDrugsHowOften");
            DropColumn("dbo.sleepwakeq", "StreetDrugsKind");
            DropColumn("dbo.sleepwakeq", "UseStreetDrugs");
            DropColumn("dbo.sleepwakeq", "AverageAlcoholConsumptionPerDay");
            DropColumn("dbo.sleepwakeq", "DrinkAlcohol");
            // TobaccoPerDayOrMonth and the four form flags are dropped just before the text column
            // they follow in Up. This keeps the drops in the exact reverse of the add order.
            DropColumn("dbo.sleepwakeq", "TobaccoPerDayOrMonth");
            DropColumn("dbo.sleepwakeq", "TobaccoFormSmokeless");
            DropColumn("dbo.sleepwakeq", "TobaccoFormPipes");
            DropColumn("dbo.sleepwakeq", "TobaccoFormCigars");
            DropColumn("dbo.sleepwakeq", "TobaccoFormCigarettes");
            DropColumn("dbo.sleepwakeq", "TobaccoOrVapeInPast6Months");
            DropColumn("dbo.sleepwakeq", "ExersiceHowOften");
            DropColumn("dbo.sleepwakeq", "ExerciseTimeOfDay");
            DropColumn("dbo.sleepwakeq", "ExerciseKind");
            DropColumn("dbo.sleepwakeq", "Exercise");
            DropColumn("dbo.sleepwakeq", "WakeUpWithHeartaBeatingFastOrIrregular");
            DropColumn("dbo.sleepwakeq", "WakeUpWithStomachAcidTaste");
            DropColumn("dbo.sleepwakeq", "WakeUpCoughing");
            DropColumn("dbo.sleepwakeq", "GrindTeethWhileAsleep");
            DropColumn("dbo.sleepwakeq", "BedwettingProblems");
            DropColumn("dbo.sleepwakeq", "TalkOrScreamInSleep");
            DropColumn("dbo.sleepwakeq", "Sleepwalk");
            DropColumn("dbo.sleepwakeq", "BehaveStrangelyNotFullyAwake");
            DropColumn("dbo.sleepwakeq", "TossAndTurnAnExtremeAmount");
            DropColumn("dbo.sleepwakeq", "StiffAndAchyAfterNightsSleep");
            DropColumn("dbo.sleepwakeq", "WakeUpWithMuscleOrJointPains");
            DropColumn("dbo.sleepwakeq", "LegCrampsAtNight");
            DropColumn("dbo.sleepwakeq", "KickOrTwitchLegsWhenAsleep");
            DropColumn("dbo.sleepwakeq", "FeelingOfRestlessLegs");
            DropColumn("dbo.sleepwakeq", "DreamImmediatelyAfterFallingAsleep");
            DropColumn("dbo.sleepwakeq", "DreamDuringNaps");
            DropColumn("dbo.sleepwakeq", "SeeOrHearThingsThatArntRealWhenLyingInBed");
            DropColumn("dbo.sleepwakeq", "FeelParalysedWhenFallingOrWakingFromSleep");
            DropColumn("dbo.sleepwakeq", "SuddenWeeknessWhenLaughingAngryOrScared");
            DropColumn("dbo.sleepwakeq", "DecreaseInSexualInterest");
            DropColumn("dbo.sleepwakeq", "DecreaseInSexualFunctionAbility");
            DropColumn("dbo.sleepwakeq", "DepressionAnxietyOrStressInterferenceExplanation");
            DropColumn("dbo.sleepwakeq", "DepressionAnxietyOrStressInterference");
            DropColumn("dbo.sleepwakeq", "RecentProblemsForgettingPeriodsOfTime");
            DropColumn("dbo.sleepwakeq", "RecentProblemsWorryingAboutMoney");
            DropColumn("dbo.sleepwakeq", "RecentProblemsDepression");
            DropColumn("dbo.sleepwakeq", "RecentProblemsSadness");
            DropColumn("dbo.sleepwakeq", "RecentProblemsStress");
            DropColumn("dbo.sleepwakeq", "RecentProblemsStrangeThingsWithoutRealizing");
            DropColumn("dbo.sleepwakeq", "RecentProblemsThinkingThroughThings");
            DropColumn("dbo.sleepwakeq", "RecentProblemsMakingDescisions");
            DropColumn("dbo.sleepwakeq", "RecentProblemsRememberingThigns");
            // RecentProblemsConcentrating was the first Boolean column added. After this line,
            // every remaining drop in Down removes a text column.
            DropColumn("dbo.sleepwakeq", "RecentProblemsConcentrating");
            DropColumn("dbo.sleepwakeq", "DrowsinessGreatest");
            DropColumn("dbo.sleepwakeq", "DrivingFightSleep");
            DropColumn("dbo.sleepwakeq", "SedentaryFightOrFallAsleep");
            DropColumn("dbo.sleepwakeq", "WakeUpWithSoreOrDryThroat");
            DropColumn("dbo.sleepwakeq", "WakeUpWithHeadache");
            DropColumn("dbo.sleepwakeq", "WakeUpBreathProblems");
            DropColumn("dbo.sleepwakeq", "HaveNasalObstruction");
            DropColumn("dbo.sleepwakeq", "HoldBreathWhileSleep");
            DropColumn("dbo.sleepwakeq", "SnoringStatedAge");
            DropColumn("dbo.sleepwakeq", "SnoreInAllSleepPositions");
            DropColumn("dbo.sleepwakeq", "SnoringCauses");
            DropColumn("dbo.sleepwakeq", "SnoringDescribedAs");
            DropColumn("dbo.sleepwakeq", "HowOftenSnore");
            DropColumn("dbo.sleepwakeq", "Snore");
            DropColumn("dbo.sleepwakeq", "AfterNapFeel");
            DropColumn("dbo.sleepwakeq", "WhyNoDaytimeNaps");
            DropColumn("dbo.sleepwakeq", "LengthOfNap");
            DropColumn("dbo.sleepwakeq", "HowManyDaytimeNaps");
            DropColumn("dbo.sleepwakeq", "DaytimeNaps");
            DropColumn("dbo.sleepwakeq", "Sleep12HoursOrMore");
            DropColumn("dbo.sleepwakeq", "FeelAfterNightSleep");
            DropColumn("dbo.sleepwakeq", "CannotSleepAfterWakeup");
            DropColumn("dbo.sleepwakeq", "WakeUpPerNightAmount");
            DropColumn("dbo.sleepwakeq", "HowLongToFallAsleepMins");
            DropColumn("dbo.sleepwakeq", "WeekendActualSleepHours");
            DropColumn("dbo.sleepwakeq", "WeekActualSleepHours");
            DropColumn("dbo.sleepwakeq", "WeekendGetUpTime");
            DropColumn("dbo.sleepwakeq", "WeekGetUpTime");
            DropColumn("dbo.sleepwakeq", "WeekendBedTime");
            DropColumn("dbo.sleepwakeq", "WeekBedTime");
            DropColumn("dbo.sleepwakeq", "IdealSleepHours");
            DropColumn("dbo.sleepwakeq", "JobRequiresShiftWork");
            DropColumn("dbo.sleepwakeq", "SleepingSurfaceOther");
            DropColumn("dbo.sleepwakeq", "SleepingSurface");
            DropColumn("dbo.sleepwakeq", "SleepProblemBegan");
            // SleepProblem was the first column Up added, so it is the last one dropped. Dropping
            // it returns dbo.sleepwakeq to the columns it had before this migration.
            DropColumn("dbo.sleepwakeq", "SleepProblem");
        }
    }
}
