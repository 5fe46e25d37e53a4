/*
 * Moves the Referral–VMeeting link from a nullable column on Referral onto VMeeting's own key,
 * which Up makes a non-null foreign key to Referral.ReferralID; Down rebuilds the old column,
 * index and key.
 */
namespace MiteRen.Migrations
{
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
    
    public sealed class ReferralNavFromVMeeting : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ReferralNavFromVMeeting));

        string IMigrationMetadata.Id
        {
            get { return "201504071854157_ReferralNavFromVMeeting"; }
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
            // The foreign key must be dropped before its index and column can be removed.
            DropForeignKey("Referral", "VMeeting_VMeetingID", "VMeeting");
            DropIndex("Referral", new[] { "VMeeting_VMeetingID" });
            AlterColumn("VMeeting", "VMeetingID", c => c.Int(nullable: false));
            // Every existing VMeetingID must already match a ReferralID, or adding this key fails.
            AddForeignKey("VMeeting", "VMeetingID", "Referral", "ReferralID");
            CreateIndex("VMeeting", "VMeetingID");
            DropColumn("Referral", "VMeeting_VMeetingID");
        }
        
        public override void Down()
        {
            // Down undoes Up's steps in reverse order, restoring the column as a nullable int.
            AddColumn("Referral", "VMeeting_VMeetingID", c => c.Int());
            DropIndex("VMeeting", new[] { "VMeetingID" });
            DropForeignKey("VMeeting", "VMeetingID", "Referral");
            AlterColumn("VMeeting", "VMeetingID", c => c.Int());
            CreateIndex("Referral", "VMeeting_VMeetingID");
            AddForeignKey("Referral", "VMeeting_VMeetingID", "VMeeting", "VMeetingID");
        }
    }
}
