/*
 * Adds a nullable Height string column to Patient, and dropping it on downgrade loses all stored
 * heights.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class HeightToPatient : DbMigration
    {
        public override void Up()
        {
            AddColumn("Patient", "Height", c => c.String());
        }

        public override void Down()
        {
            DropColumn("Patient", "Height");
        }
    }
}
