/*
 * Entity Framework 6 migration: Up adds a non-Unicode string column named Comment to
 * dbo.reviewbarmaid, and Down removes it. Target reads the model snapshot from the class's
 * resources under the key "Target".
 */
namespace SecondOpinion.Migrations
{
	using System;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	public sealed class MaidReviewBarComment : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(MaidReviewBarComment));
		
		string IMigrationMetadata.Id
		{
			get { return "202302031856209_MaidReviewBarComment"; }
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
			AddColumn("dbo.reviewbarmaid", "Comment", c => c.String(unicode: false));
		}
		
		public override void Down()
		{
			// Dropping the column discards any comments stored in it.
			DropColumn("dbo.reviewbarmaid", "Comment");
		}
	}
}
