/*
 * Moves connection tracking off dbo.User into a new dbo.SigRConnection table. Each row there holds
 * a ConnectionID, a UserAgent and an optional link to one user, so a user can have many rows. EF
 * calls Up to apply the change and Down to reverse it.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed class DBSigRConnection : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(DBSigRConnection));

        string IMigrationMetadata.Id
        {
            get { return "201406251801175_DBSigRConnection"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // Reads the stored model snapshot from this class's resources, and EF compares it with
            // the current model.
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            CreateTable(
                "dbo.SigRConnection",
                c => new
                    {
                        SigRID = c.Int(nullable: false, identity: true),
                        ConnectionID = c.String(unicode: false),
                        UserAgent = c.String(unicode: false),
                        User_UserID = c.Int(),
                    })
                .PrimaryKey(t => t.SigRID)
                .ForeignKey("dbo.User", t => t.User_UserID)
                .Index(t => t.User_UserID);

            // Existing SigRConId values are not copied into the new table.
            DropColumn("dbo.User", "SigRConId");
        }

        public override void Down()
        {
            // The column comes back empty, because the connection rows in the dropped table are
            // not moved back into it.
            AddColumn("dbo.User", "SigRConId", c => c.String(unicode: false));
            DropIndex("dbo.SigRConnection", new[] { "User_UserID" });
            DropForeignKey("dbo.SigRConnection", "User_UserID", "dbo.User");
            DropTable("dbo.SigRConnection");            
        }
    }
}
