namespace MiteRen.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    public sealed partial class CovExpCollData : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.covidexposuretocolleague", "PatientWearingMask", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "HCWNames", c => c.String(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "WearingMaskAtAllTimes", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "IdentifyCoworkers", c => c.String(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "WearingEyeProtection", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "FullyVaccinated", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "FullyVaccinatedDate", c => c.String(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "FullyVaccinatedBoosterDate", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.covidexposuretocolleague", "FullyVaccinatedBoosterDate");
            DropColumn("dbo.covidexposuretocolleague", "FullyVaccinatedDate");
            DropColumn("dbo.covidexposuretocolleague", "FullyVaccinated");
            DropColumn("dbo.covidexposuretocolleague", "WearingEyeProtection");
            DropColumn("dbo.covidexposuretocolleague", "IdentifyCoworkers");
            DropColumn("dbo.covidexposuretocolleague", "WearingMaskAtAllTimes");
            DropColumn("dbo.covidexposuretocolleague", "HCWNames");
            DropColumn("dbo.covidexposuretocolleague", "PatientWearingMask");
        }
    }
}
