/*
 * Adds a required Model text column to vitaldevice, so it must run after the migration that
 * creates that table; Down drops it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ModelToVitalDevices : DbMigration
    {
        public override void Up()
        {
            AddColumn("vitaldevice", "Model", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("vitaldevice", "Model");
        }
    }
}
