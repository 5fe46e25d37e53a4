/*
 * Schema migration that adds a required InsuranceNotes text column to the patient table; Down
 * drops it again with its values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InsuranceNotesToPatient : DbMigration
    {
        public override void Up()
        {
            AddColumn("patient", "InsuranceNotes", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("patient", "InsuranceNotes");
        }
    }
}
