/*
 * Replaces the vitaldevice table's UpdatedDt column with RemovedDt, and Down swaps them back.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Model;

namespace SecondOpinion.Migrations
{
    public sealed partial class removedDtToVitalDevices : DbMigration
    {
        public override void Up()
        {
            // RemovedDt is added before UpdatedDt is dropped, but no values are copied across, so
            // the UpdatedDt contents are discarded.
            AddColumn("vitaldevice", "RemovedDt", c => c.DateTime(nullable: false));
            DropColumn("vitaldevice", "UpdatedDt");
        }
        
        public override void Down()
        {
            AddColumn("vitaldevice", "UpdatedDt", c => c.DateTime(nullable: false));
            DropColumn("vitaldevice", "RemovedDt");
        }
    }
}
