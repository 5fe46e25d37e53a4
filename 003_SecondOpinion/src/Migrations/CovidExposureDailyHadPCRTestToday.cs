/*
 * Adds a required integer HadPCRTestToday column to dbo.covidexposuredaily in Up; Down drops it.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class CovidExposureDailyHadPCRTestToday : DbMigration
    {
        public override void Up()
        {
            // Rows already in the table receive the -1 default when the column is added.
            AddColumn("dbo.covidexposuredaily", "HadPCRTestToday", c => c.Int(nullable: false, defaultValue: -1, defaultValueSql: "-1"));
        }
        
        public override void Down()
        {
            DropColumn("dbo.covidexposuredaily", "HadPCRTestToday");
        }
    }
}
