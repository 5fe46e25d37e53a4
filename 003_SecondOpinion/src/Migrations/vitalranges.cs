/*
 * Migration that adds an A1C1 colour column to vital and four A1C1 thresholds to vitalrange, then
 * adjusts existing rows: zero A1C1 readings become -1, missing units become '%', and every new
 * threshold is set to -1. Down drops only the five added columns, so A1C1 and A1C1Units, which Up
 * rewrote but did not create, keep their new values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class vitalranges : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(vitalranges));
        
        string IMigrationMetadata.Id
        {
            get { return "201703101827416_vitalranges"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("vital", "Color_A1C1", c => c.String(unicode: false));
            // The thresholds are NOT NULL doubles, so each row needs a value, which the UPDATEs
            // below supply.
            AddColumn("vitalrange", "A1C1_Low", c => c.Double(nullable: false));
            AddColumn("vitalrange", "A1C1_Med_Low", c => c.Double(nullable: false));
            AddColumn("vitalrange", "A1C1_Med_High", c => c.Double(nullable: false));
            AddColumn("vitalrange", "A1C1_High", c => c.Double(nullable: false));
            // Example: a vital row with A1C1 0 and A1C1Units NULL ends as -1 and '%', while a row
            // with A1C1 6.5 keeps its reading.
            Sql("UPDATE `vital` SET `A1C1`=-1 WHERE `A1C1`=0 AND `VitalID`>0;");
            Sql("UPDATE `vital` SET `A1C1Units`='%' WHERE `A1C1Units` is null AND `VitalID`>0;");
            // Each threshold gets its own statement, and each WHERE on the key column matches
            // every row with a positive ID.
            Sql("UPDATE `vitalrange` SET `A1C1_Low`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `A1C1_Med_Low`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `A1C1_Med_High`=-1 WHERE `VitalRangeID`>0;");
            Sql("UPDATE `vitalrange` SET `A1C1_High`=-1 WHERE `VitalRangeID`>0;");
        }
        
        public override void Down()
        {
            DropColumn("vitalrange", "A1C1_High");
            DropColumn("vitalrange", "A1C1_Med_High");
            DropColumn("vitalrange", "A1C1_Med_Low");
            DropColumn("vitalrange", "A1C1_Low");
            DropColumn("vital", "Color_A1C1");
        }
    }
}
