/*
 * Stores one follow-up questionnaire as a single flat row and has no behaviour of its own. Each
 * tick-box answer is a separate bool property, each typed or rated answer is a string, and a few
 * int fields hold the key, a document reference and the lock state. Entity Framework style
 * annotations map each property to a column of the same name, so the object is only filled, saved
 * and read back through these getters and setters. No property checks or depends on another, so
 * keeping related answers consistent is left to the code that fills the object.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    /// <summary>
    /// Mapped to the lowercase table name "brisatrafollowupform". Renaming the class leaves the
    /// table name unchanged, but renaming a property renames its column. Marked Serializable, so
    /// any Document attached below must also be serializable for binary serialization to succeed.
    /// </summary>
    [Table("brisatrafollowupform")]
    [Serializable]
    public class BRISATRAFollowUpForm
    {
        #region Standard Properties
        /// <summary>
        /// With a single int key and no override, Entity Framework conventions treat the value as
        /// generated by the database, so a new form is normally added with 0 and gets its real ID
        /// when it is saved.
        /// </summary>
        [Key]
        public int BRISATRAFollowUpFormID { get; set; }
        #endregion

        #region ODI Pain Intensity Section
        /// <summary>
        /// Each of the six options is its own bool column rather than one value for the whole
        /// section. Nothing here stops two options from being true or all of them from being false,
        /// so an unanswered section reads as six false flags. The same layout repeats in every
        /// six-option section below.
        /// </summary>
        public bool ODIPainIntesityNone { get; set; }
        public bool ODIPainIntesityVeryMild { get; set; }
        public bool ODIPainIntesityModerate { get; set; }
        public bool ODIPainIntesityFairlySevere { get; set; }
        public bool ODIPainIntesityVerySevere { get; set; }
        public bool ODIPainIntesityWorst { get; set; }
        #endregion

        #region ODI Personal Care Section
        public bool ODIPersonalCareNormal { get; set; }
        public bool ODIPersonalCareVeryPainful { get; set; }
        public bool ODIPersonalCarePainfulSlowAndCareful { get; set; }
        public bool ODIPersonalCareNeedLittleHelp { get; set; }
        public bool ODIPersonalCareNeedHelpMostly { get; set; }
        public bool ODIPersonalCareAbsent { get; set; }
        #endregion

        #region ODI Lifing Section
        public bool ODILifingYes { get; set; }
        public bool ODILifingYesWithExtraPain { get; set; }
        public bool ODILifingOnlyConvenientlyPositioned { get; set; }
        public bool ODILifingOnlyLightConvenientlyPositioned { get; set; }
        public bool ODILifingOnlyVeryLight { get; set; }
        public bool ODILifingNo { get; set; }
        #endregion

        #region ODI Walking Section
        public bool ODIWalkingNoPain { get; set; }
        public bool ODIWalkingOneOrLessMiles { get; set; }
        public bool ODIWalkingHalfOrLessMiles { get; set; }
        public bool ODIWalkingQuarterOrLessMiles { get; set; }
        public bool ODIWalkingOnlyWithStickOrCrutches { get; set; }
        public bool ODIWalkingNoneOnlyCrawl { get; set; }
        #endregion

        #region ODI Sitting Section
        public bool ODISittingYes { get; set; }
        public bool ODISittingOnlyFaveChair { get; set; }
        public bool ODISittingOneHourOrLess { get; set; }
        public bool ODISittingYesThirtyMinutesOrLess { get; set; }
        public bool ODISittingTenMinutesOrLess { get; set; }
        public bool ODISittingNone { get; set; }
        #endregion

        #region ODI Standing Section
        public bool ODIStandingYes { get; set; }
        public bool ODIStandingWithExtraPain { get; set; }
        public bool ODIStandingOneHourOrLess { get; set; }
        public bool ODIStandingThirtyMinutesOrLess { get; set; }
        public bool ODIStandingTenMinutesOrLess { get; set; }
        public bool ODIStandingNone { get; set; }
        #endregion

        #region ODI Sleeping Section
        public bool ODISleepNeverDisturbed { get; set; }
        public bool ODISleepOccasionallyDistrubed { get; set; }
        public bool ODISleepLessThanSixHours { get; set; }
        public bool ODISleepLessThanFourHours { get; set; }
        public bool ODISleepLessThanTwoHours { get; set; }
        public bool ODISleepNone { get; set; }
        #endregion

        #region ODI Sex Life Section
        /// <summary>
        /// These flags lack the ODI prefix used by the neighbouring sections, so their columns
        /// follow the property names exactly as written, e.g. SexLifeNone rather than
        /// ODISexLifeNone.
        /// </summary>
        public bool SexLifeNormal { get; set; }
        public bool SexLifeNormalWithExtraPain { get; set; }
        public bool SexLifeNormalButVeryPainful { get; set; }
        public bool SexLifeSeverelyRestrictedByPain { get; set; }
        public bool SexLifeNearlyAbsent { get; set; }
        public bool SexLifeNone { get; set; }
        #endregion

        #region ODI Social Life Section
        public bool ODISocialNormal { get; set; }
        public bool ODISocialButIncreasesPain { get; set; }
        public bool ODISocialNoSignificantEffect { get; set; }
        public bool ODISocialRestricted { get; set; }
        public bool ODISocialRestrictedToHome { get; set; }
        public bool ODISocialNone { get; set; }
        #endregion

        #region ODI Traveling Section
        public bool ODITravelAnywhere { get; set; }
        public bool ODITravelAnywhereWithExtraPain { get; set; }
        public bool ODITravelOverTwoHoursManagable { get; set; }
        public bool ODITravelLessThanOneHour { get; set; }
        public bool ODITravelLessThanThirtyMinutes { get; set; }
        public bool ODITravelNone { get; set; }
        #endregion

        #region STarT Back Section
        /// <summary>
        /// Each statement has an Agree flag and a Disagree flag. Both false means unanswered, and
        /// the type also allows both to be true.
        /// </summary>
        public bool BackPainSpreadToLegsAgree { get; set; }
        public bool BackPainSpreadToLegsDisagree { get; set; }
        public bool PainInShoulderOrNeckAgree { get; set; }
        public bool PainInShoulderOrNeckDisagree { get; set; }
        public bool OnlyWalkedShortDistAgree { get; set; }
        public bool OnlyWalkedShortDistDisagree { get; set; }
        public bool DressedSlowlyAgree { get; set; }
        public bool DressedSlowlyDisagree { get; set; }
        public bool NotSafeToBePhysicallyActiveAgree { get; set; }
        public bool NotSafeToBePhysicallyActiveDisagree { get; set; }
        public bool WorriedThoughtsAgree { get; set; }
        public bool WorriedThoughtsDisagree { get; set; }
        public bool NeverGetBetterAgree { get; set; }
        public bool NeverGetBetterDisagree { get; set; }
        public bool StoppedEnjoyingAgree { get; set; }
        public bool StoppedEnjoyingDisagree { get; set; }
        /// <summary>
        /// This group has five options rather than six but follows the same one-column-per-option
        /// rule.
        /// </summary>
        public bool BothersomeNotAtAll { get; set; }
        public bool BothersomeSlightly { get; set; }
        public bool BothersomeModerately { get; set; }
        public bool BothersomeVeryMuch { get; set; }
        public bool BothersomeExtremely { get; set; }
        #endregion

        #region Current Pain History And Treatments Section
        /// <summary>
        /// For each question, Yes and No are separate flags and the Describe text is independent of
        /// them. Text can therefore be stored even when No is set or when neither flag is set, and
        /// each string is null on a new object.
        /// </summary>
        public bool HealthChangesYes { get; set; }
        public bool HealthChangesNo { get; set; }
        public string HealthChangesDescribe { get; set; }

        public bool MedChangesYes { get; set; }
        public bool MedChangesNo { get; set; }
        public string MedChangesDescribe { get; set; }

        public bool PainTreatmentsYes { get; set; }
        public bool PainTreatmentsNo { get; set; }
        public string PainTreatmentsDescribe { get; set; }

        public bool EmploymentChangedYes { get; set; }
        public bool EmploymentChangedNo { get; set; }
        public string EmploymentChangedDescribe { get; set; }
        #endregion

        #region Work Out Since Last Visit Section
        /// <summary>
        /// The three frequency flags and the six reasons for not working out are all independent
        /// columns. NoneWorkoutBecauseOtherDescribe is plain text, and this class does not tie it
        /// to NoneWorkoutBecauseOther.
        /// </summary>
        public bool WorkoutEveryday { get; set; }
        public bool Workout4to6Times { get; set; }
        public bool Workout1to3Times { get; set; }
        public bool NoneWorkoutBecauseLowerBack { get; set; }
        public bool NoneWorkoutBecauseOtherIllness { get; set; }
        public bool NoneWorkoutBecauseNoTime { get; set; }
        public bool NoneWorkoutBecauseDontKnowHow { get; set; }
        public bool NoneWorkoutBecauseNotInterested { get; set; }
        public bool NoneWorkoutBecauseOther { get; set; }
        public string NoneWorkoutBecauseOtherDescribe { get; set; }
        #endregion

        #region Satisfaction Section
        /// <summary>
        /// Ratings are kept as strings, so no numeric range or scale is enforced here. Sorting or
        /// averaging them requires the reader to parse them first.
        /// </summary>
        public string SatisfactionOverallSatisfied { get; set; }
        public string SatisfactionWaitTimeSatisfactory { get; set; }
        public string SatisfactionUnderstandConditionMoreNow { get; set; }
        public string SatisfactionRecommendationsAndAdviceHelpful { get; set; }
        public string SatisfactionEducationMaterialsUseful { get; set; }
        public string SatisfactionConfidentInClinicianAssigned { get; set; }
        public string SatisfactionComments { get; set; }
        #endregion

        #region Back Pain Sections
        /// <summary>
        /// Pain levels and durations are also free strings, so both "5" and "30 min" can be stored.
        /// Any unit or range has to be handled where the values are entered or shown.
        /// </summary>
        public string BackPainAtBest { get; set; }
        public string BackPainAtWorst { get; set; }
        public string LegPainAtBest { get; set; }
        public string LegPainAtWorst { get; set; }
        public string HowLongSitComfortably { get; set; }
        public string HowLongStandComfortably { get; set; }
        public string HowLongWalkComfortably { get; set; }
        public string HowLongSleepComfortably { get; set; }
        #endregion

        #region Symptoms Sections
        public string LowBackPain { get; set; }
        public string LegPain { get; set; }
        public string NumbLegOrFoot { get; set; }
        public string WeaknessInLegOrFoot { get; set; }
        #endregion

        #region Body Diagram
        public bool PainIsImproving { get; set; }
        public bool PainIsStayingTheSame { get; set; }
        public bool PainIsGettingWorse { get; set; }
        /// <summary>
        /// This flag is a separate column from the NoneWorkoutBecause flags above, and setting it
        /// changes none of them.
        /// </summary>
        public bool WrokoutNone { get; set; }
        /// <summary>
        /// This is a plain int, so a form with no diagram still stores a number, which is 0 on a
        /// new object.
        /// </summary>
        public int BackPainDiagramDocumentID { get; set; }
        /// <summary>
        /// Locked and LockedBy are set independently of each other. LockedBy keeps whatever value
        /// it had, 0 by default, whether or not Locked is true.
        /// </summary>
        public bool Locked { get; set; }
        public int LockedBy { get; set; }
        #endregion
        #region Relationship Properties
        /// <summary>
        /// Being virtual lets Entity Framework substitute a lazy-loading proxy when proxies are
        /// enabled, so reading this property may trigger a database query.
        /// </summary>
        public virtual Document Document { get; set; }
        #endregion

    }
}
