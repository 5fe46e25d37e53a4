/*
 * Entity Framework migration that adds two non-nullable string weight-color columns to `vital` and
 * eight non-nullable double weight thresholds to `vitalrange`: Low, Med_Low, Med_High and High,
 * once in pounds and once in kilograms. It then sets all eight thresholds to -1 on existing rows.
 * Down removes the same ten columns.
 */
using System;
using System.Data.Entity.Migrations;

namespace SecondOpinion.Migrations
{
    public partial class weightcolor : DbMigration
    {
        public override void Up()
        {
            AddColumn("vital", "Color_WeightLBS", c => c.String(nullable: false));
            AddColumn("vital", "Color_WeightKGS", c => c.String(nullable: false));
            AddColumn("vitalrange", "WeightLBS_Low", c => c.Double(nullable: false));
            AddColumn("vitalrange", "WeightLBS_Med_Low", c => c.Double(nullable: false));
            AddColumn("vitalrange", "WeightLBS_Med_High", c => c.Double(nullable: false));
            AddColumn("vitalrange", "WeightLBS_High", c => c.Double(nullable: false));
            AddColumn("vitalrange", "WeightKGS_Low", c => c.Double(nullable: false));
            AddColumn("vitalrange", "WeightKGS_Med_Low", c => c.Double(nullable: false));
            AddColumn("vitalrange", "WeightKGS_Med_High", c => c.Double(nullable: false));
            AddColumn("vitalrange", "WeightKGS_High", c => c.Double(nullable: false));

            // These updates must follow the AddColumn calls because the columns have to exist
            // first. The `VitalRangeID>0` filter matches every row whose ID is positive, and only
            // those rows get -1. Backtick quoting is MySQL syntax.
            Sql("UPDATE `vitalrange` SET `WeightLBS_Low`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `WeightLBS_Med_Low`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `WeightLBS_Med_High`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `WeightLBS_High`=-1 WHERE `VitalRangeID`>0;");

            Sql("UPDATE `vitalrange` SET `WeightKGS_Low`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `WeightKGS_Med_Low`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `WeightKGS_Med_High`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `WeightKGS_High`=-1 WHERE `VitalRangeID`>0;");
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse of Up's order, and their stored values are lost.
            DropColumn("vitalrange", "WeightKGS_High");
            DropColumn("vitalrange", "WeightKGS_Med_High");
            DropColumn("vitalrange", "WeightKGS_Med_Low");
            DropColumn("vitalrange", "WeightKGS_Low");
            DropColumn("vitalrange", "WeightLBS_High");
            DropColumn("vitalrange", "WeightLBS_Med_High");
            DropColumn("vitalrange", "WeightLBS_Med_Low");
            DropColumn("vitalrange", "WeightLBS_Low");
            DropColumn("vital", "Color_WeightKGS");
            DropColumn("vital", "Color_WeightLBS");
        }
    }
}
