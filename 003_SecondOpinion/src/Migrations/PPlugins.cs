/*
 * Creates the PPlugin table, with a name, a page and a button image string on each row, keyed by
 * an auto-incrementing PPluginID; Down drops the table again.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PPlugins : DbMigration
    {
        public override void Up()
        {
            // With unicode: false, the three strings map to non-Unicode text columns.
            CreateTable(
                "PPlugin",
                c => new
                    {
                        PPluginID = c.Int(nullable: false, identity: true),
                        Name = c.String(unicode: false),
                        Page = c.String(unicode: false),
                        ButtonImage = c.String(unicode: false),
                    })
                .PrimaryKey(t => t.PPluginID);
        }
        
        public override void Down()
        {
            DropTable("PPlugin");
        }
    }
}
