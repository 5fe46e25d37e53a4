/*
 * Adds a required FileDirectory string column to dbo.patient through an Entity Framework migration
 * and removes it on rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    
    public partial class FileDirToPatient : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.patient", "FileDirectory", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Rolling back discards any stored directory values.
            DropColumn("dbo.patient", "FileDirectory");
        }
    }
}
