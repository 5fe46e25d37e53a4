/*
 * Entity Framework migration that gives the vmeeting table its own auto-numbered VMeetingID
 * primary key. The old key values are kept under the new column name Referral_ReferralID.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class FixVMeeting : DbMigration
    {
        public override void Up()
        {
            // The rename must run first, because the next step reuses the freed name VMeetingID
            // for the new identity column.
            RenameColumn("vmeeting", "VMeetingID", "Referral_ReferralID");
            AddColumn("vmeeting", "VMeetingID", c => c.Int(nullable: false, identity: true));
            DropPrimaryKey("vmeeting", new[] { "Referral_ReferralID" });
            AddPrimaryKey("vmeeting", "VMeetingID");
        }
        
        public override void Down()
        {
            DropPrimaryKey("vmeeting", new[] { "VMeetingID" });
            AddPrimaryKey("vmeeting", "VMeetingID");
            AlterColumn("vmeeting", "VMeetingID", c => c.Int(nullable: false));
            RenameColumn("vmeeting", "Referral_ReferralID", "VMeetingID");
        }
    }
}
