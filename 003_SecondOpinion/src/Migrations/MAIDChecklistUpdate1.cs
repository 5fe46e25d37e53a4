/*
 * Adds first and second assessor license number columns to maidchecklistforprescribedmedication as
 * nullable non-Unicode strings, and Down removes both again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class MAIDChecklistUpdate1 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MAIDChecklistUpdate1));
        
        string IMigrationMetadata.Id
        {
            // This Id fixes the migration's place in the sequence and is what the history table
            // stores; Target supplies the model snapshot from the class's resources.
            get { return "202312011922420_MAIDChecklistUpdate1"; }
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
            // Existing rows get null in both columns, and no length or format is set, so the
            // database does not check license numbers.
            AddColumn("dbo.maidchecklistforprescribedmedication", "SecondAssessorLicenseNumber", c => c.String(unicode: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "FirstAssessorLicenseNumber", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.maidchecklistforprescribedmedication", "FirstAssessorLicenseNumber");
            DropColumn("dbo.maidchecklistforprescribedmedication", "SecondAssessorLicenseNumber");
        }
    }
}
