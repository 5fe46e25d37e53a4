/*
 * Schema migration that adds the dbo.bralatrareleaserequest table, optionally linked to a row in
 * dbo.document. The metadata half of this partial class supplies the migration Id and target model
 * that Entity Framework uses to order and track it. Up runs when migrating forward and Down when
 * rolling back.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BralatraReleaseRequest : DbMigration
    {
        /// <summary>
        /// Every column except Document_DocumentID is declared non-nullable, so each insert must
        /// supply all the strings, flags and DateTimeCreated. A request with no linked document
        /// stores null in Document_DocumentID.
        /// </summary>
        public override void Up()
        {
            // identity: true makes the database assign BralatraReleaseRequestID on insert. The
            // chained calls then set that column as primary key, add a foreign key from
            // Document_DocumentID to dbo.document, and index that column for lookups by document.
            CreateTable(
                "dbo.bralatrareleaserequest",
                c => new
                    {
                        BralatraReleaseRequestID = c.Int(nullable: false, identity: true),
                        BralatraReleaseRequestType = c.String(nullable: false),
                        Site = c.String(nullable: false),
                        sitelabel = c.String(nullable: false),
                        currency = c.String(nullable: false),
                        reference = c.String(nullable: false),
                        deliveryInstructions = c.String(nullable: false),
                        sourcedocid = c.String(nullable: false),
                        sourcedocsiteid = c.String(nullable: false),
                        ShipToAddress_LineOne = c.String(nullable: false),
                        ShipToAddress_LineTwo = c.String(nullable: false),
                        ShipToAddress_Country = c.String(nullable: false),
                        ShipToAddress_Street = c.String(nullable: false),
                        ShipToAddress_CityOrTown = c.String(nullable: false),
                        ShipToAddress_StateOrProvince = c.String(nullable: false),
                        ShipToAddress_PostalCode = c.String(nullable: false),
                        ShipToAddress_Email = c.String(nullable: false),
                        Contact_PhoneNumber = c.String(nullable: false),
                        IsNoRequisition = c.Boolean(nullable: false),
                        IsPLReferencesCerticate = c.Boolean(nullable: false),
                        IsPLReferencesLicense = c.Boolean(nullable: false),
                        IsPLReferencesOther = c.Boolean(nullable: false),
                        IsReceiptBatchTraceable = c.Boolean(nullable: false),
                        AuthorizationHeld = c.String(nullable: false),
                        IsReceiptExpired = c.Boolean(nullable: false),
                        IsReceiptQuarantined = c.Boolean(nullable: false),
                        IsReceiptRecalled = c.Boolean(nullable: false),
                        AccountSite = c.String(nullable: false),
                        AccountAccount = c.String(nullable: false),
                        AccountLabel = c.String(nullable: false),
                        ProductSite = c.String(nullable: false),
                        ProductProduct = c.String(nullable: false),
                        ProductLabel = c.String(nullable: false),
                        IsReceiptWaste = c.String(nullable: false),
                        DateTimeCreated = c.DateTime(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.BralatraReleaseRequestID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        /// <summary>
        /// Down reverses Up, removing the index and foreign key that Up created before dropping the
        /// table.
        /// </summary>
        public override void Down()
        {
            // The array names the indexed column, matching the single-column index built in Up.
            DropIndex("dbo.bralatrareleaserequest", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.bralatrareleaserequest", "Document_DocumentID", "dbo.document");
            // Dropping the table deletes every stored release request, so rolling back this
            // migration loses its data.
            DropTable("dbo.bralatrareleaserequest");
        }
    }
}
