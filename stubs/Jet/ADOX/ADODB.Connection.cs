// Stand-in for ADODB (ActiveX Data Objects) as login.cs uses it: a connection to the SQLite file that
// stands for the Jet database (see ../JetDatabase.cs), handed to ADOX.Catalog.ActiveConnection.
// Open fails when the file does not exist.
namespace ADODB
{
    using System;
    using Jet;
    using Mono.Data.Sqlite;

    public class Connection
    {
        private SqliteConnection connection;

        public void Open(string ConnectionString, object UserID, object Password, int Options)
        {
            if (connection != null)
            {
                throw new InvalidOperationException("Operation is not allowed when the object is open.");
            }
            connection = JetDatabase.Open(JetDatabase.GetFilePath(ConnectionString));
        }

        public void Close()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("Operation is not allowed when the object is closed.");
            }
            connection.Dispose();
            connection = null;
        }

        internal SqliteConnection GetSqliteConnection()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("Operation is not allowed when the object is closed.");
            }
            return connection;
        }
    }
}
