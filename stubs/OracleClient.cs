// Stand-in for System.Data.OracleClient: the Oracle server and Oracle's client library can't be
// had here, so OracleConnection and OracleCommand hand every call on to SQLite through
// Mono.Data.Sqlite. The connection string is SQLite's, e.g. "Data Source=orders.db"; Oracle's
// :NAME bind variables are read by SQLite as they are.
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public class OracleConnection
    {
        internal readonly SqliteConnection Sqlite;

        public OracleConnection(string connectionString)
        {
            Sqlite = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            Sqlite.Open();
        }
    }

    public class OracleCommand
    {
        readonly SqliteCommand command;

        public OracleCommand(string commandText, OracleConnection connection)
        {
            command = new SqliteCommand(commandText, connection.Sqlite);
        }

        public SqliteParameterCollection Parameters
        {
            get { return command.Parameters; }
        }

        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }
    }
}
