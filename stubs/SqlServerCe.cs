// Stand-in for SQL Server Compact's System.Data.SqlServerCe, which runs only on Windows: only the
// members DBConnection calls. Each SQL text goes, unchanged, to a PostgreSQL server through Npgsql.
// The .sdf file's name in "Data Source" names the database; PGHOST, PGPORT and PGUSER name the
// server (stubs/start-db.sh starts one and sets them).
using System.Data.Common;
using System.IO;
using Npgsql;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal readonly NpgsqlConnection Connection;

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
            Connection = new NpgsqlConnection(server.ConnectionString);
        }

        public ConnectionState State
        {
            get { return Connection.State; }
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Close()
        {
            Connection.Close();
        }
    }

    public class SqlCeCommand
    {
        readonly NpgsqlCommand command;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            command = new NpgsqlCommand(commandText, connection.Connection);
        }

        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }
    }

    public class SqlCeDataAdapter
    {
        readonly NpgsqlDataAdapter adapter;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection)
        {
            adapter = new NpgsqlDataAdapter(selectCommandText, connection.Connection);
        }

        public int Fill(DataSet dataSet)
        {
            return adapter.Fill(dataSet);
        }
    }
}
