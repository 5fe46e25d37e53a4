/*
 * Moves the maidintakeform table's schema forward and back: Up renames one request-date column,
 * adds referral-reason and first-contact columns, and drops five intake fields, while Down undoes
 * each of these steps.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MaidFormUpdate1 : DbMigration
    {
        public override void Up()
        {
            // The CHANGE clause renames and redefines the column at once, so longtext is restated
            // to keep the column's type unchanged.
            Sql("alter table `maidintakeform` CHANGE `DateOfPatientRequestFormCompletion` `DateOfPatientRequestForm` longtext");
            AddColumn("dbo.maidintakeform", "ReasonForReferral", c => c.String(nullable: false));
            AddColumn("dbo.maidintakeform", "DateOfFirstContact", c => c.String(nullable: false));
            // Dropping these columns discards their stored values, and Down recreates them empty.
            DropColumn("dbo.maidintakeform", "ConsentDate");
            DropColumn("dbo.maidintakeform", "SpecialEOLWishes");
            DropColumn("dbo.maidintakeform", "OtherAnticipatedNeeds");
            DropColumn("dbo.maidintakeform", "EstimatedTimelineForMAID");
            DropColumn("dbo.maidintakeform", "DateReceived");
        }
        
        public override void Down()
        {
            // Restores the original column name, again restating longtext.
            Sql("alter table `maidintakeform` CHANGE `DateOfPatientRequestForm` `DateOfPatientRequestFormCompletion` longtext");
            // Each re-added column is a non-nullable string.
            AddColumn("dbo.maidintakeform", "DateReceived", c => c.String(nullable: false));
            AddColumn("dbo.maidintakeform", "EstimatedTimelineForMAID", c => c.String(nullable: false));
            AddColumn("dbo.maidintakeform", "OtherAnticipatedNeeds", c => c.String(nullable: false));
            AddColumn("dbo.maidintakeform", "SpecialEOLWishes", c => c.String(nullable: false));
            AddColumn("dbo.maidintakeform", "ConsentDate", c => c.String(nullable: false));
            DropColumn("dbo.maidintakeform", "DateOfFirstContact");
            DropColumn("dbo.maidintakeform", "ReasonForReferral");
        }
    }
}
