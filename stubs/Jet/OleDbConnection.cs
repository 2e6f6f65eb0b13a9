// Stand-in for the Jet OLE DB provider: System.Data.OleDb over SQLite (Mono.Data.Sqlite). Compiled as
// source into each program so it is chosen over Mono's System.Data.OleDb, which cannot be used.
// OleDbConnection: only the members the code calls. Open maps "Data Source=C:\pdu.mdb" to the shared
// SQLite file (see JetDatabase.cs) and fails when that file does not exist; Close also closes the
// readers still open on the connection.
namespace System.Data.OleDb
{
    using System.Collections.Generic;
    using Jet;
    using Mono.Data.Sqlite;

    public class OleDbConnection
    {
        private readonly List<OleDbDataReader> readers = new List<OleDbDataReader>();
        private SqliteConnection connection;
        private string connectionString = "";

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString
        {
            get
            {
                return connectionString;
            }
            set
            {
                connectionString = value ?? "";
            }
        }

        public void Open()
        {
            if (connection != null)
            {
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            }
            connection = JetDatabase.Open(JetDatabase.GetFilePath(connectionString));
        }

        public void Close()
        {
            foreach (OleDbDataReader reader in readers.ToArray())
            {
                reader.Close();
            }
            readers.Clear();
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }

        internal bool IsOpen
        {
            get
            {
                return connection != null;
            }
        }

        // The open SQLite connection a command runs on; like OleDb, one open reader at a time.
        internal SqliteConnection GetConnectionFor(string method)
        {
            if (connection == null)
            {
                throw new InvalidOperationException(method + " requires an open and available Connection. The connection's current state is closed.");
            }
            if (readers.Count > 0)
            {
                throw new InvalidOperationException("There is already an open DataReader associated with this Connection which must be closed first.");
            }
            return connection;
        }

        internal void AddReader(OleDbDataReader reader)
        {
            readers.Add(reader);
        }

        internal void RemoveReader(OleDbDataReader reader)
        {
            readers.Remove(reader);
        }
    }
}
