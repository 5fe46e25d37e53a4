/*
 * Adds Respiration and RespirationUnits columns to the vital table, then writes their default
 * values into existing rows with raw SQL; Down drops both columns.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class RespirationToVitals : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(RespirationToVitals));

        string IMigrationMetadata.Id
        {
            get { return "201603252047292_RespirationToVitals"; }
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
            AddColumn("vital", "Respiration", c => c.Int(defaultValue: -1));
            AddColumn("vital", "RespirationUnits", c => c.String(defaultValue: "bpm"));
            // These updates give existing rows the same values as the column defaults; the
            // backtick quoting is MySQL syntax, and rows whose VitalID is zero or less are left
            // unchanged.
            Sql("UPDATE `vital` SET `RespirationUnits`='bpm' WHERE `VitalID`>0;");
            Sql("UPDATE `vital` SET `Respiration`='-1' WHERE `VitalID`>0;");
        }
        
        public override void Down()
        {
            DropColumn("vital", "RespirationUnits");
            DropColumn("vital", "Respiration");
        }
    }
}
