// Stand-in for MySql.Data.Entity (the EF6 provider of Connector/NET, served by no registry).
// Only here so the migration Configurations compile: the schema is created from the model by
// MySqlProviderServices, never by migrations (their model snapshots are missing).
using System.Collections.Generic;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;

namespace MySql.Data.Entity
{
    public class MySqlMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            throw new System.NotSupportedException("Migrations are not supported: the schema is created from the model.");
        }
    }
}
