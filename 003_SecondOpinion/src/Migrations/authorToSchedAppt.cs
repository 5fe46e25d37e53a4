/*
 * Code First migration that adds a required integer AutherID column to the scheduleappointment
 * table and removes it again in Down. It uses the same explicit metadata pattern as
 * CovidDailyUpdate.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed class authorToSchedAppt : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            // The column is non-nullable, so rows already in the table need a value when it is
            // created.
            AddColumn("dbo.scheduleappointment", "AutherID", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.scheduleappointment", "AutherID");
        }
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            // The timestamp in this Id places the migration before CovidDailyUpdate in EF's
            // ordering.
            get { return "202008121952387_authorToSchedAppt"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(authorToSchedAppt));
        
        public authorToSchedAppt()
        {
        }
    }
}
