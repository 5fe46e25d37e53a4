/*
 * Creates the first database schema: twelve tables for lookup rows, settings, email templates,
 * exam rooms, exams, staff, a staff-room join, staff-room records, staff and patient location
 * logs, patients and samples. Up declares each table with its keys, column types, lengths and
 * nullability. Down takes away every index and foreign key before dropping any table, so no drop
 * is blocked by a reference. Only four tables declare foreign keys, all pointing at ExamStaffs,
 * ExamRooms or Patients; id columns elsewhere, such as Exams.PatientID or
 * ExamRooms.CurrentStaffID, are plain integers the database does not check.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialSchemaMigration : DbMigration
    {
        /// <summary>
        /// Runs when the migration is applied. Every table gets a single identity primary key
        /// except ExamStaff_ExamRoom, whose key is the pair of its two columns. Each maxLength is a
        /// limit of the column type, so longer text cannot be stored as it is, and a column left
        /// without nullable: false accepts null.
        /// </summary>
        public override void Up()
        {
            // Holds every lookup list in one table, as the seeding code fills it: Name picks the
            // list, Value is the option text, Result its code and MetaData a group label. All four
            // text columns are declared not null, with limits of 40 characters for Name, 200 for
            // Value and Result, and 1000 for MetaData. No unique index covers Name and Value, so
            // the same option can be stored twice.
            CreateTable(
                "dbo.Categories",
                c => new
                    {
                        CategoryID = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 40),
                        Value = c.String(nullable: false, maxLength: 200),
                        Result = c.String(nullable: false, maxLength: 200),
                        MetaData = c.String(nullable: false, maxLength: 1000),
                    })
                .PrimaryKey(t => t.CategoryID);
            
            // Settings stored as text rows grouped by ConfigurationCategory (up to 40 characters).
            // ConfigurationKey is the only optional column, so a row can hold a category and a
            // value with no key, and no unique index prevents two rows with the same category and
            // key. Values of up to 1000 characters come back as strings, so numbers or flags kept
            // here must be parsed by whoever reads them.
            CreateTable(
                "dbo.Configurations",
                c => new
                    {
                        ConfigurationID = c.Int(nullable: false, identity: true),
                        ConfigurationCategory = c.String(nullable: false, maxLength: 40),
                        ConfigurationKey = c.String(maxLength: 200),
                        ConfigurationValue = c.String(nullable: false, maxLength: 1000),
                    })
                .PrimaryKey(t => t.ConfigurationID);
            
            // Each template carries a task text of up to 50 characters, and no unique index stops
            // two templates from sharing a task. Subject allows 1000 characters and body 8000, and
            // all three text columns are required, so an empty template needs empty strings rather
            // than nulls.
            CreateTable(
                "dbo.EmailTemplates",
                c => new
                    {
                        EmailTemplateID = c.Int(nullable: false, identity: true),
                        EmailTemplateTask = c.String(nullable: false, maxLength: 50),
                        EmailTemplateSubject = c.String(nullable: false, maxLength: 1000),
                        EmailTemplateBody = c.String(nullable: false, maxLength: 8000),
                    })
                .PrimaryKey(t => t.EmailTemplateID);
            
            // CurrentPatientID and CurrentStaffID are nullable integers with no foreign key, so an
            // empty room stores null and the database does not reject an id that matches no row.
            // RoomPin is an integer, so leading zeros are lost: a pin entered as 0123 is stored as
            // 123. Readiness and busy state are each a required flag plus an optional timestamp,
            // and the schema does not require the timestamp when the flag is set. RoomNumber is an
            // int here but text in LocationLogs and Patients, so joining on it needs a conversion.
            CreateTable(
                "dbo.ExamRooms",
                c => new
                    {
                        RoomID = c.Int(nullable: false, identity: true),
                        CurrentPatientID = c.Int(),
                        CurrentStaffID = c.Int(),
                        RoomNumber = c.Int(nullable: false),
                        RoomName = c.String(nullable: false, maxLength: 20),
                        RoomPin = c.Int(nullable: false),
                        AutoBeginExams = c.Boolean(nullable: false),
                        IsReady = c.Boolean(nullable: false),
                        ReadinessDateTime = c.DateTime(),
                        IsBusy = c.Boolean(nullable: false),
                        BusyDateTime = c.DateTime(),
                    })
                .PrimaryKey(t => t.RoomID);
            
            // One wide row per exam. Only ExamID, DateTimeOfExam, ExamUniversalID, RoomID and
            // PatientID are required. Exam1_ID and DateTimeOfFirstExam are optional typed columns,
            // and every other column is optional text of up to 200 characters, even dates, times
            // and results such as CheckinDateTime, CD4Result and BiopsyDate, so SQL sorts and
            // compares them as text ("10/2" comes before "9/1"). RoomID and PatientID have no
            // foreign key. Columns ending in _Ref have stems, such as pmhx___1 or bx___12, equal
            // to Result codes seeded into Categories.
            CreateTable(
                "dbo.Exams",
                c => new
                    {
                        ExamID = c.Int(nullable: false, identity: true),
                        DateTimeOfExam = c.DateTime(nullable: false),
                        ExamUniversalID = c.String(nullable: false, maxLength: 1000),
                        PatientRecordDate = c.String(maxLength: 200),
                        PatientRecordTime = c.String(maxLength: 200),
                        PatientRecordType = c.String(maxLength: 200),
                        RoomID = c.Int(nullable: false),
                        PatientID = c.Int(nullable: false),
                        PatientAge = c.String(maxLength: 200),
                        PatientAgeAtExam = c.String(maxLength: 200),
                        PatientRace___752 = c.String(maxLength: 200),
                        PatientEmployer = c.String(maxLength: 200),
                        PatientOccupation = c.String(maxLength: 200),
                        PatientContactMethod = c.String(maxLength: 200),
                        HadThisExamBefore = c.String(maxLength: 200),
                        Exam1_ID = c.Int(),
                        DateTimeOfFirstExam = c.DateTime(),
                        CheckinDateTime = c.String(maxLength: 200),
                        CheckinTime = c.String(maxLength: 200),
                        Complaint = c.String(maxLength: 200),
                        Employer = c.String(maxLength: 200),
                        PMHxDate1 = c.String(maxLength: 200),
                        pmhx___1_Ref = c.String(maxLength: 200),
                        pmhx___2_Ref = c.String(maxLength: 200),
                        pmhx___3_Ref = c.String(maxLength: 200),
                        pmhx___4_Ref = c.String(maxLength: 200),
                        pmhx___5_Ref = c.String(maxLength: 200),
                        pmhx___6_Ref = c.String(maxLength: 200),
                        pmhx___7_Ref = c.String(maxLength: 200),
                        OtherPMHx = c.String(maxLength: 200),
                        AllergiesDate = c.String(maxLength: 200),
                        allerg___1_Ref = c.String(maxLength: 200),
                        allerg___2_Ref = c.String(maxLength: 200),
                        allerg___3_Ref = c.String(maxLength: 200),
                        allerg___4_Ref = c.String(maxLength: 200),
                        allerg___5_Ref = c.String(maxLength: 200),
                        allerg___6_Ref = c.String(maxLength: 200),
                        allerg___7_Ref = c.String(maxLength: 200),
                        OtherAllergy = c.String(maxLength: 200),
                        MedsDate = c.String(maxLength: 200),
                        hiv_meds___1_Ref = c.String(maxLength: 200),
                        hiv_meds___2_Ref = c.String(maxLength: 200),
                        hiv_meds___3_Ref = c.String(maxLength: 200),
                        hiv_meds___4_Ref = c.String(maxLength: 200),
                        hiv_meds___5_Ref = c.String(maxLength: 200),
                        hiv_meds___6_Ref = c.String(maxLength: 200),
                        hiv_meds___7_Ref = c.String(maxLength: 200),
                        hiv_meds___8_Ref = c.String(maxLength: 200),
                        hiv_meds___9_Ref = c.String(maxLength: 200),
                        hiv_meds___10_Ref = c.String(maxLength: 200),
                        hiv_meds___11_Ref = c.String(maxLength: 200),
                        hiv_meds___12_Ref = c.String(maxLength: 200),
                        hiv_meds___13_Ref = c.String(maxLength: 200),
                        hiv_meds___14_Ref = c.String(maxLength: 200),
                        hiv_meds___15_Ref = c.String(maxLength: 200),
                        hiv_meds___16_Ref = c.String(maxLength: 200),
                        hiv_meds___17_Ref = c.String(maxLength: 200),
                        hiv_meds___18_Ref = c.String(maxLength: 200),
                        hiv_meds___19_Ref = c.String(maxLength: 200),
                        comon_meds___1_Ref = c.String(maxLength: 200),
                        comon_meds___2_Ref = c.String(maxLength: 200),
                        OtherMed = c.String(maxLength: 200),
                        ExamDate = c.String(maxLength: 200),
                        ExamTime = c.String(maxLength: 200),
                        CD4Date = c.String(maxLength: 200),
                        CD4Result = c.String(maxLength: 200),
                        CD4_Ref = c.String(maxLength: 200),
                        RecentCD4 = c.String(maxLength: 200),
                        RecentCD4_Ref = c.String(maxLength: 200),
                        HIVDate = c.String(maxLength: 200),
                        LastViralLoad = c.String(maxLength: 200),
                        HepBSAbDate = c.String(maxLength: 200),
                        HepBSAb = c.String(maxLength: 200),
                        HepBSAbResult_Ref = c.String(maxLength: 200),
                        HepCViralLoadDate = c.String(maxLength: 200),
                        HepCViralLoad = c.String(maxLength: 200),
                        HepCRibaTreatment = c.String(maxLength: 200),
                        HepCRibaTreatmentDate = c.String(maxLength: 200),
                        HepCRecentViralLoadDate = c.String(maxLength: 200),
                        HepCRecentViralLoad = c.String(maxLength: 200),
                        HepCRecentViralLoadDate2 = c.String(maxLength: 200),
                        HepCRecentViralLoad2 = c.String(maxLength: 200),
                        HepBRecentViralLoadDate = c.String(maxLength: 200),
                        HepBRecentViralLoad = c.String(maxLength: 200),
                        HepADate = c.String(maxLength: 200),
                        HepBDate = c.String(maxLength: 200),
                        HepCDate = c.String(maxLength: 200),
                        LastPAPDate = c.String(maxLength: 200),
                        LastPAPResults = c.String(maxLength: 200),
                        LastPAPResultDate = c.String(maxLength: 200),
                        LastPAPResult_Ref = c.String(maxLength: 200),
                        LastPAPResults2 = c.String(maxLength: 200),
                        LastPAPResults3 = c.String(maxLength: 200),
                        BiopsyPathResult_Ref = c.String(maxLength: 200),
                        BiopsyPathDate = c.String(maxLength: 200),
                        BiopsyPath = c.String(maxLength: 200),
                        Smoker = c.String(maxLength: 200),
                        Smoker_Ref = c.String(maxLength: 200),
                        Legible___752 = c.String(maxLength: 200),
                        Legible___752_Ref = c.String(maxLength: 200),
                        IfIllegible___752 = c.String(maxLength: 200),
                        Genogram = c.String(maxLength: 200),
                        genoedit_complete___752 = c.String(maxLength: 200),
                        genodate_escape = c.String(maxLength: 200),
                        FinalReview___752 = c.String(maxLength: 200),
                        FinalReview___752_Ref = c.String(maxLength: 200),
                        PastMedicalHistoryClarifications = c.String(maxLength: 200),
                        AllergyClarifications = c.String(maxLength: 200),
                        MedicationClarifications = c.String(maxLength: 200),
                        ExamRevealed = c.String(maxLength: 200),
                        OtherExam = c.String(maxLength: 200),
                        Examiner = c.String(maxLength: 200),
                        Examiner_Ref = c.String(maxLength: 200),
                        ExamType = c.String(maxLength: 200),
                        ExamType_Ref = c.String(maxLength: 200),
                        Perianal = c.String(maxLength: 200),
                        Perianal_Ref = c.String(maxLength: 200),
                        ActualSample___752 = c.String(maxLength: 200),
                        DRE = c.String(maxLength: 200),
                        DRE_Ref = c.String(maxLength: 200),
                        Prostate___752 = c.String(maxLength: 200),
                        Prostate___752_Ref = c.String(maxLength: 200),
                        TZ___752 = c.String(maxLength: 200),
                        analfindingscomplete___752 = c.String(maxLength: 200),
                        anal_findings_date_escape = c.String(maxLength: 200),
                        ITT___752 = c.String(maxLength: 200),
                        itt_complete___752 = c.String(maxLength: 200),
                        itt_date_time_escape = c.String(maxLength: 200),
                        EditNeeded = c.String(maxLength: 200),
                        EditNeeded_Ref = c.String(maxLength: 200),
                        RecommendBiopsy = c.String(maxLength: 200),
                        RecommendHemo = c.String(maxLength: 200),
                        BiopsyDate = c.String(maxLength: 200),
                        BiopsyTime = c.String(maxLength: 200),
                        Bx1 = c.String(maxLength: 200),
                        bx___1_Ref = c.String(maxLength: 200),
                        Bx2 = c.String(maxLength: 200),
                        bx___2_Ref = c.String(maxLength: 200),
                        Bx3 = c.String(maxLength: 200),
                        bx___3_Ref = c.String(maxLength: 200),
                        Bx4 = c.String(maxLength: 200),
                        bx___4_Ref = c.String(maxLength: 200),
                        Bx5 = c.String(maxLength: 200),
                        bx___5_Ref = c.String(maxLength: 200),
                        Bx6 = c.String(maxLength: 200),
                        bx___6_Ref = c.String(maxLength: 200),
                        Bx7 = c.String(maxLength: 200),
                        bx___7_Ref = c.String(maxLength: 200),
                        Bx8 = c.String(maxLength: 200),
                        bx___8_Ref = c.String(maxLength: 200),
                        Bx9 = c.String(maxLength: 200),
                        bx___9_Ref = c.String(maxLength: 200),
                        Bx10 = c.String(maxLength: 200),
                        bx___10_Ref = c.String(maxLength: 200),
                        Bx11 = c.String(maxLength: 200),
                        bx___11_Ref = c.String(maxLength: 200),
                        Bx12 = c.String(maxLength: 200),
                        bx___12_Ref = c.String(maxLength: 200),
                        NotDone___752 = c.String(maxLength: 200),
                        NotDone___752_Ref = c.String(maxLength: 200),
                        Hemostasis = c.String(maxLength: 200),
                        hemo___1_Ref = c.String(maxLength: 200),
                        hemo___2_Ref = c.String(maxLength: 200),
                        hemo___3_Ref = c.String(maxLength: 200),
                        hemo___4_Ref = c.String(maxLength: 200),
                        hemo___5_Ref = c.String(maxLength: 200),
                        hemo___6_Ref = c.String(maxLength: 200),
                        hemo___7_Ref = c.String(maxLength: 200),
                        hemo___9_Ref = c.String(maxLength: 200),
                        OtherHemostasis = c.String(maxLength: 200),
                        Tolerance = c.String(maxLength: 200),
                        ptol___1_Ref = c.String(maxLength: 200),
                        ptol___2_Ref = c.String(maxLength: 200),
                        ptol___3_Ref = c.String(maxLength: 200),
                        ptol___4_Ref = c.String(maxLength: 200),
                        ptol___5_Ref = c.String(maxLength: 200),
                        ptol___6_Ref = c.String(maxLength: 200),
                        ptol___7_Ref = c.String(maxLength: 200),
                        OtherTolerance = c.String(maxLength: 200),
                        AfterCare = c.String(maxLength: 200),
                        ptad___1_Ref = c.String(maxLength: 200),
                        ptad___2_Ref = c.String(maxLength: 200),
                        ptad___3_Ref = c.String(maxLength: 200),
                        ptad___4_Ref = c.String(maxLength: 200),
                        ptad___5_Ref = c.String(maxLength: 200),
                        OtherAfterCare = c.String(maxLength: 200),
                        Local = c.String(maxLength: 200),
                        Local_Ref = c.String(maxLength: 200),
                        Origin = c.String(maxLength: 200),
                        Race = c.String(maxLength: 200),
                        race_752___1_Ref = c.String(maxLength: 200),
                        race_752___eteej_752_Ref = c.String(maxLength: 200),
                        race_752___etenj_752_Ref = c.String(maxLength: 200),
                        race_752___etmed_752_Ref = c.String(maxLength: 200),
                        race_752___ethme_752_Ref = c.String(maxLength: 200),
                        race_752___etsam_752_Ref = c.String(maxLength: 200),
                        race_752___etcsa_752_Ref = c.String(maxLength: 200),
                        race_752___etsea_752_Ref = c.String(maxLength: 200),
                        race_752___etchi_752_Ref = c.String(maxLength: 200),
                        race_752___etjap_752_Ref = c.String(maxLength: 200),
                        race_752___ethpi_752_Ref = c.String(maxLength: 200),
                        race_752___ethai_752_Ref = c.String(maxLength: 200),
                        race_752___etjam_752_Ref = c.String(maxLength: 200),
                        race_752___etcub_752_Ref = c.String(maxLength: 200),
                        race_752___etoca_752_Ref = c.String(maxLength: 200),
                        race_752___ethea_752_Ref = c.String(maxLength: 200),
                        race_752___etzar_752_Ref = c.String(maxLength: 200),
                        race_752___etoaf_752_Ref = c.String(maxLength: 200),
                        race_752___etoth_752_Ref = c.String(maxLength: 200),
                        Notes___752 = c.String(maxLength: 200),
                        LesionClock = c.String(maxLength: 200),
                        LesionClock_Ref = c.String(maxLength: 200),
                        LesionChar = c.String(maxLength: 200),
                        LesionChar_Ref = c.String(maxLength: 200),
                        DistanceFromAnus = c.String(maxLength: 200),
                        OutsideRecordReviewDate = c.String(maxLength: 200),
                        OutsideHIVPosAt = c.String(maxLength: 200),
                        OutsideLocaleHIVPos = c.String(maxLength: 200),
                        OutsideAIDSDataReviewed = c.String(maxLength: 200),
                        OutsideHIVRNAResponseExpected = c.String(maxLength: 200),
                        OutsideHIVAIDSNote = c.String(maxLength: 200),
                        OutsideResultsDiffer = c.String(maxLength: 200),
                        OutsideDifferText = c.String(maxLength: 200),
                        OutsideRecordsDiscussedWithExaminer = c.String(maxLength: 200),
                        OutsideRecordsDiscussedWithExaminerDocumented = c.String(maxLength: 200),
                        OutsideRecordNote = c.String(maxLength: 200),
                    })
                .PrimaryKey(t => t.ExamID);
            
            // Staff accounts. Password and PasswordSalt are optional, so a staff row can exist
            // before any credential is stored, and both allow 100 characters. First and last name,
            // email (50), phone (15) and phone carrier (50) are required. NotificationMethod is
            // optional and at most 5 characters, and Notify_NewCaseAssignedToYou is a required
            // flag. ExamStaff_ExamRoom, HIVRegistryStaffRooms and LocationLogs all point at
            // StaffID.
            CreateTable(
                "dbo.ExamStaffs",
                c => new
                    {
                        StaffID = c.Int(nullable: false, identity: true),
                        Password = c.String(maxLength: 100),
                        PasswordSalt = c.String(maxLength: 100),
                        FirstName = c.String(nullable: false, maxLength: 50),
                        LastName = c.String(nullable: false, maxLength: 50),
                        Email = c.String(nullable: false, maxLength: 50),
                        Phone = c.String(nullable: false, maxLength: 15),
                        PhoneCarrier = c.String(nullable: false, maxLength: 50),
                        NotificationMethod = c.String(maxLength: 5),
                        Notify_NewCaseAssignedToYou = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.StaffID);
            
            // Join table for a many-to-many link between staff and rooms. The composite primary
            // key allows each staff-room pair once, so inserting the same pair again fails. Both
            // foreign keys cascade, so deleting a staff member or a room also deletes their pairs
            // here. A separate index on each column serves lookups from either side.
            CreateTable(
                "dbo.ExamStaff_ExamRoom",
                c => new
                    {
                        ExamStaff_ID = c.Int(nullable: false),
                        ExamRoom_ID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ExamStaff_ID, t.ExamRoom_ID })
                .ForeignKey("dbo.ExamStaffs", t => t.ExamStaff_ID, cascadeDelete: true)
                .ForeignKey("dbo.ExamRooms", t => t.ExamRoom_ID, cascadeDelete: true)
                .Index(t => t.ExamStaff_ID)
                .Index(t => t.ExamRoom_ID);
            
            // Unlike ExamStaff_ExamRoom, this table has its own identity key, so the same StaffID
            // and RoomID pair may appear in many rows. Both foreign keys cascade: removing a staff
            // member or a room removes their rows here. DateTimeofCheckin and
            // DateTimeLastHeartbeat are nullable, so a row can exist before either time is
            // recorded.
            CreateTable(
                "dbo.HIVRegistryStaffRooms",
                c => new
                    {
                        StaffRoomID = c.Int(nullable: false, identity: true),
                        StaffID = c.Int(nullable: false),
                        RoomID = c.Int(nullable: false),
                        DateTimeofCheckin = c.DateTime(),
                        DateTimeLastHeartbeat = c.DateTime(),
                    })
                .PrimaryKey(t => t.StaffRoomID)
                .ForeignKey("dbo.ExamStaffs", t => t.StaffID, cascadeDelete: true)
                .ForeignKey("dbo.ExamRooms", t => t.RoomID, cascadeDelete: true)
                .Index(t => t.StaffID)
                .Index(t => t.RoomID);
            
            // StaffID is a required integer but carries no foreign key; the only link to
            // ExamStaffs is the separate, nullable ExamStaff_StaffID column, and it has no
            // cascade. A log row can therefore hold a StaffID the database never checks, and under
            // the default no-action rule a staff row still referenced through ExamStaff_StaffID
            // cannot be deleted until that reference is cleared. RoomNumber is text of up to 10
            // characters.
            CreateTable(
                "dbo.LocationLogs",
                c => new
                    {
                        LocationID = c.Int(nullable: false, identity: true),
                        DateTimeOfCheckin = c.DateTime(nullable: false),
                        StaffID = c.Int(nullable: false),
                        RoomNumber = c.String(nullable: false, maxLength: 10),
                        ExamStaff_StaffID = c.Int(),
                    })
                .PrimaryKey(t => t.LocationID)
                .ForeignKey("dbo.ExamStaffs", t => t.ExamStaff_StaffID)
                .Index(t => t.ExamStaff_StaffID);
            
            // PatID is a plain required integer, and StaffID is text here (20 characters), unlike
            // the integer StaffID in LocationLogs. The foreign key to dbo.Patients sits on the
            // nullable Patient_PatientID column and has no cascade, so a row may have no linked
            // patient, and a patient still referenced here cannot be deleted until the link is
            // cleared.
            CreateTable(
                "dbo.PatientLocationLogs",
                c => new
                    {
                        LocationID = c.Int(nullable: false, identity: true),
                        DateTimeOfCheckin = c.DateTime(nullable: false),
                        PatID = c.Int(nullable: false),
                        StaffID = c.String(nullable: false, maxLength: 20),
                        RoomNumber = c.String(nullable: false, maxLength: 10),
                        Patient_PatientID = c.Int(),
                    })
                .PrimaryKey(t => t.LocationID)
                .ForeignKey("dbo.Patients", t => t.Patient_PatientID)
                .Index(t => t.Patient_PatientID);
            
            // Patient record combining contact details, study dates, test history and visit state.
            // The required columns are ParticipantID (20 characters), email (50), age, sex (a
            // single character), ConfusePatientWith (200) and AmountPaid; everything else may be
            // null. Many dates, such as DateOutcomeInterview and lhivabDateOfTest, are text, while
            // time columns such as time1 to time5, CalledIntoTime and TimePatientLeftRoom are real
            // DateTime columns. AmountPaid is a double with a database default of 0.0, so a row
            // inserted without it starts at zero. ParticipantID has no unique index, so duplicates
            // are not rejected.
            CreateTable(
                "dbo.Patients",
                c => new
                    {
                        PatientID = c.Int(nullable: false, identity: true),
                        Password = c.String(maxLength: 100),
                        PasswordSalt = c.String(maxLength: 100),
                        HadMail = c.String(maxLength: 1000),
                        ParticipantID = c.String(nullable: false, maxLength: 20),
                        firstname = c.String(maxLength: 30),
                        lastname = c.String(maxLength: 30),
                        email = c.String(nullable: false, maxLength: 50),
                        age = c.Int(nullable: false),
                        sex = c.String(nullable: false, maxLength: 1),
                        addr1 = c.String(maxLength: 30),
                        city = c.String(maxLength: 30),
                        telephone_1 = c.String(maxLength: 15),
                        telephone_2 = c.String(maxLength: 15),
                        prefcommunication___1 = c.String(maxLength: 30),
                        prefcommunication___2 = c.String(maxLength: 30),
                        prefcommunication___0 = c.String(maxLength: 30),
                        ssn = c.String(maxLength: 50),
                        DateEconomicsCompleted = c.String(maxLength: 50),
                        DateComputer1Announcement = c.String(maxLength: 50),
                        DateComputer2Announcement = c.String(maxLength: 50),
                        DateComputer3Announcement = c.String(maxLength: 50),
                        DateComputer4Announcement = c.String(maxLength: 50),
                        DateComputer0Announcement = c.String(maxLength: 50),
                        DateOutcomeInterviewSchedule = c.String(maxLength: 50),
                        DateOutcomeInterview = c.String(maxLength: 50),
                        DateRecruitmentStart = c.String(maxLength: 50),
                        DateNonStandardRecruitment = c.String(maxLength: 50),
                        StudyStatus = c.String(maxLength: 50),
                        StudyStatusNotes = c.String(maxLength: 500),
                        LocationID = c.Int(),
                        ComputerTypeAudioCasiMachine = c.String(maxLength: 50),
                        ComputerTypeVideoCasiMachine = c.String(maxLength: 50),
                        ComputerTypeCompAssistedMachine = c.String(maxLength: 50),
                        ComputerTypeVAComputer = c.String(maxLength: 50),
                        CurrentStaffID = c.Int(),
                        CurrentRoomNumber = c.String(maxLength: 50),
                        CurrentExamRound = c.Int(),
                        HIVTestStatus = c.String(maxLength: 20),
                        lhivab = c.String(maxLength: 20),
                        lhivabOnlyKnownNo = c.String(maxLength: 20),
                        lhivabDateOfTest = c.String(maxLength: 20),
                        lhivabResult = c.String(maxLength: 20),
                        lhivabDateOfTestUnknown = c.String(maxLength: 20),
                        lhivabMedRec = c.String(maxLength: 50),
                        lhivabHomeTest = c.String(maxLength: 50),
                        lhivabHistory = c.String(maxLength: 50),
                        lhivabUnknown = c.String(maxLength: 50),
                        lhivabRefused = c.String(maxLength: 50),
                        lvlp = c.String(maxLength: 20),
                        lvlpOnlyKnownNo = c.String(maxLength: 20),
                        lvlpDateOfTest = c.String(maxLength: 20),
                        lvlpResult = c.String(maxLength: 20),
                        lvlpDateOfTestUnknown = c.String(maxLength: 20),
                        lvlpMedRec = c.String(maxLength: 50),
                        lvlpUnknown = c.String(maxLength: 50),
                        lvlpRefused = c.String(maxLength: 50),
                        lcd4 = c.String(maxLength: 20),
                        lcd4OnlyKnownNo = c.String(maxLength: 20),
                        lcd4DateOfTest = c.String(maxLength: 20),
                        lcd4Result = c.String(maxLength: 20),
                        lcd4DateOfTestUnknown = c.String(maxLength: 20),
                        lcd4MedRec = c.String(maxLength: 50),
                        lcd4Unknown = c.String(maxLength: 50),
                        lcd4Refused = c.String(maxLength: 50),
                        NextExamDate = c.DateTime(),
                        NextExamDateType = c.String(maxLength: 200),
                        ConfusePatientWith = c.String(nullable: false, maxLength: 200),
                        HadAppointment1 = c.String(maxLength: 200),
                        time1 = c.DateTime(),
                        time1_B37 = c.DateTime(),
                        HadAppointment2 = c.String(maxLength: 200),
                        time2 = c.DateTime(),
                        time2_B37 = c.DateTime(),
                        HadAppointment3 = c.String(maxLength: 200),
                        time3 = c.DateTime(),
                        time3_B37 = c.DateTime(),
                        HadAppointment4 = c.String(maxLength: 200),
                        time4 = c.DateTime(),
                        time4_B37 = c.DateTime(),
                        HadAppointment5 = c.String(maxLength: 200),
                        time5 = c.DateTime(),
                        time5_B37 = c.DateTime(),
                        EmailReminder = c.String(maxLength: 500),
                        SendReminder = c.DateTime(),
                        ReminderDelay = c.Int(),
                        MaximumSecondReminders = c.Int(),
                        disableFurtherMailouts = c.String(maxLength: 200),
                        IsExamReady = c.String(maxLength: 200),
                        WasCalledInto = c.String(maxLength: 10),
                        CalledIntoTime = c.DateTime(),
                        CalledIntoRoom = c.String(maxLength: 100),
                        CalledIntoCalledBy = c.String(maxLength: 50),
                        FirstFollowUpMail = c.DateTime(),
                        SecondFollowUpMail = c.DateTime(),
                        WasCalledForExam = c.String(maxLength: 200),
                        WasCalledForExam_RoomNumber = c.String(maxLength: 150),
                        TimeCalledIntoRoomForExam = c.DateTime(),
                        WhoCalledPatient = c.String(maxLength: 50),
                        HasCompletedExam = c.String(maxLength: 200),
                        TimePatientLeftRoom = c.DateTime(),
                        DoesWantCertificate = c.String(maxLength: 200),
                        AmountPaid = c.Double(nullable: false, defaultValue: 0.0),
                    })
                .PrimaryKey(t => t.PatientID);
            
            // Category (40 characters) and TestString (1000) are required, while Name and Numeric
            // are optional. Decimal has precision 18 and scale 2, so it holds up to 16 digits
            // before the point and 2 after: 1234.5 is stored as 1234.50.
            CreateTable(
                "dbo.SampleModels",
                c => new
                    {
                        SampleID = c.Int(nullable: false, identity: true),
                        Category = c.String(nullable: false, maxLength: 40),
                        Name = c.String(maxLength: 200),
                        TestString = c.String(nullable: false, maxLength: 1000),
                        Numeric = c.Int(),
                        Decimal = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.SampleID);
            
        }
        
        /// <summary>
        /// Runs when the migration is rolled back, and it discards every table Up created together
        /// with its data. Indexes and foreign keys are removed first, then tables, because a table
        /// that a foreign key still points at cannot be dropped.
        /// </summary>
        public override void Down()
        {
            // Each index is identified by its table and column list, the same pair given to .Index
            // in Up; the six DropIndex calls cover all six indexes Up created.
            DropIndex("dbo.HIVRegistryStaffRooms", new[] { "RoomID" });
            DropIndex("dbo.HIVRegistryStaffRooms", new[] { "StaffID" });
            // The only index on PatientLocationLogs, on its Patient_PatientID link column; the
            // matching one on LocationLogs comes next.
            DropIndex("dbo.PatientLocationLogs", new[] { "Patient_PatientID" });
            DropIndex("dbo.LocationLogs", new[] { "ExamStaff_StaffID" });
            // The join table's two single-column indexes go here, while its composite primary key
            // stays until the table itself is dropped.
            DropIndex("dbo.ExamStaff_ExamRoom", new[] { "ExamRoom_ID" });
            DropIndex("dbo.ExamStaff_ExamRoom", new[] { "ExamStaff_ID" });
            // A foreign key is named by its dependent table, dependent column and principal table,
            // matching the .ForeignKey calls in Up. All six are dropped before any table, since
            // ExamStaffs, ExamRooms and Patients are each still referenced.
            DropForeignKey("dbo.HIVRegistryStaffRooms", "RoomID", "dbo.ExamRooms");
            DropForeignKey("dbo.HIVRegistryStaffRooms", "StaffID", "dbo.ExamStaffs");
            // Must run before the table drops below: Patients is dropped ahead of
            // PatientLocationLogs, and that drop would be blocked while this reference remained.
            DropForeignKey("dbo.PatientLocationLogs", "Patient_PatientID", "dbo.Patients");
            // Removes the non-cascading link from LocationLogs to ExamStaffs; the plain StaffID
            // column never had a constraint to drop.
            DropForeignKey("dbo.LocationLogs", "ExamStaff_StaffID", "dbo.ExamStaffs");
            // The join table's two cascading keys go last among the foreign keys. Cascade rules
            // govern row deletes, not table drops, so the order among these six drops does not
            // matter.
            DropForeignKey("dbo.ExamStaff_ExamRoom", "ExamRoom_ID", "dbo.ExamRooms");
            DropForeignKey("dbo.ExamStaff_ExamRoom", "ExamStaff_ID", "dbo.ExamStaffs");
            // With no constraints left, the tables are dropped in exactly the reverse of the order
            // in which Up created them.
            DropTable("dbo.SampleModels");
            // Patients goes before PatientLocationLogs, which used to reference it; this works
            // only because that foreign key was dropped above.
            DropTable("dbo.Patients");
            DropTable("dbo.PatientLocationLogs");
            DropTable("dbo.LocationLogs");
            DropTable("dbo.HIVRegistryStaffRooms");
            // The join table is dropped before ExamStaffs and ExamRooms, the two tables it linked.
            DropTable("dbo.ExamStaff_ExamRoom");
            DropTable("dbo.ExamStaffs");
            // Exams had no foreign keys, so its place in this order comes only from reversing Up.
            DropTable("dbo.Exams");
            DropTable("dbo.ExamRooms");
            DropTable("dbo.EmailTemplates");
            DropTable("dbo.Configurations");
            // Categories was created first and goes last; dropping it removes all seeded lookup
            // rows along with the table.
            DropTable("dbo.Categories");
        }
    }
}
