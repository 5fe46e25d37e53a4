/*
 * Links addresses and phone numbers to a consent record and gives consent its own first name, last
 * name, gender and birth date. Up adds the columns first, then the foreign keys and indexes that
 * depend on them. Down undoes the steps in reverse, so no key or index still refers to a column
 * when it is dropped.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class moreConsent : DbMigration
    {
        public override void Up()
        {
            // Nullable, so address and phone rows already in the tables keep no consent and still
            // pass the foreign key added below.
            AddColumn("dbo.address", "Consent_ConsentID", c => c.Int());
            AddColumn("dbo.phonenumber", "Consent_ConsentID", c => c.Int());
            AddColumn("dbo.consent", "FirstName", c => c.String(nullable: false, maxLength: 50, storeType: "nvarchar"));
            AddColumn("dbo.consent", "LastName", c => c.String(nullable: false, maxLength: 50, storeType: "nvarchar"));
            AddColumn("dbo.consent", "Gender", c => c.String(nullable: false));
            AddColumn("dbo.consent", "DateOfBirth", c => c.DateTime(nullable: false));
            AddForeignKey("dbo.address", "Consent_ConsentID", "dbo.consent", "ConsentID");
            AddForeignKey("dbo.phonenumber", "Consent_ConsentID", "dbo.consent", "ConsentID");
            CreateIndex("dbo.address", "Consent_ConsentID");
            CreateIndex("dbo.phonenumber", "Consent_ConsentID");
        }
        
        public override void Down()
        {
            // Indexes and foreign keys come off before the columns they cover are dropped.
            DropIndex("dbo.phonenumber", new[] { "Consent_ConsentID" });
            DropIndex("dbo.address", new[] { "Consent_ConsentID" });
            DropForeignKey("dbo.phonenumber", "Consent_ConsentID", "dbo.consent");
            DropForeignKey("dbo.address", "Consent_ConsentID", "dbo.consent");
            DropColumn("dbo.consent", "DateOfBirth");
            DropColumn("dbo.consent", "Gender");
            DropColumn("dbo.consent", "LastName");
            DropColumn("dbo.consent", "FirstName");
            DropColumn("dbo.phonenumber", "Consent_ConsentID");
            DropColumn("dbo.address", "Consent_ConsentID");
        }
    }
}
