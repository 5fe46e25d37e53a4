/*
 * Migration that adds a required integer Sequence column to scheduleappointment and sets it to 0
 * on existing rows, while Down drops the column.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class iCal : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(iCal));
        
        string IMigrationMetadata.Id
        {
            get { return "201603300025169_iCal"; }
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
            AddColumn("scheduleappointment", "Sequence", c => c.Int(nullable: false));
            // The condition on the key column covers every row with a positive ID, so each such
            // appointment ends with Sequence 0, and rows with an ID of 0 or below are left
            // unchanged.
            Sql("UPDATE `scheduleappointment` SET `Sequence`=0 WHERE `scheduleappointmentID`>0;");
        }
        
        public override void Down()
        {
            DropColumn("scheduleappointment", "Sequence");
        }
    }
}
