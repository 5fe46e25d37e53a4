/*
 * Defines an Entity Framework migration that creates the dbo.soplog table on upgrade and drops it
 * again on downgrade.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SOPLog : DbMigration
    {
        public override void Up()
        {
            // Every column except the identity key is non-nullable, so each insert must supply all
            // the strings, including the four change columns and both paths, plus a CreatedDt;
            // SOPLogID is generated by the database and is the primary key.
            CreateTable(
                "dbo.soplog",
                c => new
                    {
                        SOPLogID = c.Int(nullable: false, identity: true),
                        DatagroupID = c.String(nullable: false),
                        Sites = c.String(nullable: false),
                        RecordType = c.String(nullable: false),
                        AccessionNumber = c.String(nullable: false),
                        Diagnosis = c.String(nullable: false),
                        Comment = c.String(nullable: false),
                        RecordTypeChange = c.String(nullable: false),
                        AccessionNumberChange = c.String(nullable: false),
                        DiagnosisChange = c.String(nullable: false),
                        CommentChange = c.String(nullable: false),
                        DBPath = c.String(nullable: false),
                        DOCPath = c.String(nullable: false),
                        CreatedDt = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.SOPLogID);
            
        }
        
        public override void Down()
        {
            // Dropping the table discards every logged row, so rolling back past this migration
            // loses that data.
            DropTable("dbo.soplog");
        }
    }
}
