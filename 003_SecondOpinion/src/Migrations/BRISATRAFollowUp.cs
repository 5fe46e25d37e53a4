/*
 * Defines an Entity Framework 6 code-first migration that adds one table of follow-up form records
 * and removes it again on rollback. The migrator calls Up when moving the database forward past
 * this migration and Down when moving back before it. The partial class's metadata half supplies
 * the migration's identifier and the target model, which it reads from embedded resources. Up
 * needs a dbo.document table to exist already, because the new table's optional document link is a
 * foreign key to it. Any index or foreign key added to Up needs a matching drop in Down, so that
 * rollback leaves the schema as it was.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BRISATRAFollowUp : DbMigration
    {
        /// <summary>
        /// Builds the table in one CreateTable call chained with its primary key, foreign key and
        /// index, so all of them are applied as part of this single migration step.
        /// </summary>
        public override void Up()
        {
            // BRISATRAFollowUpFormID is an identity integer, so the database assigns it on insert
            // and callers never supply it. Apart from HearingCounsellingAccID,
            // HearingCounsellingNotDoneAccID and Document_DocumentID, each column is a
            // non-nullable bit, and that includes the names ending in Text. Every row must
            // therefore hold true or false for each of them. The two AccID columns are required
            // integers. Document_DocumentID uses c.Int() with no nullable argument, which leaves
            // it nullable, so a form can be stored without a document. Its index speeds up finding
            // the forms that belong to one document.
            CreateTable(
                "dbo.brisatrafollowupform",
                c => new
                    {
                        BRISATRAFollowUpFormID = c.Int(nullable: false, identity: true),
                        Father = c.Boolean(nullable: false),
                        Mother = c.Boolean(nullable: false),
                        Guardian = c.Boolean(nullable: false),
                        Name = c.Boolean(nullable: false),
                        Age = c.Boolean(nullable: false),
                        Gender = c.Boolean(nullable: false),
                        Address = c.Boolean(nullable: false),
                        Allergies = c.Boolean(nullable: false),
                        Conditions = c.Boolean(nullable: false),
                        Medications = c.Boolean(nullable: false),
                        FatherName = c.Boolean(nullable: false),
                        FatherAge = c.Boolean(nullable: false),
                        FatherGender = c.Boolean(nullable: false),
                        FatherAddress = c.Boolean(nullable: false),
                        FatherAllergies = c.Boolean(nullable: false),
                        FatherConditions = c.Boolean(nullable: false),
                        FatherMedication = c.Boolean(nullable: false),
                        MotherName = c.Boolean(nullable: false),
                        MotherAge = c.Boolean(nullable: false),
                        MotherGender = c.Boolean(nullable: false),
                        MotherAddress = c.Boolean(nullable: false),
                        MotherAllergies = c.Boolean(nullable: false),
                        MotherConditions = c.Boolean(nullable: false),
                        MotherMedication = c.Boolean(nullable: false),
                        GuardianName = c.Boolean(nullable: false),
                        GuardianAge = c.Boolean(nullable: false),
                        GuardianGender = c.Boolean(nullable: false),
                        GuardianAddress = c.Boolean(nullable: false),
                        GuardianAllergy = c.Boolean(nullable: false),
                        GuardianCondition = c.Boolean(nullable: false),
                        GuardianMedication = c.Boolean(nullable: false),
                        Psychologist = c.Boolean(nullable: false),
                        SpeechTherapist = c.Boolean(nullable: false),
                        Occupational = c.Boolean(nullable: false),
                        Physiotherapist = c.Boolean(nullable: false),
                        IfOtherSpecifyProfession_SpecialThera = c.Boolean(nullable: false),
                        OtherProfession = c.Boolean(nullable: false),
                        SpeechHearingTestResultsSensorineuralLoss = c.Boolean(nullable: false),
                        SpeechHearingTestResultNormalAtFollowUp = c.Boolean(nullable: false),
                        SpeechHearingTestResultsPersistedImpairment = c.Boolean(nullable: false),
                        SpeechHearingOthers = c.Boolean(nullable: false),
                        IfDeclinedSpecifyProfessionSpecialThera = c.Boolean(nullable: false),
                        FullyAttended = c.Boolean(nullable: false),
                        UnfortunatelyDeclined = c.Boolean(nullable: false),
                        UnfortunatelyNotAttended = c.Boolean(nullable: false),
                        IfUnfortunatelyDeclinedSpecify = c.Boolean(nullable: false),
                        Developmental = c.Boolean(nullable: false),
                        SpeechLanguage = c.Boolean(nullable: false),
                        SpecialOccupational = c.Boolean(nullable: false),
                        Vision = c.Boolean(nullable: false),
                        IfStillOtherSpecifyProfession_SpecialTher = c.Boolean(nullable: false),
                        OtherProfessionAndServices = c.Boolean(nullable: false),
                        FullyAttendedFollowUp = c.Boolean(nullable: false),
                        UnfortunatelyDeclinedFollowUp = c.Boolean(nullable: false),
                        UnfortunatelyNotAttendedFollowUp = c.Boolean(nullable: false),
                        IfUnfortunatelyDeclinedSpecifyFollowUp = c.Boolean(nullable: false),
                        IFSPLinkageOrReferralToNextSteps_AllFinding = c.Boolean(nullable: false),
                        FamilyDeclinedIFSPLinkageOrReferralToNextS = c.Boolean(nullable: false),
                        DiagnosticTestResultHearingneitherNormalNorAbnormal = c.Boolean(nullable: false),
                        DiagnosticTestResultHearingDiagnosticTest = c.Boolean(nullable: false),
                        DiagnosticTestResultHearingEitherNormalOrAbnormal = c.Boolean(nullable: false),
                        DiagnosticTestResultHearingOccurs = c.Boolean(nullable: false),
                        DiagnosticTestResultsConfirmedPermanentImpairment = c.Boolean(nullable: false),
                        DevelopmentalNotDone = c.Boolean(nullable: false),
                        SpeechLanguageNotDone = c.Boolean(nullable: false),
                        OccupationalNotDone = c.Boolean(nullable: false),
                        VisionNotDone = c.Boolean(nullable: false),
                        OtherProfessionAndServicesNotDone = c.Boolean(nullable: false),
                        IFSPLinkageOrReferralToNextSteps_NotDone = c.Boolean(nullable: false),
                        SpeechHearingDone = c.Boolean(nullable: false),
                        SpeechHearingNotDone = c.Boolean(nullable: false),
                        FatherNA = c.Boolean(nullable: false),
                        MotherNA = c.Boolean(nullable: false),
                        GuardianNA = c.Boolean(nullable: false),
                        IfOtherSpecifyProfession_SpecialTheraText = c.Boolean(nullable: false),
                        OtherProfessionText = c.Boolean(nullable: false),
                        IfDeclinedSpecifyProfessionSpecialTheraText = c.Boolean(nullable: false),
                        IfUnfortunatelyDeclinedSpecifyText = c.Boolean(nullable: false),
                        IfStillOtherSpecifyProfession_SpecialTherText = c.Boolean(nullable: false),
                        OtherProfessionAndServicesText = c.Boolean(nullable: false),
                        IfUnfortunatelyDeclinedSpecifyFollowUpText = c.Boolean(nullable: false),
                        HearingCounsellingAccID = c.Int(nullable: false),
                        HearingCounsellingNotDone = c.Boolean(nullable: false),
                        HearingCounsellingNotDoneAccID = c.Int(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.BRISATRAFollowUpFormID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        /// <summary>
        /// Reverses Up. Rolling back discards every stored form row, because the whole table is
        /// dropped rather than emptied or kept.
        /// </summary>
        public override void Down()
        {
            // Removes the index and foreign key before the table, running Up's steps in reverse.
            // EF derives the index name from the column name here, so it matches the index that Up
            // created.
            DropIndex("dbo.brisatrafollowupform", new[] { "Document_DocumentID" });
            // Identifies the constraint by dependent table, column and principal table, which lets
            // EF rebuild the same default constraint name that Up generated. The dbo.document
            // table itself is left untouched.
            DropForeignKey("dbo.brisatrafollowupform", "Document_DocumentID", "dbo.document");
            // Dropped last, once nothing that Up created still depends on it. The identity counter
            // and all rows are lost along with the table.
            DropTable("dbo.brisatrafollowupform");
        }
    }
}
