/*
 * An Entity Framework 6 migration that changes six date columns of the nbsaneform table from text
 * to non-nullable DateTime, and changes them back on rollback. The migrations framework calls Up
 * and Down itself. The IMigrationMetadata members tell it which migration this is and which model
 * it leads to.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class NBSANEForm1 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Loads the resource file named after this type, which holds the model snapshot that
        /// Target reads.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(NBSANEForm1));

        public override void Up()
        {
            AlterColumn("dbo.nbsaneform", "DOB", c => c.DateTime(nullable: false));
            AlterColumn("dbo.nbsaneform", "DateOfExamination", c => c.DateTime(nullable: false));
            AlterColumn("dbo.nbsaneform", "KitDateToPolice", c => c.DateTime(nullable: false));
            AlterColumn("dbo.nbsaneform", "KitDateToDiscarded", c => c.DateTime(nullable: false));
            AlterColumn("dbo.nbsaneform", "KitDateDiscarded", c => c.DateTime(nullable: false));
            AlterColumn("dbo.nbsaneform", "DateOfAssault", c => c.DateTime(nullable: false));
        }

        public override void Down()
        {
            // Down undoes Up column by column in reverse order and restores required string
            // columns.
            AlterColumn("dbo.nbsaneform", "DateOfAssault", c => c.String(nullable: false));
            AlterColumn("dbo.nbsaneform", "KitDateDiscarded", c => c.String(nullable: false));
            AlterColumn("dbo.nbsaneform", "KitDateToDiscarded", c => c.String(nullable: false));
            AlterColumn("dbo.nbsaneform", "KitDateToPolice", c => c.String(nullable: false));
            AlterColumn("dbo.nbsaneform", "DateOfExamination", c => c.String(nullable: false));
            AlterColumn("dbo.nbsaneform", "DOB", c => c.String(nullable: false));
        }

        string IMigrationMetadata.Id
        {
            // The framework records this Id once the migration is applied, and compares it to
            // decide whether Up still has to run.
            get { return "202305101957156_NBSANEForm1"; }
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
