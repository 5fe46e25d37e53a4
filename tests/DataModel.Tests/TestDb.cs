using System.Configuration;
using MySql.Data.MySqlClient;

namespace DataModel.Tests
{
    /// <summary>Drops a test database named in App.config, so the program's own code starts from nothing.</summary>
    static class TestDb
    {
        public static void Drop(string connectionName)
        {
            var builder = new MySqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[connectionName].ConnectionString);
            var database = builder.Database;
            builder.Database = "";
            using (var conn = new MySqlConnection(builder.ConnectionString))
            {
                conn.Open();
                // Asked first: MySql.Data 6.9.12 fails on the warning of DROP DATABASE IF EXISTS.
                var exists = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @db", conn);
                exists.Parameters.AddWithValue("@db", database);
                if (System.Convert.ToInt32(exists.ExecuteScalar()) > 0)
                    new MySqlCommand("DROP DATABASE `" + database + "`", conn).ExecuteNonQuery();
            }
        }
    }
}
