/*
 * Moves the PPPlus id columns on user, site and patient to PPlus-named columns. It adds the new
 * columns, copies the values with SQL, then drops the old columns.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PPPtoPP : DbMigration
    {
        public override void Up()
        {
            AddColumn("user", "PPlusUserID", c => c.String(nullable: false));
            AddColumn("site", "PPlusSiteID", c => c.String(nullable: false));
            AddColumn("patient", "PPlusPatientID", c => c.String(nullable: false));
            // Only site rows with SiteID above zero are copied, while the user and patient updates
            // have no filter.
            Sql("UPDATE `site` SET `site`.`PPlusSiteID` = `site`.`PPPlusSiteID` WHERE `site`.`SiteID` > 0 && `site`.`SiteID` = `site`.`SiteID`");
            Sql("UPDATE `user` SET `user`.`PPlusUserID` = `user`.`PPPlusUserID`");
            Sql("UPDATE `patient` SET `patient`.`PPlusPatientID` = `patient`.`PPPlusPatientID`");
            // The old columns are dropped only after the copies, so their values survive in the
            // new columns.
            DropColumn("user", "PPPlusUserID");
            DropColumn("site", "PPPlusSiteID");
            DropColumn("patient", "PPPlusPatientID");
        }
        
        /// <summary>
        /// Down restores the old column names but not their values, because the new columns are
        /// dropped without copying data back.
        /// </summary>
        public override void Down()
        {
            AddColumn("patient", "PPPlusPatientID", c => c.String(nullable: false));
            AddColumn("site", "PPPlusSiteID", c => c.String(nullable: false));
            AddColumn("user", "PPPlusUserID", c => c.String(nullable: false));
            DropColumn("patient", "PPlusPatientID");
            DropColumn("site", "PPlusSiteID");
            DropColumn("user", "PPlusUserID");
        }
    }
}
