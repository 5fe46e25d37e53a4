/*
 * Code First migration that adds sixteen required boolean answer columns to the coviddaily table
 * and registers the COVID-19 daily form as a document type. Up adds the columns and then runs two
 * raw SQL inserts into documenttype. Down drops the same columns in the reverse order of their
 * addition. The explicit IMigrationMetadata members give EF the migration's identity and the model
 * snapshot it compares against when working out which migrations are pending.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed class CovidDailyUpdate : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        /// <summary>
        /// EF sorts migrations by this Id, so its leading timestamp places it after
        /// authorToSchedAppt. EF records the Id in the migrations history table once the migration
        /// is applied.
        /// </summary>
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202012042120481_CovidDailyUpdate"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            // Null means that no source model snapshot is supplied with this migration.
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            // Reads the serialized model snapshot named Target from the resource file tied to this
            // class. EF uses it as the model state after this migration.
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// Resources are looked up by this type's full name, so the resource file beside the class
        /// must keep that name or reading Target fails.
        /// </summary>
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(CovidDailyUpdate));
        
        public CovidDailyUpdate()
        {
        }
        
        public override void Up()
        {
            // Each column is created non-nullable, so rows already in the table must receive a
            // value when the column is added.
            AddColumn("dbo.coviddaily", "CoughNewOrWorse", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "Diarrhea", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "FeverMedications", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "Fever", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "Headache", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "Lethargy", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "NauseaOrVomiting", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "NewFatigue", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "NewMusclePain", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "PurpleAppendage", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "RunnyNose", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "SelfIsolating", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "ShortBreath", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "SoreThroat", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "SpeakToNurse", c => c.Boolean(nullable: false));
            AddColumn("dbo.coviddaily", "TastOrSmellLost", c => c.Boolean(nullable: false));
            // Raw SQL that uses MySQL backtick quoting. This row lists the form under the Patient
            // parent type and points it at CovidDailyForm.aspx and its icons.
            Sql("INSERT INTO `documenttype` (`Name`, `ViewPageName`, `ViewControlName`, `LargeIcon`, `ParentIDType`, `CreatedDt`, `UpdatedDt`, `isPlugin`, `GUID`, `FormClass`, `SmallIcon`, `ShowInNewDocList`) VALUES ('COVID19 Daily Form', 'CovidDailyForm.aspx', 'CovidDailyForm.aspx', 'covid19Daily-128.png', 'Patient', '2020-12-04 00:00:00', '2020-12-04 00:00:00', '0', '9c0bb8fb-09c1-43dd-8efa-a27244ed6bc9', 'CovidDailyForm', 'covid19Daily-32.png', '0');");
            // This row repeats the previous one except for ParentIDType, so the form also appears
            // under Referral. Both rows share one GUID.
            Sql("INSERT INTO `documenttype` (`Name`, `ViewPageName`, `ViewControlName`, `LargeIcon`, `ParentIDType`, `CreatedDt`, `UpdatedDt`, `isPlugin`, `GUID`, `FormClass`, `SmallIcon`, `ShowInNewDocList`) VALUES ('COVID19 Daily Form', 'CovidDailyForm.aspx', 'CovidDailyForm.aspx', 'covid19Daily-128.png', 'Referral', '2020-12-04 00:00:00', '2020-12-04 00:00:00', '0', '9c0bb8fb-09c1-43dd-8efa-a27244ed6bc9', 'CovidDailyForm', 'covid19Daily-32.png', '0');");
        }
        
        /// <summary>
        /// Removes the columns from Up, starting with the last one added.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.coviddaily", "TastOrSmellLost");
            DropColumn("dbo.coviddaily", "SpeakToNurse");
            DropColumn("dbo.coviddaily", "SoreThroat");
            DropColumn("dbo.coviddaily", "ShortBreath");
            DropColumn("dbo.coviddaily", "SelfIsolating");
            DropColumn("dbo.coviddaily", "RunnyNose");
            DropColumn("dbo.coviddaily", "PurpleAppendage");
            DropColumn("dbo.coviddaily", "NewMusclePain");
            DropColumn("dbo.coviddaily", "NewFatigue");
            DropColumn("dbo.coviddaily", "NauseaOrVomiting");
            DropColumn("dbo.coviddaily", "Lethargy");
            DropColumn("dbo.coviddaily", "Headache");
            DropColumn("dbo.coviddaily", "Fever");
            DropColumn("dbo.coviddaily", "FeverMedications");
            DropColumn("dbo.coviddaily", "Diarrhea");
            DropColumn("dbo.coviddaily", "CoughNewOrWorse");
        }
    }
}
