// Stand-in for SQL Server: the TDS listener, and one thread per client connection with its own
// SQLite connection ([MS-TDS] 2.2: packets, PRELOGIN, LOGIN7, SQLBatch, RPC).
//   PRELOGIN  answered with version 14.0 and encryption not supported, so nothing is encrypted
//   LOGIN7    any user and password; the database named in the login becomes current; TDS 7.2-7.4
//   SQLBatch  the batch runs as statements (SqliteEngine); results, row counts, errors per statement
//   RPC       sp_executesql (statement, declarations, then the @name values: NVARCHAR/NCHAR,
//             VARCHAR/CHAR, also as PLP (MAX), INTN and fixed INT1-8, BITN, FLTN); sp_reset_connection
//   Attention answered with DONE(attention)
// The reset-connection bits of a request's packet header make the login database current again.
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    internal static class TdsServer
    {
        private static int connections;

        public static void Run(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + port + ", databases in " + SqliteEngine.Folder);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                int id = Interlocked.Increment(ref connections) + 50;
                Thread thread = new Thread(() => new TdsConnection(client, id).Run());
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }

    internal sealed class TdsConnection
    {
        private const byte PacketSqlBatch = 0x01;
        private const byte PacketRpc = 0x03;
        private const byte PacketReply = 0x04;
        private const byte PacketAttention = 0x06;
        private const byte PacketLogin7 = 0x10;
        private const byte PacketPrelogin = 0x12;

        private const byte StatusEndOfMessage = 0x01;
        private const byte StatusResetConnection = 0x08;
        private const byte StatusResetConnectionSkipTran = 0x10;

        private const uint Tds72 = 0x72090002;
        private const uint Tds74 = 0x74000004;
        private const ushort ProcExecuteSql = 10;
        private const string ServerName = "PDU-MSSQL";

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly int spid;
        private int packetSize = 4096;
        private SqliteEngine engine;
        private string loginDatabase;

        public TdsConnection(TcpClient client, int spid)
        {
            this.client = client;
            this.spid = spid;
            client.NoDelay = true;
            stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                byte type;
                byte status;
                byte[] payload;
                while (ReadMessage(out type, out status, out payload))
                {
                    if (engine != null && (status & (StatusResetConnection | StatusResetConnectionSkipTran)) != 0)
                    {
                        Reset();
                    }
                    switch (type)
                    {
                        case PacketPrelogin:
                            Send(Prelogin());
                            break;
                        case PacketLogin7:
                            Send(Login(payload));
                            break;
                        case PacketSqlBatch:
                            Send(Batch(payload));
                            break;
                        case PacketRpc:
                            Send(Rpc(payload));
                            break;
                        case PacketAttention:
                            TdsWriter attention = new TdsWriter();
                            attention.Done(TdsWriter.TokenDone, TdsWriter.DoneAttention, 0, 0);
                            Send(attention.ToArray());
                            break;
                        default:
                            TdsWriter error = new TdsWriter();
                            error.Error(50000, 16, "Requests of type 0x" + type.ToString("X2") + " are not supported.", ServerName);
                            error.Done(TdsWriter.TokenDone, TdsWriter.DoneError, 0, 0);
                            Send(error.ToArray());
                            break;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (Exception e)
            {
                Console.WriteLine("connection " + spid + ": " + e);
            }
            finally
            {
                if (engine != null)
                {
                    engine.Dispose();
                }
                client.Close();
            }
        }

        private void Reset()
        {
            if (!string.Equals(engine.Database, loginDatabase, StringComparison.OrdinalIgnoreCase))
            {
                engine.Open(loginDatabase);
            }
        }

        // Reads the packets of one message; false when the client has gone.
        private bool ReadMessage(out byte type, out byte status, out byte[] payload)
        {
            type = 0;
            status = 0;
            payload = null;
            MemoryStream data = new MemoryStream();
            bool first = true;
            while (true)
            {
                byte[] header = ReadExactly(8);
                if (header == null)
                {
                    return false;
                }
                if (first)
                {
                    type = header[0];
                    status = header[1];
                    first = false;
                }
                int length = (header[2] << 8) | header[3];
                byte[] body = ReadExactly(length - 8);
                if (body == null)
                {
                    return false;
                }
                data.Write(body, 0, body.Length);
                if ((header[1] & StatusEndOfMessage) != 0)
                {
                    payload = data.ToArray();
                    return true;
                }
            }
        }

        private byte[] ReadExactly(int count)
        {
            byte[] data = new byte[Math.Max(count, 0)];
            int read = 0;
            while (read < data.Length)
            {
                int n = stream.Read(data, read, data.Length - read);
                if (n <= 0)
                {
                    return null;
                }
                read += n;
            }
            return data;
        }

        // Writes a reply as packets of the negotiated size.
        private void Send(byte[] data)
        {
            int room = packetSize - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(room, data.Length - offset);
                bool last = offset + n >= data.Length;
                int length = n + 8;
                byte[] packet = new byte[length];
                packet[0] = PacketReply;
                packet[1] = last ? StatusEndOfMessage : (byte)0;
                packet[2] = (byte)(length >> 8);
                packet[3] = (byte)length;
                packet[4] = (byte)(spid >> 8);
                packet[5] = (byte)spid;
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            }
            while (offset < data.Length);
            stream.Flush();
        }

        // PRELOGIN reply: VERSION, ENCRYPTION (not supported), INSTOPT (matches), THREADID, MARS (off).
        private static byte[] Prelogin()
        {
            byte[][] options =
            {
                new byte[] { 14, 0, 0x0F, 0xA0, 0, 0 },
                new byte[] { 0x02 },
                new byte[] { 0x00 },
                new byte[0],
                new byte[] { 0x00 }
            };
            TdsWriter w = new TdsWriter();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Byte((byte)i);
                w.Byte((byte)(offset >> 8));
                w.Byte((byte)offset);
                w.Byte((byte)(options[i].Length >> 8));
                w.Byte((byte)options[i].Length);
                offset += options[i].Length;
            }
            w.Byte(0xFF);
            foreach (byte[] option in options)
            {
                w.Bytes(option);
            }
            return w.ToArray();
        }

        private byte[] Login(byte[] p)
        {
            TdsWriter w = new TdsWriter();
            uint version = BitConverter.ToUInt32(p, 4);
            int requestedSize = BitConverter.ToInt32(p, 8);
            bool extension = (p[27] & 0x10) != 0;
            string database = LoginString(p, 68);
            // An empty name always means master here, where SQL Server uses the login's default
            // database.
            if (string.IsNullOrEmpty(database))
            {
                database = "master";
            }
            // After a failed login the reply ends and the connection stays open for more requests,
            // while SQL Server closes the connection after sending the login error.
            if (version < Tds72)
            {
                w.Error(18456, 14, "Login failed: TDS version 0x" + version.ToString("X8") + " is not supported.", ServerName);
                w.Done(TdsWriter.TokenDone, TdsWriter.DoneError, 0, 0);
                return w.ToArray();
            }
            try
            {
                engine = new SqliteEngine(database);
            }
            catch (SqlServerException e)
            {
                w.Error(e.Number, 11, e.Message, ServerName);
                w.Done(TdsWriter.TokenDone, TdsWriter.DoneError, 0, 0);
                return w.ToArray();
            }
            catch (Exception e)
            {
                w.Error(4060, 11, "Cannot open database \"" + database + "\": " + e.Message, ServerName);
                w.Done(TdsWriter.TokenDone, TdsWriter.DoneError, 0, 0);
                return w.ToArray();
            }
            loginDatabase = database;
            Console.WriteLine("connection " + spid + ": login, database " + database);

            w.EnvChange(TdsWriter.EnvDatabase, database, "master");
            w.EnvChangeCollation();
            w.EnvChange(TdsWriter.EnvLanguage, "us_english", "");
            w.LoginAck(Math.Min(version, Tds74));
            if (extension)
            {
                w.FeatureExtAck();
            }
            if (requestedSize >= 512 && requestedSize <= 32767)
            {
                w.EnvChange(TdsWriter.EnvPacketSize, requestedSize.ToString(), packetSize.ToString());
                packetSize = requestedSize;
            }
            w.Done(TdsWriter.TokenDone, 0, 0, 0);
            return w.ToArray();
        }

        // A LOGIN7 string: offset and character count at the given place of the fixed part.
        private static string LoginString(byte[] p, int at)
        {
            int offset = BitConverter.ToUInt16(p, at);
            int chars = BitConverter.ToUInt16(p, at + 2);
            if (chars == 0 || offset + chars * 2 > p.Length)
            {
                return "";
            }
            return Encoding.Unicode.GetString(p, offset, chars * 2);
        }

        // ALL_HEADERS: a total length (itself included) to skip.
        private static int SkipHeaders(byte[] p)
        {
            if (p.Length < 4)
            {
                return 0;
            }
            int total = BitConverter.ToInt32(p, 0);
            return total >= 4 && total <= p.Length ? total : 0;
        }

        private byte[] Batch(byte[] p)
        {
            int start = SkipHeaders(p);
            string sql = Encoding.Unicode.GetString(p, start, p.Length - start);
            TdsWriter w = new TdsWriter();
            Results(w, engine.Execute(sql, new Dictionary<string, object>()), TdsWriter.TokenDone);
            return w.ToArray();
        }

        private byte[] Rpc(byte[] p)
        {
            TdsWriter w = new TdsWriter();
            int at = SkipHeaders(p);
            string procedure;
            int nameLength = BitConverter.ToUInt16(p, at);
            at += 2;
            if (nameLength == 0xFFFF)
            {
                procedure = BitConverter.ToUInt16(p, at) == ProcExecuteSql ? "sp_executesql" : "#" + BitConverter.ToUInt16(p, at);
                at += 2;
            }
            else
            {
                procedure = Encoding.Unicode.GetString(p, at, nameLength * 2);
                at += nameLength * 2;
            }
            at += 2;

            if (string.Equals(procedure, "sp_reset_connection", StringComparison.OrdinalIgnoreCase))
            {
                Reset();
                w.ReturnStatus(0);
                w.Done(TdsWriter.TokenDoneProc, 0, 0, 0);
                return w.ToArray();
            }
            if (procedure != "sp_executesql")
            {
                w.Error(2812, 16, "Could not find stored procedure '" + procedure + "'.", ServerName);
                w.Done(TdsWriter.TokenDoneProc, TdsWriter.DoneError, 0, 0);
                return w.ToArray();
            }

            // Statement, declarations, then the values; names as sent ("@groupname").
            List<object> values = new List<object>();
            Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            try
            {
                TdsReader reader = new TdsReader(p, at);
                while (!reader.AtEnd && !reader.AtBatchSeparator)
                {
                    string name = reader.BVarChar();
                    // The parameter's status flags are skipped, so an output parameter never gets
                    // a RETURNVALUE token back as it would from SQL Server.
                    reader.Byte();
                    object value = reader.TypedValue();
                    values.Add(value);
                    // The second value, the declaration string, is never parsed, so values are not
                    // checked against declared names or types as SQL Server checks them; a value
                    // sent without a name is stored under "@" and so never matches a statement's
                    // @name, where SQL Server binds it by position.
                    if (values.Count > 2)
                    {
                        parameters[name.StartsWith("@", StringComparison.Ordinal) ? name : "@" + name] = value;
                    }
                }
            }
            catch (NotSupportedException e)
            {
                w.Error(8016, 16, e.Message, ServerName);
                w.Done(TdsWriter.TokenDoneProc, TdsWriter.DoneError, 0, 0);
                return w.ToArray();
            }
            string sql = values.Count > 0 ? values[0] as string : null;
            if (sql == null)
            {
                w.Error(214, 16, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.", ServerName);
                w.Done(TdsWriter.TokenDoneProc, TdsWriter.DoneError, 0, 0);
                return w.ToArray();
            }
            bool failed = Results(w, engine.Execute(sql, parameters), TdsWriter.TokenDoneInProc);
            w.ReturnStatus(failed ? -6 : 0);
            w.Done(TdsWriter.TokenDoneProc, failed ? TdsWriter.DoneError : (ushort)0, 0, 0);
            return w.ToArray();
        }

        // One result set or count per statement; an ERROR token for a failed one. True if one failed.
        private bool Results(TdsWriter w, List<StatementResult> results, byte doneToken)
        {
            bool failed = false;
            for (int i = 0; i < results.Count; i++)
            {
                StatementResult r = results[i];
                ushort status = (ushort)(i < results.Count - 1 ? TdsWriter.DoneMore : 0);
                if (r.ErrorMessage != null)
                {
                    Console.WriteLine("connection " + spid + ": error " + r.ErrorNumber + ": " + r.ErrorMessage);
                    w.Error(r.ErrorNumber, 16, r.ErrorMessage, ServerName);
                    status |= TdsWriter.DoneError;
                    failed = true;
                }
                if (r.NewDatabase != null)
                {
                    w.EnvChange(TdsWriter.EnvDatabase, r.NewDatabase, r.OldDatabase);
                }
                if (r.Columns != null)
                {
                    w.ResultSet(r.Columns, r.Rows);
                }
                if (r.Count >= 0)
                {
                    status |= TdsWriter.DoneCount;
                }
                w.Done(doneToken, status, r.Command, r.Count);
            }
            if (results.Count == 0)
            {
                w.Done(doneToken, 0, 0, 0);
            }
            return failed;
        }
    }
}
