/*
 * Schema migration adding a required ViewPageName text column to the Patient table; Down drops
 * that column and its stored values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ViewPageNameToPatient : DbMigration
    {
        public override void Up()
        {
            AddColumn("Patient", "ViewPageName", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Patient", "ViewPageName");
        }
    }
}
