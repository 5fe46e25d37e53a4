/*
 * Entity Framework migration that creates the Affiliate table when applied (Up) and drops it when
 * rolled back (Down), so the two steps undo each other.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Affiliate : DbMigration
    {
        public override void Up()
        {
            // AffiliateID is a database-generated identity and the primary key, and Name is
            // nullable non-Unicode text.
            CreateTable(
                "Affiliate",
                c => new
                    {
                        AffiliateID = c.Int(nullable: false, identity: true),
                        Name = c.String(unicode: false),
                        PracticeID = c.Int(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        ModifiedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.AffiliateID);
            
        }
        
        public override void Down()
        {
            DropTable("Affiliate");
        }
    }
}
