// Stand-in for the Jet database file: where "Data Source=C:\pdu.mdb" lives on this machine, and how
// its SQLite file is opened. A drive-letter path names a file (lower-cased, as Windows matches names
// without regard to case) in the folder given by the environment variable PDU_DATA_DIR, or
// /var/lib/pdu when it is unset; so C:\pdu.mdb is $PDU_DATA_DIR/pdu.mdb for the service and the app
// alike. Any other Data Source is used as a path. Every connection runs in WAL mode with a busy
// timeout, so a thread can write while readers are open on other connections.
namespace Jet
{
    using System;
    using System.IO;
    using Mono.Data.Sqlite;

    internal static class JetDatabase
    {
        public const string DataDirectoryVariable = "PDU_DATA_DIR";
        public const string DefaultDataDirectory = "/var/lib/pdu";

        // Seconds a statement keeps retrying while another connection holds the write lock.
        private const int BusyTimeoutSeconds = 30;

        public static string DataDirectory
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(DataDirectoryVariable);
                if (string.IsNullOrEmpty(folder))
                {
                    folder = DefaultDataDirectory;
                }
                return Path.GetFullPath(folder);
            }
        }

        // The file named by the Data Source of a Jet connection string.
        public static string GetFilePath(string connectionString)
        {
            string source = null;
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int equals = part.IndexOf('=');
                if (equals < 0)
                {
                    continue;
                }
                string key = part.Substring(0, equals).Replace(" ", "");
                if (string.Equals(key, "DataSource", StringComparison.OrdinalIgnoreCase))
                {
                    source = part.Substring(equals + 1).Trim().Trim('"', '\'').Trim();
                }
            }
            if (string.IsNullOrEmpty(source))
            {
                throw new ArgumentException("The connection string names no Data Source: '" + connectionString + "'.");
            }
            return MapPath(source);
        }

        public static string MapPath(string source)
        {
            bool drivePath = source.Length >= 3 && char.IsLetter(source[0]) && source[1] == ':'
                && (source[2] == '\\' || source[2] == '/');
            if (!drivePath)
            {
                return Path.GetFullPath(source);
            }
            string[] parts = source.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            string name = parts[parts.Length - 1].ToLowerInvariant();
            return Path.Combine(DataDirectory, name);
        }

        // Opens an existing database file; a missing file is an error, as it is for Jet.
        public static SqliteConnection Open(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Could not find file '" + path + "'.", path);
            }
            string connectionString = "Data Source=" + path
                + ";Version=3;FailIfMissing=True;Journal Mode=Wal;Pooling=False"
                + ";Default Timeout=" + BusyTimeoutSeconds;
            SqliteConnection connection = new SqliteConnection(connectionString);
            try
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "PRAGMA busy_timeout = " + (BusyTimeoutSeconds * 1000);
                    command.ExecuteNonQuery();
                }
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            return connection;
        }
    }
}
