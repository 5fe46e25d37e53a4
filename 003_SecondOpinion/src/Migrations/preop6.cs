/*
 * Adds txtInterventionOTCAppointmentConsentDate and txtInterventionOTCAppointmentConsentFrom to
 * preopquestionnaire as nullable non-Unicode strings, and drops them on downgrade.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class preop6 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(preop6));
        
        string IMigrationMetadata.Id
        {
            get { return "202212210041154_preop6"; }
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
            // The consent date is a string column, so the database neither parses nor checks it as
            // a date.
            AddColumn("dbo.preopquestionnaire", "txtInterventionOTCAppointmentConsentDate", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "txtInterventionOTCAppointmentConsentFrom", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // Columns drop in reverse of the order Up added them, and any values in them are lost.
            DropColumn("dbo.preopquestionnaire", "txtInterventionOTCAppointmentConsentFrom");
            DropColumn("dbo.preopquestionnaire", "txtInterventionOTCAppointmentConsentDate");
        }
    }
}
