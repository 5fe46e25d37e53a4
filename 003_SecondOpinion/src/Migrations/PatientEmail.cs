/*
 * Migration that adds a required Email string column to the Patient table and drops it again in
 * Down.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PatientEmail : DbMigration
    {
        public override void Up()
        {
            AddColumn("Patient", "Email", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Patient", "Email");
        }
    }
}
