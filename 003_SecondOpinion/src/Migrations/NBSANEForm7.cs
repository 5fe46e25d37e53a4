/*
 * Removes eleven string columns from dbo.nbsaneform and adds them back on rollback. Down lists the
 * same columns in exactly the reverse order of Up, so the steps undo each other last-in-first-out.
 * A rollback restores only the column definitions, not their contents: values dropped by Up are
 * lost, and Down re-adds every column empty.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class NBSANEForm7 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(NBSANEForm7));
        
        string IMigrationMetadata.Id
        {
            // The migration identifier recorded in the history table; changing it makes the
            // framework treat this as a different migration that has not been applied.
            get { return "202603261832063_NBSANEForm7"; }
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
            // Once these drops run, any entity mapping that still names one of these columns will
            // produce queries against columns that no longer exist.
            DropColumn("dbo.nbsaneform", "PatientIdentifyAsIndigenous");
            DropColumn("dbo.nbsaneform", "PatientLivesOnIndigenousReservation");
            DropColumn("dbo.nbsaneform", "OtherIndigenousCommunity");
            DropColumn("dbo.nbsaneform", "PhysicalExamPerformed");
            DropColumn("dbo.nbsaneform", "KitNumber");
            DropColumn("dbo.nbsaneform", "Language");
            DropColumn("dbo.nbsaneform", "OtherLanguage");
            DropColumn("dbo.nbsaneform", "ToWhomReported");
            DropColumn("dbo.nbsaneform", "ClientReferredTo");
            DropColumn("dbo.nbsaneform", "InitialPoliceInvolvement");
            DropColumn("dbo.nbsaneform", "IncidentReportedTo");
        }
        
        public override void Down()
        {
            // No nullable argument is passed, so each re-added column allows nulls, which lets it
            // be added to a table that already holds rows; unicode: false asks for a non-Unicode
            // string type.
            AddColumn("dbo.nbsaneform", "IncidentReportedTo", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "InitialPoliceInvolvement", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ClientReferredTo", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ToWhomReported", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "OtherLanguage", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "Language", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "KitNumber", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "PhysicalExamPerformed", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "OtherIndigenousCommunity", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "PatientLivesOnIndigenousReservation", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "PatientIdentifyAsIndigenous", c => c.String(unicode: false));
        }
    }
}
