/*
 * Entity Framework migration that swaps the vital table's Temperature and TemperatureUnits columns
 * for TemperatureF and TemperatureC; Up copies existing readings into TemperatureF before dropping
 * the old columns, while Down re-adds the old columns without copying values back.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class VitalConversions : DbMigration
    {
        public override void Up()
        {
            AddColumn("vital", "TemperatureF", c => c.Double(nullable: false));
            AddColumn("vital", "TemperatureC", c => c.Double(nullable: false));
            // Copies readings while the old temperature column still exists, so it must run before
            // the DropColumn calls below.
            Sql("UPDATE `vital` SET `TemperatureF`=`temperature` WHERE `VitalID`>0;");
            Sql("UPDATE `vital` SET `TemperatureF`='-1' WHERE (`TemperatureF`=null or `TemperatureF`='') and `VitalID`>0;");
            DropColumn("vital", "Temperature");
            DropColumn("vital", "TemperatureUnits");
        }
        
        public override void Down()
        {
            AddColumn("vital", "TemperatureUnits", c => c.String(unicode: false));
            AddColumn("vital", "Temperature", c => c.Double(nullable: false));
            DropColumn("vital", "TemperatureC");
            DropColumn("vital", "TemperatureF");
        }
    }
}
