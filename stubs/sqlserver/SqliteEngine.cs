// Stand-in for SQL Server's databases: one SQLite file per database name, <name>.db in the folder named
// by PDU_MSSQL_DIR (default /var/lib/pdu-mssql); a name with no file yet starts as an empty database.
// A batch is split into statements at top-level ";". Each statement is rewritten by the same code as
// the OleDb stand-in (Jet.JetSql: TOP n, month(), ...) and run with its @name parameters. Besides:
//   SET ...                                   accepted and ignored (connection options)
//   USE name                                  changes the current database
//   IF OBJECT_ID('t') IS [NOT] NULL statement runs the statement only when table t is absent (present)
// SQLite's errors come back as SQL Server's numbers where one fits (208 no table, 207 no column,
// 102 syntax, 2714 table exists, 137 undeclared parameter), otherwise 50000.
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using Mono.Data.Sqlite;

    internal sealed class StatementResult
    {
        public string[] Columns;
        public List<object[]> Rows;

        // Rows the statement changed or returned; -1 when it reports none.
        public long Count = -1;

        // TDS CurCmd: 0xC1 SELECT, 0xC3 INSERT, 0xC4 DELETE, 0xC5 UPDATE, else 0.
        public byte Command;

        public int ErrorNumber;
        public string ErrorMessage;

        // The database a USE made current.
        public string NewDatabase;
        public string OldDatabase;
    }

    internal sealed class SqlServerException : Exception
    {
        public readonly int Number;

        public SqlServerException(int number, string message)
            : base(message)
        {
            Number = number;
        }
    }

    internal sealed class SqliteEngine : IDisposable
    {
        public const string FolderVariable = "PDU_MSSQL_DIR";
        public const string DefaultFolder = "/var/lib/pdu-mssql";

        // Seconds a statement keeps retrying while another connection holds the write lock.
        private const int BusyTimeoutSeconds = 30;

        private static readonly Regex DatabaseName = new Regex(@"^[A-Za-z0-9_][A-Za-z0-9_\-]*$");
        private static readonly Regex UseStatement = new Regex(@"^USE\s+\[?(?<name>[^\]\s]+)\]?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex SetStatement = new Regex(@"^SET\s", RegexOptions.IgnoreCase);
        private static readonly Regex IfObjectId = new Regex(
            @"^IF\s+OBJECT_ID\s*\(\s*N?'(?<name>[^']+)'\s*(,\s*N?'[^']*'\s*)?\)\s+IS\s+(?<not>NOT\s+)?NULL\s+(?<body>.+)$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex FirstWord = new Regex(@"^\w+");

        private SqliteConnection connection;

        public string Database { get; private set; }

        public static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(FolderVariable);
                return Path.GetFullPath(string.IsNullOrEmpty(folder) ? DefaultFolder : folder);
            }
        }

        public SqliteEngine(string database)
        {
            Open(database);
        }

        // Closes the current database and opens another; the name is not case-sensitive.
        public void Open(string database)
        {
            if (!DatabaseName.IsMatch(database ?? ""))
            {
                throw new SqlServerException(4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
            }
            Directory.CreateDirectory(Folder);
            string path = Path.Combine(Folder, database.ToLowerInvariant() + ".db");
            SqliteConnection opened = new SqliteConnection("Data Source=" + path
                + ";Version=3;Journal Mode=Wal;Pooling=False;Default Timeout=" + BusyTimeoutSeconds);
            opened.Open();
            if (connection != null)
            {
                connection.Dispose();
            }
            connection = opened;
            Database = database;
        }

        public void Dispose()
        {
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }

        // Runs the statements of a batch in order; stops after the first that fails.
        public List<StatementResult> Execute(string batch, IDictionary<string, object> parameters)
        {
            List<StatementResult> results = new List<StatementResult>();
            foreach (Statement statement in Split(batch))
            {
                StatementResult result;
                try
                {
                    result = Run(statement.Text, statement.Parameters, parameters);
                }
                catch (SqlServerException e)
                {
                    result = new StatementResult { ErrorNumber = e.Number, ErrorMessage = e.Message };
                }
                catch (SqliteException e)
                {
                    result = Translate(e);
                }
                catch (Exception e)
                {
                    result = new StatementResult { ErrorNumber = 50000, ErrorMessage = e.Message };
                }
                results.Add(result);
                if (result.ErrorMessage != null)
                {
                    break;
                }
            }
            return results;
        }

        private StatementResult Run(string text, List<string> names, IDictionary<string, object> parameters)
        {
            if (SetStatement.IsMatch(text))
            {
                // Because SET is ignored, SET NOCOUNT ON does not stop row counts from being
                // reported, unlike SQL Server, which then leaves the count out of DONE.
                return new StatementResult();
            }

            Match use = UseStatement.Match(text);
            if (use.Success)
            {
                string old = Database;
                Open(use.Groups["name"].Value);
                return new StatementResult { NewDatabase = Database, OldDatabase = old };
            }

            Match condition = IfObjectId.Match(text);
            if (condition.Success)
            {
                // The optional second argument of OBJECT_ID, the object type, is matched by the
                // pattern but never checked, so any table or view with that name counts; SQL
                // Server gives NULL when the object is of another type.
                bool exists = TableExists(condition.Groups["name"].Value);
                bool wanted = condition.Groups["not"].Success;
                if (exists != wanted)
                {
                    return new StatementResult();
                }
                return Run(condition.Groups["body"].Value, names, parameters);
            }

            string verb = FirstWord.Match(text).Value.ToUpperInvariant();
            using (SqliteCommand command = new SqliteCommand(Jet.JetSql.Rewrite(text), connection))
            {
                foreach (string name in names)
                {
                    object value;
                    // Parameters come only from the caller, and a plain batch passes none, so any
                    // @name in a batch ends in error 137, even one the batch itself DECLAREs; SQL
                    // Server accepts local variables declared in the batch.
                    if (!parameters.TryGetValue(name, out value))
                    {
                        throw new SqlServerException(137, "Must declare the scalar variable \"" + name + "\".");
                    }
                    command.Parameters.Add(new SqliteParameter(name, value ?? DBNull.Value));
                }
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    StatementResult result = new StatementResult();
                    if (reader.FieldCount > 0)
                    {
                        result.Command = 0xC1;
                        result.Columns = new string[reader.FieldCount];
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            result.Columns[i] = reader.GetName(i);
                        }
                        result.Rows = new List<object[]>();
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            result.Rows.Add(row);
                        }
                        result.Count = result.Rows.Count;
                    }
                    else if (verb == "INSERT" || verb == "UPDATE" || verb == "DELETE")
                    {
                        result.Command = verb == "INSERT" ? (byte)0xC3 : verb == "DELETE" ? (byte)0xC4 : (byte)0xC5;
                        result.Count = reader.RecordsAffected;
                    }
                    return result;
                }
            }
        }

        private bool TableExists(string name)
        {
            // dbo.groupinfo, [groupinfo]: the last part, without brackets.
            string[] parts = name.Split('.');
            // Only the last part is compared, so a schema or database prefix never narrows the
            // match as it would in SQL Server.
            string table = parts[parts.Length - 1].Trim('[', ']');
            using (SqliteCommand command = new SqliteCommand(
                "SELECT count(*) FROM sqlite_master WHERE type IN ('table','view') AND name = @name COLLATE NOCASE", connection))
            {
                command.Parameters.Add(new SqliteParameter("@name", table));
                return Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
        }

        private static StatementResult Translate(SqliteException e)
        {
            // Mono.Data.Sqlite puts SQLite's own message on the last line.
            string[] lines = e.Message.Split('\n');
            string message = lines[lines.Length - 1].Trim();
            int number = 50000;
            Match m;
            if ((m = Regex.Match(message, @"^no such table: (.+)$")).Success)
            {
                number = 208;
                message = "Invalid object name '" + m.Groups[1].Value + "'.";
            }
            else if ((m = Regex.Match(message, @"^no such column: (.+)$")).Success)
            {
                number = 207;
                message = "Invalid column name '" + m.Groups[1].Value + "'.";
            }
            else if ((m = Regex.Match(message, "^near \"(.*)\": syntax error$")).Success)
            {
                number = 102;
                message = "Incorrect syntax near '" + m.Groups[1].Value + "'.";
            }
            else if ((m = Regex.Match(message, @"^table (\S+) already exists$")).Success)
            {
                number = 2714;
                message = "There is already an object named '" + m.Groups[1].Value + "' in the database.";
            }
            return new StatementResult { ErrorNumber = number, ErrorMessage = message };
        }

        private sealed class Statement
        {
            public string Text;
            public List<string> Parameters;
        }

        // Splits at ";" outside quotes, [names] and comments; each statement starts at its first
        // word (leading comments dropped) and lists the @names it uses (not @@functions).
        private static List<Statement> Split(string batch)
        {
            List<Statement> statements = new List<Statement>();
            List<string> names = new List<string>();
            int start = -1;
            int i = 0;
            batch = batch ?? "";
            while (i <= batch.Length)
            {
                if (i == batch.Length || batch[i] == ';')
                {
                    if (start >= 0)
                    {
                        statements.Add(new Statement { Text = batch.Substring(start, i - start).TrimEnd(), Parameters = names });
                    }
                    names = new List<string>();
                    start = -1;
                    i++;
                    continue;
                }
                char c = batch[i];
                char next = i + 1 < batch.Length ? batch[i + 1] : '\0';
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }
                if (c == '-' && next == '-')
                {
                    int end = batch.IndexOf('\n', i);
                    i = end < 0 ? batch.Length : end + 1;
                    continue;
                }
                if (c == '/' && next == '*')
                {
                    int end = batch.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? batch.Length : end + 2;
                    continue;
                }
                if (start < 0)
                {
                    start = i;
                }
                if (c == '\'' || c == '"' || c == '[')
                {
                    char close = c == '[' ? ']' : c;
                    i++;
                    while (i < batch.Length)
                    {
                        if (batch[i] == close)
                        {
                            if (i + 1 < batch.Length && batch[i + 1] == close)
                            {
                                i += 2;
                                continue;
                            }
                            break;
                        }
                        i++;
                    }
                    i = Math.Min(i + 1, batch.Length);
                    continue;
                }
                if (c == '@')
                {
                    int end = i + 1;
                    while (end < batch.Length && (char.IsLetterOrDigit(batch[end]) || batch[end] == '_' || batch[end] == '@' || batch[end] == '#' || batch[end] == '$'))
                    {
                        end++;
                    }
                    string name = batch.Substring(i, end - i);
                    if (name.Length > 1 && !name.StartsWith("@@", StringComparison.Ordinal) && !names.Contains(name))
                    {
                        names.Add(name);
                    }
                    i = end;
                    continue;
                }
                i++;
            }
            return statements;
        }
    }
}
