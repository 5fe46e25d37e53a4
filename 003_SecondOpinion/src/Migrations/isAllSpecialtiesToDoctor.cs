/*
 * Adds a required isAllSpecialties true/false column to the Doctor table on Up and drops it on
 * Down. Explicit IMigrationMetadata members give Entity Framework this step's Id and stored model.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class isAllSpecialtiesToDoctor : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(isAllSpecialtiesToDoctor));

        string IMigrationMetadata.Id
        {
            get { return "201407252125164_isAllSpecialtiesToDoctor"; }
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
            // Boolean(nullable: false) makes the flag NOT NULL; no default is passed here.
            AddColumn("Doctor", "isAllSpecialties", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Doctor", "isAllSpecialties");
        }
    }
}
