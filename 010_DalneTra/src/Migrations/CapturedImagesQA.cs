/*
 * Entity Framework migration that creates the dbo.capturedimagesInfo table and drops it again on
 * rollback.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CapturedImagesQA : DbMigration
    {
        public override void Up()
        {
            // The key is an identity column; every column is required, and Title is stored as a
            // DateTime.
            CreateTable(
                "dbo.capturedimagesInfo",
                c => new
                    {
                        CapturedImagesInfoID = c.Int(nullable: false, identity: true),
                        DocumentID = c.Int(nullable: false),
                        TableNo = c.String(nullable: false),
                        RowId = c.Int(nullable: false),
                        Title = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.CapturedImagesInfoID);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.capturedimagesInfo");
        }
    }
}
