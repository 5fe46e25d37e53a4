/*
 * Adds a required SmallIcon text column, stored as nvarchar, to the documenttype table on upgrade;
 * Down drops it along with its values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class DocTypeSmallIcon : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.documenttype", "SmallIcon", c => c.String(nullable: false, storeType: "nvarchar"));
        }
        
        public override void Down()
        {
            DropColumn("dbo.documenttype", "SmallIcon");
        }
    }
}
