/*
 * Migration whose Up writes data rather than schema: it seeds two rows into the documenttype table
 * of the secondopinionnet schema using raw SQL with MySQL backtick quoting.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed class RootAndSiteNew : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(RootAndSiteNew));

        string IMigrationMetadata.Id
        {
            get { return "201408271837432_RootAndSiteNew"; }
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
            // The two INSERTs differ only in ParentIDType, 'Root' versus 'Site', so the Patient
            // form gets one entry for each parent kind. CreatedDt and UpdatedDt take the local
            // clock of the machine running the migration, formatted as yyyy-MM-dd HH:mm:ss, and
            // isPlugin is 0.
            this.Sql("INSERT INTO `secondopinionnet`.`documenttype` (`Name`, `ViewPageName`, `LargeIcon`, `ParentIDType`, `CreatedDt`, `UpdatedDt`, `isPlugin`) VALUES ('Patient', 'patient-form.aspx', 'Patient-128.png', 'Root', '"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"', '"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"', 0);INSERT INTO `secondopinionnet`.`documenttype` (`Name`, `ViewPageName`, `LargeIcon`, `ParentIDType`, `CreatedDt`, `UpdatedDt`, `isPlugin`) VALUES ('Patient', 'patient-form.aspx', 'Patient-128.png', 'Site', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 0);");
        }
        
        public override void Down()
        {
        }
    }
}
