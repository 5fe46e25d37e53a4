/*
 * Entity Framework migration that replaces the three weekly alcohol count columns of sleepwitnessq
 * with one free-text AlcoholConsumption column, and brings the counts back on Down.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
namespace SecondOpinion.Migrations
{
    public sealed class SleepWitQUpdate3 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SleepWitQUpdate3));
        string IMigrationMetadata.Id
        {
            get { return "202107212321385_SleepWitQUpdate3"; }
        }
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        string IMigrationMetadata.Target
        {
            get
            {
                return Resources.GetString("Target");
            }
        }
        public override void Up()
        {
            // The new column is added before the old ones are dropped, but nothing copies the
            // weekly counts into it, so their values are lost on Up.
            AddColumn("dbo.sleepwitnessq", "AlcoholConsumption", c => c.String(unicode: false));
            DropColumn("dbo.sleepwitnessq", "AlcoholWeeklyBeer");
            DropColumn("dbo.sleepwitnessq", "AlcoholWeeklyWine");
            DropColumn("dbo.sleepwitnessq", "AlcoholWeeklyLiquor");
        }
        public override void Down()
        {
            // Down re-creates the counts as non-nullable ints without their former values, and
            // drops whatever text AlcoholConsumption held.
            AddColumn("dbo.sleepwitnessq", "AlcoholWeeklyLiquor", c => c.Int(nullable: false));
            AddColumn("dbo.sleepwitnessq", "AlcoholWeeklyWine", c => c.Int(nullable: false));
            AddColumn("dbo.sleepwitnessq", "AlcoholWeeklyBeer", c => c.Int(nullable: false));
            DropColumn("dbo.sleepwitnessq", "AlcoholConsumption");
        }
    }
}
