/*
 * Entity Framework migration that adds a required string column, QuarentinedDocTypeGUID, to the
 * documenttype table in Up and drops it in Down.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class QuarentinedDocTypeGUID : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.documenttype", "QuarentinedDocTypeGUID", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.documenttype", "QuarentinedDocTypeGUID");
        }
    }
}
