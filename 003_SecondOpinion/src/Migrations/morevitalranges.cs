namespace SecondOpinion.Migrations {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.ModelConfiguration;

    public sealed partial class morevitalranges : DbMigration {
        public override void Up() {
            AddColumn("vital", "Color_Respiration", c => c.String(unicode: false));
            AddColumn("vital", "Color_TemperatureF", c => c.String(unicode: false));
            AddColumn("vital", "Color_TemperatureC", c => c.String(unicode: false));
            AddColumn("vitalrange", "TemperatureF_Low", c => c.Double(nullable: false));
            AddColumn("vitalrange", "TemperatureF_Med_Low", c => c.Double(nullable: false));
            AddColumn("vitalrange", "TemperatureF_Med_High", c => c.Double(nullable: false));
            AddColumn("vitalrange", "TemperatureF_High", c => c.Double(nullable: false));
            AddColumn("vitalrange", "TemperatureC_Low", c => c.Double(nullable: false));
            AddColumn("vitalrange", "TemperatureC_Med_Low", c => c.Double(nullable: false));
            AddColumn("vitalrange", "TemperatureC_Med_High", c => c.Double(nullable: false));
            AddColumn("vitalrange", "TemperatureC_High", c => c.Double(nullable: false));
            Sql("UPDATE `vitalrange` SET `TemperatureF_Low`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `TemperatureF_Med_Low`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `TemperatureF_Med_High`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `TemperatureF_High`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `TemperatureC_Low`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `TemperatureC_Med_Low`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `TemperatureC_Med_High`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `TemperatureC_High`=-1 WHERE `VitalRangeID`>0;");
        }
        
        public override void Down() {
            DropColumn("vitalrange", "TemperatureC_High");
            DropColumn("vitalrange", "TemperatureC_Med_High");
            DropColumn("vitalrange", "TemperatureC_Med_Low");
            DropColumn("vitalrange", "TemperatureC_Low");
            DropColumn("vitalrange", "TemperatureF_High");
            DropColumn("vitalrange", "TemperatureF_Med_High");
            DropColumn("vitalrange", "TemperatureF_Med_Low");
            DropColumn("vitalrange", "TemperatureF_Low");
            DropColumn("vital", "Color_TemperatureC");
            DropColumn("vital", "Color_TemperatureF");
            DropColumn("vital", "Color_Respiration");
        }
    }
}
