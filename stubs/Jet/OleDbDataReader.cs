// Stand-in for the Jet OLE DB provider: System.Data.OleDb over SQLite (Mono.Data.Sqlite).
// OleDbDataReader: only the members the code calls. The indexer gives the stored text as a string
// (every column is text) and DBNull for NULL, whose ToString() is "". Closing the connection closes
// the reader. IDataRecord because Form3.DevicePoll.cs reads a row through it; its other members hand on to
// the SQLite reader.
namespace System.Data.OleDb
{
    using Mono.Data.Sqlite;

    public sealed class OleDbDataReader : IDataRecord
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

        private SqliteDataReader Record
        {
            get
            {
                CheckOpen("a member");
                return reader;
            }
        }

        object IDataRecord.this[string name]
        {
            get
            {
                return Record[name];
            }
        }

        bool IDataRecord.GetBoolean(int i)
        {
            return Record.GetBoolean(i);
        }

        byte IDataRecord.GetByte(int i)
        {
            return Record.GetByte(i);
        }

        long IDataRecord.GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            return Record.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
        }

        char IDataRecord.GetChar(int i)
        {
            return Record.GetChar(i);
        }

        long IDataRecord.GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            return Record.GetChars(i, fieldoffset, buffer, bufferoffset, length);
        }

        IDataReader IDataRecord.GetData(int i)
        {
            return ((IDataRecord)Record).GetData(i);
        }

        string IDataRecord.GetDataTypeName(int i)
        {
            return Record.GetDataTypeName(i);
        }

        DateTime IDataRecord.GetDateTime(int i)
        {
            return Record.GetDateTime(i);
        }

        decimal IDataRecord.GetDecimal(int i)
        {
            return Record.GetDecimal(i);
        }

        double IDataRecord.GetDouble(int i)
        {
            return Record.GetDouble(i);
        }

        Type IDataRecord.GetFieldType(int i)
        {
            return Record.GetFieldType(i);
        }

        float IDataRecord.GetFloat(int i)
        {
            return Record.GetFloat(i);
        }

        Guid IDataRecord.GetGuid(int i)
        {
            return Record.GetGuid(i);
        }

        short IDataRecord.GetInt16(int i)
        {
            return Record.GetInt16(i);
        }

        int IDataRecord.GetInt32(int i)
        {
            return Record.GetInt32(i);
        }

        long IDataRecord.GetInt64(int i)
        {
            return Record.GetInt64(i);
        }

        int IDataRecord.GetOrdinal(string name)
        {
            return Record.GetOrdinal(name);
        }

        string IDataRecord.GetString(int i)
        {
            return Record.GetString(i);
        }

        object IDataRecord.GetValue(int i)
        {
            return Record.GetValue(i);
        }

        int IDataRecord.GetValues(object[] values)
        {
            return Record.GetValues(values);
        }

        bool IDataRecord.IsDBNull(int i)
        {
            return Record.IsDBNull(i);
        }
    }
}
