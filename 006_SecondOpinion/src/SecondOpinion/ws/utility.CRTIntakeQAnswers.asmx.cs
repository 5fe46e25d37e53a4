/*
 * Defines plain data-carrier classes, nested in the utility web service, that hold the answers to
 * two intake questionnaires and a small request for loading one of them. The classes have no
 * behavior. Every member is an auto-property with a public getter and setter, so whatever fills or
 * reads them works on the values directly. Anything left unset keeps its default: 0, false or
 * null. Choice questions are stored as separate boolean flags, one per option, and no member
 * checks that the options are mutually exclusive.
 */
using System.ComponentModel;
using System.Net.Mail;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;



using System.Net.Http;


using LanraZo.Util;

using Spire.Pdf;
using Spire.Pdf.Graphics;

using LanraZo.Web.FormInput;
using System.Xml.Serialization;

using System.Dynamic;

using SecondOpinion.DataModel;
using SecondOpinion.Dal;

using PayPal.Api;
using System.Data.Common;
using System.Web.Http.Routing;
using SecondOpinion.Bus;

using myLFLib;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        public partial class CRTIntakeQClass
        {
            /// <summary>
            /// DocumentID, PatientID and ReferralID are 0 when never assigned, so these values
            /// alone cannot tell an unset id from a literal 0.
            /// </summary>
            public int DocumentID { get; set; }
            public int PatientID { get; set; }
            public int ReferralID { get; set; }
            /// <summary>
            /// Defaults to false, so an object built without setting it reads as not a draft.
            /// </summary>
            public bool IsDraft { get; set; }
            /// <summary>
            /// There is one flag per agency option, and any combination may be true at once, since
            /// nothing here ties the flags together.
            /// </summary>
            public bool IsSeeingOtherAgenciesFACEW { get; set; }
            public bool IsSeeingOtherAgenciesOther { get; set; }
            public bool IsSeeingOtherAgenciesPediatrician { get; set; }
            public bool IsSeeingOtherAgenciesPublicHealth { get; set; }
            public bool IsSeeingOtherAgenciesSLP { get; set; }
            public bool IsSeeingOtherAgenciesSocialWork { get; set; }
            public bool IsSeeingOtherAgenciesTWM { get; set; }
            public bool PickyEaterEatsLessThan20 { get; set; }
            public bool PickyEaterHasMealMeltdowns { get; set; }
            public bool PickyEaterOther { get; set; }
            public bool PickyEaterRefusesCertainFoods { get; set; }
            public bool PickyEaterRefusesEntire { get; set; }
            public bool PickyEaterRigidlyEatsCertainFoods { get; set; }
            /// <summary>
            /// The 0 to 10 rating is spread over eleven flags, one per value, declared in string
            /// order (0, 1, 10, 2…) rather than numeric order. The flag that is true gives the
            /// rating: a rating of 7 is RateLevelOfConcern7 true. Nothing here stops several flags
            /// from being true or all of them from being false.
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

            /// <summary>
            /// From here most questions use a Yes flag and a No flag. Both false means the question
            /// was not answered, and the class does not stop both from being true.
            /// </summary>
            public bool AttendDaycareNo { get; set; }
            public bool AttendDaycareYes { get; set; }
            public bool CanAttendAppointmentShortNoticeNo { get; set; }
            public bool CanAttendAppointmentShortNoticeYes { get; set; }
            /// <summary>
            /// These four flags cover degrees of impact, and like the other option groups they
            /// carry no rule that only one is set.
            /// </summary>
            public bool ChallendesAffectMany { get; set; }
            public bool ChallendesAffectMinimal { get; set; }
            public bool ChallendesAffectSignificant { get; set; }
            public bool ChallendesAffectSome { get; set; }
            public bool FeedingNutritionOrGrowthNo { get; set; }
            public bool FeedingNutritionOrGrowthYes { get; set; }
            public bool FineMotorSkillsNo { get; set; }
            public bool FineMotorSkillsYes { get; set; }
            public bool GrossMotorSkillsNo { get; set; }
            public bool GrossMotorSkillsYes { get; set; }
            public bool HaveOfficialDiagnosisNo { get; set; }
            public bool HaveOfficialDiagnosisYes { get; set; }
            public bool HearingTestNo { get; set; }
            public bool HearingTestYes { get; set; }
            public bool HistoryOfDevelOrHealthConcernsNo { get; set; }
            public bool HistoryOfDevelOrHealthConcernsYes { get; set; }
            /// <summary>
            /// Three flags cover the 1 month, 3 month and 6 months or more options; a duration
            /// outside these has no representation here.
            /// </summary>
            public bool HowLongConcern1Month { get; set; }
            public bool HowLongConcern3Month { get; set; }
            public bool HowLongConcern6MonthOrMore { get; set; }
            /// <summary>
            /// Only a Yes flag exists for this question, so false covers both a No answer and an
            /// unanswered question.
            /// </summary>
            public bool IsFirstChildYes { get; set; }
            public bool MealtimesStressfulNo { get; set; }
            public bool MealtimesStressfulYes { get; set; }
            public bool RecentHospitalizationsOrAppointmentsNo { get; set; }
            public bool RecentHospitalizationsOrAppointmentsYes { get; set; }
            public bool SensoryResponsesNo { get; set; }
            public bool SensoryResponsesYes { get; set; }
            public bool StartedSchoolNo { get; set; }
            public bool StartedSchoolYes { get; set; }
            public bool ToiletingOrSleepNo { get; set; }
            public bool ToiletingOrSleepYes { get; set; }
            public bool UnderstandingTalkingSocializingHearingNo { get; set; }
            public bool UnderstandingTalkingSocializingHearingYes { get; set; }
            /// <summary>
            /// The free-text answers stay null unless set, and no length or content check is
            /// applied in this class.
            /// </summary>
            public string AttendDaycareWhich { get; set; }
            public string CaregiverNames { get; set; }
            public string ChildStrugglesWith { get; set; }
            public string FamilySupport { get; set; }
            public string FeedingNutritionOrGrowthDescribe { get; set; }
            public string GrossMotorSkillsDescribe { get; set; }
            public string HaveOfficialDiagnosisList { get; set; }
        }

        /// <summary>
        /// Carries the two values that identify what to load; either one reads as 0 if it was never
        /// set.
        /// </summary>
        public class BiSpeechQLoadRequestClass
        {
            public int Id { get; set; }
            public int PatientID { get; set; }
        }

        public partial class BiSpeechQClass
        {
            /// <summary>
            /// HasOtherDiagnosis is a plain bool, so it reads false whether the question was
            /// answered no or not answered; OtherDiagnosisText stays null unless set.
            /// </summary>
            public bool HasOtherDiagnosis { get; set; }
            public string OtherDiagnosisText { get; set; }
            /// <summary>
            /// These nullable bools hold three states, so null (unanswered) is distinct from false
            /// (No), unlike the paired Yes/No flags in CRTIntakeQClass.
            /// </summary>
            public bool? AutismConcerns { get; set; }
            public string IllnessesOrHealthConcerns { get; set; }
            public bool? HadHearingTest { get; set; }
            public string HearingTestWhenResults { get; set; }
            // Service Information
            public bool Service_Daycare { get; set; }
            /// <summary>
            /// The service flags are independent, so any number may be true together, and
            /// ServiceNames holds free text beside them.
            /// </summary>
            public bool Service_Therapists { get; set; }
            public bool Service_Agencies { get; set; }
            public bool Service_EarlyLanguage { get; set; }
            public bool Service_AnotherHospital { get; set; }
            public bool Service_VIVA { get; set; }
            public string ServiceNames { get; set; }
            // Concern Areas
            public bool Concern_Hearing { get; set; }
            /// <summary>
            /// Each concern area is its own flag, and false is the default for every area that was
            /// never set.
            /// </summary>
            public bool Concern_ChewingSwallowing { get; set; }
            public bool Concern_ToiletTraining { get; set; }
            public bool Concern_Drooling { get; set; }
            public bool Concern_HighActivity { get; set; }
            public bool Concern_LowActivity { get; set; }
            public bool Concern_Shyness { get; set; }
            public bool Concern_Socializing { get; set; }
            public bool Concern_ShortAttentionSpan { get; set; }
            public bool Concern_TemperTantrums { get; set; }
            public bool Concern_BalanceCoordination { get; set; }
            // Development History
            public string AgeStartedSitting { get; set; }
            public string AgeStartedWalking { get; set; }
            public bool? BabbleAsInfant { get; set; }
            /// <summary>
            /// WordCountRange is kept as text rather than a number, so the range is not parsed or
            /// validated in this class.
            /// </summary>
            public string WordCountRange { get; set; }
            /// <summary>
            /// The three sentence examples are independent strings, and any of them may be null.
            /// </summary>
            public string SentenceExampleA { get; set; }
            public string SentenceExampleB { get; set; }
            public string SentenceExampleC { get; set; }
            public string SpeechLanguageConcerns { get; set; }
            public string QuestionsForSLP { get; set; }
            // Child Strengths
            public string ChildStrength1 { get; set; }
            public string ChildStrength2 { get; set; }
            // Therapy Goals
            public string TherapyGoal1 { get; set; }
            public string TherapyGoal2 { get; set; }
            // No Speech/Language Concerns
            public bool NoDifficultiesStatement { get; set; }
            // Signature
            public string Signature { get; set; }
            /// <summary>
            /// SignatureDate is a string, so no date parsing or format check happens here; an empty
            /// or malformed date is stored as given.
            /// </summary>
            public string SignatureDate { get; set; }
        }
    }
}
