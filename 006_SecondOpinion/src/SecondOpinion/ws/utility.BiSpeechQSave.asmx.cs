/*
 * Moves questionnaire answers between database entities and the flat request and response classes
 * used by session-enabled web methods on the partial utility service. LoadSleepWakeQ finds a
 * sleep-wake questionnaire by its ID, checks that the current user may see its patient, and copies
 * each stored answer into a new SleepWakeQClass. SaveBiSpeechQ either creates a bilingual speech
 * questionnaire with a new Document or finds the one tied to an existing DocumentID. It then
 * overwrites the patient's demographic fields from the request, copies the answers through
 * SaveBiSpeechQControls, saves, writes an audit entry and sends the draft-form notifications. Each
 * call does its database work inside one UnitOfWorkScope.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using System.IO;
using LF = myLFLib.General;

namespace SecondOpinion.ws
{
	public partial class utility : System.Web.Services.WebService
	{

        /// <summary>
        /// Returns null when there is no current user or the user has no access to the
        /// questionnaire's patient. Otherwise it returns a new SleepWakeQClass holding a copy of
        /// each stored answer.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public SleepWakeQClass LoadSleepWakeQ(int Id)
        {
            // ret stays null on the denied path, so the early return and the final return hand
            // back the same variable.
            SleepWakeQClass ret = null;
            // The scope owns the DbContext for this call, so the lookup and the navigation to
            // swq.Document.Patient both run while it is open.
            using (var unitOfWork = new UnitOfWorkScope())
            {
                // FirstOrDefault gives at most one questionnaire, the first whose SleepWakeQID
                // equals Id.
                SleepWakeQuestionnaire swq = unitOfWork.DbContext.SleepWakeQuestionnaires.Where(x => x.SleepWakeQID == Id).FirstOrDefault();
                // The current user is read once into CU, and the null check and the access check
                // both use that one value.
                User CU = CurrentUser;
                // Access is judged against the patient reached through the questionnaire's
                // Document, not against any ID sent by the client.
                if (CU == null || !Bus.UserHasAccessToPatient(CU, swq.Document.Patient))
                {
                    return ret;
                }

                // The result object is built only after the access check passes, so a denied
                // caller gets null rather than an empty object.
                ret = new SleepWakeQClass();
                // Each answer is copied one-to-one under the same name. A field added to the
                // questionnaire entity reaches the client only if it is also added to
                // SleepWakeQClass and to this list.
                ret.SleepingPillsAndEffects = swq.SleepingPillsAndEffects;
                ret.OtherNighttimeBehaviors = swq.OtherNighttimeBehaviors;
                ret.SleepProblem= swq.SleepProblem;
                ret.SleepProblemBegan= swq.SleepProblemBegan;
                ret.JobRequiresShiftWork= swq.JobRequiresShiftWork;
                ret.Occupation= swq.Occupation;
                ret.IdealSleepHours= swq.IdealSleepHours;
                ret.WeekBedTime= swq.WeekBedTime;
                ret.WeekendBedTime= swq.WeekendBedTime;
                ret.WeekGetUpTime= swq.WeekGetUpTime;
                ret.WeekendGetUpTime= swq.WeekendGetUpTime;
                ret.WeekActualSleepHours= swq.WeekActualSleepHours;
                ret.WeekendActualSleepHours= swq.WeekendActualSleepHours;
                ret.HowLongToFallAsleepMins= swq.HowLongToFallAsleepMins;
                ret.WakeUpPerNightAmount= swq.WakeUpPerNightAmount;
                ret.MinutesToSleepAgain= swq.MinutesToSleepAgain;
                ret.FeelAfterNightSleep= swq.FeelAfterNightSleep;
                ret.Sleep12HoursOrMore= swq.Sleep12HoursOrMore;
                ret.DaytimeNaps= swq.DaytimeNaps;
                ret.HowManyDaytimeNaps= swq.HowManyDaytimeNaps;
                ret.LengthOfNap= swq.LengthOfNap;
                ret.WhyNoDaytimeNaps= swq.WhyNoDaytimeNaps;
                ret.AfterNapFeel= swq.AfterNapFeel;
                ret.Snore= swq.Snore;
                ret.HowOftenSnore= swq.HowOftenSnore;
                ret.SnoringDescribedAs= swq.SnoringDescribedAs;
                ret.SnoringCauses= swq.SnoringCauses;
                ret.SnoreInAllSleepPositions= swq.SnoreInAllSleepPositions;
                ret.SnoringStatedAge= swq.SnoringStatedAge;
                ret.HoldBreathWhileSleep= swq.HoldBreathWhileSleep;
                ret.HaveNasalObstruction= swq.HaveNasalObstruction;
                ret.WakeUpBreathProblems= swq.WakeUpBreathProblems;
                ret.WakeUpWithHeadache= swq.WakeUpWithHeadache;
                ret.WakeUpWithSoreOrDryThroat= swq.WakeUpWithSoreOrDryThroat;
                ret.SedentaryFightOrFallAsleep= swq.SedentaryFightOrFallAsleep;
                ret.DrivingFightSleep= swq.DrivingFightSleep;
                ret.DrowsinessGreatest= swq.DrowsinessGreatest;
                ret.RecentProblemsConcentrating= swq.RecentProblemsConcentrating;
                ret.RecentProblemsRememberingThigns= swq.RecentProblemsRememberingThigns;
                ret.RecentProblemsMakingDescisions= swq.RecentProblemsMakingDescisions;
                ret.RecentProblemsThinkingThroughThings= swq.RecentProblemsThinkingThroughThings;
                ret.RecentProblemsStrangeThingsWithoutRealizing= swq.RecentProblemsStrangeThingsWithoutRealizing;
                ret.RecentProblemsStress= swq.RecentProblemsStress;
                ret.RecentProblemsSadness= swq.RecentProblemsSadness;
                ret.RecentProblemsDepression= swq.RecentProblemsDepression;
                ret.RecentProblemsWorryingAboutMoney= swq.RecentProblemsWorryingAboutMoney;
                ret.RecentProblemsForgettingPeriodsOfTime= swq.RecentProblemsForgettingPeriodsOfTime;
                ret.DepressionAnxietyOrStressInterference= swq.DepressionAnxietyOrStressInterference;
                ret.DepressionAnxietyOrStressInterferenceExplanation= swq.DepressionAnxietyOrStressInterferenceExplanation;
                ret.DecreaseInSexualFunctionAbility= swq.DecreaseInSexualFunctionAbility;
                ret.DecreaseInSexualInterest= swq.DecreaseInSexualInterest;
                ret.SuddenWeeknessWhenLaughingAngryOrScared= swq.SuddenWeeknessWhenLaughingAngryOrScared;
                ret.FeelParalysedWhenFallingOrWakingFromSleep= swq.FeelParalysedWhenFallingOrWakingFromSleep;
                ret.SeeOrHearThingsThatArntRealWhenLyingInBed= swq.SeeOrHearThingsThatArntRealWhenLyingInBed;
                ret.DreamDuringNaps= swq.DreamDuringNaps;
                ret.DreamImmediatelyAfterFallingAsleep= swq.DreamImmediatelyAfterFallingAsleep;
                ret.FeelingOfRestlessLegs= swq.FeelingOfRestlessLegs;
                ret.KickOrTwitchLegsWhenAsleep= swq.KickOrTwitchLegsWhenAsleep;
                ret.LegCrampsAtNight= swq.LegCrampsAtNight;
                ret.WakeUpWithMuscleOrJointPains= swq.WakeUpWithMuscleOrJointPains;
                ret.StiffAndAchyAfterNightsSleep= swq.StiffAndAchyAfterNightsSleep;
                ret.TossAndTurnAnExtremeAmount = swq.TossAndTurnAnExtremeAmount;
                ret.BehaveStrangelyNotFullyAwake= swq.BehaveStrangelyNotFullyAwake;
                ret.Sleepwalk= swq.Sleepwalk;
                ret.TalkOrScreamInSleep = swq.TalkOrScreamInSleep;
                ret.GrindTeethWhileAsleep = swq.GrindTeethWhileAsleep;
                ret.WakeUpCoughing = swq.WakeUpCoughing;
                ret.WakeUpWithStomachAcidTaste = swq.WakeUpWithStomachAcidTaste;
                ret.WakeUpWithHeartaBeatingFastOrIrregular = swq.WakeUpWithHeartaBeatingFastOrIrregular;
                ret.Exercise = swq.Exercise;
                ret.ExerciseKind = swq.ExerciseKind;
                ret.ExerciseTimeOfDay = swq.ExerciseTimeOfDay;
                ret.ExersiceHowOften = swq.ExersiceHowOften;
                ret.TobaccoOrVapeInPast6Months = swq.TobaccoOrVapeInPast6Months;
                ret.TobaccoFormCigarettes = swq.TobaccoFormCigarettes;
                ret.TobaccoFormCigars = swq.TobaccoFormCigars;
                ret.TobaccoFormPipes = swq.TobaccoFormPipes;
                ret.TobaccoFormSmokeless = swq.TobaccoFormSmokeless;
                ret.TobaccoPerDayOrMonth = swq.TobaccoPerDayOrMonth;
                ret.DrinkAlcohol = swq.DrinkAlcohol;
                ret.AverageAlcoholConsumptionPerDay = swq.AverageAlcoholConsumptionPerDay;
                ret.UseStreetDrugs = swq.UseStreetDrugs;
                ret.StreetDrugsKind = swq.StreetDrugsKind;
                ret.StreetDrugsHowOften = swq.StreetDrugsHowOften;
                ret.DrinkCaffeinatedBeverages = swq.DrinkCaffeinatedBeverages;
                ret.CaffeinatedBeveragesTimesOfDay = swq.CaffeinatedBeveragesTimesOfDay;
                ret.CaffeinatedBeveragesHowMuchPerDay = swq.CaffeinatedBeveragesHowMuchPerDay;
                ret.CurrentWeightKgs = swq.CurrentWeightKgs;
                ret.FiveYearsAgoWeightKgs = swq.FiveYearsAgoWeightKgs;
                ret.CurrentHeight = swq.CurrentHeight;
                ret.WorkTotalHoursAWeek = swq.WorkTotalHoursAWeek;
            }

            // ret holds values copied out of swq, not the entity itself, so it can be returned
            // after the scope is disposed.
            return (ret);
        }

        /// <summary>
        /// Returns the saved questionnaire's BiSpeechQID, or -1 when an update is refused because
        /// the user has no access. A DocumentID of zero or less asks for a new questionnaire and
        /// Document.
        /// </summary>
        [WebMethod(EnableSession = true)]
		public int SaveBiSpeechQ(BiSpeechQClass request)
		{
			using (var unitOfWork = new UnitOfWorkScope())
			{
				// bsq is set in exactly one of the two branches below. The notification calls and
				// the return value after them both read it.
				BilingualSpeechQuestionnaire bsq = null;

				// Zero or a negative DocumentID selects the create branch. Any positive value is
				// treated as the ID of an existing Document.
				if (request.DocumentID <= 0)
				{
					// The referral is looked up only when ReferralID is positive, and stays null
					// otherwise.
					Referral r = null;
					if (request.ReferralID > 0)
						r = unitOfWork.DbContext.Referrals.Where(x => x.ReferralID == request.ReferralID).FirstOrDefault();

					Patient p = null;
					if (request.PatientID > 0)
						p = unitOfWork.DbContext.Patients.Where(x => x.PatientID == request.PatientID).FirstOrDefault();
					// When no patient was found by ID but a referral was, the referral's own
					// patient is used. Example: PatientID 0 and ReferralID 42 leave p as referral
					// 42's Patient.
					if (p == null && r != null)
						p = r.Patient;

					// The owner kind passed to CreateDocument is "Referral" when a referral was
					// found and "Patient" otherwise. The fixed identifier string and the empty
					// string are passed through unchanged.
					Document doc = CreateDocument(unitOfWork, "cfb1d908-de5b-4c5e-b451-f555dd5cb987",	string.Empty, r, p, r == null ? "Patient" : "Referral");

					// The entity is only created here. It is added to the context for insertion
					// further down, after its fields are filled.
					bsq = unitOfWork.DbContext.Create<BilingualSpeechQuestionnaire>();
					bsq.Document = doc;
					bsq.Locked = false;
					// A new document takes its draft flag from the request. DraftDtTm is stamped
					// with the current time whether or not the form is a draft.
					bsq.Document.isDraft = request.IsDraft;
					bsq.Document.DraftDtTm = DateTime.Now;

                    // On create, the patient's member ID, email, names and gender are overwritten
                    // with the values typed into the form.
                    p.InsuranceMemberID = request.MedicareNumber;
                    p.Email = request.EmailAddress;
                    p.FirstName = request.ChildNameFirst;
                    p.LastName = request.ChildNameLast;
                    p.Gender = request.Gender;

                    // The date of birth is parsed with the site's DateFormat, or "MM/dd/yyyy" when
                    // the site has none. Example: "03/07/2015" under the default format becomes 7
                    // March 2015. If the text does not match the format, DateOfBirth is left as it
                    // was.
                    string df = string.IsNullOrEmpty(p.Site.DateFormat) ? "MM/dd/yyyy" : p.Site.DateFormat;
                    DateTime dobTry = DateTime.MinValue;
                    // TryParseExact with InvariantCulture requires the text to match the format
                    // exactly, regardless of the server's culture settings.
                    if (DateTime.TryParseExact(request.DOB, df, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dobTry))
                        p.DateOfBirth = dobTry;

                    // The answers are copied onto bsq before it is added and saved, so the single
                    // SaveChanges below writes the questionnaire, its Document and the patient
                    // changes together.
                    SaveBiSpeechQControls(bsq, request, unitOfWork);	// Saves all controls on this form.

					unitOfWork.DbContext.Add<BilingualSpeechQuestionnaire>(bsq);
					// Saving comes before the audit so that the audit's ObjectID reads BiSpeechQID
					// after the insert.
					unitOfWork.DbContext.SaveChanges();

                    // The create audit records the acting user, the patient's site, the patient,
                    // and the referral's ID and SecondaryID, or 0 and "" when the document has no
                    // referral.
                    Bus.AuditEntry(new AuditParams()
                    {
                        Action = "Create",
                        Source = "Form",
                        CUID = CurrentUser.UserID,
                        CUUsername = CurrentUser.UserName,
                        SiteID = bsq.Document.Patient.Site.SiteID,
                        SiteName = bsq.Document.Patient.Site.Name,
                        PatientID = bsq.Document.Patient.PatientID,
                        PatientVisibleID = bsq.Document.Patient.VisibleID,
                        ReferralID = bsq.Document.Referral == null ? 0 : bsq.Document.Referral.ReferralID,
                        ReferralVisibleID = bsq.Document.Referral == null ? "" : bsq.Document.Referral.SecondaryID,
                        ObjectType = doc.DocumentType.Name,
                        ObjectID = bsq.BiSpeechQID,
                        ObjectAddtnl = ""
                    });
                }
				else
				{
					// An existing questionnaire is found through its Document's DocumentID, not
					// through BiSpeechQID.
					bsq = unitOfWork.DbContext.BilingualSpeechQuestionnaires.Where(x => x.Document.DocumentID == request.DocumentID).FirstOrDefault();
					User CU = CurrentUser;
					// The access check comes before any change. A refused caller gets -1, and
					// nothing is saved, audited or notified.
					if (CU == null || !Bus.UserHasAccessToPatient(CU, bsq.Document.Patient))
					{
						return -1;
					}

					// Asking for a draft reopens a finalized document. DraftDtTm is refreshed only
					// when the current user's Roles is not exactly "patientuser", and a document
					// that is already a draft keeps its DraftDtTm. Any non-draft request clears
					// the flag.
					if (request.IsDraft)
					{ 
						if (!bsq.Document.isDraft)
						{
							bsq.Document.isDraft = true;
							if (CurrentUser.Roles != "patientuser")
								bsq.Document.DraftDtTm = DateTime.Now;
						}
					}
					else
						bsq.Document.isDraft = false;

                    // Any exception from the demographic update or the date parsing is swallowed.
                    // The answers below are still copied and saved, and assignments made before
                    // the exception remain.
                    try
                    {
                        bsq.Document.Patient.InsuranceMemberID = request.MedicareNumber;
                        bsq.Document.Patient.Email = request.EmailAddress;
                        bsq.Document.Patient.FirstName = request.ChildNameFirst;
                        bsq.Document.Patient.LastName = request.ChildNameLast;
                        bsq.Document.Patient.Gender = request.Gender;

                        // The same site-format rule as in the create branch applies, so a date
                        // loaded by LoadBiSpeechQ parses back to the same value.
                        string df = string.IsNullOrEmpty(bsq.Document.Patient.Site.DateFormat) ? "MM/dd/yyyy" : bsq.Document.Patient.Site.DateFormat;
                        DateTime dobTry = DateTime.MinValue;
                        if (DateTime.TryParseExact(request.DOB, df, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dobTry))
                            bsq.Document.Patient.DateOfBirth = dobTry;
                    }
                    catch (Exception) { }

                    // Every answer field is overwritten from the request, including fields the
                    // client left empty.
                    SaveBiSpeechQControls(bsq, request, unitOfWork);	// Saves all controls on this form.

                    // UpdatedDt is set only in this update branch, just before the save.
                    bsq.Document.UpdatedDt = DateTime.Now;
                    unitOfWork.DbContext.SaveChanges();

                    // The update audit records the same user, site, patient and referral details
                    // as the create audit, under the action "Update".
                    Bus.AuditEntry(new AuditParams()
                    {
                        Action = "Update",
                        Source = "Form",
                        CUID = CurrentUser.UserID,
                        CUUsername = CurrentUser.UserName,
                        SiteID = bsq.Document.Patient.Site.SiteID,
                        SiteName = bsq.Document.Patient.Site.Name,
                        PatientID = bsq.Document.Patient.PatientID,
                        PatientVisibleID = bsq.Document.Patient.VisibleID,
                        ReferralID = bsq.Document.Referral == null ? 0 : bsq.Document.Referral.ReferralID,
                        ReferralVisibleID = bsq.Document.Referral == null ? "" : bsq.Document.Referral.SecondaryID,
                        ObjectType = bsq.Document.DocumentType.Name,
                        ObjectID = bsq.BiSpeechQID,
                        ObjectAddtnl = ""
                    });
                }
				// Both notification calls run after the save on either branch. They receive the
				// Document with its draft flag already stored.
				SendCoordinatorAndAuthorNotificationsForDrafableForm(bsq.Document, unitOfWork, CurrentUser, Bus);
				SendPatientNotificationForDraftableForm(bsq.Document, unitOfWork, Bus, CurrentUser);

				// For a new questionnaire this is the ID read after SaveChanges; for an update it
				// is the existing ID.
				return bsq.BiSpeechQID;
			}
		}

		/// <summary>
		/// Copies each answer from the request onto the entity, one-to-one by name, overwriting
		/// what was there. It does not save; the caller's SaveChanges writes the changes.
		/// LoadBiSpeechQ mirrors this list, so a new field has to be added to both.
		/// </summary>
		private void SaveBiSpeechQControls(BilingualSpeechQuestionnaire bs, BiSpeechQClass request, UnitOfWorkScope unitOfWork)
        {
            bs.RelationToChild = request.RelationToChild;
            bs.LangSpokenToChild = request.LangSpokenToChild;
            bs.ChildStrongestLang = request.ChildStrongestLang;
            bs.Address = request.Address;
            bs.PhoneHome = request.PhoneHome;
            bs.PhoneCell = request.PhoneCell;
            bs.PhoneWork = request.PhoneWork;
            bs.MayLeaveMessage = request.MayLeaveMessage;
            bs.MayEmail = request.MayEmail;
            bs.WantsTextReminders = request.WantsTextReminders;
            bs.ResideParentsGuardians = request.ResideParentsGuardians;
            bs.ResideFosterParent = request.ResideFosterParent;
            bs.ResideOther = request.ResideOther;
            bs.ParentGuardianName1 = request.ParentGuardianName1;
            bs.HomeLang1 = request.HomeLang1;
            bs.ParentGuardianName2 = request.ParentGuardianName2;
            bs.HomeLang2 = request.HomeLang2;
            bs.FosterParentName = request.FosterParentName;
            bs.FosterHomeLang = request.FosterHomeLang;
            bs.SocialWorkerName = request.SocialWorkerName;
            bs.SocialWorkerPhone = request.SocialWorkerPhone;
            bs.Sibling1Name = request.Sibling1Name;
            bs.Sibling1Age = request.Sibling1Age;
            bs.Sibling1Grade = request.Sibling1Grade;
            bs.Sibling1HasProblem = request.Sibling1HasProblem;
            bs.Sibling1ProblemDesc = request.Sibling1ProblemDesc;
            bs.Sibling2Name = request.Sibling2Name;
            bs.Sibling2Age = request.Sibling2Age;
            bs.Sibling2Grade = request.Sibling2Grade;
            bs.Sibling2HasProblem = request.Sibling2HasProblem;
            bs.Sibling2ProblemDesc = request.Sibling2ProblemDesc;
            bs.Sibling3Name = request.Sibling3Name;
            bs.Sibling3Age = request.Sibling3Age;
            bs.Sibling3Grade = request.Sibling3Grade;
            bs.Sibling3HasProblem = request.Sibling3HasProblem;
            bs.Sibling3ProblemDesc = request.Sibling3ProblemDesc;
            bs.Sibling4Name = request.Sibling4Name;
            bs.Sibling4Age = request.Sibling4Age;
            bs.Sibling4Grade = request.Sibling4Grade;
            bs.Sibling4HasProblem = request.Sibling4HasProblem;
            bs.Sibling4ProblemDesc = request.Sibling4ProblemDesc;
            bs.Sibling5Name = request.Sibling5Name;
            bs.Sibling5Age = request.Sibling5Age;
            bs.Sibling5Grade = request.Sibling5Grade;
            bs.Sibling5HasProblem = request.Sibling5HasProblem;
            bs.Sibling5ProblemDesc = request.Sibling5ProblemDesc;
            bs.Sibling6Name = request.Sibling6Name;
            bs.Sibling6Age = request.Sibling6Age;
            bs.Sibling6Grade = request.Sibling6Grade;
            bs.Sibling6HasProblem = request.Sibling6HasProblem;
            bs.Sibling6ProblemDesc = request.Sibling6ProblemDesc;
            bs.FamilyMembersHadDifficulties = request.FamilyMembersHadDifficulties;
            bs.FamilyMembersDifficultiesDesc = request.FamilyMembersDifficultiesDesc;
            bs.PlaysWithOtherChildren = request.PlaysWithOtherChildren;
            bs.PlaysWithOtherChildrenWhere = request.PlaysWithOtherChildrenWhere;
            bs.FamilyDoctor = request.FamilyDoctor;
            bs.Pediatrician = request.Pediatrician;
            bs.ENT = request.ENT;
            bs.OtherDoctor = request.OtherDoctor;
            bs.MotherHealthConcern = request.MotherHealthConcern;
            bs.MotherHealthConcernDesc = request.MotherHealthConcernDesc;
            bs.PregnancyLengthConcern = request.PregnancyLengthConcern;
            bs.PregnancyLengthConcernDesc = request.PregnancyLengthConcernDesc;
            bs.DeliveryConcern = request.DeliveryConcern;
            bs.DeliveryConcernDesc = request.DeliveryConcernDesc;
            bs.HealthAfterBirthConcern = request.HealthAfterBirthConcern;
            bs.HealthAfterBirthConcernDesc = request.HealthAfterBirthConcernDesc;
            bs.BirthWeightConcern = request.BirthWeightConcern;
            bs.BirthWeightConcernDesc = request.BirthWeightConcernDesc;
            bs.FeedingAfterBirthConcern = request.FeedingAfterBirthConcern;
            bs.FeedingAfterBirthConcernDesc = request.FeedingAfterBirthConcernDesc;
            bs.NICUConcern = request.NICUConcern;
            bs.NICUConcernDesc = request.NICUConcernDesc;
            bs.HasADD_ADHD = request.HasADD_ADHD;
            bs.HasDownSyndrome = request.HasDownSyndrome;
            bs.HasCerebralPalsy = request.HasCerebralPalsy;
            bs.HasCleftPalate = request.HasCleftPalate;
            bs.HasHearingImpairment = request.HasHearingImpairment;
            bs.HasAllergies = request.HasAllergies;
            bs.AllergyTypes = request.AllergyTypes;
            bs.HasMeningitis = request.HasMeningitis;
            bs.HasSeizureActivity = request.HasSeizureActivity;
            bs.HasHeadInjury = request.HasHeadInjury;
            bs.HasImpairedVision = request.HasImpairedVision;
            bs.HasDevelopmentalDelays = request.HasDevelopmentalDelays;
            bs.HasRegularEarInfections = request.HasRegularEarInfections;
            bs.HasOtherDiagnosis = request.HasOtherDiagnosis;
            bs.OtherDiagnosisText = request.OtherDiagnosisText;
            bs.AutismConcerns = request.AutismConcerns;
            bs.IllnessesOrHealthConcerns = request.IllnessesOrHealthConcerns;
            bs.HadHearingTest = request.HadHearingTest;
            bs.HearingTestWhenResults = request.HearingTestWhenResults;
            bs.Service_Daycare = request.Service_Daycare;
            bs.Service_Therapists = request.Service_Therapists;
            bs.Service_Agencies = request.Service_Agencies;
            bs.Service_EarlyLanguage = request.Service_EarlyLanguage;
            bs.Service_AnotherHospital = request.Service_AnotherHospital;
            bs.Service_VIVA = request.Service_VIVA;
            bs.ServiceNames = request.ServiceNames;
            bs.Concern_Hearing = request.Concern_Hearing;
            bs.Concern_ChewingSwallowing = request.Concern_ChewingSwallowing;
            bs.Concern_ToiletTraining = request.Concern_ToiletTraining;
            bs.Concern_Drooling = request.Concern_Drooling;
            bs.Concern_HighActivity = request.Concern_HighActivity;
            bs.Concern_LowActivity = request.Concern_LowActivity;
            bs.Concern_Shyness = request.Concern_Shyness;
            bs.Concern_Socializing = request.Concern_Socializing;
            bs.Concern_ShortAttentionSpan = request.Concern_ShortAttentionSpan;
            bs.Concern_TemperTantrums = request.Concern_TemperTantrums;
            bs.Concern_BalanceCoordination = request.Concern_BalanceCoordination;
            bs.AgeStartedSitting = request.AgeStartedSitting;
            bs.AgeStartedWalking = request.AgeStartedWalking;
            bs.BabbleAsInfant = request.BabbleAsInfant;
            bs.WordCountRange = request.WordCountRange;
            bs.SentenceExampleA = request.SentenceExampleA;
            bs.SentenceExampleB = request.SentenceExampleB;
            bs.SentenceExampleC = request.SentenceExampleC;
            bs.SpeechLanguageConcerns = request.SpeechLanguageConcerns;
            bs.QuestionsForSLP = request.QuestionsForSLP;
            bs.ChildStrength1 = request.ChildStrength1;
            bs.ChildStrength2 = request.ChildStrength2;
            bs.TherapyGoal1 = request.TherapyGoal1;
            bs.TherapyGoal2 = request.TherapyGoal2;
            bs.NoDifficultiesStatement = request.NoDifficultiesStatement;
            bs.Signature = request.Signature;
            bs.SignatureDate = request.SignatureDate;
        }
    }
}
