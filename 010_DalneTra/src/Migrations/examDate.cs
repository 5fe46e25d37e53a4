/*
 * Entity Framework migration that adds a required string ExamDate column to dbo.registration; Down
 * drops the column and its data.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class examDate : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.registration", "ExamDate", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.registration", "ExamDate");
        }
    }
}
