// Stand-in for the Jet OLE DB provider: System.Data.OleDb over SQLite (Mono.Data.Sqlite).
// OleDbDataAdapter: built on a select command and filled into a DataTable, nothing more. Like the
// real adapter it opens and closes the connection itself only when it finds it closed.
namespace System.Data.OleDb
{
    using Mono.Data.Sqlite;

    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public int Fill(DataTable dataTable)
        {
            if (selectCommand == null)
            {
                throw new InvalidOperationException("The SelectCommand property has not been initialized before calling 'Fill'.");
            }
            OleDbConnection connection = selectCommand.Connection;
            if (connection == null)
            {
                throw new InvalidOperationException("Fill: SelectCommand.Connection property has not been initialized.");
            }
            bool opened = false;
            if (!connection.IsOpen)
            {
                connection.Open();
                opened = true;
            }
            try
            {
                using (SqliteCommand command = selectCommand.CreateSqliteCommand("Fill"))
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
                {
                    return adapter.Fill(dataTable);
                }
            }
            finally
            {
                if (opened)
                {
                    connection.Close();
                }
            }
        }
    }
}
