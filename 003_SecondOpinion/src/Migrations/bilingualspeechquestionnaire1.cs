/*
 * Adds a batch of questionnaire columns to the existing dbo.bispeechq table as an Entity Framework
 * 6 code-first migration, and removes the same batch when the migration is rolled back. EF runs Up
 * when migrating forward past this migration and Down when migrating back below it. It knows the
 * migration by the Id returned from the explicitly implemented IMigrationMetadata members. Up only
 * alters the table and creates no table, key or index, so dbo.bispeechq must already exist. The
 * columns are non-Unicode strings, nullable booleans for yes/no answers and non-nullable booleans
 * for checkbox-style flags, and Down drops the same names in reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    /// <summary>
    /// EF finds this class by reflection because it derives from DbMigration. The
    /// IMigrationMetadata members are implemented explicitly, so they are reached only through the
    /// interface and not as public members of the class.
    /// </summary>
    public sealed class bilingualspeechquestionnaire1 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// A ResourceManager built from the type looks for the embedded .resources named after the
        /// class's full name in the same assembly. If the class is renamed or moved to another
        /// namespace without its resource file, GetString throws MissingManifestResourceException
        /// the first time Target is read.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(bilingualspeechquestionnaire1));
        
        /// <summary>
        /// EF writes this Id into the migrations history table when Up succeeds and removes it when
        /// Down succeeds. Comparing recorded Ids with the Ids in the assembly is how EF decides
        /// which migrations are pending, and migrations are ordered by this string. Changing the Id
        /// after the migration has been applied makes EF treat it as new and run Up again, which
        /// fails because the columns already exist.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202602131844372_bilingualspeechquestionnaire1"; }
        }
        
        /// <summary>
        /// No source model snapshot is supplied; only Target is read from the resources.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        /// <summary>
        /// Returns the serialized model snapshot stored under the key Target in this class's
        /// embedded resource. EF compares the latest migration's Target with the current model to
        /// detect pending model changes and to scaffold the next migration. The lookup happens on
        /// each access, not when the class is constructed.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// Each AddColumn call only records an operation. Nothing touches the database until EF
        /// executes the migration and turns these operations into SQL for the configured provider.
        /// The columns are appended to the table in the order of the calls.
        /// </summary>
        public override void Up()
        {
            // Every string column is declared with unicode: false and no maxLength, so the
            // provider picks a non-Unicode type of its default length; on SQL Server that is
            // varchar(max). None of them sets nullable, so all string columns accept NULL, and
            // existing rows get NULL in each new string column.
            AddColumn("dbo.bispeechq", "RelationToChild", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "LangSpokenToChild", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "ChildStrongestLang", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "ChildName", c => c.String(unicode: false));
            // DOB is a text column, so the database enforces no date format or range on it; any
            // parsing or validation has to happen before the value is saved or after it is read.
            AddColumn("dbo.bispeechq", "DOB", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Gender", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "MedicareNumber", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Address", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "PhoneHome", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "PhoneCell", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "PhoneWork", c => c.String(unicode: false));
            // Boolean() with no arguments leaves the column nullable, so these yes/no answers hold
            // three states: true, false or NULL. Rows that exist when the migration runs receive
            // NULL.
            AddColumn("dbo.bispeechq", "MayLeaveMessage", c => c.Boolean());
            AddColumn("dbo.bispeechq", "MayEmail", c => c.Boolean());
            AddColumn("dbo.bispeechq", "WantsTextReminders", c => c.Boolean());
            AddColumn("dbo.bispeechq", "EmailAddress", c => c.String(unicode: false));
            // A nullable: false column added to a table that may already hold rows needs a value
            // for those rows. When no default is given, EF6's SQL Server generator uses the CLR
            // default, false, as the column default, so existing records read as unchecked. The
            // Reside, Has, Service_ and Concern_ flags and NoDifficultiesStatement follow this
            // pattern.
            AddColumn("dbo.bispeechq", "ResideParentsGuardians", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "ResideFosterParent", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "ResideOther", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "ParentGuardianName1", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "HomeLang1", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "ParentGuardianName2", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "HomeLang2", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "FosterParentName", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "FosterHomeLang", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "SocialWorkerName", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "SocialWorkerPhone", c => c.String(unicode: false));
            // Siblings are stored as fixed slots of five columns each: name, age and grade as
            // text, a nullable has-problem flag and a description. This migration provides six
            // slots, Sibling1 through Sibling6. Holding more siblings per row would take further
            // columns in a later migration, not more rows.
            AddColumn("dbo.bispeechq", "Sibling1Name", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling1Age", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling1Grade", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling1HasProblem", c => c.Boolean());
            AddColumn("dbo.bispeechq", "Sibling1ProblemDesc", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling2Name", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling2Age", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling2Grade", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling2HasProblem", c => c.Boolean());
            AddColumn("dbo.bispeechq", "Sibling2ProblemDesc", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling3Name", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling3Age", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling3Grade", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling3HasProblem", c => c.Boolean());
            AddColumn("dbo.bispeechq", "Sibling3ProblemDesc", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling4Name", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling4Age", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling4Grade", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling4HasProblem", c => c.Boolean());
            AddColumn("dbo.bispeechq", "Sibling4ProblemDesc", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling5Name", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling5Age", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling5Grade", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling5HasProblem", c => c.Boolean());
            AddColumn("dbo.bispeechq", "Sibling5ProblemDesc", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling6Name", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling6Age", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling6Grade", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Sibling6HasProblem", c => c.Boolean());
            AddColumn("dbo.bispeechq", "Sibling6ProblemDesc", c => c.String(unicode: false));
            // From here on, many questions are stored as a nullable flag followed by a free-text
            // Desc or Where column. The database does not link the two, so a description can be
            // present while its flag is false or NULL.
            AddColumn("dbo.bispeechq", "FamilyMembersHadDifficulties", c => c.Boolean());
            AddColumn("dbo.bispeechq", "FamilyMembersDifficultiesDesc", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "PlaysWithOtherChildren", c => c.Boolean());
            AddColumn("dbo.bispeechq", "PlaysWithOtherChildrenWhere", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "FamilyDoctor", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "Pediatrician", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "ENT", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "OtherDoctor", c => c.String(unicode: false));
            // The pregnancy, delivery, birth and NICU answers follow the same
            // flag-plus-description pairing, each flag nullable so an unanswered item stays NULL.
            AddColumn("dbo.bispeechq", "MotherHealthConcern", c => c.Boolean());
            AddColumn("dbo.bispeechq", "MotherHealthConcernDesc", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "PregnancyLengthConcern", c => c.Boolean());
            AddColumn("dbo.bispeechq", "PregnancyLengthConcernDesc", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "DeliveryConcern", c => c.Boolean());
            AddColumn("dbo.bispeechq", "DeliveryConcernDesc", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "HealthAfterBirthConcern", c => c.Boolean());
            AddColumn("dbo.bispeechq", "HealthAfterBirthConcernDesc", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "BirthWeightConcern", c => c.Boolean());
            AddColumn("dbo.bispeechq", "BirthWeightConcernDesc", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "FeedingAfterBirthConcern", c => c.Boolean());
            AddColumn("dbo.bispeechq", "FeedingAfterBirthConcernDesc", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "NICUConcern", c => c.Boolean());
            AddColumn("dbo.bispeechq", "NICUConcernDesc", c => c.String(unicode: false));
            // The diagnosis checkboxes are non-nullable and default to false for existing rows.
            // AllergyTypes and OtherDiagnosisText are the only free-text companions in this group
            // and carry no constraint tying them to HasAllergies or HasOtherDiagnosis.
            AddColumn("dbo.bispeechq", "HasADD_ADHD", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "HasDownSyndrome", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "HasCerebralPalsy", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "HasCleftPalate", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "HasHearingImpairment", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "HasAllergies", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "AllergyTypes", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "HasMeningitis", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "HasSeizureActivity", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "HasHeadInjury", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "HasImpairedVision", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "HasDevelopmentalDelays", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "HasRegularEarInfections", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "HasOtherDiagnosis", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "OtherDiagnosisText", c => c.String(unicode: false));
            // AutismConcerns and HadHearingTest return to the nullable yes/no style, unlike the
            // diagnosis checkboxes just above.
            AddColumn("dbo.bispeechq", "AutismConcerns", c => c.Boolean());
            AddColumn("dbo.bispeechq", "IllnessesOrHealthConcerns", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "HadHearingTest", c => c.Boolean());
            AddColumn("dbo.bispeechq", "HearingTestWhenResults", c => c.String(unicode: false));
            // The Service_ flags are non-nullable checkboxes. ServiceNames holds the accompanying
            // names as a single text value.
            AddColumn("dbo.bispeechq", "Service_Daycare", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Service_Therapists", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Service_Agencies", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Service_EarlyLanguage", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Service_AnotherHospital", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Service_VIVA", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "ServiceNames", c => c.String(unicode: false));
            // The Concern_ flags are non-nullable checkboxes, so rows that existed before this
            // migration read as having none of these concerns ticked.
            AddColumn("dbo.bispeechq", "Concern_Hearing", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Concern_ChewingSwallowing", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Concern_ToiletTraining", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Concern_Drooling", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Concern_HighActivity", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Concern_LowActivity", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Concern_Shyness", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Concern_Socializing", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Concern_ShortAttentionSpan", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Concern_TemperTantrums", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Concern_BalanceCoordination", c => c.Boolean(nullable: false));
            // Ages and the word count range are stored as text, not numbers. The database neither
            // checks their format nor allows numeric comparison without conversion.
            AddColumn("dbo.bispeechq", "AgeStartedSitting", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "AgeStartedWalking", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "BabbleAsInfant", c => c.Boolean());
            AddColumn("dbo.bispeechq", "WordCountRange", c => c.String(unicode: false));
            // The sentence examples, strengths and goals are separate numbered text columns, so
            // their count is fixed by the schema.
            AddColumn("dbo.bispeechq", "SentenceExampleA", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "SentenceExampleB", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "SentenceExampleC", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "SpeechLanguageConcerns", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "QuestionsForSLP", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "ChildStrength1", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "ChildStrength2", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "TherapyGoal1", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "TherapyGoal2", c => c.String(unicode: false));
            // NoDifficultiesStatement is a non-nullable flag and defaults to false for existing
            // rows. Signature and SignatureDate are plain text, so the database does not validate
            // the date.
            AddColumn("dbo.bispeechq", "NoDifficultiesStatement", c => c.Boolean(nullable: false));
            AddColumn("dbo.bispeechq", "Signature", c => c.String(unicode: false));
            AddColumn("dbo.bispeechq", "SignatureDate", c => c.String(unicode: false));
        }
        
        /// <summary>
        /// Reverses Up by dropping every column it added, which discards whatever those columns
        /// held; rolling back and re-applying brings the columns back empty. The names here must
        /// stay identical to Up's. A name missing here leaves a column behind that makes a later Up
        /// fail when it adds that column again, and an extra name makes Down fail on a column that
        /// does not exist.
        /// </summary>
        public override void Down()
        {
            // The drops run in the reverse of Up's order, which makes checking them against Up a
            // line-by-line comparison; each drop removes a single column and does not depend on
            // another.
            DropColumn("dbo.bispeechq", "SignatureDate");
            DropColumn("dbo.bispeechq", "Signature");
            DropColumn("dbo.bispeechq", "NoDifficultiesStatement");
            DropColumn("dbo.bispeechq", "TherapyGoal2");
            DropColumn("dbo.bispeechq", "TherapyGoal1");
            DropColumn("dbo.bispeechq", "ChildStrength2");
            DropColumn("dbo.bispeechq", "ChildStrength1");
            DropColumn("dbo.bispeechq", "QuestionsForSLP");
            DropColumn("dbo.bispeechq", "SpeechLanguageConcerns");
            DropColumn("dbo.bispeechq", "SentenceExampleC");
            DropColumn("dbo.bispeechq", "SentenceExampleB");
            DropColumn("dbo.bispeechq", "SentenceExampleA");
            DropColumn("dbo.bispeechq", "WordCountRange");
            DropColumn("dbo.bispeechq", "BabbleAsInfant");
            DropColumn("dbo.bispeechq", "AgeStartedWalking");
            DropColumn("dbo.bispeechq", "AgeStartedSitting");
            DropColumn("dbo.bispeechq", "Concern_BalanceCoordination");
            DropColumn("dbo.bispeechq", "Concern_TemperTantrums");
            DropColumn("dbo.bispeechq", "Concern_ShortAttentionSpan");
            DropColumn("dbo.bispeechq", "Concern_Socializing");
            DropColumn("dbo.bispeechq", "Concern_Shyness");
            DropColumn("dbo.bispeechq", "Concern_LowActivity");
            DropColumn("dbo.bispeechq", "Concern_HighActivity");
            DropColumn("dbo.bispeechq", "Concern_Drooling");
            DropColumn("dbo.bispeechq", "Concern_ToiletTraining");
            DropColumn("dbo.bispeechq", "Concern_ChewingSwallowing");
            DropColumn("dbo.bispeechq", "Concern_Hearing");
            DropColumn("dbo.bispeechq", "ServiceNames");
            DropColumn("dbo.bispeechq", "Service_VIVA");
            DropColumn("dbo.bispeechq", "Service_AnotherHospital");
            DropColumn("dbo.bispeechq", "Service_EarlyLanguage");
            DropColumn("dbo.bispeechq", "Service_Agencies");
            DropColumn("dbo.bispeechq", "Service_Therapists");
            DropColumn("dbo.bispeechq", "Service_Daycare");
            DropColumn("dbo.bispeechq", "HearingTestWhenResults");
            DropColumn("dbo.bispeechq", "HadHearingTest");
            DropColumn("dbo.bispeechq", "IllnessesOrHealthConcerns");
            DropColumn("dbo.bispeechq", "AutismConcerns");
            DropColumn("dbo.bispeechq", "OtherDiagnosisText");
            DropColumn("dbo.bispeechq", "HasOtherDiagnosis");
            DropColumn("dbo.bispeechq", "HasRegularEarInfections");
            DropColumn("dbo.bispeechq", "HasDevelopmentalDelays");
            DropColumn("dbo.bispeechq", "HasImpairedVision");
            DropColumn("dbo.bispeechq", "HasHeadInjury");
            DropColumn("dbo.bispeechq", "HasSeizureActivity");
            DropColumn("dbo.bispeechq", "HasMeningitis");
            DropColumn("dbo.bispeechq", "AllergyTypes");
            DropColumn("dbo.bispeechq", "HasAllergies");
            DropColumn("dbo.bispeechq", "HasHearingImpairment");
            DropColumn("dbo.bispeechq", "HasCleftPalate");
            DropColumn("dbo.bispeechq", "HasCerebralPalsy");
            DropColumn("dbo.bispeechq", "HasDownSyndrome");
            DropColumn("dbo.bispeechq", "HasADD_ADHD");
            DropColumn("dbo.bispeechq", "NICUConcernDesc");
            DropColumn("dbo.bispeechq", "NICUConcern");
            DropColumn("dbo.bispeechq", "FeedingAfterBirthConcernDesc");
            DropColumn("dbo.bispeechq", "FeedingAfterBirthConcern");
            DropColumn("dbo.bispeechq", "BirthWeightConcernDesc");
            DropColumn("dbo.bispeechq", "BirthWeightConcern");
            DropColumn("dbo.bispeechq", "HealthAfterBirthConcernDesc");
            DropColumn("dbo.bispeechq", "HealthAfterBirthConcern");
            DropColumn("dbo.bispeechq", "DeliveryConcernDesc");
            DropColumn("dbo.bispeechq", "DeliveryConcern");
            DropColumn("dbo.bispeechq", "PregnancyLengthConcernDesc");
            DropColumn("dbo.bispeechq", "PregnancyLengthConcern");
            DropColumn("dbo.bispeechq", "MotherHealthConcernDesc");
            DropColumn("dbo.bispeechq", "MotherHealthConcern");
            DropColumn("dbo.bispeechq", "OtherDoctor");
            DropColumn("dbo.bispeechq", "ENT");
            DropColumn("dbo.bispeechq", "Pediatrician");
            DropColumn("dbo.bispeechq", "FamilyDoctor");
            DropColumn("dbo.bispeechq", "PlaysWithOtherChildrenWhere");
            DropColumn("dbo.bispeechq", "PlaysWithOtherChildren");
            DropColumn("dbo.bispeechq", "FamilyMembersDifficultiesDesc");
            DropColumn("dbo.bispeechq", "FamilyMembersHadDifficulties");
            // The sibling slots are removed from Sibling6 down to Sibling1, each slot's five
            // columns in the reverse of the order they were added.
            DropColumn("dbo.bispeechq", "Sibling6ProblemDesc");
            DropColumn("dbo.bispeechq", "Sibling6HasProblem");
            DropColumn("dbo.bispeechq", "Sibling6Grade");
            DropColumn("dbo.bispeechq", "Sibling6Age");
            DropColumn("dbo.bispeechq", "Sibling6Name");
            DropColumn("dbo.bispeechq", "Sibling5ProblemDesc");
            DropColumn("dbo.bispeechq", "Sibling5HasProblem");
            DropColumn("dbo.bispeechq", "Sibling5Grade");
            DropColumn("dbo.bispeechq", "Sibling5Age");
            DropColumn("dbo.bispeechq", "Sibling5Name");
            DropColumn("dbo.bispeechq", "Sibling4ProblemDesc");
            DropColumn("dbo.bispeechq", "Sibling4HasProblem");
            DropColumn("dbo.bispeechq", "Sibling4Grade");
            DropColumn("dbo.bispeechq", "Sibling4Age");
            DropColumn("dbo.bispeechq", "Sibling4Name");
            DropColumn("dbo.bispeechq", "Sibling3ProblemDesc");
            DropColumn("dbo.bispeechq", "Sibling3HasProblem");
            DropColumn("dbo.bispeechq", "Sibling3Grade");
            DropColumn("dbo.bispeechq", "Sibling3Age");
            DropColumn("dbo.bispeechq", "Sibling3Name");
            DropColumn("dbo.bispeechq", "Sibling2ProblemDesc");
            DropColumn("dbo.bispeechq", "Sibling2HasProblem");
            DropColumn("dbo.bispeechq", "Sibling2Grade");
            DropColumn("dbo.bispeechq", "Sibling2Age");
            DropColumn("dbo.bispeechq", "Sibling2Name");
            DropColumn("dbo.bispeechq", "Sibling1ProblemDesc");
            DropColumn("dbo.bispeechq", "Sibling1HasProblem");
            DropColumn("dbo.bispeechq", "Sibling1Grade");
            DropColumn("dbo.bispeechq", "Sibling1Age");
            DropColumn("dbo.bispeechq", "Sibling1Name");
            DropColumn("dbo.bispeechq", "SocialWorkerPhone");
            DropColumn("dbo.bispeechq", "SocialWorkerName");
            DropColumn("dbo.bispeechq", "FosterHomeLang");
            DropColumn("dbo.bispeechq", "FosterParentName");
            DropColumn("dbo.bispeechq", "HomeLang2");
            DropColumn("dbo.bispeechq", "ParentGuardianName2");
            DropColumn("dbo.bispeechq", "HomeLang1");
            DropColumn("dbo.bispeechq", "ParentGuardianName1");
            // The residence flags are non-nullable, and dropping them loses the checkbox state of
            // every row along with the defaults created when they were added.
            DropColumn("dbo.bispeechq", "ResideOther");
            DropColumn("dbo.bispeechq", "ResideFosterParent");
            DropColumn("dbo.bispeechq", "ResideParentsGuardians");
            DropColumn("dbo.bispeechq", "EmailAddress");
            DropColumn("dbo.bispeechq", "WantsTextReminders");
            DropColumn("dbo.bispeechq", "MayEmail");
            DropColumn("dbo.bispeechq", "MayLeaveMessage");
            DropColumn("dbo.bispeechq", "PhoneWork");
            DropColumn("dbo.bispeechq", "PhoneCell");
            DropColumn("dbo.bispeechq", "PhoneHome");
            DropColumn("dbo.bispeechq", "Address");
            DropColumn("dbo.bispeechq", "MedicareNumber");
            DropColumn("dbo.bispeechq", "Gender");
            DropColumn("dbo.bispeechq", "DOB");
            DropColumn("dbo.bispeechq", "ChildName");
            DropColumn("dbo.bispeechq", "ChildStrongestLang");
            DropColumn("dbo.bispeechq", "LangSpokenToChild");
            // RelationToChild was the first column added, so it is the last dropped. Once this
            // line runs, dbo.bispeechq holds only the columns it had before this migration.
            DropColumn("dbo.bispeechq", "RelationToChild");
        }
    }
}
