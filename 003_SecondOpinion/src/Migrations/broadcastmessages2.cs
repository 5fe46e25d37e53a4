/*
 * Migration that adds a Title text column to the broadcast message table and removes it again on
 * rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class broadcastmessages2 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(broadcastmessages2));
        
        string IMigrationMetadata.Id
        {
            get { return "202301130033061_broadcastmessages2"; }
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
            // The column is nullable by default, so existing messages get no title; unicode false
            // asks for a non-Unicode string column, and no maximum length is given.
            AddColumn("dbo.broadcastmessage", "Title", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.broadcastmessage", "Title");
        }
    }
}
