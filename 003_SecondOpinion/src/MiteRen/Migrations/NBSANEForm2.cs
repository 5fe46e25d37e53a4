/*
 * Adds six nullable, non-Unicode text columns to the nbsaneform table. Three of them record
 * Indigenous identity and community, and three record patient disposition and extra education
 * details. Down removes the same columns.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NBSANEForm2 : DbMigration
    {
        public override void Up()
        {
            // Every column here is an unbounded string that allows NULL, so existing rows keep
            // NULL in the new fields.
            AddColumn("dbo.nbsaneform", "PatientIdentifyAsIndigenous", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "PatientLivesOnIndigenousReservation", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "OtherIndigenousCommunity", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "PatientDisposition", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "OtherPatientDisposition", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "OtherPatientEducation", c => c.String(unicode: false));
        }
        
        /// <summary>
        /// The columns are dropped in the exact reverse of the order in which Up adds them, and
        /// their values are lost.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.nbsaneform", "OtherPatientEducation");
            DropColumn("dbo.nbsaneform", "OtherPatientDisposition");
            DropColumn("dbo.nbsaneform", "PatientDisposition");
            DropColumn("dbo.nbsaneform", "OtherIndigenousCommunity");
            DropColumn("dbo.nbsaneform", "PatientLivesOnIndigenousReservation");
            DropColumn("dbo.nbsaneform", "PatientIdentifyAsIndigenous");
        }
    }
}
