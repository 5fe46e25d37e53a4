/*
 * Adds weight and temperature readings, each with its own units text column, to the vital table;
 * Down drops the four again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class VitalsHasMore : DbMigration
    {
        public override void Up()
        {
            // All four columns are non-nullable, so rows already in vital must receive some value
            // for each of them when Up runs.
            AddColumn("vital", "Weight", c => c.Double(nullable: false));
            AddColumn("vital", "WeightUnits", c => c.String(nullable: false));
            AddColumn("vital", "Temperature", c => c.Double(nullable: false));
            AddColumn("vital", "TemperatureUnits", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in reverse order of creation.
            DropColumn("vital", "TemperatureUnits");
            DropColumn("vital", "Temperature");
            DropColumn("vital", "WeightUnits");
            DropColumn("vital", "Weight");
        }
    }
}
