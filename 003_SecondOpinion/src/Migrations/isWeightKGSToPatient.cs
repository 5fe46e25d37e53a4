/*
 * Adds a non-nullable Boolean isWeightKGS column to Patient; Down drops it along with any values
 * it held.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class isWeightKGSToPatient : DbMigration
    {
        public override void Up()
        {
            AddColumn("Patient", "isWeightKGS", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Patient", "isWeightKGS");
        }
    }
}
