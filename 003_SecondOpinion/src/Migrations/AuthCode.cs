/*
 * Migration that adds the authcode table, storing one row per code with its unique value,
 * checksum, owning user id and creation time.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AuthCode : DbMigration
    {
        public override void Up()
        {
            // AuthCodeId is the database-generated identity key; the two string columns are
            // nullable non-Unicode text.
            CreateTable(
                "dbo.authcode",
                c => new
                    {
                        AuthCodeId = c.Int(nullable: false, identity: true),
                        UniqueCode = c.String(unicode: false),
                        CheckSum = c.String(unicode: false),
                        UserId = c.Int(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.AuthCodeId);
        }
        
        public override void Down()
        {
            DropTable("dbo.authcode");
        }
    }
}
