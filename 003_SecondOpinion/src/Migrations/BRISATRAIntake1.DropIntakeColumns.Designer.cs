namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class BRISATRAIntake1 : DbMigration, IMigrationMetadata
    {
    }
}
