/*
 * Up adds a required string MetaData column to SigRConnection. Down drops it, and its stored
 * values go with it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MetaDataToSigRConnections : DbMigration
    {
        public override void Up()
        {
            AddColumn("SigRConnection", "MetaData", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("SigRConnection", "MetaData");
        }
    }
}
