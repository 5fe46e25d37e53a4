/*
 * Entity Framework migration that adds estimated-average-glucose columns: a value, a units string
 * and a colour string on vital, and four band limits on vitalrange. Up adds the columns first and
 * then back-fills existing rows with raw SQL, which needs the columns to exist. Down drops the
 * same seven columns in reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class eAG : DbMigration
    {
        public override void Up()
        {
            AddColumn("vital", "EstimatedAverageGlucose", c => c.Double(nullable: false));
            AddColumn("vital", "EstimatedAverageGlucoseUnits", c => c.String(unicode: false));
            AddColumn("vital", "Color_EstimatedAverageGlucose", c => c.String(unicode: false));
            AddColumn("vitalrange", "EstimatedAverageGlucose_Low", c => c.Double(nullable: false));
            AddColumn("vitalrange", "EstimatedAverageGlucose_Med_Low", c => c.Double(nullable: false));
            AddColumn("vitalrange", "EstimatedAverageGlucose_Med_High", c => c.Double(nullable: false));
            AddColumn("vitalrange", "EstimatedAverageGlucose_High", c => c.Double(nullable: false));
            // Existing rows get 0 in the new non-nullable double, and this rewrites those rows to
            // -1. The SQL quotes identifiers with backticks and uses the same unqualified table
            // names as the AddColumn calls.
            Sql("UPDATE `vital` SET `EstimatedAverageGlucose`=-1 WHERE `EstimatedAverageGlucose`=0 AND `VitalID`>0;");
            // Existing rows get 'mg/dl' as units. Color_EstimatedAverageGlucose is not back-filled
            // and stays null.
            Sql("UPDATE `vital` SET `EstimatedAverageGlucoseUnits`='mg/dl' WHERE `EstimatedAverageGlucoseUnits` is null AND `VitalID`>0;");
            // Unlike the vital update, these four statements set every row with a positive key to
            // -1 without checking its current value.
            Sql("UPDATE `vitalrange` SET `EstimatedAverageGlucose_Low`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `EstimatedAverageGlucose_Med_Low`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `EstimatedAverageGlucose_Med_High`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `EstimatedAverageGlucose_High`=-1 WHERE `VitalRangeID`>0;");
        }
        
        public override void Down()
        {
            // Dropping the columns discards the back-filled -1 and 'mg/dl' values. Running Up
            // again writes them anew.
            DropColumn("vitalrange", "EstimatedAverageGlucose_High");
            DropColumn("vitalrange", "EstimatedAverageGlucose_Med_High");
            DropColumn("vitalrange", "EstimatedAverageGlucose_Med_Low");
            DropColumn("vitalrange", "EstimatedAverageGlucose_Low");
            DropColumn("vital", "Color_EstimatedAverageGlucose");
            DropColumn("vital", "EstimatedAverageGlucoseUnits");
            DropColumn("vital", "EstimatedAverageGlucose");
        }
    }
}
