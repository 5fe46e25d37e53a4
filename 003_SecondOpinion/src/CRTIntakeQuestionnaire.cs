/*
 * Maps one intake questionnaire to a row of the crtintakeq table through Entity Framework. Closed
 * questions are stored as boolean flags, one per choice, so a Yes/No question becomes two columns
 * and a multiple-choice question becomes one column per option. Free-text answers sit in string
 * columns beside the flags. A lock flag with an integer LockedBy travels with the answers, and the
 * row links to a Document entity.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    /// <summary>
    /// The Table attribute fixes the table name, so renaming the class does not move the data.
    /// Serializable lets the runtime serializer copy instances, which also needs any referenced
    /// Document to be serializable.
    /// </summary>
    [Table("crtintakeq")]
    [Serializable]
    public class CRTIntakeQuestionnaire
    {
        /// <summary>
        /// This is the primary key. By Entity Framework convention an int key is
        /// database-generated, so a new instance holds 0 until it is saved.
        /// </summary>
        [Key()]
        public int CRTIntakeQID { get; set; }
        /// <summary>
        /// There is one flag per kind of agency, and several may be true at once. The free-text
        /// property after them holds details and names.
        /// </summary>
        public bool IsSeeingOtherAgenciesFACEW { get; set; }
        public bool IsSeeingOtherAgenciesOther { get; set; }
        public bool IsSeeingOtherAgenciesPediatrician { get; set; }
        public bool IsSeeingOtherAgenciesPublicHealth { get; set; }
        public bool IsSeeingOtherAgenciesSLP { get; set; }
        public bool IsSeeingOtherAgenciesSocialWork { get; set; }
        public bool IsSeeingOtherAgenciesTWM { get; set; }
        public string IsSeeingOtherAgenciesDescribeAndIncludeNames { get; set; }
        public bool PickyEaterEatsLessThan20 { get; set; }
        public bool PickyEaterHasMealMeltdowns { get; set; }
        public bool PickyEaterOther { get; set; }
        public bool PickyEaterRefusesCertainFoods { get; set; }
        public bool PickyEaterRefusesEntire { get; set; }
        public bool PickyEaterRigidlyEatsCertainFoods { get; set; }
        /// <summary>
        /// These are eleven flags, one per point of a 0 to 10 scale. They are declared out of
        /// numeric order, so match them by the number in the name, not by position.
        /// </summary>
        public bool RateLevelOfConcern0 { get; set; }
        public bool RateLevelOfConcern1 { get; set; }
        public bool RateLevelOfConcern10 { get; set; }
        public bool RateLevelOfConcern2 { get; set; }
        public bool RateLevelOfConcern3 { get; set; }
        public bool RateLevelOfConcern4 { get; set; }
        public bool RateLevelOfConcern5 { get; set; }
        public bool RateLevelOfConcern6 { get; set; }
        public bool RateLevelOfConcern7 { get; set; }
        public bool RateLevelOfConcern8 { get; set; }
        public bool RateLevelOfConcern9 { get; set; }
        public string PickyEaterExplain { get; set; }
        /// <summary>
        /// A Yes/No question uses a pair of flags. With both false the question reads as
        /// unanswered, and this class does not stop both from being set.
        /// </summary>
        public bool AttendDaycareNo { get; set; }
        public bool AttendDaycareYes { get; set; }
        public string AttendDaycareWhich { get; set; }
        public bool CanAttendAppointmentShortNoticeNo { get; set; }
        public bool CanAttendAppointmentShortNoticeYes { get; set; }
        public string CaregiverNames { get; set; }
        /// <summary>
        /// These are four graded choices stored as independent flags, like the other option groups.
        /// </summary>
        public bool ChallendesAffectMany { get; set; }
        public bool ChallendesAffectMinimal { get; set; }
        public bool ChallendesAffectSignificant { get; set; }
        public bool ChallendesAffectSome { get; set; }
        public string ChildStrugglesWith { get; set; }
        public string FamilySupport { get; set; }
        public bool FeedingNutritionOrGrowthNo { get; set; }
        public bool FeedingNutritionOrGrowthYes { get; set; }

        public string FeedingNutritionOrGrowthDescribe { get; set; }
        public bool FineMotorSkillsNo { get; set; }
        public bool FineMotorSkillsYes { get; set; }
        public bool GrossMotorSkillsNo { get; set; }
        public bool GrossMotorSkillsYes { get; set; }
        public string GrossMotorSkillsDescribe { get; set; }
        public bool HaveOfficialDiagnosisNo { get; set; }
        public bool HaveOfficialDiagnosisYes { get; set; }
        public string HaveOfficialDiagnosisList { get; set; }
        public bool HearingTestNo { get; set; }
        public bool HearingTestYes { get; set; }
        public bool HistoryOfDevelOrHealthConcernsNo { get; set; }
        public bool HistoryOfDevelOrHealthConcernsYes { get; set; }
        public string HistoryOfDevelOrHealthConcernsDescribe { get; set; }
        public bool HowLongConcern1Month { get; set; }
        public bool HowLongConcern3Month { get; set; }
        public bool HowLongConcern6MonthOrMore { get; set; }
        /// <summary>
        /// This question has only a Yes flag, so false cannot tell a No from a missing answer.
        /// </summary>
        public bool IsFirstChildYes { get; set; }
        public string LanguageSpoken { get; set; }
        public string MainConcern { get; set; }
        public bool MealtimesStressfulNo { get; set; }
        public bool MealtimesStressfulYes { get; set; }
        public string OtherChildAges { get; set; }
        public string PhoneNumber { get; set; }
        public string QuestionsHopeAnswered { get; set; }
        public string ReasonForReferral { get; set; }
        public bool RecentHospitalizationsOrAppointmentsNo { get; set; }
        public bool RecentHospitalizationsOrAppointmentsYes { get; set; }

        public string RecentHospitalizationsOrAppointmentsDescribe { get; set; }
        public string ReferralSource { get; set; }
        public bool SensoryResponsesNo { get; set; }
        public bool SensoryResponsesYes { get; set; }

        public string SensoryResponsesDescribe { get; set; }
        public bool StartedSchoolNo { get; set; }
        public bool StartedSchoolYes { get; set; }
        public bool ToiletingOrSleepNo { get; set; }
        public bool ToiletingOrSleepYes { get; set; }

        public string ToiletingOrSleepDescribe { get; set; }
        public bool UnderstandingTalkingSocializingHearingNo { get; set; }
        public bool UnderstandingTalkingSocializingHearingYes { get; set; }

        public string UnderstandingTalkingSocializingHearingDescribe { get; set; }

        public string FineMorotSkillsDescribe { get; set; }


        /// <summary>
        /// Locked and LockedBy are plain columns with no logic here. LockedBy is not nullable, so
        /// an unlocked row still stores a number, which is 0 unless set.
        /// </summary>
        public bool Locked { get; set; }
        public int LockedBy { get; set; }

        /// <summary>
        /// The property is virtual so Entity Framework can lazy-load the related Document through a
        /// proxy. No foreign key property is declared, so the key column is inferred by convention.
        /// </summary>
        public virtual Document Document { get; set; }

    }
}
