/*
 * Migration for the covidexposuretocolleague table: Up adds two non-nullable boolean columns and
 * drops two others, and Down undoes those steps in exact reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CovExpCollFix : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.covidexposuretocolleague", "MaskingNotMaintained", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "WearingEyeFaceProtection", c => c.Boolean(nullable: false));
            DropColumn("dbo.covidexposuretocolleague", "PatientWearingMask");
            DropColumn("dbo.covidexposuretocolleague", "WearingEyeProtection");
        }
        
        public override void Down()
        {
            // Down restores the dropped columns as schema only, so any values Up removed are not
            // recovered.
            AddColumn("dbo.covidexposuretocolleague", "WearingEyeProtection", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "PatientWearingMask", c => c.Boolean(nullable: false));
            DropColumn("dbo.covidexposuretocolleague", "WearingEyeFaceProtection");
            DropColumn("dbo.covidexposuretocolleague", "MaskingNotMaintained");
        }
    }
}
