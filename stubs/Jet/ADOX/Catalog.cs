// Stand-in for ADOX (ADO Extensions for DDL) as login.cs uses it, over the SQLite file that stands
// for the Jet database (see ../JetDatabase.cs). Catalog.Create makes the database file and fails
// when it already exists; Tables.Append creates the table with its columns and fails when the table
// already exists. login.cs relies on both to seed its rows on the first start only.
namespace ADOX
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using Jet;
    using Mono.Data.Sqlite;

    public class Catalog
    {
        private readonly TableCollection tables;

        public Catalog()
        {
            tables = new TableCollection(this);
        }

        // An ADODB.Connection, or after Create the connection string of the new database.
        public object ActiveConnection { get; set; }

        public Tables Tables
        {
            get
            {
                return tables;
            }
        }

        public void Create(string ConnectString)
        {
            string path = JetDatabase.GetFilePath(ConnectString);
            if (File.Exists(path))
            {
                throw new COMException("Database already exists.");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (new FileStream(path, FileMode.CreateNew))
            {
            }
            using (JetDatabase.Open(path))
            {
            }
            ActiveConnection = ConnectString;
        }

        internal void Execute(string sql)
        {
            ADODB.Connection connection = ActiveConnection as ADODB.Connection;
            string connectionString = ActiveConnection as string;
            if (connection != null)
            {
                Execute(connection.GetSqliteConnection(), sql);
            }
            else if (connectionString != null)
            {
                using (SqliteConnection sqlite = JetDatabase.Open(JetDatabase.GetFilePath(connectionString)))
                {
                    Execute(sqlite, sql);
                }
            }
            else
            {
                throw new InvalidOperationException("Operation is not allowed on an object referencing a closed or invalid connection.");
            }
        }

        private static void Execute(SqliteConnection connection, string sql)
        {
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }
    }

    internal sealed class TableCollection : Tables
    {
        private readonly Catalog catalog;

        public TableCollection(Catalog catalog)
        {
            this.catalog = catalog;
        }

        // CREATE TABLE with every column as text compared without regard to case, as Jet does.
        public void Append(object Item)
        {
            Table table = Item as Table;
            if (table == null)
            {
                throw new ArgumentException("Tables.Append takes an ADOX.Table.", "Item");
            }
            if (string.IsNullOrEmpty(table.Name))
            {
                throw new ArgumentException("The table has no name.", "Item");
            }
            string[] names = table.ColumnNames;
            if (names.Length == 0)
            {
                throw new ArgumentException("The table " + table.Name + " has no columns.", "Item");
            }
            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE ").Append(Quote(table.Name)).Append(" (");
            for (int i = 0; i < names.Length; i++)
            {
                if (i > 0)
                {
                    sql.Append(", ");
                }
                sql.Append(Quote(names[i])).Append(" TEXT COLLATE NOCASE");
            }
            sql.Append(")");
            catalog.Execute(sql.ToString());
        }

        public IEnumerator GetEnumerator()
        {
            throw new NotSupportedException("The ADOX stand-in does not list tables.");
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
