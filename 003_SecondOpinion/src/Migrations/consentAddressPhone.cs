namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class consentAddressPhone : DbMigration
    {
        /// <summary>
        /// Moves a consent's address and two phone numbers out of linked address and phonenumber
        /// rows and into columns on consent.
        /// </summary>
        public override void Up()
        {
            // Keys go first, then indexes, then the link columns, because an index or column
            // cannot be dropped while a key still uses it.
            DropForeignKey("dbo.address", "Consent_ConsentID", "dbo.consent");
            DropForeignKey("dbo.phonenumber", "Consent_ConsentID", "dbo.consent");
            DropIndex("dbo.address", new[] { "Consent_ConsentID" });
            DropIndex("dbo.phonenumber", new[] { "Consent_ConsentID" });
            AddColumn("dbo.consent", "Street1", c => c.String(nullable: false));
            AddColumn("dbo.consent", "Street2", c => c.String(nullable: false));
            AddColumn("dbo.consent", "City", c => c.String(nullable: false));
            AddColumn("dbo.consent", "State", c => c.String(nullable: false));
            AddColumn("dbo.consent", "PostalCode", c => c.String(nullable: false));
            AddColumn("dbo.consent", "Country", c => c.String(nullable: false));
            AddColumn("dbo.consent", "AddressType", c => c.String(nullable: false));
            // P1 and P2 are the two phone numbers, each with number, type and domain.
            AddColumn("dbo.consent", "P1Number", c => c.String(nullable: false));
            AddColumn("dbo.consent", "P1PhoneNumberType", c => c.String(nullable: false));
            AddColumn("dbo.consent", "P1Domain", c => c.String(nullable: false));
            AddColumn("dbo.consent", "P2Number", c => c.String(nullable: false));
            AddColumn("dbo.consent", "P2PhoneNumberType", c => c.String(nullable: false));
            AddColumn("dbo.consent", "P2Domain", c => c.String(nullable: false));
            DropColumn("dbo.address", "Consent_ConsentID");
            DropColumn("dbo.phonenumber", "Consent_ConsentID");
        }
        
        /// <summary>
        /// Reverses Up in opposite order, so the link columns exist before their index and key are
        /// rebuilt. No data is copied either way.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.phonenumber", "Consent_ConsentID", c => c.Int());
            AddColumn("dbo.address", "Consent_ConsentID", c => c.Int());
            DropColumn("dbo.consent", "P2Domain");
            DropColumn("dbo.consent", "P2PhoneNumberType");
            DropColumn("dbo.consent", "P2Number");
            DropColumn("dbo.consent", "P1Domain");
            DropColumn("dbo.consent", "P1PhoneNumberType");
            DropColumn("dbo.consent", "P1Number");
            DropColumn("dbo.consent", "AddressType");
            DropColumn("dbo.consent", "Country");
            DropColumn("dbo.consent", "PostalCode");
            DropColumn("dbo.consent", "State");
            DropColumn("dbo.consent", "City");
            DropColumn("dbo.consent", "Street2");
            DropColumn("dbo.consent", "Street1");
            CreateIndex("dbo.phonenumber", "Consent_ConsentID");
            CreateIndex("dbo.address", "Consent_ConsentID");
            AddForeignKey("dbo.phonenumber", "Consent_ConsentID", "dbo.consent", "ConsentID");
            AddForeignKey("dbo.address", "Consent_ConsentID", "dbo.consent", "ConsentID");
        }
    }
}
