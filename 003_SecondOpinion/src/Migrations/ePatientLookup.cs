/*
 * Creates the ePatientLookup table, whose rows hold a patient's name, MRN, date of birth and image
 * due and upload dates; Down drops the table.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ePatientLookup : DbMigration
    {
        public override void Up()
        {
            // The key column is an identity, so the database assigns its values, and every other
            // column is required.
            CreateTable(
                "ePatientLookup",
                c => new
                    {
                        ePatientLookupID = c.Int(nullable: false, identity: true),
                        FirstName = c.String(nullable: false),
                        LastName = c.String(nullable: false),
                        MRN = c.String(nullable: false),
                        DOB = c.DateTime(nullable: false),
                        ImageDueDate = c.DateTime(nullable: false),
                        UploadDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.ePatientLookupID);
            
        }
        
        public override void Down()
        {
            // Dropping the table deletes all rows stored in it.
            DropTable("ePatientLookup");
        }
    }
}
