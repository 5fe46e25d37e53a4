namespace SecondOpinion.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.ModelConfiguration;
    using System.Linq;

    public sealed partial class ScheduleAvailability : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "scheduleavailability",
                c => new
                    {
                        ScheduleAvailabilityID = c.Int(nullable: false, identity: true),
                        Start = c.DateTime(nullable: false),
                        End = c.DateTime(nullable: false),
                        CreateDate = c.DateTime(nullable: false),
                        LastTimeSlotGiven = c.DateTime(nullable: false),
                        Recurring = c.String(unicode: false),
                        User_UserID = c.Int(),
                    }).PrimaryKey(t => t.ScheduleAvailabilityID).ForeignKey("user", t => t.User_UserID).Index(t => t.User_UserID);
        }
        
        public override void Down()
        {
            DropIndex("scheduleavailability", new[] { "User_UserID" });
            DropForeignKey("scheduleavailability", "User_UserID", "user");
            DropTable("scheduleavailability");
        }
    }
}
