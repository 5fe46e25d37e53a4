/*
 * Entity Framework migration that adds a required boolean AGMP column to
 * dbo.covidexposuretopatient and changes WearingN95 from integer to boolean. Down restores the
 * integer type and drops the new column.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
 
namespace MiteRen.Migrations
{
    public sealed class AGMP : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AGMP));

        public AGMP()
        {
             
        }

        /// <summary>
        /// EF matches this Id against its migrations history to decide whether Up has already been
        /// applied.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202201032149480_AGMP"; }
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
            AddColumn("dbo.covidexposuretopatient", "AGMP", c => c.Boolean(nullable: false));
            AlterColumn("dbo.covidexposuretopatient", "WearingN95", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Runs Up in reverse: the type change is undone before the added column is dropped.
            AlterColumn("dbo.covidexposuretopatient", "WearingN95", c => c.Int(nullable: false));
            DropColumn("dbo.covidexposuretopatient", "AGMP");
        }
    }
}
