/*
 * Entity Framework migration that replaces the communityform Description column with a required
 * integer DocumentTypeID column, and reverses that swap in Down.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class DescNotNeededInCommForm : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.communityform", "DocumentTypeID", c => c.Int(nullable: false));
            DropColumn("dbo.communityform", "Description");
        }
        
        public override void Down()
        {
            // Description values dropped by Up are not copied back here.
            AddColumn("dbo.communityform", "Description", c => c.String(nullable: false));
            DropColumn("dbo.communityform", "DocumentTypeID");
        }
    }
}
