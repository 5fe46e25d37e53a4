namespace SecondOpinion.Migrations
{
	using System.Data.Entity.Migrations;
	using System.Data.Entity.Migrations.Infrastructure;
	using System.Resources;

	public sealed partial class fitbitData : IMigrationMetadata
	{
		private readonly ResourceManager Resources = new ResourceManager(typeof(fitbitData));

		string IMigrationMetadata.Id
		{
			get { return "202110192205589_fitbitData"; }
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
