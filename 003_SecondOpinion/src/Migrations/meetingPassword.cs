/*
 * Schema migration: Up adds a required MeetingPassword text column to dbo.vmeeting, and Down drops
 * that column again.
 */
using System;
using System.Data.Entity.Migrations;
    
namespace SecondOpinion.Migrations
{
    public partial class meetingPassword : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.vmeeting", "MeetingPassword", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.vmeeting", "MeetingPassword");
        }
    }
}
