/*
 * Up adds a non-Unicode ContactsJSON string column to dbo.sopsitecodeasset. Down drops it again
 * and discards any values stored there.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class contactstosopsitecodeasset : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.sopsitecodeasset", "ContactsJSON", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.sopsitecodeasset", "ContactsJSON");
        }
    }
}
