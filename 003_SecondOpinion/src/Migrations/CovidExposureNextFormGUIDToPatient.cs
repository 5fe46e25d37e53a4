/*
 * Migration that adds a nullable, non-Unicode CovidExposureNextFormGUID string column to the
 * patient table, and Down drops it again.
 */
using System;
using System.Data.Entity.Migrations;

namespace SecondOpinion.Migrations
{
    public partial class CovidExposureNextFormGUIDToPatient : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.patient", "CovidExposureNextFormGUID", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.patient", "CovidExposureNextFormGUID");
        }
    }
}
