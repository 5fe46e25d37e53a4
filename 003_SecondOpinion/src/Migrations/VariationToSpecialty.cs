/*
 * Schema migration that adds a required Variation text column to the Specialty table; Down drops
 * the column and its values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class VariationToSpecialty : DbMigration
    {
        public override void Up()
        {
            AddColumn("Specialty", "Variation", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Specialty", "Variation");
        }
    }
}
