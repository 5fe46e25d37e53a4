/*
 * Replaces the integer DocumentTypeID column of communityform with a non-Unicode string
 * DocumentTypeGUID column; Down puts back a non-nullable integer column.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CommunityFormDocTypeGUID : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.communityform", "DocumentTypeGUID", c => c.String(unicode: false));
            // No values are copied into the new column before the old one is dropped.
            DropColumn("dbo.communityform", "DocumentTypeID");
        }
        
        public override void Down()
        {
            AddColumn("dbo.communityform", "DocumentTypeID", c => c.Int(nullable: false));
            DropColumn("dbo.communityform", "DocumentTypeGUID");
        }
    }
}
