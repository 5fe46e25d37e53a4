namespace SecondOpinion.Migrations
{
    using System.Data.Entity;
    using System.Data.Entity.Migrations;

    /// <summary>
    /// Migration settings for the DataConnect context, which owns the brisatraintakeform table.
    /// </summary>
    internal sealed class Configuration : DbMigrationsConfiguration<SecondOpinion.Models.DataConnect>
    {
        public Configuration()
        {
            // Schema changes happen only through explicit migration classes like BRISATRA, never
            // automatically.
            AutomaticMigrationsEnabled = false;
        }

        /// <summary>
        /// Left empty, so no data is inserted when migrations run.
        /// </summary>
        protected override void Seed(SecondOpinion.Models.DataConnect context)
        {
        }
    }
}
