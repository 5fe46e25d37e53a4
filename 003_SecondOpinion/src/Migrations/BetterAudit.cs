/*
 * Migration that reshapes the Audit table. Up removes its eight foreign-key links to User,
 * Patient, Referral, Consultation, Document, Site and Template, along with their indexes and
 * columns, drops the plugin columns, and adds twelve non-nullable plain columns holding IDs and
 * text. Down rebuilds the earlier schema in the opposite order, so that afterwards Audit again
 * references other tables through constraints.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BetterAudit : DbMigration
    {
        public override void Up()
        {
            // Constraints go first, because an index or column cannot be dropped while a foreign
            // key still depends on it. Two of the eight point at User, through CurrentUser_UserID
            // and User_UserID.
            DropForeignKey("Audit", "CurrentUser_UserID", "User");
            DropForeignKey("Audit", "Patient_PatientID", "Patient");
            DropForeignKey("Audit", "Referral_ReferralID", "Referral");
            DropForeignKey("Audit", "Consultation_ConsultationID", "Consultation");
            DropForeignKey("Audit", "Document_DocumentID", "Document");
            DropForeignKey("Audit", "Site_SiteID", "Site");
            DropForeignKey("Audit", "Template_TemplateID", "Template");
            DropForeignKey("Audit", "User_UserID", "User");
            // Each index removed here covers one foreign-key column and must be gone before that
            // column is dropped.
            DropIndex("Audit", new[] { "CurrentUser_UserID" });
            DropIndex("Audit", new[] { "Patient_PatientID" });
            DropIndex("Audit", new[] { "Referral_ReferralID" });
            DropIndex("Audit", new[] { "Consultation_ConsultationID" });
            DropIndex("Audit", new[] { "Document_DocumentID" });
            DropIndex("Audit", new[] { "Site_SiteID" });
            DropIndex("Audit", new[] { "Template_TemplateID" });
            DropIndex("Audit", new[] { "User_UserID" });
            // All new columns are declared non-nullable, so rows already in Audit need a value for
            // each one when it is added.
            AddColumn("Audit", "Source", c => c.String(nullable: false));
            // CUID and CUUsername match the other ID/text pairs below (SiteID/SiteName,
            // PatientID/PatientVisibleID, ReferralID/ReferralVisibleID); all are plain values with
            // no foreign key or index.
            AddColumn("Audit", "CUID", c => c.Int(nullable: false));
            AddColumn("Audit", "CUUsername", c => c.String(nullable: false));
            AddColumn("Audit", "SiteID", c => c.Int(nullable: false));
            AddColumn("Audit", "SiteName", c => c.String(nullable: false));
            AddColumn("Audit", "PatientID", c => c.Int(nullable: false));
            AddColumn("Audit", "PatientVisibleID", c => c.String(nullable: false));
            AddColumn("Audit", "ReferralID", c => c.Int(nullable: false));
            AddColumn("Audit", "ReferralVisibleID", c => c.String(nullable: false));
            // The Consultation, Document, Template and User links get no column of their own; only
            // these three Object columns are added besides the pairs above.
            AddColumn("Audit", "ObjectType", c => c.String(nullable: false));
            AddColumn("Audit", "ObjectID", c => c.Int(nullable: false));
            AddColumn("Audit", "ObjectAddtnl", c => c.String(nullable: false));
            // Dropping columns discards their stored values; Down can recreate the columns but not
            // the data.
            DropColumn("Audit", "PluginName");
            DropColumn("Audit", "PluginID");
            DropColumn("Audit", "CurrentUser_UserID");
            DropColumn("Audit", "Patient_PatientID");
            DropColumn("Audit", "Referral_ReferralID");
            DropColumn("Audit", "Consultation_ConsultationID");
            DropColumn("Audit", "Document_DocumentID");
            DropColumn("Audit", "Site_SiteID");
            DropColumn("Audit", "Template_TemplateID");
            DropColumn("Audit", "User_UserID");
        }
        
        /// <summary>
        /// Undoes Up in the opposite order: columns first, then indexes, then foreign keys, because
        /// a constraint needs its column to exist.
        /// </summary>
        public override void Down()
        {
            // The link columns come back as nullable ints, while PluginID and PluginName come back
            // non-nullable.
            AddColumn("Audit", "User_UserID", c => c.Int());
            AddColumn("Audit", "Template_TemplateID", c => c.Int());
            AddColumn("Audit", "Site_SiteID", c => c.Int());
            AddColumn("Audit", "Document_DocumentID", c => c.Int());
            AddColumn("Audit", "Consultation_ConsultationID", c => c.Int());
            AddColumn("Audit", "Referral_ReferralID", c => c.Int());
            AddColumn("Audit", "Patient_PatientID", c => c.Int());
            AddColumn("Audit", "CurrentUser_UserID", c => c.Int());
            AddColumn("Audit", "PluginID", c => c.Int(nullable: false));
            AddColumn("Audit", "PluginName", c => c.String(nullable: false));
            DropColumn("Audit", "ObjectAddtnl");
            DropColumn("Audit", "ObjectID");
            DropColumn("Audit", "ObjectType");
            DropColumn("Audit", "ReferralVisibleID");
            DropColumn("Audit", "ReferralID");
            DropColumn("Audit", "PatientVisibleID");
            DropColumn("Audit", "PatientID");
            DropColumn("Audit", "SiteName");
            DropColumn("Audit", "SiteID");
            DropColumn("Audit", "CUUsername");
            DropColumn("Audit", "CUID");
            DropColumn("Audit", "Source");
            // Indexes are rebuilt before the constraints, one for each link column.
            CreateIndex("Audit", "User_UserID");
            CreateIndex("Audit", "Template_TemplateID");
            CreateIndex("Audit", "Site_SiteID");
            CreateIndex("Audit", "Document_DocumentID");
            CreateIndex("Audit", "Consultation_ConsultationID");
            CreateIndex("Audit", "Referral_ReferralID");
            CreateIndex("Audit", "Patient_PatientID");
            CreateIndex("Audit", "CurrentUser_UserID");
            // Each key points at the primary-key column of its table; User_UserID and
            // CurrentUser_UserID both reference User.UserID.
            AddForeignKey("Audit", "User_UserID", "User", "UserID");
            AddForeignKey("Audit", "Template_TemplateID", "Template", "TemplateID");
            AddForeignKey("Audit", "Site_SiteID", "Site", "SiteID");
            AddForeignKey("Audit", "Document_DocumentID", "Document", "DocumentID");
            AddForeignKey("Audit", "Consultation_ConsultationID", "Consultation", "ConsultationID");
            AddForeignKey("Audit", "Referral_ReferralID", "Referral", "ReferralID");
            AddForeignKey("Audit", "Patient_PatientID", "Patient", "PatientID");
            AddForeignKey("Audit", "CurrentUser_UserID", "User", "UserID");
        }
    }
}
