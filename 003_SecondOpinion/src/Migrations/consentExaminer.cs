/*
 * Migration that adds a required Examiner string column to the dbo.consent table and drops it
 * again in Down.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class consentExaminer : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.consent", "Examiner", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.consent", "Examiner");
        }
    }
}
