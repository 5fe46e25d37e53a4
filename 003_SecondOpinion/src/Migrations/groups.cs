/*
 * An Entity Framework code-based migration that adds groups to the schema. Up creates a group
 * table with an optional default site, plus four two-column join tables that link groups to
 * patients, users and sites. Down removes these objects in the reverse order. The site, patient
 * and user tables must already exist when Up runs, because foreign keys to them are added here.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class groups : DbMigration
    {
        /// <summary>
        /// dbo.group is created first because every join table created after it declares a foreign
        /// key to it.
        /// </summary>
        public override void Up()
        {
            // DefaultSite_SiteID is nullable, so a group may have no default site. Its foreign key
            // is not cascaded, so the database rejects deleting a site that a group still names as
            // its default.
            CreateTable(
                "dbo.group",
                c => new
                    {
                        GroupID = c.Int(nullable: false, identity: true),
                        GroupName = c.String(unicode: false),
                        DateCreated = c.DateTime(nullable: false),
                        DateModified = c.DateTime(nullable: false),
                        DefaultSite_SiteID = c.Int(),
                    })
                .PrimaryKey(t => t.GroupID)
                .ForeignKey("dbo.site", t => t.DefaultSite_SiteID)
                .Index(t => t.DefaultSite_SiteID);
            
            // The composite key allows at most one row for each group and patient pair. With
            // cascade delete, deleting either the group or the patient also deletes that link row.
            CreateTable(
                "dbo.GroupPatient",
                c => new
                    {
                        Group_GroupID = c.Int(nullable: false),
                        Patient_PatientID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Group_GroupID, t.Patient_PatientID })
                .ForeignKey("dbo.group", t => t.Group_GroupID, cascadeDelete: true)
                .ForeignKey("dbo.patient", t => t.Patient_PatientID, cascadeDelete: true)
                .Index(t => t.Group_GroupID)
                .Index(t => t.Patient_PatientID);
            
            // This table has the same shape for users: one row for each group and user pair,
            // removed when either side is deleted.
            CreateTable(
                "dbo.GroupUser",
                c => new
                    {
                        Group_GroupID = c.Int(nullable: false),
                        User_UserID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Group_GroupID, t.User_UserID })
                .ForeignKey("dbo.group", t => t.Group_GroupID, cascadeDelete: true)
                .ForeignKey("dbo.user", t => t.User_UserID, cascadeDelete: true)
                .Index(t => t.Group_GroupID)
                .Index(t => t.User_UserID);
            
            // The key runs site first and group second, the reverse of the two tables above. Each
            // column also gets its own index, so lookups from the group side do not rely on the
            // key's leading column.
            CreateTable(
                "dbo.grouppatientsites",
                c => new
                    {
                        Site_SiteID = c.Int(nullable: false),
                        Group_GroupID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Site_SiteID, t.Group_GroupID })
                .ForeignKey("dbo.site", t => t.Site_SiteID, cascadeDelete: true)
                .ForeignKey("dbo.group", t => t.Group_GroupID, cascadeDelete: true)
                .Index(t => t.Site_SiteID)
                .Index(t => t.Group_GroupID);
            
            // This table matches grouppatientsites in key and cascades. A group's two sets of
            // sites are told apart only by which table holds them.
            CreateTable(
                "dbo.groupusersites",
                c => new
                    {
                        Site_SiteID = c.Int(nullable: false),
                        Group_GroupID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Site_SiteID, t.Group_GroupID })
                .ForeignKey("dbo.site", t => t.Site_SiteID, cascadeDelete: true)
                .ForeignKey("dbo.group", t => t.Group_GroupID, cascadeDelete: true)
                .Index(t => t.Site_SiteID)
                .Index(t => t.Group_GroupID);
            
        }
        
        /// <summary>
        /// Down undoes Up by dropping the indexes first, then the foreign keys, then the tables.
        /// </summary>
        public override void Down()
        {
            DropIndex("dbo.groupusersites", new[] { "Group_GroupID" });
            DropIndex("dbo.groupusersites", new[] { "Site_SiteID" });
            DropIndex("dbo.grouppatientsites", new[] { "Group_GroupID" });
            DropIndex("dbo.grouppatientsites", new[] { "Site_SiteID" });
            DropIndex("dbo.GroupUser", new[] { "User_UserID" });
            DropIndex("dbo.GroupUser", new[] { "Group_GroupID" });
            DropIndex("dbo.GroupPatient", new[] { "Patient_PatientID" });
            DropIndex("dbo.GroupPatient", new[] { "Group_GroupID" });
            DropIndex("dbo.group", new[] { "DefaultSite_SiteID" });
            // The foreign keys are dropped before any table, so no remaining constraint references
            // a table that is about to be removed.
            DropForeignKey("dbo.groupusersites", "Group_GroupID", "dbo.group");
            DropForeignKey("dbo.groupusersites", "Site_SiteID", "dbo.site");
            DropForeignKey("dbo.grouppatientsites", "Group_GroupID", "dbo.group");
            DropForeignKey("dbo.grouppatientsites", "Site_SiteID", "dbo.site");
            DropForeignKey("dbo.GroupUser", "User_UserID", "dbo.user");
            DropForeignKey("dbo.GroupUser", "Group_GroupID", "dbo.group");
            DropForeignKey("dbo.GroupPatient", "Patient_PatientID", "dbo.patient");
            DropForeignKey("dbo.GroupPatient", "Group_GroupID", "dbo.group");
            DropForeignKey("dbo.group", "DefaultSite_SiteID", "dbo.site");
            DropTable("dbo.groupusersites");
            DropTable("dbo.grouppatientsites");
            DropTable("dbo.GroupUser");
            DropTable("dbo.GroupPatient");
            // dbo.group is dropped last, mirroring its creation first in Up. The site, patient and
            // user tables are left in place because Up did not create them.
            DropTable("dbo.group");
        }
    }
}
