/*
 * Moves consent contact data out of linked address and phonenumber rows and into flat columns on
 * consent itself. Up first drops the foreign keys and indexes on the Consent_ConsentID link
 * columns and adds the new required columns. It then copies the data with raw MySQL UPDATE
 * statements. The link columns are dropped last, because those statements still join on them.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class consentAddressPhone : DbMigration
    {
        public override void Up()
        {
            // Keys go before their indexes, since MySQL refuses to drop an index that a foreign
            // key still uses.
            DropForeignKey("dbo.address", "Consent_ConsentID", "dbo.consent");
            DropForeignKey("dbo.phonenumber", "Consent_ConsentID", "dbo.consent");
            DropIndex("dbo.address", new[] { "Consent_ConsentID" });
            DropIndex("dbo.phonenumber", new[] { "Consent_ConsentID" });
            // The UPDATEs below fill these. A consent with no linked address or phone matches
            // nothing in the inner joins, so its new columns keep whatever the add gave them.
            AddColumn("dbo.consent", "Street1", c => c.String(nullable: false));
            AddColumn("dbo.consent", "Street2", c => c.String(nullable: false));
            AddColumn("dbo.consent", "City", c => c.String(nullable: false));
            AddColumn("dbo.consent", "State", c => c.String(nullable: false));
            AddColumn("dbo.consent", "PostalCode", c => c.String(nullable: false));
            AddColumn("dbo.consent", "Country", c => c.String(nullable: false));
            AddColumn("dbo.consent", "AddressType", c => c.String(nullable: false));
            // P1 and P2 hold at most two phone numbers per consent, so a third or later linked
            // number is not carried over.
            AddColumn("dbo.consent", "P1Number", c => c.String(nullable: false));
            AddColumn("dbo.consent", "P1PhoneNumberType", c => c.String(nullable: false));
            AddColumn("dbo.consent", "P1Domain", c => c.String(nullable: false));
            AddColumn("dbo.consent", "P2Number", c => c.String(nullable: false));
            AddColumn("dbo.consent", "P2PhoneNumberType", c => c.String(nullable: false));
            AddColumn("dbo.consent", "P2Domain", c => c.String(nullable: false));
            // IFNULL turns NULL address fields into empty strings so the non-null columns accept
            // them. If several addresses link to one consent, this statement does not determine
            // which one's values win.
            Sql(@"UPDATE `consent` c INNER JOIN `address` a ON a.`Consent_ConsentID` = c.`ConsentID`
                  SET c.`Street1` = IFNULL(a.`Street1`, ''), c.`Street2` = IFNULL(a.`Street2`, ''), c.`City` = IFNULL(a.`City`, ''),
                    c.`State` = IFNULL(a.`State`, ''), c.`PostalCode` = IFNULL(a.`PostalCode`, ''), c.`Country` = IFNULL(a.`Country`, ''),
                    c.`AddressType` = IFNULL(a.`AddressType`, '')");
            // The subquery orders the consent's phones by PhoneNumberID, and LIMIT 0, 1 takes the
            // first; for IDs 7, 3 and 9 it picks 3.
            Sql(@"UPDATE `consent` c INNER JOIN `phonenumber` p ON p.`PhoneNumberID` =
                    (SELECT `PhoneNumberID` FROM `phonenumber` WHERE `Consent_ConsentID` = c.`ConsentID` ORDER BY `PhoneNumberID` LIMIT 0, 1)
                  SET c.`P1Number` = IFNULL(p.`Number`, ''), c.`P1PhoneNumberType` = IFNULL(p.`PhoneNumberType`, ''), c.`P1Domain` = IFNULL(p.`Domain`, '')");
            // LIMIT 1, 1 skips one row and takes the next, so for IDs 7, 3 and 9 (ordered 3, 7, 9)
            // P2 gets 7. A consent with a single phone gets no match here.
            Sql(@"UPDATE `consent` c INNER JOIN `phonenumber` p ON p.`PhoneNumberID` =
                    (SELECT `PhoneNumberID` FROM `phonenumber` WHERE `Consent_ConsentID` = c.`ConsentID` ORDER BY `PhoneNumberID` LIMIT 1, 1)
                  SET c.`P2Number` = IFNULL(p.`Number`, ''), c.`P2PhoneNumberType` = IFNULL(p.`PhoneNumberType`, ''), c.`P2Domain` = IFNULL(p.`Domain`, '')");
            // Dropped only after the copies, since the joins above read these columns.
            DropColumn("dbo.address", "Consent_ConsentID");
            DropColumn("dbo.phonenumber", "Consent_ConsentID");
        }
        
        /// <summary>
        /// Reverses Up in opposite order, so the link columns exist before their index and key are
        /// rebuilt. No data is copied back.
        /// </summary>
        public override void Down()
        {
            // The link columns come back nullable, so existing rows need no value.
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
            // Indexes are rebuilt before the foreign keys that rely on them.
            CreateIndex("dbo.phonenumber", "Consent_ConsentID");
            CreateIndex("dbo.address", "Consent_ConsentID");
            AddForeignKey("dbo.phonenumber", "Consent_ConsentID", "dbo.consent", "ConsentID");
            AddForeignKey("dbo.address", "Consent_ConsentID", "dbo.consent", "ConsentID");
        }
    }
}
