// Stand-in for the Jet OLE DB provider: System.Data.OleDb over SQLite (Mono.Data.Sqlite).
// OleDbDataReader: only the members the code calls. The indexer gives the stored text as a string
// (every column is text) and DBNull for NULL, whose ToString() is "". Closing the connection closes
// the reader.
namespace System.Data.OleDb
{
    using Mono.Data.Sqlite;

    public sealed class OleDbDataReader
    {
        private readonly OleDbConnection connection;
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;
        private bool closed;

        internal OleDbDataReader(OleDbConnection connection, SqliteCommand command, SqliteDataReader reader)
        {
            this.connection = connection;
            this.command = command;
            this.reader = reader;
            connection.AddReader(this);
        }

        public int FieldCount
        {
            get
            {
                CheckOpen("FieldCount");
                return reader.FieldCount;
            }
        }

        public object this[int index]
        {
            get
            {
                CheckOpen("GetValue");
                return reader.GetValue(index);
            }
        }

        public string GetName(int index)
        {
            CheckOpen("GetName");
            return reader.GetName(index);
        }

        public bool Read()
        {
            CheckOpen("Read");
            return reader.Read();
        }

        public void Close()
        {
            if (closed)
            {
                return;
            }
            closed = true;
            try
            {
                reader.Close();
                command.Dispose();
            }
            finally
            {
                connection.RemoveReader(this);
            }
        }

        public void Dispose()
        {
            Close();
        }

        private void CheckOpen(string method)
        {
            if (closed)
            {
                throw new InvalidOperationException("Invalid attempt to call " + method + " when reader is closed.");
            }
        }
    }
}
