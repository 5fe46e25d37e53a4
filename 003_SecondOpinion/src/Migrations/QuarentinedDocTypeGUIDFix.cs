/*
 * Moves the required QuarentinedDocTypeGUID string column from dbo.documenttype to dbo.document,
 * and Down moves it back the same way.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class QuarentinedDocTypeGUIDFix : DbMigration
    {
        public override void Up()
        {
            // Only the schema changes here: no statement copies values between the two tables, so
            // the new column does not receive the old column's data.
            AddColumn("dbo.document", "QuarentinedDocTypeGUID", c => c.String(nullable: false));
            DropColumn("dbo.documenttype", "QuarentinedDocTypeGUID");
        }
        
        public override void Down()
        {
            AddColumn("dbo.documenttype", "QuarentinedDocTypeGUID", c => c.String(nullable: false));
            DropColumn("dbo.document", "QuarentinedDocTypeGUID");
        }
    }
}
