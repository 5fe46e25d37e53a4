// Stand-in for MySql.Data.Entity (the EF6 provider of Connector/NET, served by no registry):
// the provider services EF6 calls for MySQL/MariaDB through MySql.Data.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure.Annotations;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace MySql.Data.MySqlClient
{
    public class MySqlProviderServices : DbProviderServices
    {
        public static readonly MySqlProviderServices Instance = new MySqlProviderServices();

        // MariaDB 10.6+ names utf8 "utf8mb3" (information_schema, SHOW WARNINGS after any statement
        // with a warning); MySql.Data 6.9 knows only "utf8" and throws on reading such a column.
        static MySqlProviderServices()
        {
            var map = (System.Collections.IDictionary)typeof(MySqlConnection).Assembly.GetType("MySql.Data.MySqlClient.CharSetMap")
                .GetField("mapping", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            if (!map.Contains("utf8mb3")) map["utf8mb3"] = map["utf8"];
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new MySqlProviderManifest(manifestToken);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            string version;
            if (connection.State == ConnectionState.Open) version = connection.ServerVersion;
            else using (var c = Open(connection, false)) version = c.ServerVersion;
            // MariaDB reports e.g. "5.5.5-10.11.6-MariaDB": the real version follows "5.5.5-"
            if (version.StartsWith("5.5.5-")) version = version.Substring(6);
            var parts = version.Split('.', '-');
            return parts[0] + "." + parts[1];
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var gen = new MySqlSqlGenerator();
            var cmd = new MySqlCommand(gen.Generate(commandTree));
            foreach (var p in commandTree.Parameters) cmd.Parameters.Add(CreateParameter(p.Key, p.Value, null));
            foreach (var p in gen.Parameters) cmd.Parameters.Add(p);
            return CreateCommandDefinition(cmd);
        }

        internal static MySqlParameter CreateParameter(string name, TypeUsage type, object value)
        {
            var p = new MySqlParameter { ParameterName = name };
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: p.DbType = DbType.Boolean; break;
                case PrimitiveTypeKind.Byte: p.DbType = DbType.Byte; break;
                case PrimitiveTypeKind.SByte: p.DbType = DbType.SByte; break;
                case PrimitiveTypeKind.Int16: p.DbType = DbType.Int16; break;
                case PrimitiveTypeKind.Int32: p.DbType = DbType.Int32; break;
                case PrimitiveTypeKind.Int64: p.DbType = DbType.Int64; break;
                case PrimitiveTypeKind.Decimal: p.DbType = DbType.Decimal; break;
                case PrimitiveTypeKind.Double: p.DbType = DbType.Double; break;
                case PrimitiveTypeKind.Single: p.DbType = DbType.Single; break;
                case PrimitiveTypeKind.String: p.DbType = DbType.String; break;
                case PrimitiveTypeKind.DateTime: p.DbType = DbType.DateTime; break;
                case PrimitiveTypeKind.Time: p.DbType = DbType.Time; break;
                case PrimitiveTypeKind.Guid: p.DbType = DbType.Guid; break;
                case PrimitiveTypeKind.Binary: p.DbType = DbType.Binary; break;
            }
            p.Value = value ?? DBNull.Value;
            return p;
        }

        // The settings of a connection (a clone keeps the password that an opened one no longer shows).
        static MySqlConnectionStringBuilder Settings(DbConnection connection) =>
            new MySqlConnectionStringBuilder(((MySqlConnection)((ICloneable)connection).Clone()).ConnectionString);

        // A new connection to the server of the given one, on its database or on none.
        static MySqlConnection Open(DbConnection connection, bool withDatabase)
        {
            var b = Settings(connection);
            if (!withDatabase) b.Database = "";
            var c = new MySqlConnection(b.ConnectionString);
            c.Open();
            return c;
        }

        static string Database(DbConnection connection) => Settings(connection).Database;

        static void Execute(MySqlConnection c, int? timeout, string sql)
        {
            using (var cmd = new MySqlCommand(sql, c))
            {
                if (timeout != null) cmd.CommandTimeout = timeout.Value;
                cmd.ExecuteNonQuery();
            }
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            using (var c = Open(connection, false))
            using (var cmd = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @db", c))
            {
                cmd.Parameters.AddWithValue("@db", Database(connection));
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            using (var c = Open(connection, false)) Execute(c, commandTimeout, "DROP DATABASE IF EXISTS " + MySqlSqlGenerator.Quote(Database(connection)));
        }

        // Creates the database if it is missing and the model's tables in it.
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            if (!DbDatabaseExists(connection, commandTimeout, storeItemCollection))
                using (var c = Open(connection, false))
                    Execute(c, commandTimeout, "CREATE DATABASE " + MySqlSqlGenerator.Quote(Database(connection)) + " CHARACTER SET utf8mb4");
            using (var c = Open(connection, true))
                foreach (var statement in Ddl(storeItemCollection)) Execute(c, commandTimeout, statement);
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            return string.Concat(Ddl(storeItemCollection).Select(s => s + ";\n"));
        }

        const string IndexAnnotationName = "http://schemas.microsoft.com/ado/2013/11/edm/customannotation:Index";

        static IEnumerable<string> Ddl(StoreItemCollection items)
        {
            var container = items.GetItems<EntityContainer>().Single();
            var sets = container.BaseEntitySets.OfType<EntitySet>().ToList();
            var constraints = container.BaseEntitySets.OfType<AssociationSet>()
                .Select(a => new { Set = a, C = a.ElementType.ReferentialConstraints.Single() }).ToList();
            // columns in keys, foreign keys and indexes can't be longtext
            var indexed = new HashSet<EdmProperty>();
            foreach (var es in sets) indexed.UnionWith(es.ElementType.KeyProperties);
            foreach (var a in constraints) indexed.UnionWith(a.C.ToProperties);
            var indexes = new List<string>();
            foreach (var es in sets)
            {
                var byName = new Dictionary<string, List<Tuple<int, EdmProperty, bool>>>();
                foreach (var p in es.ElementType.Properties)
                {
                    var ann = p.MetadataProperties.FirstOrDefault(m => m.Name == IndexAnnotationName)?.Value as IndexAnnotation;
                    if (ann == null) continue;
                    indexed.Add(p);
                    foreach (var ix in ann.Indexes)
                    {
                        string name = ix.Name ?? "IX_" + p.Name;
                        if (!byName.ContainsKey(name)) byName[name] = new List<Tuple<int, EdmProperty, bool>>();
                        byName[name].Add(Tuple.Create(ix.Order, p, ix.IsUnique));
                    }
                }
                foreach (var ix in byName)
                    indexes.Add("CREATE " + (ix.Value.Any(x => x.Item3) ? "UNIQUE " : "") + "INDEX " + Name(ix.Key) + " ON " + MySqlSqlGenerator.Quote(MySqlSqlGenerator.Table(es))
                        + " (" + string.Join(", ", ix.Value.OrderBy(x => x.Item1).Select(x => MySqlSqlGenerator.Quote(x.Item2.Name))) + ")");
            }
            foreach (var es in sets)
            {
                var cols = es.ElementType.Properties.Select(p => MySqlSqlGenerator.Quote(p.Name) + " " + ColumnType(p.TypeUsage, indexed.Contains(p))
                    + (p.Nullable ? " NULL" : " NOT NULL") + (p.StoreGeneratedPattern == StoreGeneratedPattern.Identity ? Identity(p.TypeUsage) : ""));
                yield return "CREATE TABLE " + MySqlSqlGenerator.Quote(MySqlSqlGenerator.Table(es)) + " (" + string.Join(", ", cols)
                    + ", PRIMARY KEY (" + string.Join(", ", es.ElementType.KeyMembers.Select(k => MySqlSqlGenerator.Quote(k.Name))) + ")) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4";
            }
            foreach (var ix in indexes) yield return ix;
            foreach (var a in constraints)
            {
                var principal = a.Set.AssociationSetEnds[a.C.FromRole.Name].EntitySet;
                var dependent = a.Set.AssociationSetEnds[a.C.ToRole.Name].EntitySet;
                yield return "ALTER TABLE " + MySqlSqlGenerator.Quote(MySqlSqlGenerator.Table(dependent)) + " ADD CONSTRAINT " + Name("FK_" + a.Set.Name)
                    + " FOREIGN KEY (" + string.Join(", ", a.C.ToProperties.Select(p => MySqlSqlGenerator.Quote(p.Name))) + ") REFERENCES "
                    + MySqlSqlGenerator.Quote(MySqlSqlGenerator.Table(principal)) + " (" + string.Join(", ", a.C.FromProperties.Select(p => MySqlSqlGenerator.Quote(p.Name))) + ")"
                    + (((AssociationEndMember)a.C.FromRole).DeleteBehavior == OperationAction.Cascade ? " ON DELETE CASCADE" : "");
            }
        }

        // MySQL names are at most 64 characters.
        static string Name(string name)
        {
            if (name.Length > 64)
                using (var md5 = MD5.Create())
                    name = name.Substring(0, 55) + "_" + BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(name))).Replace("-", "").Substring(0, 8);
            return MySqlSqlGenerator.Quote(name);
        }

        static string Identity(TypeUsage t)
        {
            switch (t.EdmType.Name)
            {
                case "guid": return " DEFAULT (UUID())";
                case "datetime": case "timestamp": return " DEFAULT CURRENT_TIMESTAMP(6)";
            }
            return " AUTO_INCREMENT";
        }

        static string ColumnType(TypeUsage t, bool indexed)
        {
            Facet f;
            Func<string, int?> facet = n => t.Facets.TryGetValue(n, false, out f) && f.Value != null && !f.IsUnbounded ? Convert.ToInt32(f.Value) : (int?)null;
            string name = t.EdmType.Name.ToLowerInvariant();
            switch (name)
            {
                case "bool": return "tinyint(1)";
                case "utinyint": return "tinyint unsigned";
                case "guid": return "char(36)";
                case "decimal": return "decimal(" + (facet("Precision") ?? 18) + ", " + (facet("Scale") ?? 2) + ")";
                case "datetime": case "timestamp": case "time": return name + "(" + (facet("Precision") ?? 6) + ")";
                case "varchar": case "char": case "varbinary": case "binary": return name + "(" + (facet("MaxLength") ?? 255) + ")";
                case "text": case "mediumtext": case "longtext": return indexed ? "varchar(255)" : name;
                case "blob": case "mediumblob": case "longblob": return indexed ? "varbinary(255)" : name;
            }
            return name;
        }
    }
}
