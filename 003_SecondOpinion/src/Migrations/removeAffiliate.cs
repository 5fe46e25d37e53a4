/*
 * Removes the Affiliate table on upgrade and recreates its schema on downgrade.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class removeAffiliate : DbMigration
    {
        public override void Up()
        {
            // Dropping the table deletes every Affiliate row; Down cannot bring them back.
            DropTable("Affiliate");
        }
        
        public override void Down()
        {
            // Rebuilds the same column limits Up removed: 140- and 128-character text, a datetime2
            // vetting date and an identity key; the table comes back empty.
            CreateTable(
                "Affiliate",
                c => new
                    {
                        AffiliateID = c.Int(nullable: false, identity: true),
                        AffiliateName = c.String(nullable: false),
                        AffiliateProctedCount = c.Int(nullable: false),
                        PartyContactName = c.String(nullable: false, maxLength: 140),
                        PartyEmail = c.String(nullable: false, maxLength: 128),
                        PartyPhone = c.String(nullable: false, maxLength: 128),
                        VettingDate = c.DateTime(nullable: false, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.AffiliateID);
            
        }
    }
}
