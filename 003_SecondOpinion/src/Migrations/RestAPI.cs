/*
 * Creates two tables on upgrade, RstAppDevelopers and RstDevices, where each device row may point
 * to a developer row through a nullable foreign key, and removes both on downgrade. Up and Down
 * mirror each other in reverse order so that a key never references a missing table.
 */
namespace SecondOpinion.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class RestAPI : DbMigration {
        public override void Up() {
            // The referenced table is created first, because the foreign key added below needs it
            // to exist.
            CreateTable(
                "RstAppDevelopers",
                c => new {
                    RstAppDeveloperID = c.Int(nullable: false, identity: true),
                    Email = c.String(nullable: false),
                    Phone = c.String(nullable: false),
                    CompanyName = c.String(nullable: false),
                    ContactPerson = c.String(nullable: false),
                    AppleID = c.String(nullable: false),
                    GoogleAccountID = c.String(nullable: false),
                    AppDescription = c.String(),
                    AccountCreationDate = c.DateTime(nullable: false),
                    TransactionID = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.RstAppDeveloperID);
            
            // RstAppDeveloper_RstAppDeveloperID is nullable, so a device can exist without a
            // developer; the index supports finding devices by developer.
            CreateTable(
                "RstDevices",
                c => new {
                    RstDeviceID = c.Int(nullable: false, identity: true),
                    CreatedDate = c.DateTime(nullable: false),
                    ExpirationDate = c.DateTime(nullable: false),
                    DeviceKey = c.String(nullable: false),
                    AppUserID = c.String(nullable: false),
                    DeviceName = c.String(),
                    DeviceOOSPlatform = c.String(nullable: false),
                    LastNotificationTokenUpdate = c.DateTime(),
                    Activated = c.Boolean(nullable: false),
                    RstAppDeveloper_RstAppDeveloperID = c.Int(),
                })
                .PrimaryKey(t => t.RstDeviceID)
                .ForeignKey("RstAppDevelopers", t => t.RstAppDeveloper_RstAppDeveloperID)
                .Index(t => t.RstAppDeveloper_RstAppDeveloperID);
            
        }
        
        public override void Down() {
            // The index and foreign key go before RstDevices is dropped, and RstDevices goes
            // before RstAppDevelopers, which it references.
            DropIndex("RstDevices", new[] { "RstAppDeveloper_RstAppDeveloperID" });
            DropForeignKey("RstDevices", "RstAppDeveloper_RstAppDeveloperID", "RstAppDevelopers");
            DropTable("RstDevices");
            DropTable("RstAppDevelopers");
        }
    }
}
