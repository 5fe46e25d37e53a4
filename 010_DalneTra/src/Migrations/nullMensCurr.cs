/*
 * Entity Framework migration that makes medicalhistory.MensCurr a nullable boolean; Down makes it
 * required again, which needs every row to hold a value.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class nullMensCurr : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.medicalhistory", "MensCurr", c => c.Boolean());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.medicalhistory", "MensCurr", c => c.Boolean(nullable: false));
        }
    }
}
