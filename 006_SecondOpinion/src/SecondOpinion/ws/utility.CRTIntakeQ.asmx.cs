/*
 * Serves questionnaire forms through session-enabled web methods on the same partial utility
 * class. LoadBiSpeechQ builds a BiSpeechQClass from a patient's demographic fields plus, when it
 * exists, the stored bilingual speech questionnaire; it is the read side of SaveBiSpeechQ.
 * LoadCRTIntakeQ and SaveCRTIntakeQ do the same for the CRT intake questionnaire. SaveCRTIntakeQ
 * follows the create-or-update, audit and notification sequence, and hands field copying to
 * SaveCRTIntakeQControls. GetCategoryAllowOther reads one category value under a name derived from
 * its argument. Each method opens its own UnitOfWorkScope.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.Http;
using System.Transactions;
using System.Web.Security;
using System.Net.Mail;
using System.Data;
using System.Data.Entity.Infrastructure;
using log4net;
using LanraZo.Web;
using LanraZo.Util;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using SecondOpinion.Dal;

namespace SecondOpinion.ws
{
  public partial class utility : System.Web.Services.WebService
  {
    /// <summary>
    /// Returns null when no patient matches request.PatientID. It returns only the patient fields
    /// when no questionnaire matches request.Id, so a blank form can be prefilled. Otherwise it
    /// returns the patient fields and every stored answer.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public BiSpeechQClass LoadBiSpeechQ(BiSpeechQLoadRequestClass request)
    {
      BiSpeechQClass response = null;
      using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
      {
        // The questionnaire is looked up by BiSpeechQID, and the patient separately by
        // request.PatientID rather than through the questionnaire's Document. The two IDs come
        // from the client independently.
        var biSpeechQ = unitOfWork.DbContext.BilingualSpeechQuestionnaires.Where(x => x.BiSpeechQID == request.Id).FirstOrDefault<BilingualSpeechQuestionnaire>();
        var patient = unitOfWork.DbContext.Patients.FirstOrDefault(x => x.PatientID == request.PatientID);
        // Without a patient the method returns null even when the questionnaire exists.
        if (patient == null)
          return null;
        response = new BiSpeechQClass();
        // Any exception while copying the demographic fields is swallowed. Fields set before the
        // failure stay filled, and the rest of the method still runs.
        try
        {
          response.MedicareNumber = patient.InsuranceMemberID;
          response.EmailAddress = patient.Email;
          response.ChildNameFirst = patient.FirstName;
          response.ChildNameLast = patient.LastName;
          response.Gender = patient.Gender;
          // DOB is written with the site's DateFormat, or "MM/dd/yyyy" when the site has none,
          // which is the same rule SaveBiSpeechQ uses to parse it. Example: 7 March 2015 becomes
          // "03/07/2015" under the default format and parses back to the same date on save.
          string dtFmt = string.IsNullOrEmpty(patient.Site.DateFormat) ? "MM/dd/yyyy" : patient.Site.DateFormat;
          response.DOB = patient.DateOfBirth.ToString(dtFmt);
        }
        catch (Exception) { }
        // A patient with no matching questionnaire gets the demographic part alone, leaving every
        // answer field at its default.
        if (biSpeechQ == null)
          return response;
        // The copies mirror SaveBiSpeechQControls field for field, so a value saved there is read
        // back here under the same name.
        response.RelationToChild = biSpeechQ.RelationToChild;
        response.LangSpokenToChild = biSpeechQ.LangSpokenToChild;
        response.ChildStrongestLang = biSpeechQ.ChildStrongestLang;
        response.Address = biSpeechQ.Address;
        response.PhoneHome = biSpeechQ.PhoneHome;
        response.PhoneCell = biSpeechQ.PhoneCell;
        response.PhoneWork = biSpeechQ.PhoneWork;
        response.MayLeaveMessage = biSpeechQ.MayLeaveMessage;
        response.MayEmail = biSpeechQ.MayEmail;
        response.WantsTextReminders = biSpeechQ.WantsTextReminders;
        response.ResideParentsGuardians = biSpeechQ.ResideParentsGuardians;
        response.ResideFosterParent = biSpeechQ.ResideFosterParent;
        response.ResideOther = biSpeechQ.ResideOther;
        response.ParentGuardianName1 = biSpeechQ.ParentGuardianName1;
        response.HomeLang1 = biSpeechQ.HomeLang1;
        response.ParentGuardianName2 = biSpeechQ.ParentGuardianName2;
        response.HomeLang2 = biSpeechQ.HomeLang2;
        response.FosterParentName = biSpeechQ.FosterParentName;
        response.FosterHomeLang = biSpeechQ.FosterHomeLang;
        response.SocialWorkerName = biSpeechQ.SocialWorkerName;
        response.SocialWorkerPhone = biSpeechQ.SocialWorkerPhone;
        response.Sibling1Name = biSpeechQ.Sibling1Name;
        response.Sibling1Age = biSpeechQ.Sibling1Age;
        response.Sibling1Grade = biSpeechQ.Sibling1Grade;
        response.Sibling1HasProblem = biSpeechQ.Sibling1HasProblem;
        response.Sibling1ProblemDesc = biSpeechQ.Sibling1ProblemDesc;
        response.Sibling2Name = biSpeechQ.Sibling2Name;
        response.Sibling2Age = biSpeechQ.Sibling2Age;
        response.Sibling2Grade = biSpeechQ.Sibling2Grade;
        response.Sibling2HasProblem = biSpeechQ.Sibling2HasProblem;
        response.Sibling2ProblemDesc = biSpeechQ.Sibling2ProblemDesc;
        response.Sibling3Name = biSpeechQ.Sibling3Name;
        response.Sibling3Age = biSpeechQ.Sibling3Age;
        response.Sibling3Grade = biSpeechQ.Sibling3Grade;
        response.Sibling3HasProblem = biSpeechQ.Sibling3HasProblem;
        response.Sibling3ProblemDesc = biSpeechQ.Sibling3ProblemDesc;
        response.Sibling4Name = biSpeechQ.Sibling4Name;
        response.Sibling4Age = biSpeechQ.Sibling4Age;
        response.Sibling4Grade = biSpeechQ.Sibling4Grade;
        response.Sibling4HasProblem = biSpeechQ.Sibling4HasProblem;
        response.Sibling4ProblemDesc = biSpeechQ.Sibling4ProblemDesc;
        response.Sibling5Name = biSpeechQ.Sibling5Name;
        response.Sibling5Age = biSpeechQ.Sibling5Age;
        response.Sibling5Grade = biSpeechQ.Sibling5Grade;
        response.Sibling5HasProblem = biSpeechQ.Sibling5HasProblem;
        response.Sibling5ProblemDesc = biSpeechQ.Sibling5ProblemDesc;
        response.Sibling6Name = biSpeechQ.Sibling6Name;
        response.Sibling6Age = biSpeechQ.Sibling6Age;
        response.Sibling6Grade = biSpeechQ.Sibling6Grade;
        response.Sibling6HasProblem = biSpeechQ.Sibling6HasProblem;
        response.Sibling6ProblemDesc = biSpeechQ.Sibling6ProblemDesc;
        response.FamilyMembersHadDifficulties = biSpeechQ.FamilyMembersHadDifficulties;
        response.FamilyMembersDifficultiesDesc = biSpeechQ.FamilyMembersDifficultiesDesc;
        response.PlaysWithOtherChildren = biSpeechQ.PlaysWithOtherChildren;
        response.PlaysWithOtherChildrenWhere = biSpeechQ.PlaysWithOtherChildrenWhere;
        response.FamilyDoctor = biSpeechQ.FamilyDoctor;
        response.Pediatrician = biSpeechQ.Pediatrician;
        response.ENT = biSpeechQ.ENT;
        response.OtherDoctor = biSpeechQ.OtherDoctor;
        response.MotherHealthConcern = biSpeechQ.MotherHealthConcern;
        response.MotherHealthConcernDesc = biSpeechQ.MotherHealthConcernDesc;
        response.PregnancyLengthConcern = biSpeechQ.PregnancyLengthConcern;
        response.PregnancyLengthConcernDesc = biSpeechQ.PregnancyLengthConcernDesc;
        response.DeliveryConcern = biSpeechQ.DeliveryConcern;
        response.DeliveryConcernDesc = biSpeechQ.DeliveryConcernDesc;
        response.HealthAfterBirthConcern = biSpeechQ.HealthAfterBirthConcern;
        response.HealthAfterBirthConcernDesc = biSpeechQ.HealthAfterBirthConcernDesc;
        response.BirthWeightConcern = biSpeechQ.BirthWeightConcern;
        response.BirthWeightConcernDesc = biSpeechQ.BirthWeightConcernDesc;
        response.FeedingAfterBirthConcern = biSpeechQ.FeedingAfterBirthConcern;
        response.FeedingAfterBirthConcernDesc = biSpeechQ.FeedingAfterBirthConcernDesc;
        response.NICUConcern = biSpeechQ.NICUConcern;
        response.NICUConcernDesc = biSpeechQ.NICUConcernDesc;
        response.HasADD_ADHD = biSpeechQ.HasADD_ADHD;
        response.HasDownSyndrome = biSpeechQ.HasDownSyndrome;
        response.HasCerebralPalsy = biSpeechQ.HasCerebralPalsy;
        response.HasCleftPalate = biSpeechQ.HasCleftPalate;
        response.HasHearingImpairment = biSpeechQ.HasHearingImpairment;
        response.HasAllergies = biSpeechQ.HasAllergies;
        response.AllergyTypes = biSpeechQ.AllergyTypes;
        response.HasMeningitis = biSpeechQ.HasMeningitis;
        response.HasSeizureActivity = biSpeechQ.HasSeizureActivity;
        response.HasHeadInjury = biSpeechQ.HasHeadInjury;
        response.HasImpairedVision = biSpeechQ.HasImpairedVision;
        response.HasDevelopmentalDelays = biSpeechQ.HasDevelopmentalDelays;
        response.HasRegularEarInfections = biSpeechQ.HasRegularEarInfections;
        response.HasOtherDiagnosis = biSpeechQ.HasOtherDiagnosis;
        response.OtherDiagnosisText = biSpeechQ.OtherDiagnosisText;
        response.AutismConcerns = biSpeechQ.AutismConcerns;
        response.IllnessesOrHealthConcerns = biSpeechQ.IllnessesOrHealthConcerns;
        response.HadHearingTest = biSpeechQ.HadHearingTest;
        response.HearingTestWhenResults = biSpeechQ.HearingTestWhenResults;
        response.Service_Daycare = biSpeechQ.Service_Daycare;
        response.Service_Therapists = biSpeechQ.Service_Therapists;
        response.Service_Agencies = biSpeechQ.Service_Agencies;
        response.Service_EarlyLanguage = biSpeechQ.Service_EarlyLanguage;
        response.Service_AnotherHospital = biSpeechQ.Service_AnotherHospital;
        response.Service_VIVA = biSpeechQ.Service_VIVA;
        response.ServiceNames = biSpeechQ.ServiceNames;
        response.Concern_Hearing = biSpeechQ.Concern_Hearing;
        response.Concern_ChewingSwallowing = biSpeechQ.Concern_ChewingSwallowing;
        response.Concern_ToiletTraining = biSpeechQ.Concern_ToiletTraining;
        response.Concern_Drooling = biSpeechQ.Concern_Drooling;
        response.Concern_HighActivity = biSpeechQ.Concern_HighActivity;
        response.Concern_LowActivity = biSpeechQ.Concern_LowActivity;
        response.Concern_Shyness = biSpeechQ.Concern_Shyness;
        response.Concern_Socializing = biSpeechQ.Concern_Socializing;
        response.Concern_ShortAttentionSpan = biSpeechQ.Concern_ShortAttentionSpan;
        response.Concern_TemperTantrums = biSpeechQ.Concern_TemperTantrums;
        response.Concern_BalanceCoordination = biSpeechQ.Concern_BalanceCoordination;
        response.AgeStartedSitting = biSpeechQ.AgeStartedSitting;
        response.AgeStartedWalking = biSpeechQ.AgeStartedWalking;
        response.BabbleAsInfant = biSpeechQ.BabbleAsInfant;
        response.WordCountRange = biSpeechQ.WordCountRange;
        response.SentenceExampleA = biSpeechQ.SentenceExampleA;
        response.SentenceExampleB = biSpeechQ.SentenceExampleB;
        response.SentenceExampleC = biSpeechQ.SentenceExampleC;
        response.SpeechLanguageConcerns = biSpeechQ.SpeechLanguageConcerns;
        response.QuestionsForSLP = biSpeechQ.QuestionsForSLP;
        response.ChildStrength1 = biSpeechQ.ChildStrength1;
        response.ChildStrength2 = biSpeechQ.ChildStrength2;
        response.TherapyGoal1 = biSpeechQ.TherapyGoal1;
        response.TherapyGoal2 = biSpeechQ.TherapyGoal2;
        response.NoDifficultiesStatement = biSpeechQ.NoDifficultiesStatement;
        response.Signature = biSpeechQ.Signature;
        response.SignatureDate = biSpeechQ.SignatureDate;
      }
      // The response holds copied values only, so it remains usable after the scope is disposed.
      return response;
    }
    
    /// <summary>
    /// Returns null when there is no current user or the user has no access to the patient of the
    /// questionnaire whose CRTIntakeQID equals Id. Otherwise it returns a copy of each stored
    /// answer.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public CRTIntakeQClass LoadCRTIntakeQ(int Id)
    {
      CRTIntakeQClass response = null;
      using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
      {
        // FirstOrDefault gives at most one questionnaire, the first with this CRTIntakeQID.
        var crtintakeq = unitOfWork.DbContext.CRTIntakeQuestionnaires.Where(x => x.CRTIntakeQID == Id).FirstOrDefault<CRTIntakeQuestionnaire>();
        User CU = CurrentUser;
        // Access is decided from the patient reached through the questionnaire's Document, the
        // same check the save path uses on update.
        if (CU == null || !Bus.UserHasAccessToPatient(CU, crtintakeq.Document.Patient))
        {
          return response;
        }
        // The response object is created only after the access check, so a refused caller gets
        // null rather than an empty object.
        response = new CRTIntakeQClass();
        // Answer pairs such as AttendDaycareNo and AttendDaycareYes are separate fields and are
        // copied independently. Nothing here keeps the two sides of a pair consistent.
        response.IsSeeingOtherAgenciesFACEW = crtintakeq.IsSeeingOtherAgenciesFACEW;
        response.IsSeeingOtherAgenciesOther = crtintakeq.IsSeeingOtherAgenciesOther;
        response.IsSeeingOtherAgenciesPediatrician = crtintakeq.IsSeeingOtherAgenciesPediatrician;
        response.IsSeeingOtherAgenciesPublicHealth = crtintakeq.IsSeeingOtherAgenciesPublicHealth;
        response.IsSeeingOtherAgenciesSLP = crtintakeq.IsSeeingOtherAgenciesSLP;
        response.IsSeeingOtherAgenciesSocialWork = crtintakeq.IsSeeingOtherAgenciesSocialWork;
        response.IsSeeingOtherAgenciesTWM = crtintakeq.IsSeeingOtherAgenciesTWM;
        response.PickyEaterEatsLessThan20 = crtintakeq.PickyEaterEatsLessThan20;
        response.PickyEaterHasMealMeltdowns = crtintakeq.PickyEaterHasMealMeltdowns;
        response.PickyEaterOther = crtintakeq.PickyEaterOther;
        response.PickyEaterRefusesCertainFoods = crtintakeq.PickyEaterRefusesCertainFoods;
        response.PickyEaterRefusesEntire = crtintakeq.PickyEaterRefusesEntire;
        response.PickyEaterRigidlyEatsCertainFoods = crtintakeq.PickyEaterRigidlyEatsCertainFoods;
        // The eleven RateLevelOfConcern fields, 0 to 10, are listed out of numeric order. Each
        // assignment is independent, so the order has no effect.
        response.RateLevelOfConcern0 = crtintakeq.RateLevelOfConcern0;
        response.RateLevelOfConcern1 = crtintakeq.RateLevelOfConcern1;
        response.RateLevelOfConcern10 = crtintakeq.RateLevelOfConcern10;
        response.RateLevelOfConcern2 = crtintakeq.RateLevelOfConcern2;
        response.RateLevelOfConcern3 = crtintakeq.RateLevelOfConcern3;
        response.RateLevelOfConcern4 = crtintakeq.RateLevelOfConcern4;
        response.RateLevelOfConcern5 = crtintakeq.RateLevelOfConcern5;
        response.RateLevelOfConcern6 = crtintakeq.RateLevelOfConcern6;
        response.RateLevelOfConcern7 = crtintakeq.RateLevelOfConcern7;
        response.RateLevelOfConcern8 = crtintakeq.RateLevelOfConcern8;
        response.RateLevelOfConcern9 = crtintakeq.RateLevelOfConcern9;
        response.AttendDaycareNo = crtintakeq.AttendDaycareNo;
        response.AttendDaycareYes = crtintakeq.AttendDaycareYes;
        response.CanAttendAppointmentShortNoticeNo = crtintakeq.CanAttendAppointmentShortNoticeNo;
        response.CanAttendAppointmentShortNoticeYes = crtintakeq.CanAttendAppointmentShortNoticeYes;
        response.ChallendesAffectMany = crtintakeq.ChallendesAffectMany;
        response.ChallendesAffectMinimal = crtintakeq.ChallendesAffectMinimal;
        response.ChallendesAffectSignificant = crtintakeq.ChallendesAffectSignificant;
        response.ChallendesAffectSome = crtintakeq.ChallendesAffectSome;
        response.FeedingNutritionOrGrowthNo = crtintakeq.FeedingNutritionOrGrowthNo;
        response.FeedingNutritionOrGrowthYes = crtintakeq.FeedingNutritionOrGrowthYes;
        response.FineMotorSkillsNo = crtintakeq.FineMotorSkillsNo;
        response.FineMotorSkillsYes = crtintakeq.FineMotorSkillsYes;
        response.GrossMotorSkillsNo = crtintakeq.GrossMotorSkillsNo;
        response.GrossMotorSkillsYes = crtintakeq.GrossMotorSkillsYes;
        response.HaveOfficialDiagnosisNo = crtintakeq.HaveOfficialDiagnosisNo;
        response.HaveOfficialDiagnosisYes = crtintakeq.HaveOfficialDiagnosisYes;
        response.HearingTestNo = crtintakeq.HearingTestNo;
        response.HearingTestYes = crtintakeq.HearingTestYes;
        response.HistoryOfDevelOrHealthConcernsNo = crtintakeq.HistoryOfDevelOrHealthConcernsNo;
        response.HistoryOfDevelOrHealthConcernsYes = crtintakeq.HistoryOfDevelOrHealthConcernsYes;
        response.HowLongConcern1Month = crtintakeq.HowLongConcern1Month;
        response.HowLongConcern3Month = crtintakeq.HowLongConcern3Month;
        response.HowLongConcern6MonthOrMore = crtintakeq.HowLongConcern6MonthOrMore;
        response.IsFirstChildYes = crtintakeq.IsFirstChildYes;
        response.MealtimesStressfulNo = crtintakeq.MealtimesStressfulNo;
        response.MealtimesStressfulYes = crtintakeq.MealtimesStressfulYes;
        response.RecentHospitalizationsOrAppointmentsNo = crtintakeq.RecentHospitalizationsOrAppointmentsNo;
        response.RecentHospitalizationsOrAppointmentsYes = crtintakeq.RecentHospitalizationsOrAppointmentsYes;
        response.SensoryResponsesNo = crtintakeq.SensoryResponsesNo;
        response.SensoryResponsesYes = crtintakeq.SensoryResponsesYes;
        response.StartedSchoolNo = crtintakeq.StartedSchoolNo;
        response.StartedSchoolYes = crtintakeq.StartedSchoolYes;
        response.ToiletingOrSleepNo = crtintakeq.ToiletingOrSleepNo;
        response.ToiletingOrSleepYes = crtintakeq.ToiletingOrSleepYes;
        response.UnderstandingTalkingSocializingHearingNo = crtintakeq.UnderstandingTalkingSocializingHearingNo;
        response.UnderstandingTalkingSocializingHearingYes = crtintakeq.UnderstandingTalkingSocializingHearingYes;
        // From here on, the free-text and descriptive answers are copied unchanged.
        response.AttendDaycareWhich = crtintakeq.AttendDaycareWhich;
        response.CaregiverNames = crtintakeq.CaregiverNames;
        response.ChildStrugglesWith = crtintakeq.ChildStrugglesWith;
        response.FamilySupport = crtintakeq.FamilySupport;
        response.FeedingNutritionOrGrowthDescribe = crtintakeq.FeedingNutritionOrGrowthDescribe;
        response.GrossMotorSkillsDescribe = crtintakeq.GrossMotorSkillsDescribe;
        response.HaveOfficialDiagnosisList = crtintakeq.HaveOfficialDiagnosisList;
        response.HistoryOfDevelOrHealthConcernsDescribe = crtintakeq.HistoryOfDevelOrHealthConcernsDescribe;
        response.IsSeeingOtherAgenciesDescribeAndIncludeNames = crtintakeq.IsSeeingOtherAgenciesDescribeAndIncludeNames;
        response.LanguageSpoken = crtintakeq.LanguageSpoken;
        response.MainConcern = crtintakeq.MainConcern;
        response.OtherChildAges = crtintakeq.OtherChildAges;
        response.PhoneNumber = crtintakeq.PhoneNumber;
        response.PickyEaterExplain = crtintakeq.PickyEaterExplain;
        response.QuestionsHopeAnswered = crtintakeq.QuestionsHopeAnswered;
        response.ReasonForReferral = crtintakeq.ReasonForReferral;
        response.RecentHospitalizationsOrAppointmentsDescribe = crtintakeq.RecentHospitalizationsOrAppointmentsDescribe;
        response.ReferralSource = crtintakeq.ReferralSource;
        response.SensoryResponsesDescribe = crtintakeq.SensoryResponsesDescribe;
        response.ToiletingOrSleepDescribe = crtintakeq.ToiletingOrSleepDescribe;
        response.UnderstandingTalkingSocializingHearingDescribe = crtintakeq.UnderstandingTalkingSocializingHearingDescribe;
        // FineMorotSkillsDescribe is the entity's own field name, and the same name is used in
        // SaveCRTIntakeQControls.
        response.FineMorotSkillsDescribe = crtintakeq.FineMorotSkillsDescribe;
      }
      // A null response from the denied path and a filled one leave by this same return.
      return response;
    }
    
    /// <summary>
    /// Returns the saved questionnaire's CRTIntakeQID, or -1 when an update is refused because the
    /// user has no access. A DocumentID of zero or less creates a new questionnaire and Document.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public int SaveCRTIntakeQ(CRTIntakeQClass request)
    {
      using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
      {
        CRTIntakeQuestionnaire crtintakeq = null;
        // Zero or a negative DocumentID selects the create branch; any positive value is taken as
        // an existing Document's ID.
        if (request.DocumentID <= 0) // new document
        {
          // The referral and the patient are each looked up only when their ID is positive,
          // otherwise they are null. Unlike SaveBiSpeechQ, this branch does not fall back to the
          // referral's patient and does not update demographic fields.
          var referral = (request.ReferralID > 0) ? 
            unitOfWork.DbContext.Referrals.Where(x => x.ReferralID == request.ReferralID).FirstOrDefault<Referral>() : null;
          var patient = (request.PatientID > 0) ?
            unitOfWork.DbContext.Patients.Where(x => x.PatientID == request.PatientID).FirstOrDefault<Patient>() : null;
          // The owner kind is "Referral" when a referral was found and "Patient" otherwise. The
          // fixed identifier string and the empty string go to CreateDocument unchanged.
          Document document = CreateDocument(unitOfWork, "17af3328-4810-4463-8540-750be932f92c", string.Empty, referral, patient, referral == null ? "Patient" : "Referral");
          // The entity is created first and added to the context only after its Document, flags
          // and answers are set.
          crtintakeq = unitOfWork.DbContext.Create<CRTIntakeQuestionnaire>();
          crtintakeq.Document = document;
          crtintakeq.Locked = false;
          crtintakeq.Document.isDraft = request.IsDraft;
          // DraftDtTm is stamped with the current time on create whether or not the request is a
          // draft.
          crtintakeq.Document.DraftDtTm = DateTime.Now;
          // The answers are copied before Add and SaveChanges, so one save writes the
          // questionnaire together with its new Document.
          SaveCRTIntakeQControls(crtintakeq, request, unitOfWork);
          unitOfWork.DbContext.Add<CRTIntakeQuestionnaire>(crtintakeq); 
          // Saving comes before the audit so that ObjectID reads CRTIntakeQID after the insert.
          unitOfWork.DbContext.SaveChanges();
          // The create audit records the acting user, the patient's site and patient, and the
          // referral's ID and SecondaryID, or 0 and "" when the document has no referral.
          Bus.AuditEntry(new AuditParams { Action = "Create", Source = "Form", CUID = CurrentUser.UserID, CUUsername = CurrentUser.UserName,
            SiteID = crtintakeq.Document.Patient.Site.SiteID, SiteName = crtintakeq.Document.Patient.Site.Name,
            PatientID = crtintakeq.Document.Patient.PatientID, PatientVisibleID = crtintakeq.Document.Patient.VisibleID,
            ReferralID = crtintakeq.Document.Referral == null ? 0 : crtintakeq.Document.Referral.ReferralID, ReferralVisibleID = crtintakeq.Document.Referral == null ? "" : crtintakeq.Document.Referral.SecondaryID,
            ObjectType = document.DocumentType.Name, ObjectID = crtintakeq.CRTIntakeQID, ObjectAddtnl = "" });
        }
        else // Assume existing document record
        {
          // An existing questionnaire is found through its Document's DocumentID, not through
          // CRTIntakeQID.
          crtintakeq = unitOfWork.DbContext.CRTIntakeQuestionnaires.Where(x => x.Document.DocumentID == request.DocumentID).FirstOrDefault<CRTIntakeQuestionnaire>();
          User CU = CurrentUser;
          // The access check runs before any change. A refused caller gets -1 with nothing saved,
          // audited or notified.
          if (CU == null || !Bus.UserHasAccessToPatient(CU, crtintakeq.Document.Patient))
          {
            return -1;
          }
          // The draft rules match SaveBiSpeechQ. A draft request reopens a finalized document, and
          // the timestamp is refreshed only for users whose Roles is not exactly "patientuser". An
          // existing draft keeps its DraftDtTm, and a non-draft request clears the flag.
          if (request.IsDraft) 
          { 
            if (!crtintakeq.Document.isDraft) 
            { 
              crtintakeq.Document.isDraft = true;
              if (CurrentUser.Roles != "patientuser") crtintakeq.Document.DraftDtTm = DateTime.Now;
            } 
          }
          else
            crtintakeq.Document.isDraft = false;
          // Every answer is overwritten from the request, including fields the client sent empty.
          SaveCRTIntakeQControls(crtintakeq, request, unitOfWork);
          // UpdatedDt is stamped only on this update path, just before the save.
          crtintakeq.Document.UpdatedDt = DateTime.Now;
          unitOfWork.DbContext.SaveChanges();
          // The update audit records the same user, site, patient and referral details as the
          // create audit, under the action "Update".
          Bus.AuditEntry(new AuditParams { Action = "Update", Source = "Form", CUID = CurrentUser.UserID, CUUsername = CurrentUser.UserName,
            SiteID = crtintakeq.Document.Patient.Site.SiteID, SiteName = crtintakeq.Document.Patient.Site.Name,
            PatientID = crtintakeq.Document.Patient.PatientID, PatientVisibleID = crtintakeq.Document.Patient.VisibleID,
            ReferralID = crtintakeq.Document.Referral == null ? 0 : crtintakeq.Document.Referral.ReferralID, ReferralVisibleID = crtintakeq.Document.Referral == null ? "" : crtintakeq.Document.Referral.SecondaryID,
            ObjectType = crtintakeq.Document.DocumentType.Name, ObjectID = crtintakeq.CRTIntakeQID, ObjectAddtnl = "" });
        }
        // Both notification calls run after the save on either branch, and receive the Document
        // with its draft state already stored.
        SendCoordinatorAndAuthorNotificationsForDrafableForm(crtintakeq.Document, unitOfWork, CurrentUser, Bus);
        SendPatientNotificationForDraftableForm(crtintakeq.Document, unitOfWork, Bus, CurrentUser);
        // For a new questionnaire this is the ID read after SaveChanges; for an update it is the
        // existing ID.
        return crtintakeq.CRTIntakeQID;
      }
    }
    
    /// <summary>
    /// Copies each answer from the request onto the entity one-to-one by name, overwriting earlier
    /// values. It does not save; the caller's SaveChanges writes the changes. LoadCRTIntakeQ copies
    /// the same fields back, so a new field belongs in both lists.
    /// </summary>
    private void SaveCRTIntakeQControls(CRTIntakeQuestionnaire sr, CRTIntakeQClass request, UnitOfWorkScope unitOfWork)
    {
      sr.IsSeeingOtherAgenciesFACEW = request.IsSeeingOtherAgenciesFACEW;
      sr.IsSeeingOtherAgenciesOther = request.IsSeeingOtherAgenciesOther;
      sr.IsSeeingOtherAgenciesPediatrician = request.IsSeeingOtherAgenciesPediatrician;
      sr.IsSeeingOtherAgenciesPublicHealth = request.IsSeeingOtherAgenciesPublicHealth;
      sr.IsSeeingOtherAgenciesSLP = request.IsSeeingOtherAgenciesSLP;
      sr.IsSeeingOtherAgenciesSocialWork = request.IsSeeingOtherAgenciesSocialWork;
      sr.IsSeeingOtherAgenciesTWM = request.IsSeeingOtherAgenciesTWM;
      sr.PickyEaterEatsLessThan20 = request.PickyEaterEatsLessThan20;
      sr.PickyEaterHasMealMeltdowns = request.PickyEaterHasMealMeltdowns;
      sr.PickyEaterOther = request.PickyEaterOther;
      sr.PickyEaterRefusesCertainFoods = request.PickyEaterRefusesCertainFoods;
      sr.PickyEaterRefusesEntire = request.PickyEaterRefusesEntire;
      sr.PickyEaterRigidlyEatsCertainFoods = request.PickyEaterRigidlyEatsCertainFoods;
      sr.RateLevelOfConcern0 = request.RateLevelOfConcern0;
      sr.RateLevelOfConcern1 = request.RateLevelOfConcern1;
      sr.RateLevelOfConcern10 = request.RateLevelOfConcern10;
      sr.RateLevelOfConcern2 = request.RateLevelOfConcern2;
      sr.RateLevelOfConcern3 = request.RateLevelOfConcern3;
      sr.RateLevelOfConcern4 = request.RateLevelOfConcern4;
      sr.RateLevelOfConcern5 = request.RateLevelOfConcern5;
      sr.RateLevelOfConcern6 = request.RateLevelOfConcern6;
      sr.RateLevelOfConcern7 = request.RateLevelOfConcern7;
      sr.RateLevelOfConcern8 = request.RateLevelOfConcern8;
      sr.RateLevelOfConcern9 = request.RateLevelOfConcern9;
      sr.AttendDaycareNo = request.AttendDaycareNo;
      sr.AttendDaycareYes = request.AttendDaycareYes;
      sr.CanAttendAppointmentShortNoticeNo = request.CanAttendAppointmentShortNoticeNo;
      sr.CanAttendAppointmentShortNoticeYes = request.CanAttendAppointmentShortNoticeYes;
      sr.ChallendesAffectMany = request.ChallendesAffectMany;
      sr.ChallendesAffectMinimal = request.ChallendesAffectMinimal;
      sr.ChallendesAffectSignificant = request.ChallendesAffectSignificant;
      sr.ChallendesAffectSome = request.ChallendesAffectSome;
      sr.FeedingNutritionOrGrowthNo = request.FeedingNutritionOrGrowthNo;
      sr.FeedingNutritionOrGrowthYes = request.FeedingNutritionOrGrowthYes;
      sr.FineMotorSkillsNo = request.FineMotorSkillsNo;
      sr.FineMotorSkillsYes = request.FineMotorSkillsYes;
      sr.GrossMotorSkillsNo = request.GrossMotorSkillsNo;
      sr.GrossMotorSkillsYes = request.GrossMotorSkillsYes;
      sr.HaveOfficialDiagnosisNo = request.HaveOfficialDiagnosisNo;
      sr.HaveOfficialDiagnosisYes = request.HaveOfficialDiagnosisYes;
      sr.HearingTestNo = request.HearingTestNo;
      sr.HearingTestYes = request.HearingTestYes;
      sr.HistoryOfDevelOrHealthConcernsNo = request.HistoryOfDevelOrHealthConcernsNo;
      sr.HistoryOfDevelOrHealthConcernsYes = request.HistoryOfDevelOrHealthConcernsYes;
      sr.HowLongConcern1Month = request.HowLongConcern1Month;
      sr.HowLongConcern3Month = request.HowLongConcern3Month;
      sr.HowLongConcern6MonthOrMore = request.HowLongConcern6MonthOrMore;
      sr.IsFirstChildYes = request.IsFirstChildYes;
      sr.MealtimesStressfulNo = request.MealtimesStressfulNo;
      sr.MealtimesStressfulYes = request.MealtimesStressfulYes;
      sr.RecentHospitalizationsOrAppointmentsNo = request.RecentHospitalizationsOrAppointmentsNo;
      sr.RecentHospitalizationsOrAppointmentsYes = request.RecentHospitalizationsOrAppointmentsYes;
      sr.SensoryResponsesNo = request.SensoryResponsesNo;
      sr.SensoryResponsesYes = request.SensoryResponsesYes;
      sr.StartedSchoolNo = request.StartedSchoolNo;
      sr.StartedSchoolYes = request.StartedSchoolYes;
      sr.ToiletingOrSleepNo = request.ToiletingOrSleepNo;
      sr.ToiletingOrSleepYes = request.ToiletingOrSleepYes;
      sr.UnderstandingTalkingSocializingHearingNo = request.UnderstandingTalkingSocializingHearingNo;
      sr.UnderstandingTalkingSocializingHearingYes = request.UnderstandingTalkingSocializingHearingYes;
      sr.AttendDaycareWhich = request.AttendDaycareWhich;
      sr.CaregiverNames = request.CaregiverNames;
      sr.ChildStrugglesWith = request.ChildStrugglesWith;
      sr.FamilySupport = request.FamilySupport;
      sr.FeedingNutritionOrGrowthDescribe = request.FeedingNutritionOrGrowthDescribe;
      sr.GrossMotorSkillsDescribe = request.GrossMotorSkillsDescribe;
      sr.HaveOfficialDiagnosisList = request.HaveOfficialDiagnosisList;
      sr.HistoryOfDevelOrHealthConcernsDescribe = request.HistoryOfDevelOrHealthConcernsDescribe;
      sr.IsSeeingOtherAgenciesDescribeAndIncludeNames = request.IsSeeingOtherAgenciesDescribeAndIncludeNames;
      sr.LanguageSpoken = request.LanguageSpoken;
      sr.MainConcern = request.MainConcern;
      sr.OtherChildAges = request.OtherChildAges;
      sr.PhoneNumber = request.PhoneNumber;
      sr.PickyEaterExplain = request.PickyEaterExplain;
      sr.QuestionsHopeAnswered = request.QuestionsHopeAnswered;
      sr.ReasonForReferral = request.ReasonForReferral;
      sr.RecentHospitalizationsOrAppointmentsDescribe = request.RecentHospitalizationsOrAppointmentsDescribe;
      sr.ReferralSource = request.ReferralSource;
      sr.SensoryResponsesDescribe = request.SensoryResponsesDescribe;
      sr.ToiletingOrSleepDescribe = request.ToiletingOrSleepDescribe;
      sr.UnderstandingTalkingSocializingHearingDescribe = request.UnderstandingTalkingSocializingHearingDescribe;
      sr.FineMorotSkillsDescribe = request.FineMorotSkillsDescribe;
    }

    /// <summary>
    /// Appends "|AllowOther" to Name and returns the Value of the first category with exactly that
    /// name. It returns "" when no category matches or the stored value is empty. Example: Name
    /// "Diagnosis" looks up the category "Diagnosis|AllowOther".
    /// </summary>
    [WebMethod(EnableSession = true)]
    public string GetCategoryAllowOther(string Name)
    {
      string rv = "";
      using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
      {
        // When Name is null, concatenation treats it as empty, so the lookup uses "|AllowOther"
        // alone.
        var allowOtherName = Name + "|AllowOther";
        // Only the Value column is selected. FirstOrDefault yields null when no category matches,
        // and the IsNullOrEmpty test below handles that case.
        var result = unitOfWork.DbContext.Categories.Where(c => c.Name == allowOtherName).Select(c => c.Value).FirstOrDefault<string>();
        if (!string.IsNullOrEmpty(result))
        {
          rv = result;
        }
        // rv keeps its initial "" unless a non-empty value was found, so callers never receive
        // null.
        return rv;
      }
    }

  }
}
