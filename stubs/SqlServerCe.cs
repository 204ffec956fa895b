// Stand-in for SQL Server Compact's System.Data.SqlServerCe, which runs only on Windows: only the
// members DBConnection calls. Each SQL text goes, unchanged, to a PostgreSQL server through Npgsql.
// The .sdf file's name in "Data Source" names the database; PGHOST, PGPORT and PGUSER name the
// server (stubs/start-db.sh starts one and sets them).
using System.Data.Common;
using System.IO;
using Npgsql;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A compact database is a file and holds no server: an open connection here takes a pooled
    /// server connection only while one of its statements or transactions runs, so connections left
    /// open cost none.
    /// </summary>
    public class SqlCeConnection
    {
        readonly string serverConnectionString;
        ConnectionState state = ConnectionState.Closed;

        public SqlCeConnection(string connectionString)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder();
            given.ConnectionString = connectionString;
            // The folder may come as a file: URI with '\' before the file name.
            string file = given["Data Source"].ToString().Replace('\\', '/');
            NpgsqlConnectionStringBuilder server = new NpgsqlConnectionStringBuilder();
            server.Host = Environment.GetEnvironmentVariable("PGHOST") ?? "localhost";
            server.Port = int.Parse(Environment.GetEnvironmentVariable("PGPORT") ?? "5432");
            server.Username = Environment.GetEnvironmentVariable("PGUSER") ?? Environment.UserName;
            server.Database = Path.GetFileNameWithoutExtension(file);
            serverConnectionString = server.ConnectionString;
        }

        public ConnectionState State
        {
            get { return state; }
        }

        public void Open()
        {
            state = ConnectionState.Open;
        }

        public void Close()
        {
            state = ConnectionState.Closed;
        }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(OpenServer());
        }

        internal NpgsqlConnection OpenServer()
        {
            if (state != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            NpgsqlConnection server = new NpgsqlConnection(serverConnectionString);
            server.Open();
            return server;
        }
    }

    /// <summary>
    /// Holds one server connection, in a server transaction, from BeginTransaction until Commit or
    /// Rollback; the commands given it run on that connection.
    /// </summary>
    public class SqlCeTransaction
    {
        internal readonly NpgsqlConnection Server;
        readonly NpgsqlTransaction transaction;

        internal SqlCeTransaction(NpgsqlConnection server)
        {
            Server = server;
            transaction = server.BeginTransaction();
        }

        public void Commit()
        {
            using (Server)
                transaction.Commit();
        }

        public void Rollback()
        {
            using (Server)
                transaction.Rollback();
        }
    }

    /// <summary>
    /// Holds a server connection only inside ExecuteNonQuery, so Dispose has nothing to release.
    /// </summary>
    public class SqlCeCommand : IDisposable
    {
        readonly string commandText;
        readonly SqlCeConnection connection;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }

        public SqlCeTransaction Transaction { get; set; }

        public int ExecuteNonQuery()
        {
            if (Transaction != null)
                using (NpgsqlCommand command = new NpgsqlCommand(commandText, Transaction.Server))
                    return command.ExecuteNonQuery();
            using (NpgsqlConnection server = connection.OpenServer())
            using (NpgsqlCommand command = new NpgsqlCommand(commandText, server))
                return command.ExecuteNonQuery();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Holds a server connection only inside Fill, so Dispose has nothing to release.
    /// </summary>
    public class SqlCeDataAdapter : IDisposable
    {
        readonly string selectCommandText;
        readonly SqlCeConnection connection;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection)
        {
            this.selectCommandText = selectCommandText;
            this.connection = connection;
        }

        public int Fill(DataSet dataSet)
        {
            using (NpgsqlConnection server = connection.OpenServer())
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(selectCommandText, server))
                return adapter.Fill(dataSet);
        }

        public void Dispose()
        {
        }
    }
}
