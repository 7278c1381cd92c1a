// Stands in for the MySQL Entity Framework 6 provider services (MySql.Data.Entity), which are not
// served: command trees to MariaDB SQL, and the database create/exists/delete calls of the
// initializers, over the MySqlConnector driver.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.IO;
using System.Linq;
using MySqlConnector;

namespace EFMySql
{
    public sealed class MySqlProviderServices : DbProviderServices
    {
        /// <summary>
        /// The MySQL provider registers under MySql.Data.MySqlClient; this stub registers under the
        /// MySqlConnector driver's name instead.
        /// </summary>
        public const string InvariantName = "MySqlConnector";

        public static readonly MySqlProviderServices Instance = new MySqlProviderServices();

        // When set, each tree and its SQL are appended to this file.
        static readonly string LogFile = Environment.GetEnvironmentVariable("EFMYSQL_LOG");

        MySqlProviderServices()
        {
            AddDependencyResolver(new SingletonDependencyResolver<TableExistenceChecker>(new TableChecker(), InvariantName));
        }

        /// <summary>
        /// The token is fixed here, whereas the MySQL provider derives it from the version of the
        /// connected server.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "MariaDB";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => new MySqlProviderManifest();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new MySqlCommand();
            if (LogFile != null) File.AppendAllText(LogFile, commandTree + "\n");
            command.CommandText = new SqlGenerator(command).Generate(commandTree);
            if (LogFile != null) File.AppendAllText(LogFile, "-> " + command.CommandText + "\n\n");
            return CreateCommandDefinition(command);
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            return string.Join(";\n", Tables(storeItemCollection).Select(CreateTable));
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            // The database may be there already, empty of the model's tables.
            var db = SqlGenerator.Quote(Database(connection));
            var script = DbCreateDatabaseScript(null, storeItemCollection);
            OnServer(connection, commandTimeout, "CREATE DATABASE IF NOT EXISTS " + db + "; USE " + db + ";\n" + script, null);
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            return Convert.ToInt64(OnServer(connection, commandTimeout, "SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @db", Database(connection))) > 0;
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            OnServer(connection, commandTimeout, "DROP DATABASE IF EXISTS " + SqlGenerator.Quote(Database(connection)), null);
        }

        static string Database(DbConnection connection) => new MySqlConnectionStringBuilder(connection.ConnectionString).Database;

        /// <summary>
        /// Runs sql on a copy of the connection that names no database (it may not exist yet);
        /// @db is the connection's database.
        /// </summary>
        static object OnServer(DbConnection connection, int? commandTimeout, string sql, string db)
        {
            var builder = new MySqlConnectionStringBuilder(connection.ConnectionString) { Database = "" };
            using (var server = ((MySqlConnection)connection).CloneWith(builder.ConnectionString))
            using (var command = new MySqlCommand(sql, server))
            {
                server.Open();
                if (commandTimeout.HasValue) command.CommandTimeout = commandTimeout.Value;
                command.Parameters.AddWithValue("db", db);
                return command.ExecuteScalar();
            }
        }

        static IEnumerable<EntitySet> Tables(StoreItemCollection items) =>
            items.GetItems<EntityContainer>().SelectMany(c => c.BaseEntitySets.OfType<EntitySet>());

        /// <summary>
        /// Tables get columns and a primary key only; unlike the MySQL provider, this stub creates
        /// no foreign key constraints for the model's associations.
        /// </summary>
        static string CreateTable(EntitySet set)
        {
            var type = set.ElementType;
            var columns = type.Properties.Select(p => SqlGenerator.Quote(p.Name) + " " + StoreType(p.TypeUsage)
                + (p.Nullable ? " NULL" : " NOT NULL")
                + (p.StoreGeneratedPattern == StoreGeneratedPattern.Identity ? " AUTO_INCREMENT" : ""));
            var key = "PRIMARY KEY (" + string.Join(", ", type.KeyMembers.Select(m => SqlGenerator.Quote(m.Name))) + ")";
            return "CREATE TABLE " + SqlGenerator.Quote(SqlGenerator.Table(set)) + " (\n  " + string.Join(",\n  ", columns.Concat(new[] { key })) + "\n)";
        }

        static string StoreType(TypeUsage type)
        {
            var name = type.EdmType.Name;
            Facet f;
            if (name == "varchar" && type.Facets.TryGetValue("MaxLength", false, out f)) return name + "(" + f.Value + ")";
            if (name == "datetime" && type.Facets.TryGetValue("Precision", false, out f) && f.Value != null) return name + "(" + f.Value + ")";
            return name;
        }

        /// <summary>
        /// Tells the initializers whether any model table is in the database, so an existing but
        /// empty database still gets its tables.
        /// </summary>
        class TableChecker : TableExistenceChecker
        {
            public override bool AnyModelTableExistsInDatabase(ObjectContext context, DbConnection connection, IEnumerable<EntitySet> modelTables, string edmMetadataContextTableName)
            {
                var command = (MySqlCommand)connection.CreateCommand();
                var names = modelTables.Select(SqlGenerator.Table).Select((t, i) => { command.Parameters.AddWithValue("t" + i, t); return "@t" + i; }).ToList();
                command.CommandText = "SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME IN (" + string.Join(", ", names) + ")";
                var open = connection.State == System.Data.ConnectionState.Open;
                if (!open) connection.Open();
                try { return Convert.ToInt64(command.ExecuteScalar()) > 0; }
                finally { if (!open) connection.Close(); }
            }
        }
    }
}
