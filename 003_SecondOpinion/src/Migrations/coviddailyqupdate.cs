/*
 * Adds a non-nullable UseOfFeverReducingMeds boolean column to coviddaily, and Down drops it
 * again, losing whatever values it held.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class coviddailyqupdate : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.coviddaily", "UseOfFeverReducingMeds", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.coviddaily", "UseOfFeverReducingMeds");
        }
    }
}
