/*
 * Creates and drops the dbo.bulletinboarduserread table as one Entity Framework code-first
 * migration: Up runs when migrating forward past this Id, Down when rolling back below it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class BulletinBoardUserRead : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Reads the resource file embedded alongside this class; the Target getter looks its entry
        /// up again on each access.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(BulletinBoardUserRead));
        
        string IMigrationMetadata.Id
        {
            get { return "202607062144285_BulletinBoardUserRead"; }
        }
        
        string IMigrationMetadata.Source
        {
            // A null Source means this migration supplies no starting model snapshot.
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            // Only the identity key is indexed; this migration adds no foreign keys and no
            // uniqueness over BulletinBoardId and UserAccountId.
            CreateTable(
                "dbo.bulletinboarduserread",
                c => new
                    {
                        BulletinBoardUserReadId = c.Int(nullable: false, identity: true),
                        BulletinBoardId = c.Int(nullable: false),
                        UserAccountId = c.Int(nullable: false),
                        IsArchived = c.Boolean(nullable: false),
                        DateRead = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.BulletinBoardUserReadId);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.bulletinboarduserread");
        }
    }
}
