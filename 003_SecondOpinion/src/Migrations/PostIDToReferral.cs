/*
 * Adds a PostID string column to the referral table, and Down removes it again.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Model;

namespace SecondOpinion.Migrations
{
    public sealed partial class PostIDToReferral : DbMigration
    {
        public override void Up()
        {
            // With unicode: false, the column is created as a non-Unicode string type.
            AddColumn("referral", "PostID", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("referral", "PostID");
        }
    }
}
