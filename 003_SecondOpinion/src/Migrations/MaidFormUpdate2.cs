/*
 * Renames the outcome option 'Cause other than MAID' to 'Died of other causes' in the category
 * table and in intake forms that hold that text, then adds two MAIDRequestOutcome options. Down
 * reverses the rename and deletes the two added rows.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class MaidFormUpdate2 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MaidFormUpdate2));

        string IMigrationMetadata.Id
        {
            get { return "202311291838568_MaidFormUpdate2"; }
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
            // Backtick-quoted names are MySQL identifier quoting.
            Sql("UPDATE `category` SET `Value`='Died of other causes' WHERE `Value`='Cause other than MAID'");
            // Intake forms store the outcome as its text, so they need the same rename as the
            // category row or they would keep the old wording.
            Sql("UPDATE `maidintakeform` SET `MAIDRequestOutcome`='Died of other causes' WHERE `MAIDRequestOutcome`='Cause other than MAID'");
            Sql("INSERT INTO `category` (`Name`, `Value`) VALUES ('MAIDRequestOutcome', 'MAID information request')");
            Sql("INSERT INTO `category` (`Name`, `Value`) VALUES ('MAIDRequestOutcome', 'Lost capacity prior to assessment')");
        }
        
        public override void Down()
        {
            Sql("UPDATE `category` SET `Value`='Cause other than MAID' WHERE `Value`='Died of other causes'");
            Sql("UPDATE `maidintakeform` SET `MAIDRequestOutcome`='Cause other than MAID' WHERE `MAIDRequestOutcome`='Died of other causes'");
            // Both deletes match on Name as well as Value, so rows with the same Value under a
            // different Name stay.
            Sql("DELETE FROM `category` WHERE `Name`='MAIDRequestOutcome' AND `Value`='MAID information request'");
            Sql("DELETE FROM `category` WHERE `Name`='MAIDRequestOutcome' AND `Value`='Lost capacity prior to assessment'");
        }
    }
}
