/*
 * An Entity Framework migration that adds a non-nullable AllowReferralDateChange boolean column,
 * defaulting to false, to the user table on Up and drops it on Down. The IMigrationMetadata
 * members supply the migration ID, a null source, and a target read from resources keyed by this
 * class.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class AllowReferralDateChangeAttr : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AllowReferralDateChangeAttr));

        public override void Up()
        {
            AddColumn("dbo.user", "AllowReferralDateChange", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.user", "AllowReferralDateChange");
        }

        string IMigrationMetadata.Id
        {
            get { return "202610272209213_AllowReferralDateChangeAttr"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
