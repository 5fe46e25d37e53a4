/*
 * Links Referral to VMeeting through a nullable foreign key and adds meeting details to VMeeting,
 * turning its Status into a Boolean; Down reverses each step in the opposite order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class moreVMeeting : DbMigration
    {
        public override void Up()
        {
            // Nullable, so existing referrals need no meeting.
            AddColumn("Referral", "VMeeting_VMeetingID", c => c.Int());
            AddColumn("VMeeting", "id", c => c.String(nullable: false));
            AddColumn("VMeeting", "Attendee", c => c.String(nullable: false));
            AddColumn("VMeeting", "JoinURL", c => c.String(nullable: false));
            AddColumn("VMeeting", "Duration", c => c.Int(nullable: false));
            AddColumn("VMeeting", "DateTime", c => c.DateTime(nullable: false));
            // Switching Status between string and Boolean depends on the database converting the
            // values already stored; Down converts it back to string.
            AlterColumn("VMeeting", "Status", c => c.Boolean(nullable: false));
            CreateIndex("Referral", "VMeeting_VMeetingID");
            AddForeignKey("Referral", "VMeeting_VMeetingID", "VMeeting", "VMeetingID");
        }
        
        public override void Down()
        {
            // The constraint and index are removed before the Referral column they depend on.
            DropForeignKey("Referral", "VMeeting_VMeetingID", "VMeeting");
            DropIndex("Referral", new[] { "VMeeting_VMeetingID" });
            AlterColumn("VMeeting", "Status", c => c.String(nullable: false));
            DropColumn("VMeeting", "DateTime");
            DropColumn("VMeeting", "Duration");
            DropColumn("VMeeting", "JoinURL");
            DropColumn("VMeeting", "Attendee");
            DropColumn("VMeeting", "id");
            DropColumn("Referral", "VMeeting_VMeetingID");
        }
    }
}
