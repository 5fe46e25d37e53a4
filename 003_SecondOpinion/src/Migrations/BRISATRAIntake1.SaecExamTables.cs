/*
 * Defines an Entity Framework 6 code-first migration that adds seven exam-related tables and makes
 * a set of boolean columns non-nullable. Up creates each table with an identity integer primary
 * key and no foreign keys. It then issues AlterColumn calls on DocumentEmailers, which it has just
 * created, and on SAECUserInfo, which must already exist in the database. Down works in reverse:
 * it reissues the same column alters in reverse order and then drops the seven tables,
 * last-created first. Six of the seven tables share a block of audit columns: rowstate, update_at,
 * update_by, user_created and date_created.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class BRISATRAIntake1 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Applies the migration. The operations are recorded and turned into SQL in the order
        /// written, so the CreateTable calls must come before the AlterColumn calls that target
        /// DocumentEmailers.
        /// </summary>
        public override void Up()
        {
            // Exam_Id is a required string of up to 50 characters, not an integer key, and no
            // index or foreign key ties it to another table. Columns given nullable: false become
            // NOT NULL, while those with no nullable argument, such as update_at, are created
            // nullable. Among the audit fields, a new row therefore needs only rowstate,
            // user_created and date_created.
            CreateTable(
                "dbo.ClinicalAbnormalities",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Exam_Id = c.String(nullable: false, maxLength: 50),
                        Reason = c.String(nullable: false, maxLength: 255),
                        rowstate = c.Int(nullable: false),
                        update_at = c.DateTime(),
                        update_by = c.String(maxLength: 255),
                        user_created = c.String(nullable: false, maxLength: 255),
                        date_created = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // The exam reference here is spelled ExamId, without the underscore used in
            // ClinicalAbnormalities and PriorExams, so any mapping must use each column name as
            // declared. The seven MQSA columns are required strings of up to 10 characters.
            // Body_Of_Report at 4000 is the largest fixed nvarchar length SQL Server allows.
            CreateTable(
                "dbo.ExamReports",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ExamId = c.String(nullable: false, maxLength: 50),
                        MQSA_RangeDense = c.String(nullable: false, maxLength: 10),
                        MQSA_RangeFatty = c.String(nullable: false, maxLength: 10),
                        MQSA_RangeScattered = c.String(nullable: false, maxLength: 10),
                        MQSA_RangeExtDense = c.String(nullable: false, maxLength: 10),
                        MQSA_Grade = c.String(nullable: false, maxLength: 10),
                        MQSA_DIvided = c.String(nullable: false, maxLength: 10),
                        MQSA_Screening = c.String(nullable: false, maxLength: 10),
                        Body_Differ = c.String(maxLength: 255),
                        Report_Provided = c.String(maxLength: 255),
                        Body_Of_Report = c.String(maxLength: 4000),
                        BIRADS_Result = c.String(maxLength: 255),
                        rowstate = c.Int(nullable: false),
                        update_at = c.DateTime(),
                        update_by = c.String(maxLength: 255),
                        user_created = c.String(nullable: false, maxLength: 255),
                        date_created = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // All eleven boolean flags are NOT NULL with no database default, so every insert must
            // supply each of them, along with the required Body_Of_Letter.
            CreateTable(
                "dbo.LetterToPatients",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ExamId = c.String(nullable: false, maxLength: 50),
                        parCancer = c.Boolean(nullable: false),
                        parBreastDensity = c.Boolean(nullable: false),
                        paBAComplex = c.Boolean(nullable: false),
                        paBenignBi = c.Boolean(nullable: false),
                        paFractLethanePap = c.Boolean(nullable: false),
                        paUterineFibroid = c.Boolean(nullable: false),
                        ovCyst = c.Boolean(nullable: false),
                        ovCystComplicated = c.Boolean(nullable: false),
                        ovCystSimple = c.Boolean(nullable: false),
                        ovCystSimple2 = c.Boolean(nullable: false),
                        ovCystSimple3 = c.Boolean(nullable: false),
                        Body_Of_Letter = c.String(nullable: false, maxLength: 4000),
                        rowstate = c.Int(nullable: false),
                        update_at = c.DateTime(),
                        update_by = c.String(maxLength: 255),
                        user_created = c.String(nullable: false, maxLength: 255),
                        date_created = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Besides update_at, ExamDate is the only nullable date here. Modality and BodyPart
            // are required and capped at 20 characters.
            CreateTable(
                "dbo.PriorExams",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Exam_Id = c.String(nullable: false, maxLength: 50),
                        ExamDate = c.DateTime(),
                        Modality = c.String(nullable: false, maxLength: 20),
                        BodyPart = c.String(nullable: false, maxLength: 20),
                        rowstate = c.Int(nullable: false),
                        update_at = c.DateTime(),
                        update_by = c.String(maxLength: 255),
                        user_created = c.String(nullable: false, maxLength: 255),
                        date_created = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // This table carries only the exam reference and the shared audit columns, so a row
            // records nothing beyond its link to an exam and its audit data.
            CreateTable(
                "dbo.AdditionalImaging",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Exam_Id = c.String(nullable: false, maxLength: 50),
                        rowstate = c.Int(nullable: false),
                        update_at = c.DateTime(),
                        update_by = c.String(maxLength: 255),
                        user_created = c.String(nullable: false, maxLength: 255),
                        date_created = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // This is the only table here without the audit columns; HoldType is a required string
            // of up to 10 characters.
            CreateTable(
                "dbo.DocumentHoldTypes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        HoldType = c.String(nullable: false, maxLength: 10),
                    })
                .PrimaryKey(t => t.Id);
            
            // holdtype is a nullable int, but no foreign key to DocumentHoldTypes is declared, so
            // the database does not check that a value matches an Id there. The logs_ columns form
            // a second set of audit fields: the two dates are nullable, while logs_CreatedBy and
            // logs_ModifiedBy are required strings of up to 50 characters.
            CreateTable(
                "dbo.DocumentEmailers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Exam_Id = c.String(nullable: false, maxLength: 50),
                        DocumentReady = c.Boolean(nullable: false),
                        DocumentReceived = c.Boolean(nullable: false),
                        DocumentScanned = c.Boolean(nullable: false),
                        DocumentRouted = c.Boolean(nullable: false),
                        OnHold = c.Boolean(nullable: false),
                        holdtype = c.Int(),
                        reason = c.String(nullable: false, maxLength: 255),
                        rowstate = c.Int(nullable: false),
                        update_at = c.DateTime(),
                        update_by = c.String(maxLength: 255),
                        user_created = c.String(nullable: false, maxLength: 255),
                        date_created = c.DateTime(nullable: false),
                        logs_CreatedDate = c.DateTime(),
                        logs_CreatedBy = c.String(nullable: false, maxLength: 50),
                        logs_ModifiedDate = c.DateTime(),
                        logs_ModifiedBy = c.String(nullable: false, maxLength: 50),
                        Targetedto_fbog120142 = c.Boolean(nullable: false),
                        Dense_Breast = c.Boolean(nullable: false),
                        AFactor_2016 = c.Boolean(nullable: false),
                        AFactor_2017 = c.Boolean(nullable: false),
                        IVTemplate = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // These alters give DocumentEmailers the same NOT NULL bit definitions it was created
            // with just above, so its schema stays as it is. They must stay after the CreateTable
            // call because the table has to exist first.
            AlterColumn("dbo.DocumentEmailers", "DocumentReady", c => c.Boolean(nullable: false));
            AlterColumn("dbo.DocumentEmailers", "DocumentReceived", c => c.Boolean(nullable: false));
            AlterColumn("dbo.DocumentEmailers", "DocumentScanned", c => c.Boolean(nullable: false));
            AlterColumn("dbo.DocumentEmailers", "DocumentRouted", c => c.Boolean(nullable: false));
            AlterColumn("dbo.DocumentEmailers", "OnHold", c => c.Boolean(nullable: false));
            // SAECUserInfo is not created in this migration, so it must already exist with these
            // nine columns. Each is set to a NOT NULL boolean with no default value.
            AlterColumn("dbo.SAECUserInfo", "Tumor_Root_Causes", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "false_positive", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "processorrecall", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "callbackprocessed", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "callbackdate_charting", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "recallWorkUp", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "recallUS", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "recallUsguidedbreastbiopsy", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "recallProgression", c => c.Boolean(nullable: false));
        }
        
        /// <summary>
        /// Reverts the migration when the database is moved back below it; its steps mirror Up in
        /// reverse order.
        /// </summary>
        public override void Down()
        {
            // These alters pass the same non-nullable boolean definitions Up used. The
            // DocumentEmailers alters must run before that table is dropped below, or they would
            // target a table that no longer exists.
            AlterColumn("dbo.SAECUserInfo", "recallProgression", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "recallUsguidedbreastbiopsy", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "recallUS", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "recallWorkUp", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "callbackdate_charting", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "callbackprocessed", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "processorrecall", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "false_positive", c => c.Boolean(nullable: false));
            AlterColumn("dbo.SAECUserInfo", "Tumor_Root_Causes", c => c.Boolean(nullable: false));
            AlterColumn("dbo.DocumentEmailers", "OnHold", c => c.Boolean(nullable: false));
            AlterColumn("dbo.DocumentEmailers", "DocumentRouted", c => c.Boolean(nullable: false));
            AlterColumn("dbo.DocumentEmailers", "DocumentScanned", c => c.Boolean(nullable: false));
            AlterColumn("dbo.DocumentEmailers", "DocumentReceived", c => c.Boolean(nullable: false));
            AlterColumn("dbo.DocumentEmailers", "DocumentReady", c => c.Boolean(nullable: false));
            
            // Drops the tables in the reverse of their creation order, deleting all rows they
            // hold. None of them declares a foreign key, so no constraint forces this order.
            DropTable("dbo.DocumentEmailers");
            DropTable("dbo.DocumentHoldTypes");
            DropTable("dbo.AdditionalImaging");
            DropTable("dbo.PriorExams");
            DropTable("dbo.LetterToPatients");
            DropTable("dbo.ExamReports");
            DropTable("dbo.ClinicalAbnormalities");
        }
    }
}
