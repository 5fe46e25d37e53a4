/*
 * Schema migration that replaces the vital table's Weight and WeightUnits columns with numeric
 * WeightLBS and WeightKGS columns, copying existing weights into WeightLBS first.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class WeightVitalConversion : DbMigration
    {
        public override void Up()
        {
            AddColumn("vital", "WeightLBS", c => c.Double(nullable: false));
            AddColumn("vital", "WeightKGS", c => c.Double(nullable: false));
            // The copy has to run while Weight still exists, before the drops below; each UPDATE
            // touches only rows whose VitalID is above zero.
            Sql("UPDATE `vital` SET `WeightLBS`=`weight` WHERE `VitalID`>0;");
            Sql("UPDATE `vital` SET `WeightLBS`='-1' WHERE (`WeightLBS`=null or `WeightLBS`='') and `VitalID`>0;");
            Sql("UPDATE `vital` SET `WeightKGS`='-1' WHERE `VitalID`>0;");

            DropColumn("vital", "Weight");
            DropColumn("vital", "WeightUnits");
        }
        
        public override void Down()
        {
            AddColumn("vital", "WeightUnits", c => c.String(nullable: false));
            AddColumn("vital", "Weight", c => c.Double(nullable: false));
            DropColumn("vital", "WeightKGS");
            DropColumn("vital", "WeightLBS");
        }
    }
}
