/*
 * Entity Framework migration whose Up creates the fhiruser table and whose Down drops it; the
 * framework reads the three metadata members to identify the migration and to get its model
 * snapshot.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace MiteRen.Migrations
{
public sealed class FHIRUser : DbMigration, IMigrationMetadata
{
    /// <summary>
    /// Loads the resources stored alongside this class; Target reads its model snapshot from them.
    /// </summary>
    private readonly ResourceManager Resources = new ResourceManager(typeof(FHIRUser));

    string IMigrationMetadata.Id
    {
        // Key under which the framework records this migration in its history once it is applied.
        get { return "202501160045299_FHIRUser"; }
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
        // User_UserID is nullable, so a fhiruser row can exist without a linked user, and the
        // index backs lookups through that foreign key.
        CreateTable(
            "dbo.fhiruser",
            c => new
                {
                    FHIRUserID = c.Int(nullable: false, identity: true),
                    FHIRID = c.String(unicode: false),
                    Stamp = c.DateTime(nullable: false),
                    Expires = c.DateTime(nullable: false),
                    User_UserID = c.Int(),
                })
            .PrimaryKey(t => t.FHIRUserID)
            .ForeignKey("dbo.user", t => t.User_UserID)
            .Index(t => t.User_UserID);
        
    }
    
    public override void Down()
    {
        DropIndex("dbo.fhiruser", new[] { "User_UserID" });
        DropForeignKey("dbo.fhiruser", "User_UserID", "dbo.user");
        DropTable("dbo.fhiruser");
    }
}
}
