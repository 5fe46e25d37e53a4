/*
 * Replaces complianceformtransaction's single author link, Author_UserID, with two nullable links:
 * one to dbo.user and one to dbo.patient. Up and Down each remove a column's foreign key and index
 * before dropping it, and build them for the columns that remain. No statement copies values
 * between the old and new columns, so author links held in a dropped column do not carry over.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class ComplianceFormTransactions4 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ComplianceFormTransactions4));
        
        string IMigrationMetadata.Id
        {
            get { return "202401122152343_ComplianceFormTransactions4"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            // Key and index go first so nothing still references Author_UserID when the last step
            // of Up drops it.
            DropForeignKey("dbo.complianceformtransaction", "Author_UserID", "dbo.user");
            DropIndex("dbo.complianceformtransaction", new[] { "Author_UserID" });
            // Both new columns are nullable ints, so a row may point to a user, a patient, both or
            // neither; the schema does not require exactly one.
            AddColumn("dbo.complianceformtransaction", "UserAuthor_UserID", c => c.Int());
            AddColumn("dbo.complianceformtransaction", "PatientAuthor_PatientID", c => c.Int());
            AddForeignKey("dbo.complianceformtransaction", "UserAuthor_UserID", "dbo.user", "UserID");
            AddForeignKey("dbo.complianceformtransaction", "PatientAuthor_PatientID", "dbo.patient", "PatientID");
            CreateIndex("dbo.complianceformtransaction", "UserAuthor_UserID");
            CreateIndex("dbo.complianceformtransaction", "PatientAuthor_PatientID");
            DropColumn("dbo.complianceformtransaction", "Author_UserID");
        }
        
        public override void Down()
        {
            // Author_UserID comes back with null in every row, since Down restores structure only.
            AddColumn("dbo.complianceformtransaction", "Author_UserID", c => c.Int());
            DropIndex("dbo.complianceformtransaction", new[] { "PatientAuthor_PatientID" });
            DropIndex("dbo.complianceformtransaction", new[] { "UserAuthor_UserID" });
            DropForeignKey("dbo.complianceformtransaction", "PatientAuthor_PatientID", "dbo.patient");
            DropForeignKey("dbo.complianceformtransaction", "UserAuthor_UserID", "dbo.user");
            DropColumn("dbo.complianceformtransaction", "PatientAuthor_PatientID");
            DropColumn("dbo.complianceformtransaction", "UserAuthor_UserID");
            // The index and key on Author_UserID are rebuilt once the new columns are gone,
            // returning the table to the shape Up started from.
            CreateIndex("dbo.complianceformtransaction", "Author_UserID");
            AddForeignKey("dbo.complianceformtransaction", "Author_UserID", "dbo.user", "UserID");
        }
    }
}
