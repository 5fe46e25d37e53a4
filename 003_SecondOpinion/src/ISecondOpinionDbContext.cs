/*
 * Declares a facade over the application's Entity Framework data model. Each entity set is a
 * get-only IQueryable that callers compose LINQ queries on. Changes go through the generic Add,
 * Remove, Create and RemoveByID methods, and SaveChanges ends a unit of work. Callers depend only
 * on this contract, so whatever class implements it decides how queries run and how changes reach
 * the database.
 */
using MySql.Data.MySqlClient;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;
using System.Web;


namespace SecondOpinion
{
    /// <summary>
    /// Light weight weight locator for Linq to EF data model
    /// </summary>
    public interface ISecondOpinionDbContext
    {
        /// <summary>
        /// The properties are get-only and typed IQueryable, so callers can filter, project and
        /// join but cannot replace a set or add through it. Writes use the methods at the end.
        /// </summary>
        IQueryable<User> Users { get; }
        IQueryable<Site> Sites { get; }
        IQueryable<Patient> Patients { get; }
        IQueryable<Referral> Referrals { get; }
        IQueryable<Document> Documents { get; }
        IQueryable<Comment> Comments { get; }
        IQueryable<Specialty> Specialties { get; }
        IQueryable<Template> Templates { get; }
        IQueryable<Doctor> Doctors { get; }
        IQueryable<Address> Addresses { get; }
        IQueryable<PhoneNumber> PhoneNumbers { get; }
        IQueryable<DocumentType> DocumentTypes { get; }
        IQueryable<Race> Races { get; }
        IQueryable<Token> Tokens { get; }
        IQueryable<Contact> Contacts { get; }
        IQueryable<Consultation> Consultations { get; }
        IQueryable<SOReferral> SOReferrals { get; }
        IQueryable<SOConsultation> SOConsultations { get; }
        IQueryable<SOMobileApp> SOMobileApps { get; }
        IQueryable<Share> Shares { get; }
        IQueryable<Upload> Uploads { get; }
        IQueryable<RstAppDeveloper> RstAppDevelopers { get; }
        IQueryable<RstDevice> RstDevices { get; }
        IQueryable<GeneralNote> GeneralNotes { get; }
        IQueryable<ePatientLookup> ePatientLookups { get; }
        IQueryable<SigRConnection> SigRConnections { get; }
        IQueryable<ReviewBarPrimaryMD> ReviewBarPrimaryMDs { get; }
        IQueryable<Vital> Vitals { get; }
        /// <summary>
        /// The property has the same name as its element type, which C# allows. In implementing
        /// code, an unqualified GlucoseVitals resolves to the property or to the type depending on
        /// how it is used.
        /// </summary>
        IQueryable<GlucoseVitals> GlucoseVitals { get; }
        IQueryable<PRelationship> PRelationships { get; }
        IQueryable<PAssembly> PAssemblys { get; }
        IQueryable<PPlugin> PPlugins { get; }
        IQueryable<Category> Categories { get; }
        IQueryable<Audit> Audits { get; }
        IQueryable<VMeeting> VMeetings { get; }
        IQueryable<VitalRange> VitalRanges { get; }
        IQueryable<ReviewBarDALMETECAnoscopy> ReviewBarDALMETECAnoscopies { get; }
        IQueryable<ScheduleAvailability> ScheduleAvailabilities { get; }
        IQueryable<ScheduleAppointment> ScheduleAppointments { get; }
        IQueryable<VMeetingCredential> VMeetingCredentials { get; }
        IQueryable<DonorPatient> DonorPatients { get; }
        IQueryable<VitalDevice> VitalDevices { get; }
        IQueryable<CommunityFile> CommunityFiles { get; }
        IQueryable<Consent> Consents { get; }
        IQueryable<VMH> VMHs { get; }
        IQueryable<COVID19> COVID19s { get; }
        IQueryable<Group> Groups { get; }
        IQueryable<CovidDaily> CovidDailys { get; }
        IQueryable<EpworthSleepinessScale> EpworthSleepinessScales { get; }
        IQueryable<CommunityForm> CommunityForms { get; }
        IQueryable<SleepWitnessQ> SleepWitnessQs { get; }
        IQueryable<SleepWitnessQBehaviorChar> SleepWitnessQBehaviorChars { get; }
        IQueryable<SleepRecord> SleepRecords { get; }
        IQueryable<SleepRecordChar> SleepRecordChars { get; }
        IQueryable<SleepWakeQuestionnaire> SleepWakeQuestionnaires { get; }
        IQueryable<FitbitPatient> FitbitPatients { get; }
        IQueryable<OuraringPatient> OuraringPatients { get; }
        IQueryable<FitbitSleepSummary> FitbitSleepSummaries { get; }
        IQueryable<FitbitActivitySummary> FitbitActivitySummaries { get; }
        IQueryable<FitbitActivity> FitbitActivities { get; }
        IQueryable<OuraringSleepSummary> OuraringSleepSummaries { get; }
        /// <summary>
        /// OuraringActivitySummary declares no patient ID column, only a Patient navigation, so a
        /// per-patient query on this set filters through that navigation.
        /// </summary>
        IQueryable<OuraringActivitySummary> OuraringActivitySummaries { get; }
        IQueryable<CovidExposureToPatient> CovidExposureToPatients { get; }
        IQueryable<CovidExposureToColleague> CovidExposureToColleagues { get; }
        IQueryable<CovidExposureDaily> CovidExposureDailies { get; }
        IQueryable<BralatraReleaseRequest> BralatraReleaseRequests { get; }
        IQueryable<BralatraRelease> BralatraReleases { get; }
        IQueryable<PreOPQuestionnaire> PreOPQuestionnaires { get; }
        IQueryable<ServerVar> ServerVars { get; }
        IQueryable<MAIDIntakeForm> MAIDIntakeForms { get; }
        IQueryable<ReviewBarMAID> ReviewBarMAIDs { get; }
        IQueryable<Topic> Topics { get; }
        IQueryable<TopicMessage> TopicMessages { get; }
        IQueryable<BRISATRAIntakeForm> BRISATRAIntakeForms { get; }
        IQueryable<BRISATRAFollowUpForm> BRISATRAFollowUpForms { get; }
        IQueryable<BroadcastMessage> BroadcastMessages { get; }
        IQueryable<MAIDChecklistForPrescribedMedication> MAIDChecklistForPrescribedMedications { get; }
        IQueryable<NBSANEForm> NBSANEForms { get; }
        IQueryable<ComplianceForm> ComplianceForms { get; }
        IQueryable<ComplianceFormTransaction> ComplianceFormTransactions { get; }

        IQueryable<AuthCode> AuthCodes { get; }
        IQueryable<CRTIntakeQuestionnaire> CRTIntakeQuestionnaires { get; }
        IQueryable<SOPSiteCodeAsset> SOPSiteCodeAssets { get; }
        IQueryable<SOPLog> SOPLogs { get; }
        IQueryable<FHIRUser> FHIRUsers { get; }
        IQueryable<SAFECareForm> SAFECareForms { get; }

        IQueryable<MAIDClinicalNote> MAIDClinicalNotes { get; }
        IQueryable<BilingualSpeechQuestionnaire> BilingualSpeechQuestionnaires { get; }
        IQueryable<BulletinBoardUserRead> BulletinBoardUserReads { get; }

                /// <summary>
                /// These sets are related: each ChatThreadRecipient row carries a ChatThreadID and
                /// a ChatThread navigation back to its thread.
                /// </summary>
                IQueryable<ChatThread> ChatThreads { get; }
        IQueryable<ChatThreadRecipient> ChatThreadRecipients { get; }
        IQueryable<ChatMessage> ChatMessages { get; }
        IQueryable<ChatThreadUserRead> ChatThreadUserReads { get; }

        IQueryable<PeerReview> PeerReviews { get; }
        IQueryable<PeerReviewSnapshot> PeerReviewSnapshots { get; }
        IQueryable<PeerReviewComment> PeerReviewComments { get; }
        IQueryable<PeerReviewActivity> PeerReviewActivities { get; }
        IQueryable<PeerReviewUserState> PeerReviewUserStates { get; }
        IQueryable<PeerReviewAssignment> PeerReviewAssignments { get; }
        IQueryable<PeerReviewDocument> PeerReviewDocuments { get; }
        IQueryable<ImageDocument> ImageDocuments { get; }
        /// <summary>
        /// As with GlucoseVitals, the property and its element type share the name ReferralDoctors.
        /// </summary>
        IQueryable<ReferralDoctors> ReferralDoctors { get; }
        IQueryable<SanePatient> SanePatients { get; }
        IQueryable<MaidPatient> MaidPatients { get; }
        IQueryable<EncryptionPatient> EncryptionPatients { get; }

        IQueryable<PeerReviewEmailState> PeerReviewEmailStates { get; }
        IQueryable<ReferralStudy> ReferralStudies { get; }
        IQueryable<ExportAetGrp> ExportAetGrps { get; }
/// <summary>
/// This has the shape of Entity Framework's DbContext.SaveChanges and returns an int count. Add,
/// Remove and RemoveByID return void, so callers learn nothing about persistence until this call.
/// </summary>
int SaveChanges();
/// <summary>
/// T may be any reference type, so the compiler does not check that T is one of the sets above. A
/// type outside the model can be rejected only by the implementation.
/// </summary>
void Add<T>(T entity) where T : class;
void Remove<T>(T entity) where T : class;
/// <summary>
/// Returns a new T for the caller to fill in. Unlike RemoveByID it has no new() constraint, so T
/// needs no public parameterless constructor.
/// </summary>
T Create<T>() where T : class;
/// <summary>
/// The key is passed as object, so its type is not checked at compile time; ChatThreadRecipient's
/// key, for example, is an int. The new() constraint lets an implementation construct a T to stand
/// for the row.
/// </summary>
void RemoveByID<T>(object id) where T : class, new();
    }
}
