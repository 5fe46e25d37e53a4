/*
 * Creates the servervar key/value table and seeds it with one LFExtension row; rolling back drops
 * the table and the seeded row with it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class LicenseExtension : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.servervar",
                c => new
                    {
                        ServerVarID = c.Int(nullable: false, identity: true),
                        ServerVarType = c.String(unicode: false),
                        Data = c.String(unicode: false),
                    })
                .PrimaryKey(t => t.ServerVarID);
            // Raw SQL using backtick identifier quoting; it must follow CreateTable so that
            // servervar already exists.
            Sql("insert into `servervar`(ServerVarType,Data) values ('LFExtension','LICENSE_EXTENSION_DATA_PLACEHOLDER');");
        }
        
        public override void Down()
        {
            DropTable("dbo.servervar");
        }
    }
}
