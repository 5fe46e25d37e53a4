/*
 * Migration that replaces the single stair-railings yes flag on the pre-op questionnaire table
 * with three flags: left only, right only and both sides. Up adds the new columns before it drops
 * the old one, and Down does the reverse.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class PreOp_Update4 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PreOp_Update4));
        
        string IMigrationMetadata.Id
        {
            get { return "202209082102540_PreOp_Update4"; }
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
            AddColumn("dbo.preopquestionnaire", "EnterStructStairsHaveRailingsYesOnlyLeft", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "EnterStructStairsHaveRailingsYesOnlyRight", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "EnterStructStairsHaveRailingsYesBoth", c => c.Boolean(nullable: false));
            // Dropping the old column discards its values, and nothing copies them into the three
            // new flags.
            DropColumn("dbo.preopquestionnaire", "EnterStructStairsHaveRailingsYes");
        }
        
        public override void Down()
        {
            // The old column is re-created as a non-nullable boolean, so earlier answers are not
            // restored, and the three finer flags are then dropped along with their data.
            AddColumn("dbo.preopquestionnaire", "EnterStructStairsHaveRailingsYes", c => c.Boolean(nullable: false));
            DropColumn("dbo.preopquestionnaire", "EnterStructStairsHaveRailingsYesBoth");
            DropColumn("dbo.preopquestionnaire", "EnterStructStairsHaveRailingsYesOnlyRight");
            DropColumn("dbo.preopquestionnaire", "EnterStructStairsHaveRailingsYesOnlyLeft");
        }
    }
}
