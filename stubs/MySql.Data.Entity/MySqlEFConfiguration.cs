// Stand-in for MySql.Data.Entity (the EF6 provider of Connector/NET, served by no registry):
// the code-based EF6 configuration that registers the MySQL provider. It registers no migration
// SQL generator, so EF creates a new database from the model (DbCreateDatabase).
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using MySql.Data.MySqlClient;

namespace MySql.Data.Entity
{
    public class MySqlEFConfiguration : DbConfiguration
    {
        public MySqlEFConfiguration()
        {
            SetProviderServices("MySql.Data.MySqlClient", MySqlProviderServices.Instance);
            SetProviderFactory("MySql.Data.MySqlClient", MySqlClientFactory.Instance);
            SetDefaultConnectionFactory(new MySqlConnectionFactory());
            SetTableExistenceChecker("MySql.Data.MySqlClient", new MySqlTableExistenceChecker());
        }
    }

    // Makes a MySqlConnection from a connection string or, for a bare name, for that database.
    public class MySqlConnectionFactory : IDbConnectionFactory
    {
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            return new MySqlConnection(nameOrConnectionString.Contains("=") ? nameOrConnectionString : "database=" + nameOrConnectionString);
        }
    }

    // Lets EF create the model's tables in a database that exists but holds none of them.
    public class MySqlTableExistenceChecker : TableExistenceChecker
    {
        public override bool AnyModelTableExistsInDatabase(ObjectContext context, DbConnection connection, IEnumerable<EntitySet> modelTables, string edmMetadataContextTableName)
        {
            var names = modelTables.Select(GetTableName).Concat(new[] { edmMetadataContextTableName }).ToList();
            bool opened = connection.State != System.Data.ConnectionState.Open;
            if (opened) connection.Open();
            try
            {
                using (var cmd = (MySqlCommand)connection.CreateCommand())
                {
                    // counted, not read: information_schema names come as utf8mb3, which MySql.Data 6.9 can't decode
                    cmd.CommandText = "SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME IN ("
                        + string.Join(", ", names.Select((n, i) => "@t" + i)) + ")";
                    for (int i = 0; i < names.Count; i++) cmd.Parameters.AddWithValue("@t" + i, names[i]);
                    return System.Convert.ToInt64(cmd.ExecuteScalar()) > 0;
                }
            }
            finally
            {
                if (opened) connection.Close();
            }
        }

        protected override string GetTableName(EntitySet modelTable) => modelTable.Table ?? modelTable.Name;
    }
}
