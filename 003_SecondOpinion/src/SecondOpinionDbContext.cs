/*
 * Maps the application's entities onto a MySQL database through Entity Framework 6. It gives
 * callers typed sets plus a few generic add, remove, create and delete-by-key helpers. The
 * parameterless constructor reads a named connection string from the configuration file, tries
 * once to decrypt its password, caches the result in a static field and opens each context on a
 * new MySqlConnection built from it. The constructor that takes a string hands it straight to EF
 * and skips that step. Each DbSet is also exposed through ISecondOpinionDbContext as an IQueryable
 * for querying. OnModelCreating drops table pluralization and then pins the link-table names of
 * the many-to-many relationships and the delete behaviour of the peer-review relationships, which
 * EF applies when it first builds the model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using MySql.Data.MySqlClient;
using S3DSEncDec;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace SecondOpinion
{

    /// <summary>
    /// SecondOpinion database context
    /// </summary>
    public class SecondOpinionDbContext : DbContext, ISecondOpinionDbContext
    {

        #region Constructors
        /// <summary>
        /// Passing true as the second argument makes the context own the connection, so disposing
        /// the context also disposes the MySqlConnection. The name "DbContext" is the key looked up
        /// under connectionStrings in the configuration file, not a type name.
        /// </summary>
        public SecondOpinionDbContext() : base(CreateConnection("DbContext"), true)
        {

        }

        /// <summary>
        /// Holds the connection string after the password step and is shared by every instance in
        /// the AppDomain. It stays null until the first parameterless construction and is then
        /// reused, so a changed configuration entry is only picked up once this static is reset, as
        /// when the AppDomain restarts.
        /// </summary>
        static string _DecryptedConnectionString = null;
        /// <summary>
        /// Helper function: Create connection from connection string in configuration file
        /// </summary>
        /// <param name="nameOrConnectionString"></param>
        /// <returns></returns>
        static DbConnection CreateConnection(string nameOrConnectionString)
        {
            // Only the first call, or a call while the cached value is still empty, reads and
            // decrypts the configuration; later calls go straight to building the connection.
            if (string.IsNullOrEmpty(_DecryptedConnectionString))
            {
                // When no entry with this name exists the indexer returns null, and reading
                // ConnectionString on the next line then throws a NullReferenceException out of
                // the constructor.
                var conn_string_obj = ConfigurationManager.ConnectionStrings[nameOrConnectionString];
                // The whole connection string is rebuilt with only its password replaced, so
                // server, database and other options come through from the configuration.
                _DecryptedConnectionString = DecryptPassword(conn_string_obj.ConnectionString);
            }

            // A new connection object is returned for each context even though the string is
            // shared, because each context owns and disposes its own connection.
            return new MySqlConnection(_DecryptedConnectionString);
        }

        /// <summary>
        /// Helper function: try to decrypt the password of the connection string,
        /// keeping it as is if decryption fails.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        static string DecryptPassword(string connectionString)
        {
            //first we'll break apart the connection string as sent
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(connectionString);

            // The decryption attempt is wrapped so that a password stored in plain text, or any
            // other failure inside the decryptor, falls to the catch and leaves the parsed
            // password as it was.
            try
            {
                //decrypt the data
                var s3ds = new S3DSEncDec.S3DS();
                // The builder has parsed the string into keywords, so only the Password value goes
                // to DecryptData; assigning the result changes what builder.ConnectionString
                // returns, and the other keywords are re-emitted from their parsed values,
                // possibly in the builder's own formatting.
                builder.Password = s3ds.DecryptData(builder.Password);
            }
            catch (Exception)
            {
                // Every exception type is caught and ignored, so a failure here is silent and the
                // context connects with whatever the password field held in the configuration
                // file.
                ;
            }

            //now return the updated string which will have decrypted password
            return builder.ConnectionString;
        }
        #endregion

        /// <summary>
        /// Construct with connection string
        /// </summary>
        /// <param name="nameOrConnectionString">Connection string or connection name</param>
        public SecondOpinionDbContext(string nameOrConnectionString) : base(nameOrConnectionString)
        {
        }

        #region EF Sets

        /// <summary>
        /// EF finds these public DbSet properties and assigns them when the context is constructed.
        /// Because the pluralizing convention is removed in OnModelCreating, each entity maps to a
        /// table named after its class, for example User to a table named User rather than Users.
        /// </summary>
        public DbSet<User> Users { get; set; }
        public DbSet<Site> Sites { get; set; }
        public DbSet<Patient> Patients { get; set; }
        public DbSet<Referral> Referrals { get; set; }
        public DbSet<Document> Documents { get; set; }
        public DbSet<Comment> Comments { get; set; }
        public DbSet<Specialty> Specialties { get; set; }
        public DbSet<Template> Templates { get; set; }
        public DbSet<Doctor> Doctors { get; set; }
        public DbSet<Address> Addresses { get; set; }
        public DbSet<PhoneNumber> PhoneNumbers { get; set; }
        public DbSet<DocumentType> DocumentTypes { get; set; }
        public DbSet<Race> Races { get; set; }
        public DbSet<Token> Tokens { get; set; }
        public DbSet<Contact> Contacts { get; set; }
        public DbSet<Consultation> Consultations { get; set; }
        public DbSet<SOReferral> SOReferrals { get; set; }
        public DbSet<SOConsultation> SOConsultations { get; set; }
        public DbSet<SOMobileApp> SOMobileApps { get; set; }
        public DbSet<Share> Shares { get; set; }
        public DbSet<Upload> Uploads { get; set; }
        public DbSet<RstAppDeveloper> RstAppDevelopers { get; set; }
        public DbSet<RstDevice> RstDevices { get; set; }
        public DbSet<GeneralNote> GeneralNotes { get; set; }
        public DbSet<ePatientLookup> ePatientLookups { get; set; }
        public DbSet<SigRConnection> SigRConnections { get; set; }
        public DbSet<ReviewBarPrimaryMD> ReviewBarPrimaryMDs { get; set; }
        public DbSet<Vital> Vitals { get; set; }
        public DbSet<GlucoseVitals> GlucoseVitals { get; set; }
        public DbSet<PRelationship> PRelationships { get; set; }
        public DbSet<PAssembly> PAssemblys { get; set; }
        public DbSet<PPlugin> PPlugins { get; set; }
        public DbSet<Category> Categories { get; set; }
        public DbSet<Audit> Audits { get; set; }
        public DbSet<VMeeting> VMeetings { get; set; }
        public DbSet<VitalRange> VitalRanges { get; set; }
        public DbSet<ReviewBarDALMETECAnoscopy> ReviewBarDALMETECAnoscopies { get; set; }
        public DbSet<ScheduleAvailability> ScheduleAvailabilities { get; set; }
        public DbSet<ScheduleAppointment> ScheduleAppointments { get; set; }
        #region PIM VMeetingCredential context
        public DbSet<VMeetingCredential> VMeetingCredentials { get; set; }
        #endregion
        public DbSet<DonorPatient> DonorPatients { get; set; }
        public DbSet<VitalDevice> VitalDevices { get; set; }
        public DbSet<CommunityFile> CommunityFiles { get; set; }
        public DbSet<Consent> Consents { get; set; }
        public DbSet<VMH> VMHs { get; set; }
        public DbSet<COVID19> COVID19s { get; set; }
        public DbSet<Group> Groups { get; set; }
        public DbSet<CovidDaily> CovidDailys { get; set; }
        public DbSet<EpworthSleepinessScale> EpworthSleepinessScales { get; set; }
        public DbSet<CommunityForm> CommunityForms { get; set; }
        public DbSet<SleepWitnessQ> SleepWitnessQs { get; set; }
        public DbSet<SleepWitnessQBehaviorChar> SleepWitnessQBehaviorChars { get; set; }
        public DbSet<SleepRecord> SleepRecords { get; set; }
        public DbSet<SleepRecordChar> SleepRecordChars { get; set; }
        public DbSet<SleepWakeQuestionnaire> SleepWakeQuestionnaires { get; set; }
        public DbSet<FitbitPatient> FitbitPatients { get; set; }
        public DbSet<OuraringPatient> OuraringPatients { get; set; }
        public DbSet<FitbitSleepSummary> FitbitSleepSummaries { get; set; }
        public DbSet<FitbitActivitySummary> FitbitActivitySummaries { get; set; }
        public DbSet<FitbitActivity> FitbitActivities { get; set; }
        public DbSet<OuraringActivitySummary> OuraringActivitySummaries { get; set; }
        public DbSet<OuraringSleepSummary> OuraringSleepSummaries { get; set; }
        public DbSet<CovidExposureToPatient> CovidExposureToPatients { get; set; }
        public DbSet<CovidExposureToColleague> CovidExposureToColleagues { get; set; }
        public DbSet<CovidExposureDaily> CovidExposureDailies { get; set; }
        public DbSet<BralatraReleaseRequest> BralatraReleaseRequests { get; set; }
        public DbSet<BralatraRelease> BralatraReleases { get; set; }
        public DbSet<PreOPQuestionnaire> PreOPQuestionnaires { get; set; }
        public DbSet<ServerVar> ServerVars { get; set; }
        public DbSet<MAIDIntakeForm> MAIDIntakeForms { get; set; }
        public DbSet<ReviewBarMAID> ReviewBarMAIDs { get; set; }
		public DbSet<Topic> Topics { get; set; }
		public DbSet<TopicMessage> TopicMessages { get; set; }
        public DbSet<BRISATRAIntakeForm> BRISATRAIntakeForms { get; set; }
        public DbSet<BRISATRAFollowUpForm> BRISATRAFollowUpForms { get; set; }
        public DbSet<BroadcastMessage> BroadcastMessages { get; set; }
        public DbSet<MAIDChecklistForPrescribedMedication> MAIDChecklistForPrescribedMedications { get; set; }
        public DbSet<NBSANEForm> NBSANEForms { get; set; }
        public DbSet<ComplianceForm> ComplianceForms { get; set; }
        public DbSet<ComplianceFormTransaction> ComplianceFormTransactions { get; set; }
        public DbSet<AuthCode> AuthCodes { get; set; }
        public DbSet<CRTIntakeQuestionnaire> CRTIntakeQuestionnaires { get; set; }
        public DbSet<SOPSiteCodeAsset> SOPSiteCodeAssets { get; set; }
        public DbSet<SOPLog> SOPLogs { get; set; }
        public DbSet<FHIRUser> FHIRUsers { get; set; }
        public DbSet<SAFECareForm> SAFECareForms { get; set; }
        public DbSet<MAIDClinicalNote> MAIDClinicalNotes { get; set; }
        public DbSet<BilingualSpeechQuestionnaire> BilingualSpeechQuestionnaires { get; set; }
        public DbSet<BulletinBoardUserRead> BulletinBoardUserReads { get; set; }
        public DbSet<ChatThread> ChatThreads { get; set; }
        public DbSet<ChatThreadRecipient> ChatThreadRecipients { get; set; }
        public DbSet<ChatMessage> ChatMessages { get; set; }
        public DbSet<ChatThreadUserRead> ChatThreadUserReads { get; set; }
        public DbSet<PeerReview> PeerReviews { get; set; }
        public DbSet<PeerReviewSnapshot> PeerReviewSnapshots { get; set; }
        public DbSet<PeerReviewComment> PeerReviewComments { get; set; }
        public DbSet<PeerReviewActivity> PeerReviewActivities { get; set; }
        public DbSet<PeerReviewUserState> PeerReviewUserStates { get; set; }
        public DbSet<PeerReviewAssignment> PeerReviewAssignments { get; set; }
        public DbSet<PeerReviewDocument> PeerReviewDocuments { get; set; }
        public DbSet<ImageDocument> ImageDocuments { get; set; }
        public DbSet<ReferralDoctors> ReferralDoctors { get; set; }
        public DbSet<SanePatient> SanePatients { get; set; }
        public DbSet<MaidPatient> MaidPatients { get; set; }
        public DbSet<EncryptionPatient> EncryptionPatients { get; set; }
        public DbSet<PeerReviewEmailState> PeerReviewEmailStates { get; set; }
        public DbSet<ReferralStudy> ReferralStudies { get; set; }
        public DbSet<ExportAetGrp> ExportAetGrps { get; set; }
        #endregion

        #region IQueryable implementation
        /// <summary>
        /// These explicit interface members return the same DbSet instances typed as IQueryable, so
        /// code holding only ISecondOpinionDbContext can query each set, with LINQ translated to
        /// SQL, but gets no Add or Remove on the set itself.
        /// </summary>
        IQueryable<User> ISecondOpinionDbContext.Users { get { return Users; } }
        IQueryable<Site> ISecondOpinionDbContext.Sites { get { return Sites; } }
        IQueryable<Patient> ISecondOpinionDbContext.Patients { get { return Patients; } }
        IQueryable<Referral> ISecondOpinionDbContext.Referrals { get { return Referrals; } }
        IQueryable<Document> ISecondOpinionDbContext.Documents { get { return Documents; } }
        IQueryable<Comment> ISecondOpinionDbContext.Comments { get { return Comments; } }
        IQueryable<Specialty> ISecondOpinionDbContext.Specialties { get { return Specialties; } }
        IQueryable<Template> ISecondOpinionDbContext.Templates { get { return Templates; } }
        IQueryable<Doctor> ISecondOpinionDbContext.Doctors { get { return Doctors; } }
        IQueryable<Address> ISecondOpinionDbContext.Addresses { get { return Addresses; } }
        IQueryable<PhoneNumber> ISecondOpinionDbContext.PhoneNumbers { get { return PhoneNumbers; } }
        IQueryable<DocumentType> ISecondOpinionDbContext.DocumentTypes { get { return DocumentTypes; } }
        IQueryable<Race> ISecondOpinionDbContext.Races { get { return Races; } }
        IQueryable<Token> ISecondOpinionDbContext.Tokens { get { return Tokens; } }
        IQueryable<Contact> ISecondOpinionDbContext.Contacts { get { return Contacts; } }
        IQueryable<Consultation> ISecondOpinionDbContext.Consultations { get { return Consultations; } }
        IQueryable<SOReferral> ISecondOpinionDbContext.SOReferrals { get { return SOReferrals; } }
        IQueryable<SOConsultation> ISecondOpinionDbContext.SOConsultations { get { return SOConsultations; } }
        IQueryable<SOMobileApp> ISecondOpinionDbContext.SOMobileApps { get { return SOMobileApps; } }
        IQueryable<Share> ISecondOpinionDbContext.Shares { get { return Shares; } }
        IQueryable<Upload> ISecondOpinionDbContext.Uploads { get { return Uploads; } }
        IQueryable<RstAppDeveloper> ISecondOpinionDbContext.RstAppDevelopers { get { return RstAppDevelopers; } }
        IQueryable<RstDevice> ISecondOpinionDbContext.RstDevices { get { return RstDevices; } }
        IQueryable<GeneralNote> ISecondOpinionDbContext.GeneralNotes { get { return GeneralNotes; } }
        IQueryable<ePatientLookup> ISecondOpinionDbContext.ePatientLookups { get { return ePatientLookups; } }
        IQueryable<SigRConnection> ISecondOpinionDbContext.SigRConnections {  get { return SigRConnections; } }
        IQueryable<ReviewBarPrimaryMD> ISecondOpinionDbContext.ReviewBarPrimaryMDs { get { return ReviewBarPrimaryMDs; } }
        IQueryable<Vital> ISecondOpinionDbContext.Vitals { get { return Vitals; } }
        /// <summary>
        /// The this qualifier picks the DbSet property, which shares its name with the entity type
        /// GlucoseVitals; the arrow-bodied members here and below behave the same as the get blocks
        /// above.
        /// </summary>
        IQueryable<GlucoseVitals> ISecondOpinionDbContext.GlucoseVitals => this.GlucoseVitals;
        IQueryable<PRelationship> ISecondOpinionDbContext.PRelationships =>  PRelationships ;
        IQueryable<PAssembly> ISecondOpinionDbContext.PAssemblys => PAssemblys;
        IQueryable<PPlugin> ISecondOpinionDbContext.PPlugins => PPlugins;
        IQueryable<Category> ISecondOpinionDbContext.Categories => Categories;
        IQueryable<Audit> ISecondOpinionDbContext.Audits => Audits;
        IQueryable<VMeeting> ISecondOpinionDbContext.VMeetings => VMeetings;
        IQueryable<VitalRange> ISecondOpinionDbContext.VitalRanges => VitalRanges;
        IQueryable<ReviewBarDALMETECAnoscopy> ISecondOpinionDbContext.ReviewBarDALMETECAnoscopies => ReviewBarDALMETECAnoscopies;
        IQueryable<ScheduleAvailability> ISecondOpinionDbContext.ScheduleAvailabilities => ScheduleAvailabilities;
        IQueryable<ScheduleAppointment> ISecondOpinionDbContext.ScheduleAppointments => ScheduleAppointments;
        IQueryable<VMeetingCredential> ISecondOpinionDbContext.VMeetingCredentials { get { return VMeetingCredentials; } }
        IQueryable<DonorPatient> ISecondOpinionDbContext.DonorPatients { get { return DonorPatients; } }
        IQueryable<VitalDevice> ISecondOpinionDbContext.VitalDevices { get { return VitalDevices; } }
        IQueryable<CommunityFile> ISecondOpinionDbContext.CommunityFiles { get { return CommunityFiles; } }
        IQueryable<Consent> ISecondOpinionDbContext.Consents { get { return Consents; } }
        IQueryable<VMH> ISecondOpinionDbContext.VMHs { get { return VMHs; } }
        IQueryable<COVID19> ISecondOpinionDbContext.COVID19s { get { return COVID19s; } }
        IQueryable<Group> ISecondOpinionDbContext.Groups { get { return Groups; } }
        IQueryable<CovidDaily> ISecondOpinionDbContext.CovidDailys { get { return CovidDailys; } }
        IQueryable<EpworthSleepinessScale> ISecondOpinionDbContext.EpworthSleepinessScales { get { return EpworthSleepinessScales; } }
        IQueryable<CommunityForm> ISecondOpinionDbContext.CommunityForms { get { return CommunityForms; } }
        IQueryable<SleepWitnessQ> ISecondOpinionDbContext.SleepWitnessQs { get { return SleepWitnessQs; } }
        IQueryable<SleepWitnessQBehaviorChar> ISecondOpinionDbContext.SleepWitnessQBehaviorChars { get { return SleepWitnessQBehaviorChars; } }
        IQueryable<SleepRecord> ISecondOpinionDbContext.SleepRecords { get { return SleepRecords; } }
        IQueryable<SleepRecordChar> ISecondOpinionDbContext.SleepRecordChars { get { return SleepRecordChars; } }
        IQueryable<SleepWakeQuestionnaire> ISecondOpinionDbContext.SleepWakeQuestionnaires { get { return SleepWakeQuestionnaires; } }
        IQueryable<FitbitPatient> ISecondOpinionDbContext.FitbitPatients { get { return FitbitPatients; } }
        IQueryable<OuraringPatient> ISecondOpinionDbContext.OuraringPatients { get { return OuraringPatients; } }
        IQueryable<FitbitSleepSummary> ISecondOpinionDbContext.FitbitSleepSummaries { get { return FitbitSleepSummaries; } }
        IQueryable<FitbitActivitySummary> ISecondOpinionDbContext.FitbitActivitySummaries { get { return FitbitActivitySummaries; } }
        IQueryable<FitbitActivity> ISecondOpinionDbContext.FitbitActivities { get { return FitbitActivities; } }
        IQueryable<OuraringSleepSummary> ISecondOpinionDbContext.OuraringSleepSummaries { get { return OuraringSleepSummaries; } }
        IQueryable<OuraringActivitySummary> ISecondOpinionDbContext.OuraringActivitySummaries { get { return OuraringActivitySummaries; } }
        IQueryable<CovidExposureToPatient> ISecondOpinionDbContext.CovidExposureToPatients { get { return CovidExposureToPatients; } }
        IQueryable<CovidExposureToColleague> ISecondOpinionDbContext.CovidExposureToColleagues { get { return CovidExposureToColleagues; } }
        IQueryable<CovidExposureDaily> ISecondOpinionDbContext.CovidExposureDailies { get { return CovidExposureDailies; } }
        IQueryable<BralatraReleaseRequest> ISecondOpinionDbContext.BralatraReleaseRequests { get { return BralatraReleaseRequests; } }
        IQueryable<BralatraRelease> ISecondOpinionDbContext.BralatraReleases { get { return BralatraReleases; } }
        IQueryable<PreOPQuestionnaire> ISecondOpinionDbContext.PreOPQuestionnaires { get { return PreOPQuestionnaires; } }
        IQueryable<ServerVar> ISecondOpinionDbContext.ServerVars { get { return ServerVars; } }
        IQueryable<MAIDIntakeForm> ISecondOpinionDbContext.MAIDIntakeForms { get { return MAIDIntakeForms; } }
        IQueryable<ReviewBarMAID> ISecondOpinionDbContext.ReviewBarMAIDs { get { return ReviewBarMAIDs; } }
        IQueryable<Topic> ISecondOpinionDbContext.Topics { get { return Topics; } }
        IQueryable<TopicMessage> ISecondOpinionDbContext.TopicMessages { get { return TopicMessages; } }
        IQueryable<BRISATRAIntakeForm> ISecondOpinionDbContext.BRISATRAIntakeForms { get { return BRISATRAIntakeForms; } }
        IQueryable<BRISATRAFollowUpForm> ISecondOpinionDbContext.BRISATRAFollowUpForms { get { return BRISATRAFollowUpForms; } }
        IQueryable<BroadcastMessage> ISecondOpinionDbContext.BroadcastMessages { get { return BroadcastMessages; } }
		IQueryable<MAIDChecklistForPrescribedMedication> ISecondOpinionDbContext.MAIDChecklistForPrescribedMedications { get { return MAIDChecklistForPrescribedMedications; } }
        IQueryable<NBSANEForm> ISecondOpinionDbContext.NBSANEForms { get { return NBSANEForms; } }
        IQueryable<ComplianceForm> ISecondOpinionDbContext.ComplianceForms { get { return ComplianceForms; } }
        IQueryable<ComplianceFormTransaction> ISecondOpinionDbContext.ComplianceFormTransactions { get { return ComplianceFormTransactions; } }
        IQueryable<AuthCode> ISecondOpinionDbContext.AuthCodes { get { return AuthCodes; } }
        IQueryable<CRTIntakeQuestionnaire> ISecondOpinionDbContext.CRTIntakeQuestionnaires { get { return CRTIntakeQuestionnaires; } }

        IQueryable<SOPSiteCodeAsset> ISecondOpinionDbContext.SOPSiteCodeAssets { get { return SOPSiteCodeAssets; } }
        IQueryable<SOPLog> ISecondOpinionDbContext.SOPLogs { get { return SOPLogs; } }
        IQueryable<FHIRUser> ISecondOpinionDbContext.FHIRUsers { get { return FHIRUsers; } }
        IQueryable<SAFECareForm> ISecondOpinionDbContext.SAFECareForms { get { return SAFECareForms; } }
        IQueryable<MAIDClinicalNote> ISecondOpinionDbContext.MAIDClinicalNotes { get { return MAIDClinicalNotes; } }
        IQueryable<BilingualSpeechQuestionnaire> ISecondOpinionDbContext.BilingualSpeechQuestionnaires { get { return BilingualSpeechQuestionnaires; } }
        IQueryable<BulletinBoardUserRead> ISecondOpinionDbContext.BulletinBoardUserReads { get { return BulletinBoardUserReads; } }
        IQueryable<ChatThread> ISecondOpinionDbContext.ChatThreads { get { return ChatThreads; } }
        IQueryable<ChatThreadRecipient> ISecondOpinionDbContext.ChatThreadRecipients { get { return ChatThreadRecipients; } }
        IQueryable<ChatMessage> ISecondOpinionDbContext.ChatMessages { get { return ChatMessages; } }
        IQueryable<ChatThreadUserRead> ISecondOpinionDbContext.ChatThreadUserReads { get { return ChatThreadUserReads; } }
        IQueryable<PeerReview> ISecondOpinionDbContext.PeerReviews { get { return PeerReviews; } }
        IQueryable<PeerReviewSnapshot> ISecondOpinionDbContext.PeerReviewSnapshots { get { return PeerReviewSnapshots; } }
        IQueryable<PeerReviewComment> ISecondOpinionDbContext.PeerReviewComments { get { return PeerReviewComments; } }
        IQueryable<PeerReviewActivity> ISecondOpinionDbContext.PeerReviewActivities { get { return PeerReviewActivities; } }
        IQueryable<PeerReviewUserState> ISecondOpinionDbContext.PeerReviewUserStates { get { return PeerReviewUserStates; } }
        IQueryable<PeerReviewAssignment> ISecondOpinionDbContext.PeerReviewAssignments { get { return PeerReviewAssignments; } }
        IQueryable<PeerReviewDocument> ISecondOpinionDbContext.PeerReviewDocuments { get { return PeerReviewDocuments; } }
        IQueryable<ImageDocument> ISecondOpinionDbContext.ImageDocuments { get { return ImageDocuments; } }
        IQueryable<ReferralDoctors> ISecondOpinionDbContext.ReferralDoctors { get { return ReferralDoctors; } }
        IQueryable<SanePatient> ISecondOpinionDbContext.SanePatients { get { return SanePatients; } }
        IQueryable<MaidPatient> ISecondOpinionDbContext.MaidPatients { get { return MaidPatients; } }
        IQueryable<EncryptionPatient> ISecondOpinionDbContext.EncryptionPatients { get { return EncryptionPatients; } }
        IQueryable<PeerReviewEmailState> ISecondOpinionDbContext.PeerReviewEmailStates { get { return PeerReviewEmailStates; } }
        IQueryable<ReferralStudy> ISecondOpinionDbContext.ReferralStudies { get { return ReferralStudies; } }
        IQueryable<ExportAetGrp> ISecondOpinionDbContext.ExportAetGrps { get { return ExportAetGrps; } }
        #endregion

        #region MySql

        #region Naming Convention Fix
        // By for MySQL, default naming convention is override using table otherwise,
        // DataSpace > Configuration > Entity > Model load fails for many to many relationship
        // add converter for many to many relationships below
        #endregion

        #region Template Specialty
        static Action<ManyToManyAssociationMappingConfiguration> Template_SpecialtyConfigurationAction =
  x => x.ToTable("templatespecialty");
        #endregion

        #region  SOMobileApp Site
        /// <summary>
        /// Each of these static delegates is handed to Map for one many-to-many pair in
        /// fixManyToManyTableNames and sets only the link table's name. The two key column names
        /// inside it are left to EF's conventions, so the existing tables have to use those column
        /// names for queries to work.
        /// </summary>
        static Action<ManyToManyAssociationMappingConfiguration> SOMobileApp_SiteConfigurationAction =
  x => x.ToTable("somobileappsite");
        #endregion

        #region User Share
        static Action<ManyToManyAssociationMappingConfiguration> UserShareConfigurationAction =
  x => x.ToTable("shareuser");
        #endregion

        #region Site Share
        static Action<ManyToManyAssociationMappingConfiguration> ShareSiteConfigurationAction =
  x => x.ToTable("sharesite");
        #endregion

        #region  Referral Share
        static Action<ManyToManyAssociationMappingConfiguration> ReferralShareConfigurationAction =
  x => x.ToTable("sharereferral");
        #endregion

        #region Patient Share
        static Action<ManyToManyAssociationMappingConfiguration> PatientShareConfigurationAction =
  x => x.ToTable("sharepatient");
        #endregion

        #region  Document Share
        static Action<ManyToManyAssociationMappingConfiguration> DocumentShareConfigurationAction =
  x => x.ToTable("sharedocument");
        #endregion

        #region Specialty Doctor
        static Action<ManyToManyAssociationMappingConfiguration> DoctorSpecialtyConfigurationAction =
  x => x.ToTable("doctorspecialty");
        #endregion

        #region Doctor Referral
        static Action<ManyToManyAssociationMappingConfiguration> DoctorReferralConfigurationAction =
  x => x.ToTable("doctorreferral");
        #endregion

        #region User Site
        static Action<ManyToManyAssociationMappingConfiguration> UserSiteConfigurationAction =
  x => x.ToTable("siteuser");
        #endregion

        #region Site Patient
        /// <summary>
        /// This link table and the one below back the PatientsOfSites and UsersOfSites collections
        /// configured further down, apart from siteuser and the share tables.
        /// </summary>
        static Action<ManyToManyAssociationMappingConfiguration> SitePatientConfigurationAction =
  x => x.ToTable("grouppatientsites");
        #endregion

        #region Site User
        static Action<ManyToManyAssociationMappingConfiguration> SiteUserConfigurationAction =
  x => x.ToTable("groupusersites");
        #endregion

        #region Remove Share
        /// <summary>
        /// Backs User.RemovedShares and its inverse RemovedUsers, a second collection on User kept
        /// in its own table apart from shareuser.
        /// </summary>
        static Action<ManyToManyAssociationMappingConfiguration> RemoveShareConfigurationAction =
  x => x.ToTable("userremovedshares");
        #endregion

        #region BroadcastMessage Patients
        static Action<ManyToManyAssociationMappingConfiguration> BroadcastMessagePatientConfigurationAction =
  x => x.ToTable("broadcastmessagepatients");
        #endregion

        #region  User Patients
        static Action<ManyToManyAssociationMappingConfiguration> UserPatientsConfigurationAction =
  x => x.ToTable("userpatients");
        #endregion

        /// <summary>
        /// EF6 calls this once per context type in the AppDomain and caches the resulting model, so
        /// changes made here take effect in a new process, not per context instance.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this removal EF would look for plural table names such as Users and
            // Patients; here table names follow the class names as they are.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();

            // The helper configures and returns the same builder it receives, so the reassignment
            // keeps the same object.
            modelBuilder = fixManyToManyTableNames(modelBuilder);
        }

        /// <summary>
        /// Each block names both navigation collections of a pair, which tells EF that they are
        /// inverses of one relationship. Where an entity has several collections toward related
        /// types, such as Site with SOMobileApps, Shares, PatientsOfSites and UsersOfSites, this
        /// pairing keeps EF from inventing extra relationships or link tables.
        /// </summary>
        private DbModelBuilder fixManyToManyTableNames(DbModelBuilder modelBuilder)
        {
            #region Backwards Compatibility
            // Backwards compatibility between old DBModel and new EF6 object model
            //  fixing many-to-many navigation with WithMany and Map

            #endregion

            #region Template Specialty
            modelBuilder.Entity<Specialty>()
                .HasMany(x => x.Templates)
                .WithMany(x => x.Specialties)
                .Map(Template_SpecialtyConfigurationAction);
            #endregion

            #region SOMobileApp Site
            // The link table for sites and mobile apps is somobileappsite.
            modelBuilder.Entity<Site>()
                .HasMany(x => x.SOMobileApps)
                .WithMany(x => x.Sites)
                .Map(SOMobileApp_SiteConfigurationAction);
            #endregion

            #region User Share
            // User has four many-to-many collections set up in this method, Shares, Sites,
            // RemovedShares and Patients, and each gets its own link table.
            modelBuilder.Entity<User>()
                .HasMany(x => x.Shares)
                .WithMany(x => x.Users)
                .Map(UserShareConfigurationAction);
            #endregion

            #region Site Share
            modelBuilder.Entity<Site>()
                .HasMany(x => x.Shares)
                .WithMany(x => x.Sites)
                .Map(ShareSiteConfigurationAction);
            #endregion

            #region Referral Share
            modelBuilder.Entity<Referral>()
                .HasMany(x => x.Shares)
                .WithMany(x => x.Referrals)
                .Map(ReferralShareConfigurationAction);
            #endregion

            #region Patient Share
            modelBuilder.Entity<Patient>()
                .HasMany(x => x.Shares)
                .WithMany(x => x.Patients)
                .Map(PatientShareConfigurationAction);
            #endregion

            #region Document Share
            modelBuilder.Entity<Document>()
                .HasMany(x => x.Shares)
                .WithMany(x => x.Documents)
                .Map(DocumentShareConfigurationAction);
            #endregion

            #region Specialty Doctor
            // Specialty is configured twice, for Templates above and for Doctors here, each pair
            // with its own link table.
            modelBuilder.Entity<Specialty>()
                .HasMany(x => x.Doctors)
                .WithMany(x => x.Specialties)
                .Map(DoctorSpecialtyConfigurationAction);
            #endregion

            #region Doctor Referral
            // Referral is likewise configured twice, once for Shares and once here for Doctors,
            // each with a separate link table.
            modelBuilder.Entity<Referral>()
                .HasMany(x => x.Doctors)
                .WithMany(x => x.Referrals)
                .Map(DoctorReferralConfigurationAction);
            #endregion

            #region User Site
            modelBuilder.Entity<User>()
                .HasMany(x => x.Sites)
                .WithMany(x => x.Users)
                .Map(UserSiteConfigurationAction);
            #endregion

            #region Site Patient
            // Both ends of this pair carry the name PatientsOfSites, one on Site and one on the
            // related type; the lambda parameter in WithMany refers to that related type, not to
            // Site.
            modelBuilder.Entity<Site>()
                .HasMany(x => x.PatientsOfSites)
                .WithMany(x => x.PatientsOfSites)
                .Map(SitePatientConfigurationAction);
            #endregion

            #region Site User
            // Same arrangement as above with UsersOfSites, stored in groupusersites and kept apart
            // from the Users and Sites collections that use siteuser.
            modelBuilder.Entity<Site>()
                .HasMany(x => x.UsersOfSites)
                .WithMany(x => x.UsersOfSites)
                .Map(SiteUserConfigurationAction);
            #endregion

            #region Remove Share
            modelBuilder.Entity<User>()
                .HasMany(x => x.RemovedShares)
                .WithMany(x => x.RemovedUsers)
                .Map(RemoveShareConfigurationAction);
            #endregion

            #region BroadcastMessage Patients
            // BroadcastMessage and Patients use their own link table, so a patient can appear in
            // many broadcast messages and each message can target many patients.
            modelBuilder.Entity<BroadcastMessage>()
                .HasMany(x => x.Patients)
                .WithMany(x => x.BroadcastMessages)
                .Map(BroadcastMessagePatientConfigurationAction);
            #endregion

            #region User Patients
            modelBuilder.Entity<User>()
                .HasMany(x => x.Patients)
                .WithMany(x => x.Users)
                .Map(UserPatientsConfigurationAction);
            #endregion

            #region PeerReview Relationships

            // An assignment must belong to a peer review through the PeerReviewID foreign key.
            // With cascade delete off, EF neither deletes tracked assignments along with their
            // review nor declares the key with ON DELETE CASCADE, so a review that still has
            // assignments cannot be deleted on its own while that foreign key is in place.
            modelBuilder
                .Entity<PeerReviewAssignment>()
                .HasRequired(x => x.PeerReview)
                .WithMany(x => x.Assignments)
                .HasForeignKey(x => x.PeerReviewID)
                .WillCascadeOnDelete(false);

            // Attached documents follow the same rule; this entity links a peer review to a
            // Document, and deleting either one does not reach it automatically.
            modelBuilder
                .Entity<PeerReviewDocument>()
                .HasRequired(x => x.PeerReview)
                .WithMany(x => x.AttachedDocuments)
                .HasForeignKey(x => x.PeerReviewID)
                .WillCascadeOnDelete(false);

            // WithMany with no argument means Document has no collection pointing back at
            // PeerReviewDocument, so the link is navigable only from this side.
            modelBuilder
                .Entity<PeerReviewDocument>()
                .HasRequired(x => x.Document)
                .WithMany()
                .HasForeignKey(x => x.DocumentID)
                .WillCascadeOnDelete(false);

            // Email states hang off a peer review without a back collection on PeerReview, and
            // with cascade off they are not removed with the review either.
            modelBuilder
                .Entity<PeerReviewEmailState>()
                .HasRequired(x => x.PeerReview)
                .WithMany()
                .HasForeignKey(x => x.PeerReviewID)
                .WillCascadeOnDelete(false);		

            // Site.PatientUser is no inverse of User.DefaultSite.
            modelBuilder.Entity<Site>().HasOptional(x => x.PatientUser).WithMany();

            #endregion

            // The returned builder is the one OnModelCreating passed in, now carrying every
            // configuration above.
            return modelBuilder;
        }
        #endregion

        /// <summary>
        /// EF6 wrapper: AddObject -> Set.Add
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        public void Add<T>(T entity) where T:class
        {
            // Set<T>() is resolved from the type argument, so T must be an entity type in this
            // model or EF throws InvalidOperationException. Add marks the entity, and any
            // untracked related entities reachable from it, as Added, and nothing reaches the
            // database until SaveChanges.
            Set<T>().Add(entity);
        }

        /// <summary>
        /// EF 6 wrapper DeleteObject -> Set.Remove
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        public void Remove<T>(T entity) where T:class
        {
            // Remove marks a tracked entity as Deleted, or simply discards one still in Added
            // state; an entity this context is not tracking makes EF throw, which is the case
            // RemoveByID handles by attaching a stub first.
            Set<T>().Remove(entity);
        }

        /// <summary>
        /// EF6: CreateObject -> Set.Create
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T Create<T>() where T:class
        {
            // Unlike new T(), Create can return a change-tracking or lazy-loading proxy when proxy
            // creation is enabled; the instance is not part of the set until it is passed to Add.
            return Set<T>().Create();
        }

        
        /// <summary>
        /// Delete an item by ID
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        public void RemoveByID<T>(object id) where T : class, new()
        {
                // Creates a new T and assigns it the ID specified then marks it for deletion.

                T item = new T();
                // Since item was created with new T(), its runtime type is exactly T; that type is
                // used both to match the entity set and to find the key property by reflection.
                Type itemType = item.GetType();
                // The DbContext API offers no way to build an entity key from metadata, so the
                // method drops to the underlying ObjectContext for the rest of the work.
                System.Data.Entity.Core.Objects.ObjectContext context = ((System.Data.Entity.Infrastructure.IObjectContextAdapter)this).ObjectContext; 
                // The conceptual-model container lists entity sets by their model names, and
                // CreateEntityKey below needs such a set name rather than a type name.
                System.Data.Entity.Core.Metadata.Edm.EntityContainer container = context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName, System.Data.Entity.Core.Metadata.Edm.DataSpace.CSpace);
                // The match compares only the simple type name, without namespace; when no set has
                // that element type, First throws InvalidOperationException.
                var name = container.BaseEntitySets.First(b => b.ElementType.Name == itemType.Name).Name; // Name sets may not match type names, this ensures we find one match
                // The key is built from the fresh item, whose key values are still defaults; only
                // the name of its first key member is kept, to know which property receives the
                // id.
                System.Data.Entity.Core.EntityKeyMember key = context.CreateEntityKey(name, item).EntityKeyValues[0];

                // The id arrives boxed and is assigned by reflection, so its type must match the
                // key property exactly: for an int key, passing 42 works, while passing 42L throws
                // ArgumentException.
                itemType.GetProperty(key.Key).SetValue(item, id, null);
                // Attaching tracks the stub as Unchanged; if the context already tracks an entity
                // of this type with the same key, Attach throws instead of merging the two.
                context.CreateObjectSet<T>().Attach(item);
                // Marking the stub Deleted makes the next SaveChanges issue a DELETE by key
                // without ever loading the row; if no row has that key, SaveChanges fails with a
                // concurrency exception because no row was affected.
                context.ObjectStateManager.ChangeObjectState(item, EntityState.Deleted);   
        }
    }
}
