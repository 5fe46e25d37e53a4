/*
 * Entity Framework migration that links audit rows to referrals and consultations. Up adds two
 * nullable integer columns to Audit and makes each a foreign key to the Referral or Consultation
 * key, with no cascade delete, then indexes both. Down removes these pieces again in reverse
 * order.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed class ConsultationToAudit : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ConsultationToAudit));

        /// <summary>
        /// EF orders migrations by this Id and records it in the migrations history table once Up
        /// has run.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "201501122051306_ConsultationToAudit"; }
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
            // The columns are nullable, so existing Audit rows get NULL and satisfy the new
            // foreign keys without a backfill.
            AddColumn("Audit", "Referral_ReferralID", c => c.Int());
            AddColumn("Audit", "Consultation_ConsultationID", c => c.Int());
            AddForeignKey("Audit", "Referral_ReferralID", "Referral", "ReferralID", cascadeDelete: false);
            AddForeignKey("Audit", "Consultation_ConsultationID", "Consultation", "ConsultationID", cascadeDelete: false);
            CreateIndex("Audit", "Referral_ReferralID");
            CreateIndex("Audit", "Consultation_ConsultationID");
        }
        
        public override void Down()
        {
            // Indexes and constraints are dropped before the columns they cover, which is Up run
            // backwards.
            DropIndex("Audit", new[] {"Consultation_ConsultationID"});
            DropIndex("Audit", new[] {"Referral_ReferralID"});
            DropForeignKey("Audit", "Consultation_ConsultationID", "Consultation");
            DropForeignKey("Audit", "Referral_ReferralID", "Referral");
            DropColumn("Audit", "Consultation_ConsultationID");
            DropColumn("Audit", "Referral_ReferralID");
        }
    }
}
