/*
 * Migration that creates the dischargeinfoalternative table with an identity primary key, and
 * drops it again on Down.
 */
namespace WoundCAREProtocol.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class disch : DbMigration
    {
        public override void Up()
        {
            // Every column is non-nullable, so inserted rows must supply udsf, name, value,
            // VerificationId and DTS.
            CreateTable(
                "dbo.dischargeinfoalternative",
                c => new
                    {
                        DischargeInfoAlternativeID = c.Int(nullable: false, identity: true),
                        udsf = c.Int(nullable: false),
                        name = c.String(nullable: false),
                        value = c.String(nullable: false),
                        VerificationId = c.Int(nullable: false),
                        DTS = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.DischargeInfoAlternativeID);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.dischargeinfoalternative");
        }
    }
}
