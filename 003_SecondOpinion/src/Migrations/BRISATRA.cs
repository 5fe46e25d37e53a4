using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;

namespace SecondOpinion.Migrations
{
    public sealed partial class BRISATRA : DbMigration, IMigrationMetadata
    {
    }
}
