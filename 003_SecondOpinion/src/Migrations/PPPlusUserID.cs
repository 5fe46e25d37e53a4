/*
 * Migration that adds a nullable text column, PPPlusUserID, to the user table in Up and drops it
 * in Down, so a rollback discards any values stored in it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class PPPlusUserID : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PPPlusUserID));
        
        string IMigrationMetadata.Id
        {
            get { return "201705162019334_PPPlusUserID"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            // unicode: false asks the provider for a non-Unicode string type, and since no length
            // is given the provider's default size applies.
            AddColumn("user", "PPPlusUserID", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("user", "PPPlusUserID");
        }
    }
}
