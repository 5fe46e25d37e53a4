/*
 * Entity Framework 6 migration for the Gender column of the patient table: Up makes it a
 * non-Unicode string with no length limit, and Down turns it back into a one-character nvarchar
 * column.
 */
namespace SecondOpinion.Migrations
{
	using System;
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;
	
	public sealed class gender : DbMigration, IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(gender));
		
		string IMigrationMetadata.Id
		{
			// Entity Framework sorts migrations by this Id, whose numeric prefix is a timestamp.
			get { return "201711161932214_gender"; }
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
			AlterColumn("patient", "Gender", c => c.String(unicode: false));
		}
		
		public override void Down()
		{
			AlterColumn("patient", "Gender", c => c.String(maxLength: 1, unicode: false, storeType: "nvarchar"));
		}
	}
}
