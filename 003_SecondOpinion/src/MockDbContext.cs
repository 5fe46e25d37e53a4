using System;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace SecondOpinion
{
    /// <summary>
    /// Implements the context interface with read-only query properties backed by arrays. A caller
    /// that takes an ISecondOpinionDbContext can be given an instance of this class, have its Test
    /// arrays assigned, and then run the same LINQ queries it would run against the real context.
    /// Queries are evaluated in memory, and no change tracking or persistence is done.
    /// </summary>
    public class MockDbContext : ISecondOpinionDbContext
    {
        /// <summary>
        /// Each Test field is the sole data source for the query property of the same entity type
        /// below. The fields are public and mutable, so a test assigns a whole array, or swaps
        /// single elements, before exercising the code under test. Because the matching property
        /// rereads the field on every access, a reassignment is seen by the next query, even on the
        /// same context instance.
        /// </summary>
        public User[] TestUsers;
        /// <summary>
        /// No field has an initializer, so each starts as null. Reading a property whose field was
        /// never assigned makes AsQueryable throw ArgumentNullException rather than yield an empty
        /// sequence. For example, if TestSites is left unset, any read of Sites fails, so assign
        /// new Site[0] when an empty set is intended.
        /// </summary>
        public Site[] TestSites;
        public Patient[] TestPatients;
        public Referral[] TestReferrals;
        public Document[] TestDocuments;
        public Comment[] TestComments;
        public Specialty[] TestSpecialties;
        public Template[] TestTemplates;
        public Doctor[] TestDoctors;
        public Address[] TestAddresses;
        public PhoneNumber[] TestPhoneNumbers;
        public DocumentType[] TestDocumentTypes;
        public Race[] TestRaces;
        public Token[] TestTokens;
        public Contact[] TestContacts;
        public Consultation[] TestConsultations;
        public SOReferral[] TestSOReferrals;
        public SOConsultation[] TestSOConsultations;
        public SOMobileApp[] TestSOMobileApps;
        public Share[] TestShares;
        public Upload[] TestUploads;
        public RstAppDeveloper[] TestRstAppDevelopers;
        public RstDevice[] TestRstDevices;
        public GeneralNote[] TestGeneralNotes;
        public ePatientLookup[] TestePatientLookups;
        public SigRConnection[] TestSigRConnections;
        public ReviewBarPrimaryMD[] TestReviewBarPrimaryMDs;
        public Vital[] TestVitals;
        public GlucoseVitals[] TestGlucoseVitals;
        public PRelationship[] TestPRelationships;
        public PAssembly[] TestPAssemblys;
        public PPlugin[] TestPPlugins;
        public Category[] TestCategories;
        public Audit[] TestAudits;
        public VMeeting[] TestVMeetings;
        public VitalRange[] TestVitalRanges;
        public ReviewBarDALMETECAnoscopy[] TestReviewBarDALMETECAnoscopies;
        public ScheduleAvailability[] TestScheduleAvailabilities;
        public ScheduleAppointment[] TestScheduleAppointments;
        public VMeetingCredential[] TestVMeetingCredentials;
        public DonorPatient[] TestDonorPatients;
        public VitalDevice[] TestVitalDevices;
        public CommunityFile[] TestCommunityFiles;
        public Consent[] TestConsents;
        public VMH[] TestVMHs;
        public COVID19[] TestCOVID19s;
        public Group[] TestGroups;
        public CovidDaily[] TestCovidDailys;
        public EpworthSleepinessScale[] TestEpworthSleepinessScales;
        public CommunityForm[] TestCommunityForms;
        public SleepWitnessQ[] TestSleepWitnessQs;
        public SleepWitnessQBehaviorChar[] TestSleepWitnessQBehaviorChars;
        public SleepRecord[] TestSleepRecords;
        public SleepRecordChar[] TestSleepRecordChars;
        public SleepWakeQuestionnaire[] TestSleepWakeQuestionnaires;
        public FitbitPatient[] TestFitbitPatients;
        public OuraringPatient[] TestOuraringPatients;
        public FitbitSleepSummary[] TestFitbitSleepSummaries;
        public FitbitActivitySummary[] TestFitbitActivitySummaries;
        public FitbitActivity[] TestFitbitActivities;
        public OuraringSleepSummary[] TestOuraringSleepSummaries;
        public OuraringActivitySummary[] TestOuraringActivitySummaries;
        public CovidExposureToPatient[] TestCovidExposureToPatients;
        public CovidExposureToColleague[] TestCovidExposureToColleagues;
        public CovidExposureDaily[] TestCovidExposureDailies;
        public BralatraReleaseRequest[] TestBralatraReleaseRequests;
        public BralatraRelease[] TestBralatraReleases;
        public PreOPQuestionnaire[] TestPreOPQuestionnaires;
        public ServerVar[] TestServerVars;
        public MAIDIntakeForm[] TestMAIDIntakeForms;
        public ReviewBarMAID[] TestReviewBarMAIDs;
        public Topic[] TestTopics;
        public TopicMessage[] TestTopicMessages;
        public BRISATRAIntakeForm[] TestBRISATRAIntakeForms;
        public BRISATRAFollowUpForm[] TestBRISATRAFollowUpForms;
        public BroadcastMessage[] TestBroadcastMessages;
        public MAIDChecklistForPrescribedMedication[] TestMAIDChecklistForPrescribedMedications;
        public NBSANEForm[] TestNBSANEForms;
        public ComplianceForm[] TestComplianceForms;
        public ComplianceFormTransaction[] TestComplianceFormTransactions;
        public AuthCode[] TestAuthCodes;
        public CRTIntakeQuestionnaire[] TestCRTIntakeQuestionnaires;
        public SOPSiteCodeAsset[] TestSOPSiteCodeAssets;
        public SOPLog[] TestSOPLogs;
        public FHIRUser[] TestFHIRUsers;
        public SAFECareForm[] TestSAFECareForms;
        public MAIDClinicalNote[] TestMAIDClinicalNotes;
        public BilingualSpeechQuestionnaire[] TestBilingualSpeechQuestionnaires;
        public BulletinBoardUserRead[] TestBulletinBoardUserReads;
        public ChatThread[] TestChatThreads;
        public ChatThreadRecipient[] TestChatThreadRecipients;
        public ChatMessage[] TestChatMessages;
        public ChatThreadUserRead[] TestChatThreadUserReads;
        public PeerReview[] TestPeerReviews;
        public PeerReviewSnapshot[] TestPeerReviewSnapshots;
        public PeerReviewComment[] TestPeerReviewComments;
        public PeerReviewActivity[] TestPeerReviewActivities;
        public PeerReviewUserState[] TestPeerReviewUserStates;
        public PeerReviewAssignment[] TestPeerReviewAssignments;
        public PeerReviewDocument[] TestPeerReviewDocuments;
        public ImageDocument[] TestImageDocuments;
        public ReferralDoctors[] TestReferralDoctors;
        public SanePatient[] TestSanePatients;
        public MaidPatient[] TestMaidPatients;
        public EncryptionPatient[] TestEncryptionPatients;
        public PeerReviewEmailState[] TestPeerReviewEmailStates;
        public ReferralStudy[] TestReferralStudies;
        /// <summary>
        /// Adding an entity set to the interface means adding a field like these and a matching
        /// property below, because the class must implement every interface member to compile.
        /// </summary>
        public ExportAetGrp[] TestExportAetGrps;

        /// <summary>
        /// Each getter builds a new queryable over the current array on every read, with no
        /// caching. For example, with TestUsers = new[] { a, b }, Users.Count() is 2; after
        /// TestUsers[1] is replaced with c, a fresh query over Users sees a and c, and assigning a
        /// three-element array makes the next Count() return 3.
        /// </summary>
        public IQueryable<User> Users { get { return TestUsers.AsQueryable(); } }
        public IQueryable<Site> Sites { get { return TestSites.AsQueryable(); } }
        /// <summary>
        /// Queries run by LINQ to Objects, not translated to SQL, so their behaviour follows .NET
        /// semantics. String comparisons use ordinal, case-sensitive rules unless the query says
        /// otherwise, and dereferencing a null navigation property throws NullReferenceException.
        /// Entity types' navigation properties, if they have any, are filled only if the test sets
        /// them on the objects, because nothing here joins Patients to Referrals or any other pair
        /// of sets.
        /// </summary>
        public IQueryable<Patient> Patients { get { return TestPatients.AsQueryable(); } }
        public IQueryable<Referral> Referrals { get { return TestReferrals.AsQueryable(); } }
        public IQueryable<Document> Documents { get { return TestDocuments.AsQueryable(); } }
        public IQueryable<Comment> Comments { get { return TestComments.AsQueryable(); } }
        public IQueryable<Specialty> Specialties { get { return TestSpecialties.AsQueryable(); } }
        public IQueryable<Template> Templates { get { return TestTemplates.AsQueryable(); } }
        public IQueryable<Doctor> Doctors { get { return TestDoctors.AsQueryable(); } }
        public IQueryable<Address> Addresses { get { return TestAddresses.AsQueryable(); } }
        public IQueryable<PhoneNumber> PhoneNumbers { get { return TestPhoneNumbers.AsQueryable(); } }
        public IQueryable<DocumentType> DocumentTypes { get { return TestDocumentTypes.AsQueryable(); } }
        public IQueryable<Race> Races { get { return TestRaces.AsQueryable(); } }
        public IQueryable<Token> Tokens { get { return TestTokens.AsQueryable(); } }
        public IQueryable<Contact> Contacts { get { return TestContacts.AsQueryable(); } }
        public IQueryable<Consultation> Consultations { get { return TestConsultations.AsQueryable(); } }
        public IQueryable<SOReferral> SOReferrals { get { return TestSOReferrals.AsQueryable(); } }
        public IQueryable<SOConsultation> SOConsultations { get { return TestSOConsultations.AsQueryable(); } }
        public IQueryable<SOMobileApp> SOMobileApps { get { return TestSOMobileApps.AsQueryable(); } }
        public IQueryable<Share> Shares { get { return TestShares.AsQueryable(); } }
        public IQueryable<Upload> Uploads { get { return TestUploads.AsQueryable(); } }
        public IQueryable<RstAppDeveloper> RstAppDevelopers { get { return TestRstAppDevelopers.AsQueryable(); } }
        public IQueryable<RstDevice> RstDevices { get { return TestRstDevices.AsQueryable(); } }
        public IQueryable<GeneralNote> GeneralNotes { get { return TestGeneralNotes.AsQueryable(); } }
        /// <summary>
        /// The property and type names are used exactly as the interface and the entity types
        /// define them, lowercase first letter included, and must match the interface member to
        /// satisfy it.
        /// </summary>
        public IQueryable<ePatientLookup> ePatientLookups { get { return TestePatientLookups.AsQueryable(); } }
        public IQueryable<SigRConnection> SigRConnections { get { return TestSigRConnections.AsQueryable(); } }
        public IQueryable<ReviewBarPrimaryMD> ReviewBarPrimaryMDs { get { return TestReviewBarPrimaryMDs.AsQueryable(); } }
        public IQueryable<Vital> Vitals { get { return TestVitals.AsQueryable(); } }
        public IQueryable<GlucoseVitals> GlucoseVitals { get { return TestGlucoseVitals.AsQueryable(); } }
        public IQueryable<PRelationship> PRelationships { get { return TestPRelationships.AsQueryable(); } }
        public IQueryable<PAssembly> PAssemblys { get { return TestPAssemblys.AsQueryable(); } }
        public IQueryable<PPlugin> PPlugins { get { return TestPPlugins.AsQueryable(); } }
        public IQueryable<Category> Categories { get { return TestCategories.AsQueryable(); } }
        public IQueryable<Audit> Audits { get { return TestAudits.AsQueryable(); } }
        public IQueryable<VMeeting> VMeetings { get { return TestVMeetings.AsQueryable(); } }
        public IQueryable<VitalRange> VitalRanges { get { return TestVitalRanges.AsQueryable(); } }
        public IQueryable<ReviewBarDALMETECAnoscopy> ReviewBarDALMETECAnoscopies { get { return TestReviewBarDALMETECAnoscopies.AsQueryable(); } }
        public IQueryable<ScheduleAvailability> ScheduleAvailabilities { get { return TestScheduleAvailabilities.AsQueryable(); } }
        public IQueryable<ScheduleAppointment> ScheduleAppointments { get { return TestScheduleAppointments.AsQueryable(); } }
        public IQueryable<VMeetingCredential> VMeetingCredentials { get { return TestVMeetingCredentials.AsQueryable(); } }
        public IQueryable<DonorPatient> DonorPatients { get { return TestDonorPatients.AsQueryable(); } }
        public IQueryable<VitalDevice> VitalDevices { get { return TestVitalDevices.AsQueryable(); } }
        public IQueryable<CommunityFile> CommunityFiles { get { return TestCommunityFiles.AsQueryable(); } }
        public IQueryable<Consent> Consents { get { return TestConsents.AsQueryable(); } }
        public IQueryable<VMH> VMHs { get { return TestVMHs.AsQueryable(); } }
        public IQueryable<COVID19> COVID19s { get { return TestCOVID19s.AsQueryable(); } }
        public IQueryable<Group> Groups { get { return TestGroups.AsQueryable(); } }
        public IQueryable<CovidDaily> CovidDailys { get { return TestCovidDailys.AsQueryable(); } }
        public IQueryable<EpworthSleepinessScale> EpworthSleepinessScales { get { return TestEpworthSleepinessScales.AsQueryable(); } }
        public IQueryable<CommunityForm> CommunityForms { get { return TestCommunityForms.AsQueryable(); } }
        public IQueryable<SleepWitnessQ> SleepWitnessQs { get { return TestSleepWitnessQs.AsQueryable(); } }
        public IQueryable<SleepWitnessQBehaviorChar> SleepWitnessQBehaviorChars { get { return TestSleepWitnessQBehaviorChars.AsQueryable(); } }
        public IQueryable<SleepRecord> SleepRecords { get { return TestSleepRecords.AsQueryable(); } }
        public IQueryable<SleepRecordChar> SleepRecordChars { get { return TestSleepRecordChars.AsQueryable(); } }
        public IQueryable<SleepWakeQuestionnaire> SleepWakeQuestionnaires { get { return TestSleepWakeQuestionnaires.AsQueryable(); } }
        public IQueryable<FitbitPatient> FitbitPatients { get { return TestFitbitPatients.AsQueryable(); } }
        public IQueryable<OuraringPatient> OuraringPatients { get { return TestOuraringPatients.AsQueryable(); } }
        public IQueryable<FitbitSleepSummary> FitbitSleepSummaries { get { return TestFitbitSleepSummaries.AsQueryable(); } }
        public IQueryable<FitbitActivitySummary> FitbitActivitySummaries { get { return TestFitbitActivitySummaries.AsQueryable(); } }
        public IQueryable<FitbitActivity> FitbitActivities { get { return TestFitbitActivities.AsQueryable(); } }
        public IQueryable<OuraringSleepSummary> OuraringSleepSummaries { get { return TestOuraringSleepSummaries.AsQueryable(); } }
        public IQueryable<OuraringActivitySummary> OuraringActivitySummaries { get { return TestOuraringActivitySummaries.AsQueryable(); } }
        public IQueryable<CovidExposureToPatient> CovidExposureToPatients { get { return TestCovidExposureToPatients.AsQueryable(); } }
        public IQueryable<CovidExposureToColleague> CovidExposureToColleagues { get { return TestCovidExposureToColleagues.AsQueryable(); } }
        public IQueryable<CovidExposureDaily> CovidExposureDailies { get { return TestCovidExposureDailies.AsQueryable(); } }
        public IQueryable<BralatraReleaseRequest> BralatraReleaseRequests { get { return TestBralatraReleaseRequests.AsQueryable(); } }
        public IQueryable<BralatraRelease> BralatraReleases { get { return TestBralatraReleases.AsQueryable(); } }
        public IQueryable<PreOPQuestionnaire> PreOPQuestionnaires { get { return TestPreOPQuestionnaires.AsQueryable(); } }
        /// <summary>
        /// Like every other set, this one returns exactly the array's contents in array order. Code
        /// that relies on a database's default ordering, or on filtering that the database would
        /// apply, sees the raw array order here instead.
        /// </summary>
        public IQueryable<ServerVar> ServerVars { get { return TestServerVars.AsQueryable(); } }
        public IQueryable<MAIDIntakeForm> MAIDIntakeForms { get { return TestMAIDIntakeForms.AsQueryable(); } }
        public IQueryable<ReviewBarMAID> ReviewBarMAIDs { get { return TestReviewBarMAIDs.AsQueryable(); } }
        public IQueryable<Topic> Topics { get { return TestTopics.AsQueryable(); } }
        public IQueryable<TopicMessage> TopicMessages { get { return TestTopicMessages.AsQueryable(); } }
        public IQueryable<BRISATRAIntakeForm> BRISATRAIntakeForms { get { return TestBRISATRAIntakeForms.AsQueryable(); } }
        public IQueryable<BRISATRAFollowUpForm> BRISATRAFollowUpForms { get { return TestBRISATRAFollowUpForms.AsQueryable(); } }
        public IQueryable<BroadcastMessage> BroadcastMessages { get { return TestBroadcastMessages.AsQueryable(); } }
        public IQueryable<MAIDChecklistForPrescribedMedication> MAIDChecklistForPrescribedMedications { get { return TestMAIDChecklistForPrescribedMedications.AsQueryable(); } }
        public IQueryable<NBSANEForm> NBSANEForms { get { return TestNBSANEForms.AsQueryable(); } }
        public IQueryable<ComplianceForm> ComplianceForms { get { return TestComplianceForms.AsQueryable(); } }
        public IQueryable<ComplianceFormTransaction> ComplianceFormTransactions { get { return TestComplianceFormTransactions.AsQueryable(); } }
        public IQueryable<AuthCode> AuthCodes { get { return TestAuthCodes.AsQueryable(); } }
        public IQueryable<CRTIntakeQuestionnaire> CRTIntakeQuestionnaires { get { return TestCRTIntakeQuestionnaires.AsQueryable(); } }
        public IQueryable<SOPSiteCodeAsset> SOPSiteCodeAssets { get { return TestSOPSiteCodeAssets.AsQueryable(); } }
        public IQueryable<SOPLog> SOPLogs { get { return TestSOPLogs.AsQueryable(); } }
        public IQueryable<FHIRUser> FHIRUsers { get { return TestFHIRUsers.AsQueryable(); } }
        public IQueryable<SAFECareForm> SAFECareForms { get { return TestSAFECareForms.AsQueryable(); } }
        public IQueryable<MAIDClinicalNote> MAIDClinicalNotes { get { return TestMAIDClinicalNotes.AsQueryable(); } }
        public IQueryable<BilingualSpeechQuestionnaire> BilingualSpeechQuestionnaires { get { return TestBilingualSpeechQuestionnaires.AsQueryable(); } }
        public IQueryable<BulletinBoardUserRead> BulletinBoardUserReads { get { return TestBulletinBoardUserReads.AsQueryable(); } }
        public IQueryable<ChatThread> ChatThreads { get { return TestChatThreads.AsQueryable(); } }
        public IQueryable<ChatThreadRecipient> ChatThreadRecipients { get { return TestChatThreadRecipients.AsQueryable(); } }
        public IQueryable<ChatMessage> ChatMessages { get { return TestChatMessages.AsQueryable(); } }
        public IQueryable<ChatThreadUserRead> ChatThreadUserReads { get { return TestChatThreadUserReads.AsQueryable(); } }
        public IQueryable<PeerReview> PeerReviews { get { return TestPeerReviews.AsQueryable(); } }
        public IQueryable<PeerReviewSnapshot> PeerReviewSnapshots { get { return TestPeerReviewSnapshots.AsQueryable(); } }
        public IQueryable<PeerReviewComment> PeerReviewComments { get { return TestPeerReviewComments.AsQueryable(); } }
        public IQueryable<PeerReviewActivity> PeerReviewActivities { get { return TestPeerReviewActivities.AsQueryable(); } }
        public IQueryable<PeerReviewUserState> PeerReviewUserStates { get { return TestPeerReviewUserStates.AsQueryable(); } }
        public IQueryable<PeerReviewAssignment> PeerReviewAssignments { get { return TestPeerReviewAssignments.AsQueryable(); } }
        public IQueryable<PeerReviewDocument> PeerReviewDocuments { get { return TestPeerReviewDocuments.AsQueryable(); } }
        public IQueryable<ImageDocument> ImageDocuments { get { return TestImageDocuments.AsQueryable(); } }
        public IQueryable<ReferralDoctors> ReferralDoctors { get { return TestReferralDoctors.AsQueryable(); } }
        public IQueryable<SanePatient> SanePatients { get { return TestSanePatients.AsQueryable(); } }
        public IQueryable<MaidPatient> MaidPatients { get { return TestMaidPatients.AsQueryable(); } }
        public IQueryable<EncryptionPatient> EncryptionPatients { get { return TestEncryptionPatients.AsQueryable(); } }
        public IQueryable<PeerReviewEmailState> PeerReviewEmailStates { get { return TestPeerReviewEmailStates.AsQueryable(); } }
        public IQueryable<ReferralStudy> ReferralStudies { get { return TestReferralStudies.AsQueryable(); } }
        /// <summary>
        /// None of the properties has a setter, so the only way to change what a query returns is
        /// through the public Test fields above.
        /// </summary>
        public IQueryable<ExportAetGrp> ExportAetGrps { get { return TestExportAetGrps.AsQueryable(); } }

        /// <summary>
        /// Throws on every call, so any path under test that commits changes fails here with
        /// NotImplementedException. Tests that use this class can only cover logic that reads, or
        /// that stops before saving.
        /// </summary>
        public int SaveChanges()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Does not append to any Test array, so entities cannot be seeded through Add. They must
        /// be put into the arrays directly, and a call from code under test ends that path with
        /// NotImplementedException.
        /// </summary>
        public void Add<T>(T entity) where T : class
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before doing anything, so removal cannot be simulated through this method. To
        /// test code that expects an entity to be gone, assign an array that leaves it out.
        /// </summary>
        public void Remove<T>(T entity) where T : class
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Produces no instance. Code under test that obtains new entities through Create fails
        /// here, while code that constructs entities with new does not touch this member.
        /// </summary>
        public T Create<T>() where T : class
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The key is typed as object, so any key type compiles at the call site, but the method
        /// throws for every type argument and key, found or not.
        /// </summary>
        public void RemoveByID<T>(object id) where T : class, new()
        {
            throw new NotImplementedException();
        }
	}
}
