/*
 * Schema step that adds a required integer DocumentID column to dbo.wdiagrams on Up and drops it
 * again on Down.
 */
namespace WoundCAREProtocol.Migrations {
    using System.Data.Entity.Migrations;
    
    public partial class wdiagdocid : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.wdiagrams", "DocumentID", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.wdiagrams", "DocumentID");
        }
    }
}
