// Stand-in for SQL Server: a small TDS server on 127.0.0.1:1433 that answers what System.Data.SqlClient
// sends for this code (prelogin without encryption, login with any user and password, SQL batches,
// sp_executesql with parameters) and runs the statements on SQLite, one file per database name in the
// folder named by PDU_MSSQL_DIR (default /var/lib/pdu-mssql).
//
//   mono SqlServerStandIn.exe                          serves until it is stopped
//   mono SqlServerStandIn.exe --script DATABASE FILE   sends FILE as one batch to the running server,
//                                                      through System.Data.SqlClient (as sqlcmd would)
namespace SqlServerStandIn
{
    using System;
    using System.Data.SqlClient;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    internal static class Program
    {
        public const int Port = 1433;

        private static int Main(string[] args)
        {
            if (args.Length == 3 && args[0] == "--script")
            {
                return RunScript(args[1], args[2]);
            }
            if (args.Length != 0)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn.exe [--script DATABASE FILE]");
                return 2;
            }
            TdsServer.Run(Port);
            return 0;
        }

        // Sends a script to the server as one batch; waits up to 30 s for the server to listen.
        private static int RunScript(string database, string file)
        {
            string text = File.ReadAllText(file);
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!Listening())
            {
                if (DateTime.Now > end)
                {
                    Console.Error.WriteLine("no server listens on 127.0.0.1:" + Port);
                    return 1;
                }
                Thread.Sleep(300);
            }
            string connectionString = "server=127.0.0.1," + Port + ";uid=sa;pwd=;database=" + database + ";Pooling=false";
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    using (SqlCommand command = new SqlCommand(text, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                return 0;
            }
            catch (SqlException e)
            {
                Console.Error.WriteLine(file + ": " + e.Message);
                return 1;
            }
        }

        private static bool Listening()
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, Port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
