/*
 * Entity Framework code-based migration that adds the dbo.nbsaneform table and removes it again on
 * rollback. Up creates the table with a database-generated integer key, a long run of non-Unicode
 * string columns, a required TestPatient flag, a nullable FormVersion and a required
 * Document_DocumentID that references dbo.document and is indexed. Down undoes those steps in
 * reverse dependency order. The other half of this partial class answers IMigrationMetadata: a
 * fixed Id string, a null Source and a Target model read from the class's resources. Entity
 * Framework uses the Id to order migrations and record which ones have been applied.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NBSANEForm : DbMigration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration; the whole schema change
        /// is one CreateTable call with key, foreign key and index chained on.
        /// </summary>
        public override void Up()
        {
            // Each anonymous-type property becomes a column of the same name, and the t => t.X
            // lambdas below refer back to those names, so renaming a property here means updating
            // the lambdas too. Every c.String call passes only unicode: false, so each text column
            // is a nullable non-Unicode string with the provider's default length. TestPatient and
            // Document_DocumentID are the only non-key columns declared nullable: false;
            // FormVersion uses c.Int() with no arguments and so accepts null. ForeignKey names
            // only the principal table, so the constraint targets dbo.document's primary key, and
            // no cascadeDelete argument is passed, leaving the default behaviour.
            CreateTable(
                "dbo.nbsaneform",
                c => new
                    {
                        NBSANEFormID = c.Int(nullable: false, identity: true),
                        Location1_FunctionalName = c.String(unicode: false),
                        Location1_DVAffiliation = c.String(unicode: false),
                        ValidationId = c.String(unicode: false),
                        FPN = c.String(unicode: false),
                        PersonKey = c.String(unicode: false),
                        AddrLocAssocId = c.String(unicode: false),
                        DataEntryMethod = c.String(unicode: false),
                        HarmonizedOrAllDataYN = c.String(unicode: false),
                        EntireReportSuppressedYN = c.String(unicode: false),
                        Report_ND2008 = c.String(unicode: false),
                        Report_StatusCode = c.String(unicode: false),
                        Report_Jurisdiction = c.String(unicode: false),
                        CaseOrUnderlyingMedicalCondition = c.String(unicode: false),
                        Report_L_source = c.String(unicode: false),
                        Report_datesource = c.String(unicode: false),
                        Location2_id = c.String(unicode: false),
                        Location2_link = c.String(unicode: false),
                        Location2_AddrAssocCode = c.String(unicode: false),
                        Location3_id = c.String(unicode: false),
                        Location3_link = c.String(unicode: false),
                        Location3_AddrAssocCode = c.String(unicode: false),
                        Location4_id = c.String(unicode: false),
                        Location4_link = c.String(unicode: false),
                        Location4_AddrAssocCode = c.String(unicode: false),
                        Location5_id = c.String(unicode: false),
                        Location5_link = c.String(unicode: false),
                        Location5_AddrAssocCode = c.String(unicode: false),
                        Location6_id = c.String(unicode: false),
                        Location6_link = c.String(unicode: false),
                        Location6_AddrAssocCode = c.String(unicode: false),
                        Locationa1_id = c.String(unicode: false),
                        Locationa1_link = c.String(unicode: false),
                        Locationa1_AddrAssocCode = c.String(unicode: false),
                        Locationa2_id = c.String(unicode: false),
                        Locationa2_link = c.String(unicode: false),
                        Locationa2_AddrAssocCode = c.String(unicode: false),
                        Locationa3_id = c.String(unicode: false),
                        Locationa3_link = c.String(unicode: false),
                        Locationa3_AddrAssocCode = c.String(unicode: false),
                        Locationa4_id = c.String(unicode: false),
                        Locationa4_link = c.String(unicode: false),
                        Locationa4_AddrAssocCode = c.String(unicode: false),
                        Locationa5_id = c.String(unicode: false),
                        Locationa5_link = c.String(unicode: false),
                        Locationa5_AddrAssocCode = c.String(unicode: false),
                        Locationa6_id = c.String(unicode: false),
                        Locationa6_link = c.String(unicode: false),
                        Locationa6_AddrAssocCode = c.String(unicode: false),
                        Locationb1_id = c.String(unicode: false),
                        Locationb1_link = c.String(unicode: false),
                        Locationb1_AddrAssocCode = c.String(unicode: false),
                        Locationb2_id = c.String(unicode: false),
                        Locationb2_link = c.String(unicode: false),
                        Locationb2_AddrAssocCode = c.String(unicode: false),
                        Locationb3_id = c.String(unicode: false),
                        Locationb3_link = c.String(unicode: false),
                        Locationb3_AddrAssocCode = c.String(unicode: false),
                        Locationb4_id = c.String(unicode: false),
                        Locationb4_link = c.String(unicode: false),
                        Locationb4_AddrAssocCode = c.String(unicode: false),
                        Locationb5_id = c.String(unicode: false),
                        Locationb5_link = c.String(unicode: false),
                        Locationb5_AddrAssocCode = c.String(unicode: false),
                        Locationb6_id = c.String(unicode: false),
                        Locationb6_link = c.String(unicode: false),
                        Locationb6_AddrAssocCode = c.String(unicode: false),
                        Datesh1_id = c.String(unicode: false),
                        Datesh1_link = c.String(unicode: false),
                        Datesh1_AddrAssocCode = c.String(unicode: false),
                        Datesh2_id = c.String(unicode: false),
                        Datesh2_link = c.String(unicode: false),
                        Datesh2_AddrAssocCode = c.String(unicode: false),
                        Datesh3_id = c.String(unicode: false),
                        Datesh3_link = c.String(unicode: false),
                        Datesh3_AddrAssocCode = c.String(unicode: false),
                        Datesh4_id = c.String(unicode: false),
                        Datesh4_link = c.String(unicode: false),
                        Datesh4_AddrAssocCode = c.String(unicode: false),
                        Datesh5_id = c.String(unicode: false),
                        Datesh5_link = c.String(unicode: false),
                        TestPatient = c.Boolean(nullable: false),
                        Document_DocumentID = c.Int(nullable: false),
                        FormVersion = c.Int(),
                    })
                .PrimaryKey(t => t.NBSANEFormID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
        }
        
        /// <summary>
        /// Rolls this migration back; it mirrors Up by removing the constraint, then the index,
        /// then the table.
        /// </summary>
        public override void Down()
        {
            // The constraint is located by dependent table, column and principal table, the same
            // three values Up used, so they must stay in step with the ForeignKey call above or
            // the constraint will not be found.
            DropForeignKey("dbo.nbsaneform", "Document_DocumentID", "dbo.document");
            // The index is identified by its column array, matching the single-column Index(t =>
            // t.Document_DocumentID) created in Up.
            DropIndex("dbo.nbsaneform", new[] { "Document_DocumentID" });
            // Dropping the table discards every stored row, so rolling back past this migration
            // loses all data in dbo.nbsaneform; dbo.document itself is left untouched.
            DropTable("dbo.nbsaneform");
        }
    }
}
