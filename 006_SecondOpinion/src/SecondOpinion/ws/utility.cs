/*
 * Declares a nested data class inside the partial web service class utility. The class holds one
 * questionnaire record: three integer identifiers, a draft flag, and a long list of answers. Most
 * answers are strings and some are booleans. Every answer sits in a private backing field with a
 * public get/set property, and the class never reads one field to compute another, so there is no
 * shared state between members and no required order of calls. The record has no constructor,
 * validation or methods beyond these accessors, so any code that builds, fills or reads it relies
 * on plain property assignment.
 */
using System.Web;
using System.Web.Services;
using System.Drawing.Imaging;
using System.Net.Mail;
using SecondOpinion.Dal;
using SecondOpinion.DataModel;
using SecondOpinion.Helpers;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using log4net;
using Newtonsoft.Json;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.DirectoryServices;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using SecondOpinion.ws;
using EHSNetVscan;
using LanraZo.Web;
using Spire.Pdf;
using Microsoft.AspNet.SignalR;

namespace SecondOpinion.ws
{
    /// <summary>
    /// Summary description for utility
    /// </summary>
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Public and nested, so callers outside the service refer to it as
        /// utility.SleepWakeQClass. The class declares no constructor, so the compiler supplies a
        /// public parameterless one, and a new instance starts with every field at its default:
        /// ints at 0, bools at false, strings at null. Nothing copies, trims or normalizes input,
        /// so whatever a caller assigns is exactly what a later reader gets back.
        /// </summary>
        public class SleepWakeQClass
        {
            /// <summary>
            /// Record identifier with a default of 0. Because the type is a plain int rather than
            /// int?, an instance whose ID was never assigned reads the same as one explicitly set
            /// to 0; code that needs to tell them apart must track that itself.
            /// </summary>
            private int _DocumentID;
            /// <summary>
            /// PatientID and ReferralID are stored independently of DocumentID. The class never
            /// checks that the three values belong together, so a mismatched combination such as
            /// PatientID 12 with ReferralID 40 is accepted as given.
            /// </summary>
            private int _PatientID;
            private int _ReferralID;
            /// <summary>
            /// Starts false for a fresh instance. This class attaches no behavior to the flag; it
            /// only carries the value for whatever code saves or loads the record.
            /// </summary>
            private bool _IsDraft;
            /// <summary>
            /// First of the free-text answers. Every string field here starts as null and stays
            /// null unless assigned. Null is never turned into an empty string, so a reader should
            /// expect null, "" and real text as three distinct states.
            /// </summary>
            private string _SleepingPillsAndEffects;
            private string _OtherNighttimeBehaviors;
            private string _SleepProblem;
            /// <summary>
            /// Kept as text, not as a DateTime. A value like "about two years ago" is stored
            /// unchanged, because no date parsing happens in this class.
            /// </summary>
            private string _SleepProblemBegan;
            /// <summary>
            /// A yes/no style question held as a string, unlike the bool fields further down. It
            /// therefore has more states than true/false, and no fixed set of allowed words is
            /// enforced.
            /// </summary>
            private string _JobRequiresShiftWork;
            private string _Occupation;
            /// <summary>
            /// Text instead of a number means a range answer survives. For example, "7-8" or "about
            /// 7" is stored verbatim, whereas an int property could hold neither; changing the type
            /// would change what input can be stored.
            /// </summary>
            private string _IdealSleepHours;
            /// <summary>
            /// The four bed and get-up times are separate strings. A value such as "22:30" is kept
            /// as typed, and no time format is checked.
            /// </summary>
            private string _WeekBedTime;
            private string _WeekendBedTime;
            private string _WeekGetUpTime;
            private string _WeekendGetUpTime;
            /// <summary>
            /// Not derived from the bed and get-up times. With WeekBedTime "22:30" and
            /// WeekGetUpTime "06:30", this field stays whatever was assigned, say "6", even though
            /// the window is eight hours; the class does no arithmetic between fields.
            /// </summary>
            private string _WeekActualSleepHours;
            private string _WeekendActualSleepHours;
            /// <summary>
            /// The unit appears in the name, but the value is still text. "15" stays "15" and
            /// "20-30" is equally accepted; MinutesToSleepAgain below behaves the same way.
            /// </summary>
            private string _HowLongToFallAsleepMins;
            /// <summary>
            /// A count held as a string, so "2" and "2-3" are both stored without conversion.
            /// </summary>
            private string _WakeUpPerNightAmount;
            private string _MinutesToSleepAgain;
            private string _FeelAfterNightSleep;
            private string _Sleep12HoursOrMore;
            /// <summary>
            /// The nap follow-ups below (how many, length, why none, feeling after) are not tied to
            /// this answer. A record can hold both HowManyDaytimeNaps and WhyNoDaytimeNaps at once,
            /// because nothing clears one when the other is set.
            /// </summary>
            private string _DaytimeNaps;
            private string _HowManyDaytimeNaps;
            private string _LengthOfNap;
            private string _WhyNoDaytimeNaps;
            private string _AfterNapFeel;
            /// <summary>
            /// The snoring follow-ups that follow are independent strings. Setting Snore does not
            /// require, reset or validate any of them.
            /// </summary>
            private string _Snore;
            private string _HowOftenSnore;
            private string _SnoringDescribedAs;
            private string _SnoringCauses;
            private string _SnoreInAllSleepPositions;
            private string _SnoringStatedAge;
            private string _HoldBreathWhileSleep;
            private string _HaveNasalObstruction;
            private string _WakeUpBreathProblems;
            private string _WakeUpWithHeadache;
            private string _WakeUpWithSoreOrDryThroat;
            /// <summary>
            /// The sedentary, driving and greatest-drowsiness answers are free text. Any scale a
            /// form might use is not encoded or range-checked here.
            /// </summary>
            private string _SedentaryFightOrFallAsleep;
            private string _DrivingFightSleep;
            private string _DrowsinessGreatest;
            /// <summary>
            /// Start of ten independent boolean checkboxes, ending at
            /// RecentProblemsForgettingPeriodsOfTime. Any number of them may be true together.
            /// Since each defaults to false, an unanswered box cannot be told apart from an
            /// unticked one within this class.
            /// </summary>
            private bool _RecentProblemsConcentrating;
            private bool _RecentProblemsRememberingThigns;
            private bool _RecentProblemsMakingDescisions;
            private bool _RecentProblemsThinkingThroughThings;
            private bool _RecentProblemsStrangeThingsWithoutRealizing;
            private bool _RecentProblemsStress;
            private bool _RecentProblemsSadness;
            private bool _RecentProblemsDepression;
            private bool _RecentProblemsWorryingAboutMoney;
            private bool _RecentProblemsForgettingPeriodsOfTime;
            /// <summary>
            /// Pairs with the explanation field below. The class does not require an explanation
            /// when this answer is set, nor clear it when the answer changes.
            /// </summary>
            private string _DepressionAnxietyOrStressInterference;
            private string _DepressionAnxietyOrStressInterferenceExplanation;
            private string _DecreaseInSexualFunctionAbility;
            private string _DecreaseInSexualInterest;
            private string _SuddenWeeknessWhenLaughingAngryOrScared;
            private string _FeelParalysedWhenFallingOrWakingFromSleep;
            private string _SeeOrHearThingsThatArntRealWhenLyingInBed;
            private string _DreamDuringNaps;
            private string _DreamImmediatelyAfterFallingAsleep;
            private string _FeelingOfRestlessLegs;
            private string _KickOrTwitchLegsWhenAsleep;
            private string _LegCrampsAtNight;
            private string _WakeUpWithMuscleOrJointPains;
            private string _StiffAndAchyAfterNightsSleep;
            private string _TossAndTurnAnExtremeAmount;
            private string _BehaveStrangelyNotFullyAwake;
            private string _Sleepwalk;
            private string _TalkOrScreamInSleep;
            private string _GrindTeethWhileAsleep;
            private string _WakeUpCoughing;
            private string _WakeUpWithStomachAcidTaste;
            private string _WakeUpWithHeartaBeatingFastOrIrregular;
            /// <summary>
            /// The exercise answers are four strings with no link enforced between them.
            /// ExerciseKind may hold text even when Exercise does not.
            /// </summary>
            private string _Exercise;
            private string _ExerciseKind;
            private string _ExerciseTimeOfDay;
            private string _ExersiceHowOften;
            /// <summary>
            /// The overall tobacco answer is text, while the four forms below are booleans. Nothing
            /// keeps them consistent, so a record may show cigarettes as true while this string is
            /// null.
            /// </summary>
            private string _TobaccoOrVapeInPast6Months;
            private bool _TobaccoFormCigarettes;
            private bool _TobaccoFormCigars;
            private bool _TobaccoFormPipes;
            private bool _TobaccoFormSmokeless;
            /// <summary>
            /// A single string for the amount, with no separate field for the period. A value like
            /// "10/day" or "2/month" must carry its own unit, because no parsing happens here.
            /// </summary>
            private string _TobaccoPerDayOrMonth;
            /// <summary>
            /// The alcohol, street-drug and caffeine answers each follow the same pattern: a main
            /// string plus follow-up strings, stored as assigned with no cross-field checks.
            /// </summary>
            private string _DrinkAlcohol;
            private string _AverageAlcoholConsumptionPerDay;
            private string _UseStreetDrugs;
            private string _StreetDrugsKind;
            private string _StreetDrugsHowOften;
            private string _DrinkCaffeinatedBeverages;
            private string _CaffeinatedBeveragesTimesOfDay;
            private string _CaffeinatedBeveragesHowMuchPerDay;
            /// <summary>
            /// Both weights are strings, and no difference is computed. With "80" now and "75" five
            /// years earlier, any five-kilogram change exists only for a reader who parses and
            /// subtracts the two values.
            /// </summary>
            private string _CurrentWeightKgs;
            private string _FiveYearsAgoWeightKgs;
            /// <summary>
            /// The name states no unit, and the class adds none. The value is returned exactly as
            /// stored, for example "175" or "5'9\"".
            /// </summary>
            private string _CurrentHeight;
            /// <summary>
            /// Last backing field. Like the other strings, it accepts any text including
            /// non-numeric input.
            /// </summary>
            private string _WorkTotalHoursAWeek;

            /// <summary>
            /// Every property in the class follows this same shape: the getter returns its private
            /// field and the setter overwrites it. There is no validation, no event and no side
            /// effect on other fields, so assignment order never matters.
            /// </summary>
            public int DocumentID
            {
                get {
                    // Returns the stored int directly. Reading it before any assignment yields 0.
                    return _DocumentID;
                }
                set {
                    // A plain overwrite. Negative or zero IDs are accepted, since no range check
                    // exists.
                    _DocumentID = value;
                }
            }

            public int PatientID
            {
                get {
                    return _PatientID;
                }
                set {
                    _PatientID = value;
                }
            }

            public int ReferralID
            {
                get {
                    return _ReferralID;
                }
                set {
                    _ReferralID = value;
                }
            }

            /// <summary>
            /// Exposes the draft flag. Reading and writing it has no effect on any other field.
            /// </summary>
            public bool IsDraft
            {
                get {
                    return _IsDraft;
                }
                set {
                    _IsDraft = value;
                }
            }

            public string SleepingPillsAndEffects
            {
                get {
                    return _SleepingPillsAndEffects;
                }
                set {
                    // String setters store the reference they receive. Because .NET strings are
                    // immutable, a caller cannot alter the stored answer afterwards except by
                    // calling the setter again.
                    _SleepingPillsAndEffects = value;
                }
            }

            public string OtherNighttimeBehaviors
            {
                get {
                    return _OtherNighttimeBehaviors;
                }
                set {
                    _OtherNighttimeBehaviors = value;
                }
            }

            public string SleepProblem
            {
                get {
                    return _SleepProblem;
                }
                set {
                    _SleepProblem = value;
                }
            }

            public string SleepProblemBegan
            {
                get {
                    return _SleepProblemBegan;
                }
                set {
                    _SleepProblemBegan = value;
                }
            }

            public string JobRequiresShiftWork
            {
                get {
                    return _JobRequiresShiftWork;
                }
                set {
                    _JobRequiresShiftWork = value;
                }
            }

            public string Occupation
            {
                get {
                    return _Occupation;
                }
                set {
                    _Occupation = value;
                }
            }

            public string IdealSleepHours
            {
                get {
                    return _IdealSleepHours;
                }
                set {
                    _IdealSleepHours = value;
                }
            }

            public string WeekBedTime
            {
                get {
                    return _WeekBedTime;
                }
                set {
                    _WeekBedTime = value;
                }
            }

            public string WeekendBedTime
            {
                get {
                    return _WeekendBedTime;
                }
                set {
                    _WeekendBedTime = value;
                }
            }

            public string WeekGetUpTime
            {
                get {
                    return _WeekGetUpTime;
                }
                set {
                    _WeekGetUpTime = value;
                }
            }

            public string WeekendGetUpTime
            {
                get {
                    return _WeekendGetUpTime;
                }
                set {
                    _WeekendGetUpTime = value;
                }
            }

            /// <summary>
            /// Read independently of the bed and get-up time properties. A caller wanting a
            /// computed value must derive it outside this class.
            /// </summary>
            public string WeekActualSleepHours
            {
                get {
                    return _WeekActualSleepHours;
                }
                set {
                    _WeekActualSleepHours = value;
                }
            }

            public string WeekendActualSleepHours
            {
                get {
                    return _WeekendActualSleepHours;
                }
                set {
                    _WeekendActualSleepHours = value;
                }
            }

            public string HowLongToFallAsleepMins
            {
                get {
                    return _HowLongToFallAsleepMins;
                }
                set {
                    _HowLongToFallAsleepMins = value;
                }
            }

            public string WakeUpPerNightAmount
            {
                get {
                    return _WakeUpPerNightAmount;
                }
                set {
                    _WakeUpPerNightAmount = value;
                }
            }

            public string MinutesToSleepAgain
            {
                get {
                    return _MinutesToSleepAgain;
                }
                set {
                    _MinutesToSleepAgain = value;
                }
            }

            public string FeelAfterNightSleep
            {
                get {
                    return _FeelAfterNightSleep;
                }
                set {
                    _FeelAfterNightSleep = value;
                }
            }

            public string Sleep12HoursOrMore
            {
                get {
                    return _Sleep12HoursOrMore;
                }
                set {
                    _Sleep12HoursOrMore = value;
                }
            }

            public string DaytimeNaps
            {
                get {
                    return _DaytimeNaps;
                }
                set {
                    _DaytimeNaps = value;
                }
            }

            public string HowManyDaytimeNaps
            {
                get {
                    return _HowManyDaytimeNaps;
                }
                set {
                    _HowManyDaytimeNaps = value;
                }
            }

            public string LengthOfNap
            {
                get {
                    return _LengthOfNap;
                }
                set {
                    _LengthOfNap = value;
                }
            }

            public string WhyNoDaytimeNaps
            {
                get {
                    return _WhyNoDaytimeNaps;
                }
                set {
                    _WhyNoDaytimeNaps = value;
                }
            }

            public string AfterNapFeel
            {
                get {
                    return _AfterNapFeel;
                }
                set {
                    _AfterNapFeel = value;
                }
            }

            public string Snore
            {
                get {
                    return _Snore;
                }
                set {
                    _Snore = value;
                }
            }

            public string HowOftenSnore
            {
                get {
                    return _HowOftenSnore;
                }
                set {
                    _HowOftenSnore = value;
                }
            }

            public string SnoringDescribedAs
            {
                get {
                    return _SnoringDescribedAs;
                }
                set {
                    _SnoringDescribedAs = value;
                }
            }

            public string SnoringCauses
            {
                get {
                    return _SnoringCauses;
                }
                set {
                    _SnoringCauses = value;
                }
            }

            public string SnoreInAllSleepPositions
            {
                get {
                    return _SnoreInAllSleepPositions;
                }
                set {
                    _SnoreInAllSleepPositions = value;
                }
            }

            public string SnoringStatedAge
            {
                get {
                    return _SnoringStatedAge;
                }
                set {
                    _SnoringStatedAge = value;
                }
            }

            public string HoldBreathWhileSleep
            {
                get {
                    return _HoldBreathWhileSleep;
                }
                set {
                    _HoldBreathWhileSleep = value;
                }
            }

            public string HaveNasalObstruction
            {
                get {
                    return _HaveNasalObstruction;
                }
                set {
                    _HaveNasalObstruction = value;
                }
            }

            public string WakeUpBreathProblems
            {
                get {
                    return _WakeUpBreathProblems;
                }
                set {
                    _WakeUpBreathProblems = value;
                }
            }

            public string WakeUpWithHeadache
            {
                get {
                    return _WakeUpWithHeadache;
                }
                set {
                    _WakeUpWithHeadache = value;
                }
            }

            public string WakeUpWithSoreOrDryThroat
            {
                get {
                    return _WakeUpWithSoreOrDryThroat;
                }
                set {
                    _WakeUpWithSoreOrDryThroat = value;
                }
            }

            public string SedentaryFightOrFallAsleep
            {
                get {
                    return _SedentaryFightOrFallAsleep;
                }
                set {
                    _SedentaryFightOrFallAsleep = value;
                }
            }

            public string DrivingFightSleep
            {
                get {
                    return _DrivingFightSleep;
                }
                set {
                    _DrivingFightSleep = value;
                }
            }

            public string DrowsinessGreatest
            {
                get {
                    return _DrowsinessGreatest;
                }
                set {
                    _DrowsinessGreatest = value;
                }
            }

            /// <summary>
            /// The first of the boolean properties. It can only be true or false, so a missing
            /// answer surfaces as false rather than null.
            /// </summary>
            public bool RecentProblemsConcentrating
            {
                get {
                    return _RecentProblemsConcentrating;
                }
                set {
                    _RecentProblemsConcentrating = value;
                }
            }

            /// <summary>
            /// Property names are the public surface that name-based binding matches, so they must
            /// be used exactly as spelled. Renaming one changes which incoming key fills it.
            /// </summary>
            public bool RecentProblemsRememberingThigns
            {
                get {
                    return _RecentProblemsRememberingThigns;
                }
                set {
                    _RecentProblemsRememberingThigns = value;
                }
            }

            public bool RecentProblemsMakingDescisions
            {
                get {
                    return _RecentProblemsMakingDescisions;
                }
                set {
                    _RecentProblemsMakingDescisions = value;
                }
            }

            public bool RecentProblemsThinkingThroughThings
            {
                get {
                    return _RecentProblemsThinkingThroughThings;
                }
                set {
                    _RecentProblemsThinkingThroughThings = value;
                }
            }

            public bool RecentProblemsStrangeThingsWithoutRealizing
            {
                get {
                    return _RecentProblemsStrangeThingsWithoutRealizing;
                }
                set {
                    _RecentProblemsStrangeThingsWithoutRealizing = value;
                }
            }

            public bool RecentProblemsStress
            {
                get {
                    return _RecentProblemsStress;
                }
                set {
                    _RecentProblemsStress = value;
                }
            }

            public bool RecentProblemsSadness
            {
                get {
                    return _RecentProblemsSadness;
                }
                set {
                    _RecentProblemsSadness = value;
                }
            }

            public bool RecentProblemsDepression
            {
                get {
                    return _RecentProblemsDepression;
                }
                set {
                    _RecentProblemsDepression = value;
                }
            }

            public bool RecentProblemsWorryingAboutMoney
            {
                get {
                    return _RecentProblemsWorryingAboutMoney;
                }
                set {
                    _RecentProblemsWorryingAboutMoney = value;
                }
            }

            public bool RecentProblemsForgettingPeriodsOfTime
            {
                get {
                    return _RecentProblemsForgettingPeriodsOfTime;
                }
                set {
                    _RecentProblemsForgettingPeriodsOfTime = value;
                }
            }

            public string DepressionAnxietyOrStressInterference
            {
                get {
                    return _DepressionAnxietyOrStressInterference;
                }
                set {
                    _DepressionAnxietyOrStressInterference = value;
                }
            }

            /// <summary>
            /// Returns the free-text explanation. It may be null even when the related interference
            /// answer holds text.
            /// </summary>
            public string DepressionAnxietyOrStressInterferenceExplanation
            {
                get {
                    return _DepressionAnxietyOrStressInterferenceExplanation;
                }
                set {
                    _DepressionAnxietyOrStressInterferenceExplanation = value;
                }
            }

            public string DecreaseInSexualFunctionAbility
            {
                get {
                    return _DecreaseInSexualFunctionAbility;
                }
                set {
                    _DecreaseInSexualFunctionAbility = value;
                }
            }

            public string DecreaseInSexualInterest
            {
                get {
                    return _DecreaseInSexualInterest;
                }
                set {
                    _DecreaseInSexualInterest = value;
                }
            }

            public string SuddenWeeknessWhenLaughingAngryOrScared
            {
                get {
                    return _SuddenWeeknessWhenLaughingAngryOrScared;
                }
                set {
                    _SuddenWeeknessWhenLaughingAngryOrScared = value;
                }
            }

            public string FeelParalysedWhenFallingOrWakingFromSleep
            {
                get {
                    return _FeelParalysedWhenFallingOrWakingFromSleep;
                }
                set {
                    _FeelParalysedWhenFallingOrWakingFromSleep = value;
                }
            }

            /// <summary>
            /// Like the other symptom answers, this is text rather than a bool, so any wording the
            /// caller supplies is kept.
            /// </summary>
            public string SeeOrHearThingsThatArntRealWhenLyingInBed
            {
                get {
                    return _SeeOrHearThingsThatArntRealWhenLyingInBed;
                }
                set {
                    _SeeOrHearThingsThatArntRealWhenLyingInBed = value;
                }
            }

            public string DreamDuringNaps
            {
                get {
                    return _DreamDuringNaps;
                }
                set {
                    _DreamDuringNaps = value;
                }
            }

            public string DreamImmediatelyAfterFallingAsleep
            {
                get {
                    return _DreamImmediatelyAfterFallingAsleep;
                }
                set {
                    _DreamImmediatelyAfterFallingAsleep = value;
                }
            }

            public string FeelingOfRestlessLegs
            {
                get {
                    return _FeelingOfRestlessLegs;
                }
                set {
                    _FeelingOfRestlessLegs = value;
                }
            }

            public string KickOrTwitchLegsWhenAsleep
            {
                get {
                    return _KickOrTwitchLegsWhenAsleep;
                }
                set {
                    _KickOrTwitchLegsWhenAsleep = value;
                }
            }

            public string LegCrampsAtNight
            {
                get {
                    return _LegCrampsAtNight;
                }
                set {
                    _LegCrampsAtNight = value;
                }
            }

            public string WakeUpWithMuscleOrJointPains
            {
                get {
                    return _WakeUpWithMuscleOrJointPains;
                }
                set {
                    _WakeUpWithMuscleOrJointPains = value;
                }
            }

            public string StiffAndAchyAfterNightsSleep
            {
                get {
                    return _StiffAndAchyAfterNightsSleep;
                }
                set {
                    _StiffAndAchyAfterNightsSleep = value;
                }
            }

            public string TossAndTurnAnExtremeAmount
            {
                get {
                    return _TossAndTurnAnExtremeAmount;
                }
                set {
                    _TossAndTurnAnExtremeAmount = value;
                }
            }

            public string BehaveStrangelyNotFullyAwake
            {
                get {
                    return _BehaveStrangelyNotFullyAwake;
                }
                set {
                    _BehaveStrangelyNotFullyAwake = value;
                }
            }

            public string Sleepwalk
            {
                get {
                    return _Sleepwalk;
                }
                set {
                    _Sleepwalk = value;
                }
            }

            public string TalkOrScreamInSleep
            {
                get {
                    return _TalkOrScreamInSleep;
                }
                set {
                    _TalkOrScreamInSleep = value;
                }
            }

            public string GrindTeethWhileAsleep
            {
                get {
                    return _GrindTeethWhileAsleep;
                }
                set {
                    _GrindTeethWhileAsleep = value;
                }
            }

            public string WakeUpCoughing
            {
                get {
                    return _WakeUpCoughing;
                }
                set {
                    _WakeUpCoughing = value;
                }
            }

            public string WakeUpWithStomachAcidTaste
            {
                get {
                    return _WakeUpWithStomachAcidTaste;
                }
                set {
                    _WakeUpWithStomachAcidTaste = value;
                }
            }

            /// <summary>
            /// Stored and returned unchanged. The name must be matched exactly by any code that
            /// sets or reads it by name.
            /// </summary>
            public string WakeUpWithHeartaBeatingFastOrIrregular
            {
                get {
                    return _WakeUpWithHeartaBeatingFastOrIrregular;
                }
                set {
                    _WakeUpWithHeartaBeatingFastOrIrregular = value;
                }
            }

            public string Exercise
            {
                get {
                    return _Exercise;
                }
                set {
                    _Exercise = value;
                }
            }

            public string ExerciseKind
            {
                get {
                    return _ExerciseKind;
                }
                set {
                    _ExerciseKind = value;
                }
            }

            public string ExerciseTimeOfDay
            {
                get {
                    return _ExerciseTimeOfDay;
                }
                set {
                    _ExerciseTimeOfDay = value;
                }
            }

            public string ExersiceHowOften
            {
                get {
                    return _ExersiceHowOften;
                }
                set {
                    _ExersiceHowOften = value;
                }
            }

            public string TobaccoOrVapeInPast6Months
            {
                get {
                    return _TobaccoOrVapeInPast6Months;
                }
                set {
                    _TobaccoOrVapeInPast6Months = value;
                }
            }

            /// <summary>
            /// One of four tobacco-form flags. Setting it true does not change
            /// TobaccoOrVapeInPast6Months or the other three flags.
            /// </summary>
            public bool TobaccoFormCigarettes
            {
                get {
                    return _TobaccoFormCigarettes;
                }
                set {
                    _TobaccoFormCigarettes = value;
                }
            }

            public bool TobaccoFormCigars
            {
                get {
                    return _TobaccoFormCigars;
                }
                set {
                    _TobaccoFormCigars = value;
                }
            }

            public bool TobaccoFormPipes
            {
                get {
                    return _TobaccoFormPipes;
                }
                set {
                    _TobaccoFormPipes = value;
                }
            }

            public bool TobaccoFormSmokeless
            {
                get {
                    return _TobaccoFormSmokeless;
                }
                set {
                    _TobaccoFormSmokeless = value;
                }
            }

            /// <summary>
            /// Returns the combined amount text. Any per-day or per-month meaning must be read from
            /// the value itself.
            /// </summary>
            public string TobaccoPerDayOrMonth
            {
                get {
                    return _TobaccoPerDayOrMonth;
                }
                set {
                    _TobaccoPerDayOrMonth = value;
                }
            }

            public string DrinkAlcohol
            {
                get {
                    return _DrinkAlcohol;
                }
                set {
                    _DrinkAlcohol = value;
                }
            }

            public string AverageAlcoholConsumptionPerDay
            {
                get {
                    return _AverageAlcoholConsumptionPerDay;
                }
                set {
                    _AverageAlcoholConsumptionPerDay = value;
                }
            }

            public string UseStreetDrugs
            {
                get {
                    return _UseStreetDrugs;
                }
                set {
                    _UseStreetDrugs = value;
                }
            }

            public string StreetDrugsKind
            {
                get {
                    return _StreetDrugsKind;
                }
                set {
                    _StreetDrugsKind = value;
                }
            }

            public string StreetDrugsHowOften
            {
                get {
                    return _StreetDrugsHowOften;
                }
                set {
                    _StreetDrugsHowOften = value;
                }
            }

            public string DrinkCaffeinatedBeverages
            {
                get {
                    return _DrinkCaffeinatedBeverages;
                }
                set {
                    _DrinkCaffeinatedBeverages = value;
                }
            }

            public string CaffeinatedBeveragesTimesOfDay
            {
                get {
                    return _CaffeinatedBeveragesTimesOfDay;
                }
                set {
                    _CaffeinatedBeveragesTimesOfDay = value;
                }
            }

            public string CaffeinatedBeveragesHowMuchPerDay
            {
                get {
                    return _CaffeinatedBeveragesHowMuchPerDay;
                }
                set {
                    _CaffeinatedBeveragesHowMuchPerDay = value;
                }
            }

            /// <summary>
            /// Returns the weight text as stored. Numeric use requires parsing by the caller, which
            /// may fail on input such as "unknown".
            /// </summary>
            public string CurrentWeightKgs
            {
                get {
                    return _CurrentWeightKgs;
                }
                set {
                    _CurrentWeightKgs = value;
                }
            }

            public string FiveYearsAgoWeightKgs
            {
                get {
                    return _FiveYearsAgoWeightKgs;
                }
                set {
                    _FiveYearsAgoWeightKgs = value;
                }
            }

            public string CurrentHeight
            {
                get {
                    return _CurrentHeight;
                }
                set {
                    _CurrentHeight = value;
                }
            }

            /// <summary>
            /// Last property, following the same direct get/set pattern; the value "40" and the
            /// value "varies" are both valid here.
            /// </summary>
            public string WorkTotalHoursAWeek
            {
                get {
                    return _WorkTotalHoursAWeek;
                }
                set {
                    _WorkTotalHoursAWeek = value;
                }
            }
        }


    }
}
