/*
 * Creates the first schema for imported case records: a table of import batches with counts, a
 * wide staging table of raw intake rows, and a master table holding a subset of those fields plus
 * bookkeeping flags. Up builds all three tables and Down drops them, which discards every stored
 * row. No foreign keys are declared, so the links between the tables exist only in the values the
 * application writes.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BRISATRAIntake1 : DbMigration
    {
        /// <summary>
        /// Only primary keys are declared, so columns such as ImportID or BRISATRAIntakeID in the
        /// master table get no index of their own.
        /// </summary>
        public override void Up()
        {
            // Each row records one import batch and its counts. The key combines ImportID,
            // ImportDate and CancerType even though ImportID is an identity column and unique
            // alone, so anything addressing a row by key must supply all three values.
            CreateTable(
                "dbo.DataImports",
                c => new
                    {
                        ImportID = c.Int(nullable: false, identity: true),
                        Location = c.String(maxLength: 200),
                        UploadUser = c.String(maxLength: 50),
                        Description = c.String(),
                        ImportDate = c.DateTime(nullable: false),
                        CancerType = c.Int(nullable: false),
                        CaseCount = c.Int(nullable: false),
                        NewPatientCount = c.Int(nullable: false),
                        NewCaseCount = c.Int(nullable: false),
                        TransferCount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ImportID, t.ImportDate, t.CancerType });
            
            // Almost every source field is a length-capped string, dates included: BirthDate
            // allows 8 characters and DateOfDiagnosis 10, so they are stored as text and a longer
            // value is rejected on insert. NBSINumber has no cap. Every Usa-prefixed column is
            // non-null, so each row must carry all of them; UsaIntChkSum starts here at 255
            // characters and is later redefined by BRISATRAAddUniqueIDToExtracts.
            CreateTable(
                "dbo.BRISATRAIntakes",
                c => new
                    {
                        BRISATRAID = c.Int(nullable: false, identity: true),
                        DateOfRegistry = c.String(maxLength: 6),
                        NBSINumber = c.String(),
                        County = c.String(maxLength: 7),
                        CountryOfBirth = c.String(maxLength: 32),
                        PatientType = c.String(maxLength: 9),
                        Race = c.String(maxLength: 9),
                        Ethnicity = c.String(maxLength: 35),
                        Sex = c.String(maxLength: 6),
                        BirthDate = c.String(maxLength: 8),
                        AgeAtDiagnosis = c.String(maxLength: 1),
                        Histology = c.String(maxLength: 4),
                        Behavior = c.String(maxLength: 1),
                        Grade = c.String(maxLength: 1),
                        PrimarySite = c.String(maxLength: 4),
                        Laterality = c.String(maxLength: 1),
                        DateOfDiagnosis = c.String(maxLength: 10),
                        DateOfFinalDiagnosis = c.String(maxLength: 10),
                        AssignedPhysicianFirstName = c.String(maxLength: 20),
                        AssignedPhysicianLastName = c.String(maxLength: 28),
                        Hospital = c.String(maxLength: 20),
                        Zip = c.String(maxLength: 5),
                        ZipPlus = c.String(maxLength: 4),
                        Line1Address = c.String(maxLength: 24),
                        Line2Address = c.String(maxLength: 23),
                        CityName = c.String(maxLength: 27),
                        State = c.String(maxLength: 14),
                        ReferralSource = c.String(maxLength: 24),
                        DateOfInitialReferralVisit = c.String(maxLength: 10),
                        Class = c.String(maxLength: 1),
                        PathologyNumber = c.String(maxLength: 12),
                        SurgicalProcedure = c.String(maxLength: 2),
                        LymphNodesPositive = c.String(maxLength: 30),
                        DateOfLastContact = c.String(maxLength: 10),
                        UsaCreatedAt = c.DateTime(nullable: false),
                        UsaBlockKey = c.Int(nullable: false),
                        UsaBatchID = c.Int(nullable: false),
                        UsaAction = c.String(nullable: false, maxLength: 1),
                        UsaCorrectionFlag = c.String(nullable: false, maxLength: 1),
                        UsaRedactedFlag = c.String(nullable: false, maxLength: 1),
                        UsaNameStdCode = c.String(nullable: false, maxLength: 5),
                        UsaImportID = c.Int(nullable: false),
                        UsaCreatedBy = c.String(nullable: false, maxLength: 50),
                        UsaDBID = c.Int(nullable: false),
                        UsaStID = c.Int(nullable: false),
                        UsaNatID = c.Int(nullable: false),
                        UsaReportID = c.String(nullable: false, maxLength: 50),
                        UsaIntChkSum = c.String(nullable: false, maxLength: 255),
                        UsaCancerType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.BRISATRAID);
            
            // Holds a subset of intake fields plus bookkeeping flags. BRISATRAIntakeID and ImportID
            // are plain integers with no constraint, so they must be kept consistent by the code
            // that writes rows.
            CreateTable(
                "dbo.BRISATRAMasters",
                c => new
                    {
                        BRISATRAMasterID = c.Int(nullable: false, identity: true),
                        County = c.String(maxLength: 7),
                        Race = c.String(maxLength: 9),
                        Ethnicity = c.String(maxLength: 35),
                        Sex = c.String(maxLength: 6),
                        BirthDate = c.String(maxLength: 8),
                        AgeAtDiagnosis = c.String(maxLength: 1),
                        Histology = c.String(maxLength: 4),
                        PrimarySite = c.String(maxLength: 4),
                        Laterality = c.String(maxLength: 1),
                        DateOfDiagnosis = c.String(maxLength: 10),
                        AssignedPhysicianFirstName = c.String(maxLength: 20),
                        AssignedPhysicianLastName = c.String(maxLength: 28),
                        Hospital = c.String(maxLength: 20),
                        Zip = c.String(maxLength: 5),
                        ZipPlus = c.String(maxLength: 4),
                        SurgicalProcedure = c.String(maxLength: 2),
                        LymphNodesPositive = c.String(maxLength: 30),
                        IsLastRecord = c.Boolean(nullable: false),
                        ImportID = c.Int(nullable: false),
                        BRISATRAIntakeID = c.Int(nullable: false),
                        isSignificantChange = c.Boolean(nullable: false),
                        isNPV = c.Boolean(nullable: false),
                        createdTimestamp = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.BRISATRAMasterID);
            
        }
        
        /// <summary>
        /// Drops the tables in the reverse of their creation order. No constraints link them, so
        /// the order is not forced, but it keeps Down a mirror of Up.
        /// </summary>
        public override void Down()
        {
            // When rolling back past this migration, BRISATRAAddUniqueIDToExtracts is reverted
            // first, so its column changes are undone before this table goes.
            DropTable("dbo.BRISATRAMasters");
            // Removes the raw intake rows along with the table.
            DropTable("dbo.BRISATRAIntakes");
            // Created first in Up, so it is dropped last.
            DropTable("dbo.DataImports");
        }
    }
}
