// Stand-in for the Jet OLE DB provider: System.Data.OleDb over SQLite (Mono.Data.Sqlite).
// OleDbCommand: only the members the code calls. The text goes through JetSql.Rewrite; the values
// added to Parameters are bound to the "?" placeholders by position, whatever their names.
namespace System.Data.OleDb
{
    using Jet;
    using Mono.Data.Sqlite;

    public class OleDbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
        private string commandText = "";

        public OleDbCommand()
        {
            CommandType = CommandType.Text;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
            : this()
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText
        {
            get
            {
                return commandText;
            }
            set
            {
                commandText = value ?? "";
            }
        }

        public CommandType CommandType { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters
        {
            get
            {
                return parameters;
            }
        }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand command = CreateSqliteCommand("ExecuteReader");
            try
            {
                return new OleDbDataReader(Connection, command, command.ExecuteReader());
            }
            catch
            {
                command.Dispose();
                throw;
            }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = CreateSqliteCommand("ExecuteNonQuery"))
            {
                return command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
        }

        // The SQLite command for this text and these values, on the open connection.
        internal SqliteCommand CreateSqliteCommand(string method)
        {
            if (Connection == null)
            {
                throw new InvalidOperationException(method + ": Connection property has not been initialized.");
            }
            if (CommandType != CommandType.Text)
            {
                throw new NotSupportedException(method + ": only CommandType.Text is supported.");
            }
            if (commandText.Trim().Length == 0)
            {
                throw new InvalidOperationException(method + ": CommandText property has not been initialized");
            }
            SqliteConnection connection = Connection.GetConnectionFor(method);
            object[] values = parameters.GetValues();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = JetSql.Rewrite(commandText);
            foreach (object value in values)
            {
                // Unnamed, so Mono.Data.Sqlite binds them to the placeholders in order.
                SqliteParameter parameter = new SqliteParameter();
                parameter.Value = value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
