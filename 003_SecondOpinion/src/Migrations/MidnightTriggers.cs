/*
 * Links vital rows to a vitaldevice through a new nullable foreign key column, and gives each
 * device a required LastDateSent timestamp. Down removes both in reverse.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed class MidnightTriggers : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MidnightTriggers));

        string IMigrationMetadata.Id
        {
            get { return "201705312037190_MidnightTriggers"; }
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
            AddColumn("dbo.vital", "VitalDevice_VitalDeviceID", c => c.Int());
            // The column is not nullable and no defaultValue is passed here.
            AddColumn("dbo.vitaldevice", "LastDateSent", c => c.DateTime(nullable: false));
            // The column is nullable, so vitals with no device keep NULL and still satisfy the
            // constraint.
            AddForeignKey("dbo.vital", "VitalDevice_VitalDeviceID", "dbo.vitaldevice", "VitalDeviceID");
            CreateIndex("dbo.vital", "VitalDevice_VitalDeviceID");
        }

        public override void Down()
        {
            // Mirrors Up in reverse: the constraint and the index come off before the columns they
            // cover.
            DropForeignKey("dbo.vital", "VitalDevice_VitalDeviceID", "dbo.vitaldevice");
            DropIndex("dbo.vital", new[] { "VitalDevice_VitalDeviceID" });
            DropColumn("dbo.vitaldevice", "LastDateSent");
            DropColumn("dbo.vital", "VitalDevice_VitalDeviceID");
        }
    }
}
