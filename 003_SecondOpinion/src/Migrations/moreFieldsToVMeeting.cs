/*
 * Migration that adds a nullable non-Unicode text column, SecurityContext, to the vmeeting table,
 * while Down drops it and discards any stored values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class moreFieldsToVMeeting : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(moreFieldsToVMeeting));
        
        string IMigrationMetadata.Id
        {
            get { return "201602262224024_moreFieldsToVMeeting"; }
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
            // Only the column is added and no data is written, so existing meetings read NULL
            // until the application sets a value.
            AddColumn("vmeeting", "SecurityContext", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("vmeeting", "SecurityContext");
        }
    }
}
