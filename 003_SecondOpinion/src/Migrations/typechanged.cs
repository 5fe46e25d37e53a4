/*
 * Migration that adds two required integer columns in one step, CredentialType on
 * vmeetingcredential and Type on vmeeting. Down removes them in the reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class typechanged : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(typechanged));
        
        string IMigrationMetadata.Id
        {
            get { return "201603022243341_typechanged"; }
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
            // Both columns are NOT NULL with no backfill, so older rows keep whatever value the
            // database assigns on creation, and code reading them has to accept that value.
            AddColumn("vmeetingcredential", "CredentialType", c => c.Int(nullable: false));
            AddColumn("vmeeting", "Type", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("vmeeting", "Type");
            DropColumn("vmeetingcredential", "CredentialType");
        }
    }
}
