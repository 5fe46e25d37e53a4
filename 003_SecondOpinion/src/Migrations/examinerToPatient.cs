/*
 * Adds a non-Unicode string Examiner column to dbo.patient on upgrade and removes it on rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class examinerToPatient : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.patient", "Examiner", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // Rolling back discards any stored Examiner values.
            DropColumn("dbo.patient", "Examiner");
        }
    }
}
