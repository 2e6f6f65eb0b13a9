using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PDU.Tests
{
    [CollectionDefinition("PDU")]
    public class PduCollection : ICollectionFixture<RunningDevices>
    {
    }

    /// <summary>The PDUs run while the tests do.</summary>
    public class RunningDevices : IDisposable
    {
        public RunningDevices()
        {
            Env.StartDevices();
        }

        public void Dispose()
        {
            Env.Devices("stop");
        }
    }

    /// <summary>
    /// Tests that change what the running devices answer: the data files they change are put back
    /// when the test ends.
    /// </summary>
    public abstract class DeviceAnswerTests : IDisposable
    {
        readonly Dictionary<string, string[]> files = new Dictionary<string, string[]>();

        public void Dispose()
        {
            foreach (var kv in files) File.WriteAllLines(kv.Key, kv.Value);
        }

        /// <summary>The device's data file, kept as the test found it.</summary>
        string Keep(string ip)
        {
            string file = Path.Combine(Env.DeviceData, ip + ".txt");
            if (!files.ContainsKey(file)) files[file] = File.ReadAllLines(file);
            return file;
        }

        protected void Set(string ip, string oid, string value)
        {
            Keep(ip);
            Env.SetValue(ip, oid, value);
        }

        /// <summary>
        /// Gives one of a device's OIDs a type and value, adding the line if the device has none;
        /// a null value removes it, and the device then answers "N/A" (noSuchName).
        /// </summary>
        protected void Answer(string ip, string oid, string type, string value)
        {
            string file = Keep(ip);
            List<string> lines = File.ReadAllLines(file).Where(l => !l.StartsWith(oid + " ")).ToList();
            if (value != null) lines.Add(oid + " " + type + " " + value);
            File.WriteAllLines(file, lines);
        }

        /// <summary>Takes objects out of a device's data file: the device answers noSuchName ("N/A") for them.</summary>
        protected void Drop(string ip, params string[] oids)
        {
            foreach (string oid in oids) Answer(ip, oid, null, null);
        }
    }

    /// <summary>
    /// What the tests share: the data folder of C:\pdu.mdb, the PDUs (started from a copy of their
    /// data files, so a test may edit them), and access to the programs' private members.
    /// </summary>
    static class Env
    {
        public static readonly string Root = FindRoot();
        public static readonly string Work = Path.Combine(Path.GetTempPath(), "pdu-tests-" + Process.GetCurrentProcess().Id);
        public static readonly string DataDir = Path.Combine(Work, "data");
        public static readonly string DeviceData = Path.Combine(Work, "devices");
        public static readonly string DeviceRun = Path.Combine(Work, "device-run");
        public static string DbFile { get { return Path.Combine(DataDir, "pdu.mdb"); } }
        // The tests' devices answer on NET + "2", NET + "3" (127.0.0.102, 127.0.0.103 unless
        // PDU_TEST_NET says otherwise), and the external test databases are named by PDU_TEST_DB,
        // so that two test runs can share the machine.
        static readonly string Net = Environment.GetEnvironmentVariable("PDU_TEST_NET") ?? "127.0.0.10";
        public static readonly string Device1 = Net + "2";
        public static readonly string Device2 = Net + "3";
        public static readonly string NoDevice = Net + "9";
        public static readonly string TestDb = Environment.GetEnvironmentVariable("PDU_TEST_DB") ?? "pdutest";
        static bool devicesStarted;
        public static readonly string MailDir = Environment.GetEnvironmentVariable("PDU_MAIL_DIR") ?? "/tmp/pdu-mail";

        static Env()
        {
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable("PDU_DATA_DIR", DataDir);
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "PDU.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        /// <summary>
        /// Starts the PDUs once, from fresh copies of stubs/pdu-device/devices on addresses of their
        /// own (127.0.0.2 answers as Device1, 127.0.0.3 as Device2), beside the stand-ins that
        /// stubs/start.sh runs.
        /// </summary>
        public static void StartDevices()
        {
            if (devicesStarted) return;
            // Devices an earlier run left on these addresses (a run whose test host ended early).
            Run("pkill", "-f device-run/" + Device1 + "/", null);
            Run("pkill", "-f device-run/" + Device2 + "/", null);
            Directory.CreateDirectory(DeviceData);
            File.Copy(Path.Combine(Root, "stubs/pdu-device/devices/127.0.0.2.txt"), Path.Combine(DeviceData, Device1 + ".txt"), true);
            File.Copy(Path.Combine(Root, "stubs/pdu-device/devices/127.0.0.3.txt"), Path.Combine(DeviceData, Device2 + ".txt"), true);
            Devices("start");
            devicesStarted = true;
        }

        public static void Devices(string verb, string ip = "")
        {
            Run(Path.Combine(Root, "stubs/pdu-device/start.sh"), verb + " " + ip, new Dictionary<string, string> { { "PDU_DEVICE_DATA", DeviceData }, { "PDU_DEVICE_RUN", DeviceRun } });
        }

        public static string Run(string file, string args, IDictionary<string, string> env)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (env != null) foreach (var kv in env) psi.EnvironmentVariables[kv.Key] = kv.Value;
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>A value of a device's data file (the copy the running devices answer from).</summary>
        public static string Value(string ip, string oid)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(DeviceData, ip + ".txt")))
            {
                string[] parts = line.Split(new[] { ' ' }, 3);
                if (parts.Length == 3 && parts[0] == oid) return parts[2];
            }
            return null;
        }

        /// <summary>Rewrites one value of a device's data file; the device answers it at once.</summary>
        public static void SetValue(string ip, string oid, string value)
        {
            string file = Path.Combine(DeviceData, ip + ".txt");
            string[] lines = File.ReadAllLines(file);
            for (int i = 0; i < lines.Length; i++)
            {
                string[] parts = lines[i].Split(new[] { ' ' }, 3);
                if (parts.Length == 3 && parts[0] == oid) lines[i] = parts[0] + " " + parts[1] + " " + value;
            }
            File.WriteAllLines(file, lines);
        }

        /// <summary>
        /// A new C:\pdu.mdb with the tables and seed rows the app's first start gives it, and one
        /// logged-in group row whose devicename lists the given devices.
        /// </summary>
        public static void NewDatabase(string devices)
        {
            foreach (string f in Directory.GetFiles(DataDir)) File.Delete(f);
            SqliteConnection.CreateFile(DbFile);
            Sql("CREATE TABLE pduinfo (ip TEXT, pduname TEXT, pdu TEXT, mac TEXT, description TEXT, groupname TEXT, allcurrent TEXT, pdudate TEXT, pducurrent TEXT, pdukwh TEXT, pduv TEXT, pduva TEXT, pdupf TEXT, pdufreq TEXT, pdutemp TEXT, pduhumidity TEXT)");
            Sql("CREATE TABLE userinfo (id TEXT, userid TEXT, psw TEXT, groupname TEXT, devicename TEXT, statu TEXT, permission TEXT)");
            Sql("CREATE TABLE databaseinfo (servername TEXT, server TEXT, databasename TEXT, userid TEXT, psw TEXT, statu TEXT)");
            Sql("CREATE TABLE stmp (server TEXT, userid TEXT, psw TEXT, sender TEXT, email1 TEXT, email2 TEXT, email3 TEXT, period TEXT, temperature TEXT, languages TEXT, ssl TEXT)");
            Sql("CREATE TABLE events (hostnanme TEXT, eventtime TEXT, ip TEXT, pdu TEXT, event TEXT, curent TEXT)");
            Sql("CREATE TABLE groupinfo (groupname TEXT, grouptime TEXT, curent TEXT)");
            Sql("CREATE TABLE pduinfo2 (ip TEXT, pduname TEXT, pdutime TEXT, curent TEXT, pdukw TEXT, pdukwh TEXT, pduv TEXT, pdua TEXT, pdupf TEXT)");
            Sql("CREATE TABLE communitytype (ip TEXT, communityname TEXT)");
            Sql("insert into userinfo values ('1','admin','1234','','','1','')");
            Sql("insert into userinfo values ('1','admin','','group',?,'1','')", devices);
            Sql("insert into stmp values ('','','','','','','','15','c','en','N')");
            Sql("insert into databaseinfo values ('','','','','','0')");
        }

        public static DataTable Sql(string sql, params object[] args)
        {
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + DbFile + ";Journal Mode=Wal;Default Timeout=30"))
            {
                cn.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, cn))
                {
                    foreach (object a in args) cmd.Parameters.Add(new SqliteParameter { Value = a });
                    DataTable t = new DataTable();
                    using (var r = cmd.ExecuteReader()) t.Load(r);
                    return t;
                }
            }
        }

        public static readonly string MySqlConnection = "server=127.0.0.1;uid=pdu;pwd=pdu;database=" + TestDb;

        /// <summary>An empty external test database on MariaDB, made from sql/mysql.sql.</summary>
        public static void NewMySqlDatabase()
        {
            using (var cn = new MySql.Data.MySqlClient.MySqlConnection("server=127.0.0.1;uid=pdu;pwd=pdu"))
            {
                cn.Open();
                new MySql.Data.MySqlClient.MySqlCommand("DROP DATABASE IF EXISTS " + TestDb + "; CREATE DATABASE " + TestDb + "; USE " + TestDb + "; "
                    + File.ReadAllText(Path.Combine(Root, "WindowsFormsApplication2/sql/mysql.sql")), cn).ExecuteNonQuery();
            }
        }

        public static DataTable MySql(string sql)
        {
            DataTable t = new DataTable();
            using (var cn = new MySql.Data.MySqlClient.MySqlConnection(MySqlConnection))
            {
                new MySql.Data.MySqlClient.MySqlDataAdapter(sql, cn).Fill(t);
            }
            return t;
        }

        /// <summary>
        /// The connections this process holds open: its handles on the log file of C:\pdu.mdb (one for
        /// each open connection that has read; SQLite keeps a closed connection's handle on the file
        /// itself for the next to reuse), and its TCP connections to MariaDB (3306) and the SQL Server
        /// stand-in (1433) once the client pools have let go of the closed ones.
        /// </summary>
        public static int OpenConnections()
        {
            global::MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            HashSet<string> sockets = new HashSet<string>();
            foreach (string line in File.ReadAllLines("/proc/net/tcp").Skip(1))
            {
                string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (f[3] == "01" && (f[2].EndsWith(":0CEA") || f[2].EndsWith(":0599"))) sockets.Add("socket:[" + f[9] + "]");
            }
            int count = 0;
            foreach (string fd in Directory.GetFiles("/proc/self/fd"))
            {
                string target = Mono.Unix.UnixPath.TryReadLink(fd);
                if (target == DbFile + "-wal" || (target != null && sockets.Contains(target))) count++;
            }
            return count;
        }

        /// <summary>The alerts about a device the mail server received since the given list of files.</summary>
        public static string[] NewMail(ICollection<string> before, string ip)
        {
            return Directory.GetFiles(Path.Combine(MailDir, "new")).Where(f => !before.Contains(f)).Select(File.ReadAllText).Where(m => System.Text.RegularExpressions.Regex.IsMatch(m, "(?m)^PDU IP: " + ip.Replace(".", "\\.") + "\r?$")).ToArray();
        }

        public static ICollection<string> Mail()
        {
            return new HashSet<string>(Directory.GetFiles(Path.Combine(MailDir, "new")));
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(x => x.Name == method && x.GetParameters().Length >= args.Length && x.GetParameters().Skip(args.Length).All(p => p.IsOptional));
            try
            {
                return m.Invoke(target is Type ? null : target, args.Concat(m.GetParameters().Skip(args.Length).Select(p => p.DefaultValue)).ToArray());
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Waits until the condition holds, or fails after the timeout.</summary>
        public static void WaitFor(Func<bool> condition, int seconds, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new Xunit.Sdk.XunitException("timed out waiting for " + what);
                Thread.Sleep(500);
            }
        }
    }
}
