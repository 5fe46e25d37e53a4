/*
 * Migration that lets a comment point to a community file through a nullable column and foreign
 * key, and adds a free-text Notes column to communityfile.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CommunityFilesUpdates : DbMigration
    {
        public override void Up()
        {
            // The new column is nullable, so existing comments stay valid with no file attached.
            AddColumn("comment", "CommunityFile_CommunityFileID", c => c.Int());
            AddColumn("communityfile", "Notes", c => c.String(unicode: false));
            AddForeignKey("comment", "CommunityFile_CommunityFileID", "communityfile", "CommunityFileID");
            CreateIndex("comment", "CommunityFile_CommunityFileID");
        }
        
        public override void Down()
        {
            // The index and foreign key are removed before the columns they depend on, which
            // reverses Up.
            DropIndex("comment", new[] { "CommunityFile_CommunityFileID" });
            DropForeignKey("comment", "CommunityFile_CommunityFileID", "communityfile");
            DropColumn("communityfile", "Notes");
            DropColumn("comment", "CommunityFile_CommunityFileID");
        }
    }
}
