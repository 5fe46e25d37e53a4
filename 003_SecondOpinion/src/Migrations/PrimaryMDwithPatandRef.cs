/*
 * Links each ReviewBarPrimaryMD row, optionally, to a Patient and a Referral. Up adds two integer
 * key columns, foreign keys onto the PatientID and ReferralID keys, and an index on each column.
 * Down removes all of it in exactly the reverse order.
 */
namespace SecondOpinion.Migrations
{
    using MySql.Data.Entity;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class PrimaryMDwithPatandRef : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PrimaryMDwithPatandRef));

        string IMigrationMetadata.Id
        {
            get { return "201409042320278_PrimaryMDwithPatandRef"; }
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
			// No nullable: false is given, so both columns allow null, existing rows start
			// unlinked, and the foreign keys accept that.
			AddColumn("ReviewBarPrimaryMD", "Patient_PatientID", c => c.Int());
			AddColumn("ReviewBarPrimaryMD", "Referral_ReferralID", c => c.Int());
            AddForeignKey("ReviewBarPrimaryMD", "Patient_PatientID", "Patient", "PatientID");
            AddForeignKey("ReviewBarPrimaryMD", "Referral_ReferralID", "Referral", "ReferralID");
            CreateIndex("ReviewBarPrimaryMD", "Patient_PatientID");
            CreateIndex("ReviewBarPrimaryMD", "Referral_ReferralID");
        }
        
        public override void Down()
        {
            DropIndex("ReviewBarPrimaryMD", new[] { "Referral_ReferralID" });
            DropIndex("ReviewBarPrimaryMD", new[] { "Patient_PatientID" });
            // Foreign keys are found by dependent column and principal table, matching the pairs
            // passed to AddForeignKey in Up.
            DropForeignKey("ReviewBarPrimaryMD", "Referral_ReferralID", "Referral");
            DropForeignKey("ReviewBarPrimaryMD", "Patient_PatientID", "Patient");
            DropColumn("ReviewBarPrimaryMD", "Referral_ReferralID");
            DropColumn("ReviewBarPrimaryMD", "Patient_PatientID");
        }
    }
}
