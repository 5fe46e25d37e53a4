/*
 * Adds a nullable non-unicode ContainerName text column to the communityfile table on upgrade, and
 * drops it along with its data on downgrade.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class ContainerNameToCommFiles : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.communityfile", "ContainerName", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.communityfile", "ContainerName");
        }
    }
}
