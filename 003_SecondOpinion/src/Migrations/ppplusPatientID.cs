/*
 * Adds a required PPPlusPatientID string column to the patient table; Down drops it along with any
 * ids stored there.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ppplusPatientID : DbMigration
    {
        public override void Up()
        {
            AddColumn("patient", "PPPlusPatientID", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("patient", "PPPlusPatientID");
        }
    }
}
