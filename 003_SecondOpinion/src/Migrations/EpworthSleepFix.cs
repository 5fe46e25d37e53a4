/*
 * Schema migration that drops the CreatedDt and UpdatedDt columns from epsleepscale and adds them
 * back in Down.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class EpworthSleepFix : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.epsleepscale", "CreatedDt");
            DropColumn("dbo.epsleepscale", "UpdatedDt");
        }
        
        public override void Down()
        {
            AddColumn("dbo.epsleepscale", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.epsleepscale", "CreatedDt", c => c.DateTime(nullable: false));
        }
    }
}
