/*
 * Adds a required DateFormat text column to the site table when applied and removes it when rolled
 * back. The Id, Source and Target members give Entity Framework the name and stored model it
 * records for this step.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class DateFormatToDB : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(DateFormatToDB));

        string IMigrationMetadata.Id
        {
            get { return "201508061951174_DateFormatToDB"; }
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
            AddColumn("site", "DateFormat", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Dropping the column discards every stored format.
            DropColumn("site", "DateFormat");
        }
    }
}
