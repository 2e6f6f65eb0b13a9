/*
 * Polls devices over SNMP v1 as a Windows service and records readings, per-group current totals
 * and alarm events, in a local Access file or in external MySQL or SQL Server databases. OnStart
 * reads a period in minutes from the stmp table and starts three repeating timers: one every
 * period that spawns loadallip and savegroupdata, one every 30 seconds that runs pdustar2, and one
 * every 60 seconds that runs pdustar3. pdustar2 and pdustar3 walk the enabled userinfo rows, split
 * each row's comma-separated address list and start one thread per address, running sendemail or
 * insertData. The alarm checks keep each address's last state in shared dictionaries under
 * eventLock, and they mail and log most alerts only when that state changes. Every SNMP read goes
 * through pduadd or pduadd2, which return the value as text, "N/A" for an agent error status, or
 * "iperror" when the request throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.ServiceProcess;
using System.Net;
using System.Net.Mail;
using SnmpSharpNet;
using System.Data.OleDb;
using System.Threading;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

namespace PDUService
{
    public partial class Service1 : ServiceBase
    {
        #region WIN32 API Related
        /// <summary>
        /// Win32 access masks: the first goes to OpenSCManager and the second to OpenService in
        /// SetServiceConfig. Both ask for full access, so those calls succeed only for an account
        /// allowed that much; the trailing numbers repeat the values in decimal.
        /// </summary>
        const int SC_MANAGER_ALL_ACCESS = 0xF003F;  // 983103
        const int SERVICE_ALL_ACCESS = 0xF01FF;     // 983551
        /// <summary>
        /// Info levels for ChangeServiceConfig2. Only SERVICE_CONFIG_FAILURE_ACTIONS is passed, and
        /// it tells the API to read its last argument as the SERVICE_FAILURE_ACTIONS structure
        /// declared below, which is the only structure the binding can pass.
        /// </summary>
        const int SERVICE_CONFIG_DESCRIPTION = 1;
        const int SERVICE_CONFIG_FAILURE_ACTIONS = 2;
        const int SERVICE_NO_CHANGE = -1;
        /// <summary>
        /// Win32 error code compared with GetLastError when the failure-action change returns
        /// false; it is the only error code that turns that failure into an exception.
        /// </summary>
        const int ERROR_ACCESS_DENIED = 5;

        /// <summary>
        /// Takes the service database lock; SetServiceConfig keeps the returned handle until its
        /// finally block passes it to UnlockServiceDatabase.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern IntPtr LockServiceDatabase(IntPtr hSCManager);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern IntPtr OpenSCManager(string machineName, string databaseName, uint dwAccess);

        /// <summary>
        /// The third argument carries the requested access rights; SetServiceConfig passes
        /// SERVICE_ALL_ACCESS there. A zero handle signals failure.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern IntPtr OpenService(IntPtr SCHANDLE, string lpSvcName, int dwNumServiceArgs);

        /// <summary>
        /// Binds ChangeServiceConfig2 under another name, with the failure-actions structure passed
        /// by reference, so this declaration fits only the SERVICE_CONFIG_FAILURE_ACTIONS info
        /// level; the EntryPoint setting selects the real export.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, EntryPoint = "ChangeServiceConfig2")]
        private static extern bool ChangeServiceFailureActions(IntPtr hService, int dwInfoLevel, [MarshalAs(UnmanagedType.Struct)] ref  SERVICE_FAILURE_ACTIONS lpInfo);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool UnlockServiceDatabase(IntPtr hSCManager);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CloseServiceHandle(IntPtr hSCObject);

        [DllImport("kernel32.dll")]
        private static extern int GetLastError();

        /// <summary>
        /// Values stored into SC_ACTION.Type. They are the numeric action codes the service control
        /// manager expects, so they must keep these numbers. SetServiceConfig uses Restart for the
        /// first two failures and None for later ones.
        /// </summary>
        public enum FailureActionType
        {
            None = 0,
            Restart = 1,
            RunCommand = 3
        }

        // C# representation of SC_ACTION structure
        private struct SC_ACTION
        {
            /// <summary>
            /// Two 32-bit fields in native order. SetServiceConfig never marshals this struct
            /// directly: it copies Type then Delay of each element into a flat int array, so that
            /// copy must follow this field order.
            /// </summary>
            public int Type;
            public int Delay;
        }

        // C# representation of the SERVICE_FAILURE_ACTIONS structure.
        private struct SERVICE_FAILURE_ACTIONS
        {
            /// <summary>
            /// Fields in the native structure order. dwResetPeriod is in seconds, the two strings
            /// stay null, cActions counts the entries, and lpsaActions points to unmanaged memory
            /// holding that many Type/Delay pairs, which must stay allocated until the API call
            /// returns.
            /// </summary>
            public int dwResetPeriod;
            public string lpRebootMsg;
            public string lpCommand;
            public int cActions;
            public IntPtr lpsaActions;
        }

        #endregion     
        /// <summary>
        /// Writes to the event log under the source Services; it is set up in OnStart and used
        /// there only to record exceptions from timer setup.
        /// </summary>
        System.Diagnostics.EventLog oLog;
        System.Timers.Timer oTimer;

        /// <summary>
        /// Per-address alarm states, keyed by the address text exactly as split from userinfo.
        /// Temperature and humidity states take "normal", "lower" or "upper", current states
        /// "normal", "warning" or "overload". pdustar2 and pdustar3 create every key with "normal"
        /// before they start threads. sendemail reads the keys with the indexer, which throws on an
        /// absent key, and it replaces a value by Remove then Add.
        /// </summary>
        Dictionary<string, string> eventtemp = new Dictionary<string, string>();//lower  normal
        /// <summary>
        /// Second-channel temperature state. sendemail updates it from two separate blocks that use
        /// the same second-channel limits, so those two blocks share one state per address.
        /// </summary>
        Dictionary<string, string> eventtemp2 = new Dictionary<string, string>();
        Dictionary<string, string> eventhumidity = new Dictionary<string, string>();//lower  normal
        /// <summary>
        /// Second-channel humidity state, shared in the same way by the two second-channel blocks
        /// in sendemail.
        /// </summary>
        Dictionary<string, string> eventhumidity2 = new Dictionary<string, string>();//lower  normal
        /// <summary>
        /// Main current state. Every branch of the main current check writes this same key, the
        /// fallbacks to other limits or to the circuit total included, so a pass that switches
        /// branch compares against the state another branch left.
        /// </summary>
        Dictionary<string, string> eventcurrent = new Dictionary<string, string>();
        /// <summary>
        /// Circuit-level current state. Both the per-circuit limit check and the twelve-position
        /// check near the end of sendemail write it, so when both run in one pass the later one
        /// decides what is stored.
        /// </summary>
        Dictionary<string, string> eventpercurrent = new Dictionary<string, string>();
        /// <summary>
        /// A new address starts as normal, so the first pass that cannot reach it sends a
        /// connection-lost mail, and a first pass that reaches it sends nothing.
        /// </summary>
        Dictionary<string, string> ipstatu = new Dictionary<string, string>();//normal, unreachable 
        // The ticks and the alarm check threads use the state dictionaries above under this lock.
        readonly object eventLock = new object();
        /// <summary>
        /// Group of the userinfo row that loadallip is walking. loadallip writes it before it
        /// starts that row's threads, and loadapp reads it when its thread runs, not when the
        /// thread was started.
        /// </summary>
        string groupname = "";
        /// <summary>
        /// Text written to the pdu column of every pduinfo row.
        /// </summary>
        string pdun = "PDU";
        public Service1()
        {
            // Creates the components container that Dispose releases and sets ServiceName, the
            // name the service base class reports.
            InitializeComponent();
        }

        /// <summary>
        /// Sets up recovery, the event log and the poll period, then starts three timers. Each
        /// timer step is wrapped in its own try, so one failure skips only that step; the outer
        /// catch keeps any other exception from failing the start.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                // The service is looked up by this name, independent of the ServiceName set in
                // InitializeComponent. If no installed service has this name, opening it fails,
                // the method throws, and the catch leaves recovery unchanged.
                try { SetServiceConfig("newPDUservice"); } // Set the service to restart after 1 minute on crash
                catch (Exception) { } // no advapi32 (Mono on Linux), or the settings were refused: no recovery settings
                // This default of 15 minutes applies only when no period can be read from stmp below.
                int period = 15 * 1000 * 60;
                // Turns off the base class's automatic start and stop entries, so the only entries
                // come from oLog.
                this.AutoLog = false;
                oTimer = new System.Timers.Timer();
                oLog = new System.Diagnostics.EventLog();
                // Registering a source needs administrative rights and is done once per machine;
                // later starts find the source and reuse it. A failed registration throws to the
                // outer catch and skips the timers as well.
                if (!System.Diagnostics.EventLog.SourceExists("Services"))
                {
                    System.Diagnostics.EventLog.CreateEventSource(
                        "Services", "PDUServiceLog");
                }
                oLog.Source = "Services";
                oLog.WriteEntry("Service Star");
                // Each method in this class opens its own connection to the same local file with
                // the Jet 4.0 provider; this one only reads the period.
                OleDbConnection cn = new OleDbConnection();
                cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                try
                {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = cn;
                    // stmp also holds the mail settings that sendemail reads; only the period
                    // column matters here.
                    cmd.CommandText = "SELECT period FROM stmp ";
                    OleDbDataReader dr = cmd.ExecuteReader();
                    DataTable table = new DataTable();
                    int fieldCount = dr.FieldCount;
                    for (int field = 0; field < fieldCount; field++)
                    {
                        String fieldName = dr.GetName(field);
                        table.Columns.Add(fieldName);
                    }
                    // An empty or non-numeric period makes int.Parse throw, which ends the loop
                    // and leaves period at the value set so far: the default if it was the first
                    // row, or an earlier row's value.
                    while (dr.Read())
                    {
                        // The stored period is in minutes, converted here to timer milliseconds,
                        // e.g. 5 becomes 5 * 1000 * 60 = 300000. When stmp has several rows, the
                        // last one wins. If the table is empty, or the file is missing or the read
                        // throws, period keeps its initial 15 minutes.
                        period = int.Parse(dr[0].ToString()) * 1000 * 60;
                    }
                }
                catch (Exception)
                {

                }
                finally
                {
                    // Close runs even when Open failed; closing a connection that never opened
                    // does nothing.
                    cn.Close();
                }

                try
                {
                    // Elapsed is raised on a thread pool thread and repeats every interval, with
                    // AutoReset at its default. The first tick comes one full interval after
                    // start, so with the default nothing runs this job for the first 15 minutes.
                    System.Timers.Timer periodTimer = new System.Timers.Timer();
                    periodTimer.Elapsed += new System.Timers.ElapsedEventHandler(pdustar);
                    // Interval must be positive, so a stored period of 0 or less throws here; the
                    // catch logs it and only this timer is skipped. The multiplication by 60000 is
                    // unchecked: a period above 35791 minutes exceeds int.MaxValue (35792 * 60000
                    // = 2147520000) and wraps to a negative value, which also throws.
                    periodTimer.Interval = period;
                    periodTimer.Start();
                }
                catch (Exception ex)
                {
                    oLog.WriteEntry(ex.ToString());
                }
                //用來檢查pdu資料
                try
                {
                    System.Timers.Timer alarmTimer = new System.Timers.Timer();
                    alarmTimer.Elapsed += new System.Timers.ElapsedEventHandler(pdustar2);
                    // The alarm pass runs every 30 seconds, independent of the stored period.
                    // Nothing keeps ticks from overlapping, so a pass still walking userinfo can
                    // meet the next one; the state dictionaries are guarded by eventLock either
                    // way.
                    alarmTimer.Interval = 30000;
                    alarmTimer.Start();
                }
                catch (Exception ex)
                {
                    oLog.WriteEntry(ex.ToString());
                }

                //用來檢查pdu資料
                try
                {
                    System.Timers.Timer readingTimer = new System.Timers.Timer();
                    readingTimer.Elapsed += new System.Timers.ElapsedEventHandler(pdustar3);
                    // Readings go to the local file every 60 seconds; the stored period drives
                    // only the group totals and the routed copies.
                    readingTimer.Interval = 60000;
                    readingTimer.Start();
                }
                catch (Exception ex)
                {
                    oLog.WriteEntry(ex.ToString());
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Starts the two period jobs on new threads so that the timer callback returns at once.
        /// They share no data: loadallip writes the groupname field, while savegroupdata passes
        /// each group name as an argument.
        /// </summary>
        void pdustar(object sender, System.Timers.ElapsedEventArgs e)
        {
            Thread readingThread = new Thread(loadallip);
            readingThread.Start();
            Thread groupThread = new Thread(savegroupdata);
            groupThread.Start();
        }
        /// <summary>
        /// Walks the enabled userinfo rows. For each listed address it creates the state entries
        /// and starts an insertData thread that writes to the local file.
        /// </summary>
        void pdustar3(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // id counts addresses across the tick from 1, index counts them within a row from
                // 0, and groupNumber counts non-empty groups from 1. They only travel in the
                // worker string, and insertData reads none of them.
                int id = 1;
                string group = "";
                string deviceList = "";
                int groupNumber = 1;
                OleDbConnection cn = new OleDbConnection();
                // Open sits outside the inner try, so an absent or locked file throws to the outer
                // catch and this tick starts no threads.
                cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb"; cn.Open();
                try
                {
                    groupNumber = 1;
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = cn;
                    // statu is compared as the text '1', so any other value skips the row.
                    // devicename holds a comma-separated address list.
                    cmd.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1' ";
                    OleDbDataReader dr = cmd.ExecuteReader();
                    DataTable table = new DataTable();
                    int fieldCount = dr.FieldCount;
                    for (int field = 0; field < fieldCount; field++)
                    {
                        String fieldName = dr.GetName(field);
                        table.Columns.Add(fieldName);
                    }
                    while (dr.Read())
                    {
                        string[] values = new string[fieldCount];
                        group = dr[0].ToString();
                        deviceList = dr[1].ToString();
                        // Rows with an empty group or an empty address list start no threads.
                        // groupNumber is not advanced for a row with an empty group.
                        if (group != "")
                        {
                            if (deviceList != "")
                            {
                                // Split keeps spaces and empty pieces: "a, b" yields "a" and " b",
                                // and a trailing comma yields an empty piece. Each piece is used
                                // unchanged as the dictionary key and as the SNMP target.
                                string[] pduips = deviceList.Split(',');
                                int index = 0;
                                foreach (string pduip in pduips)
                                {
                                    // Add throws ArgumentException once a key exists, and the
                                    // catch then skips the remaining Adds. The nine keys are
                                    // created only here and in pdustar2, in this order and under
                                    // eventLock, so an address met before has all of them;
                                    // existing states survive each tick instead of resetting to
                                    // normal.
                                    lock (eventLock)
                                    {
                                        try
                                        {
                                            ipstatu.Add(pduip, "normal");
                                            eventtemp.Add(pduip, "normal");
                                            eventtemp2.Add(pduip, "normal");
                                            eventhumidity.Add(pduip, "normal");
                                            eventhumidity2.Add(pduip, "normal");
                                            eventcurrent.Add(pduip, "normal");
                                            eventpercurrent.Add(pduip, "normal");
                                            eventcurrent.Add(pduip + "/2", "normal");
                                            eventcurrent.Add(pduip + "/3", "normal");
                                        }
                                        catch (ArgumentException)
                                        {
                                        }
                                    }
                                    
                                    SnmpSharpNet.OctetString community = new SnmpSharpNet.OctetString("public");

                                    SnmpSharpNet.AgentParameters param = new SnmpSharpNet.AgentParameters(community);
                                    // Set SNMP version to 1 (or 2) 
                                    param.Version = SnmpVersion.Ver1;
                                    // Construct the agent address object 
                                    // IpAddress class is easy to use here because 
                                    //  it will try to resolve constructor parameter if it doesn't 
                                    //  parse to an IP address 
                                    SnmpSharpNet.IpAddress agent = new SnmpSharpNet.IpAddress(pduip);

                                    // Construct target 
                                    UdpTarget target = new UdpTarget((System.Net.IPAddress)agent, 161, 2000, 1);

                                    // Pdu class used for all requests 
                                    Pdu pdu = new Pdu(PduType.Get);
                                    pdu.VbList.Add("1.3.6.1.2.1.1.1.0");
                                    lock (eventLock)
                                    {
                                        if (pduadd("1.3.6.1.2.1.1.1.0", pduip) == "iperror"
                                            & eventtemp[pduip] == "normal"
                                            & eventtemp2[pduip] == "normal"
                                           & eventhumidity[pduip] == "normal"
                                            & eventcurrent[pduip] == "normal"
                                            )
                                        {



                                        }
                                        else 
                                        {
                                    
                                        }
                                    }

                                    target.Dispose();
                                    try
                                    {
                                        // Each address gets its own thread, and nothing waits for
                                        // them. A tick with many addresses leaves as many threads
                                        // making SNMP requests, and they may still be running when
                                        // the next tick starts.
                                        ParameterizedThreadStart pts = new ParameterizedThreadStart(insertData);
                                        Thread thread = new Thread(pts);
                                        // The worker receives one comma-joined string: address,
                                        // group number, position in the list, running id, group
                                        // name, and the address again. insertData splits it on
                                        // commas and reads index 0 and index 4.
                                        thread.Start(pduip + "," + groupNumber + "," + index + "," + id + "," + group + "," + pduips[index]);
                                    }
                                    catch (Exception)
                                    {

                                    }
                                    // index counts positions within this row's address list. id keeps
                                    // counting across all rows of this tick.
                                    index++;
                                    id++;
                                }
                            }
                            groupNumber++;
                        }
                    }// close while read                    
                    dr.Close();
                    cmd.Dispose();
                    cn.Close();
                }
                catch (Exception)
                {
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Thread entry point. ParameterizedThreadStart needs a single object parameter, so this
        /// overload forwards with routed false, which writes to the local file.
        /// </summary>
        void insertData(object o)
        {
            insertData(o, false);
        }
        /// <summary>
        /// With routed set (loadapp), the rows go to the database that databaseinfo selects
        /// instead of the local file.
        /// </summary>
        void insertData(object o, bool routed)
        {
            try
            {
                 
                // Stored in the description column of every pduinfo row this method writes.
                string status = "done";
                // The time is taken once, so the pduinfo row and all its pduinfo2 circuit rows
                // share the same text. The "/" in the format is the current culture's date
                // separator, so the stored text follows the machine's settings.
                DateTime now = DateTime.Now;
                string date = now.ToString("yyyy/MM/dd");
                string time = now.ToString("HH:mm:ss");
                // Only fields[0], the address, and fields[4], the group name, are read. Both
                // callers build six parts, so fields[4] exists. A group name that contains a comma
                // is cut at that comma.
                string[] fields = o.ToString().Split(',');
                string pduip = fields[0];
                string currentpdu = pduadd(".1.3.6.1.4.1.17420.1.2.10.7.0", pduip);
                string currentpdu2 = pduadd(".1.3.6.1.4.1.17420.1.3.7.0", pduip);
                string pducurrent = pduadd(".1.3.6.1.4.1.17420.2.2.9.1", pduip);
                // A device whose reply is "iperror" gets no rows at all; an "N/A" reply still
                // passes this test.
                if (pduadd(".1.3.6.1.2.1.1.5.0", pduip) != "iperror")
                {
                    string mode = pduadd(".1.3.6.1.4.1.17420.1.2.1.0", pduip);
                    // Only a device answering exactly "3" is recorded; any other reply, "N/A"
                    // included, writes nothing.
                    if (mode == "3")
                    {
                        // The .7.3.0 value appears in both strings: as the second part of pdutemp
                        // and as the first part of pduhumidity.
                        string pdutemp = pduadd(".1.3.6.1.4.1.17420.1.2.7.2.0", pduip) + "/" + pduadd(".1.3.6.1.4.1.17420.1.2.7.3.0", pduip);
                        string pduhumidity = pduadd(".1.3.6.1.4.1.17420.1.2.7.3.0", pduip) + "/" + pduadd(".1.3.6.1.4.1.17420.1.2.8.3.0", pduip);
                        string currents = pduadd(".1.3.6.1.4.1.17420.1.2.6.0", pduip);
                        string[] circuitsvalue = currents.Split(',');
                        double totalCurrent = 0;
                        for (int i = 0; i < circuitsvalue.Length; i++)
                        {
                            totalCurrent = totalCurrent + Convert.ToDouble(circuitsvalue[i]);
                        }
                        totalCurrent = totalCurrent / 10;
                        // Five values are read, but only index 4 is stored, as the pduname column.
                        ArrayList systemValues = new ArrayList();
                        systemValues.Add(pduadd("1.3.6.1.2.1.1.1.0", pduip));
                        systemValues.Add(pduadd("1.3.6.1.2.1.1.2.0", pduip));
                        systemValues.Add(pduadd("1.3.6.1.2.1.1.3.0", pduip));
                        systemValues.Add(pduadd("1.3.6.1.2.1.1.4.0", pduip));
                        systemValues.Add(pduadd("1.3.6.1.2.1.1.5.0", pduip));
                        
                        //SQL連接字串
                        OleDbConnection xConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                        string mac = pduadd(".1.3.6.1.4.1.17420.1.2.3.0", pduip);
                        // OleDb binds ? placeholders by position and ignores the @names, so the
                        // sixteen AddWithValue calls must stay in column order. savedatabase
                        // relies on the same order, pairing the n-th ? with the n-th parameter.
                        string insertReading = "insert into pduinfo(ip,pduname,pdu,mac,description,groupname,allcurrent,pdudate,pducurrent,pdukwh,pduv,pduva,pdupf,pdufreq,pdutemp,pduhumidity) values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                        // In this try, a routed call hands the built command to savedatabase
                        // instead of executing it, so xConn is opened only to build the command. A
                        // failure on either path is swallowed, and the circuit rows still follow.
                        try
                        {
                            //開啟連線
                            xConn.Open();
                            //傳送指令
                            OleDbCommand myCMD = new OleDbCommand(insertReading, xConn);
                            myCMD.Parameters.AddWithValue("@ip", pduip);
                            myCMD.Parameters.AddWithValue("@pduname", systemValues[4].ToString());
                            myCMD.Parameters.AddWithValue("@pdu", pdun);
                            myCMD.Parameters.AddWithValue("@mac", mac);
                            myCMD.Parameters.AddWithValue("@description", status);
                            myCMD.Parameters.AddWithValue("@groupname", fields[4]);
                            // allcurrent always gets "0", and the five columns from pdukwh to
                            // pdufreq always get empty text. Only the address, names, mac, status,
                            // group, time, total and the two sensor strings vary.
                            myCMD.Parameters.AddWithValue("@allcurrent", "0");
                            myCMD.Parameters.AddWithValue("@pdudate", date + " " + time);
                            // The total is written as text with the current culture's decimal
                            // separator, for example "4.2".
                            myCMD.Parameters.AddWithValue("@pducurrent", totalCurrent.ToString());
                            myCMD.Parameters.AddWithValue("@pdukwh", "");
                            myCMD.Parameters.AddWithValue("@pduv", "");
                            myCMD.Parameters.AddWithValue("@pduva", "");
                            myCMD.Parameters.AddWithValue("@pdupf", "");
                            myCMD.Parameters.AddWithValue("@pdufreq", "");
                            myCMD.Parameters.AddWithValue("@pdutemp", pdutemp);
                            myCMD.Parameters.AddWithValue("@pduhumidity", pduhumidity);
                            //執行指令
                            if (routed) savedatabase(myCMD); else myCMD.ExecuteNonQuery();

                        }
                        catch (Exception)
                        {

                        }
                        finally
                        {
                            // The same xConn is opened again for each circuit row below, and
                            // opening a connection that is already open throws, so it must be
                            // closed here.
                            xConn.Close();
                        }
                        //開啟基本連線

                        SnmpSharpNet.OctetString community = new SnmpSharpNet.OctetString("public");
                        AgentParameters param = new AgentParameters(community);
                        param.Version = SnmpVersion.Ver1;
                        SnmpSharpNet.IpAddress agent = new SnmpSharpNet.IpAddress(pduip);
                        // This target waits 1000 ms with no retry, unlike pduadd's 2000 ms with
                        // one retry. Its request has no try of its own: a timeout ends the whole
                        // call through the outer catch, after the pduinfo row has been written but
                        // before any pduinfo2 row.
                        UdpTarget target = new UdpTarget((System.Net.IPAddress)agent, 161, 1000, 0);
                        Pdu pdu = new Pdu(PduType.Get);
                        Pdu circuitRequest = new Pdu(PduType.Get);
                        circuitRequest.VbList.Add(".1.3.6.1.4.1.17420.1.2.5.0");
                        SnmpSharpNet.SnmpV1Packet circuitReply = (SnmpV1Packet)target.Request(circuitRequest, param);
                        // Only the part before the first comma is used, as the circuit count;
                        // int.Parse throws if it is not a whole number.
                        string circuitstr = circuitReply.Pdu.VbList[0].Value.ToString();
                        string[] circuitstrs = circuitstr.Split(',');
                        int allcircuits = int.Parse(circuitstrs[0]);
                        // Circuits are read in banks of eight, and integer division drops a
                        // partial bank. So 20 circuits give 2 banks and circuits 17 to 20 get no
                        // rows, and fewer than 8 circuits give no rows at all.
                        int groups = allcircuits / 8;
                        int groupSize = 8;
                        // Six rows, one per quantity read below, and one column per stored
                        // circuit: rows 0 to 4 hold replies divided by 100, and row 5 holds the
                        // .6.0 reply divided by 1000.
                        string[,] circuitTable = new string[6, (groups * groupSize)];
                        for (int i = 0; i < groups; i++)
                        {
                            int circuitGroup = i + 1;
                            // Each circuitGroup (numbered from 1) returns all eight circuit values of
                            // one quantity as one comma-separated string, indexed by j below.
                            string circuitid = pduadd(".1.3.6.1.4.1.17420.1.3.31." + circuitGroup + ".1.0", pduip);
                            string[] rawDataCircuitid = circuitid.Split(',');
                            string circuitcurrent = pduadd(".1.3.6.1.4.1.17420.1.3.31." + circuitGroup + ".7.0", pduip);
                            string[] rawDataCircuitcurrent = circuitcurrent.Split(',');
                            string circuitwattage = pduadd(".1.3.6.1.4.1.17420.1.3.31." + circuitGroup + ".3.0", pduip);
                            string[] rawDataCircuitwattage = circuitwattage.Split(',');
                            string circuitpower = pduadd(".1.3.6.1.4.1.17420.1.3.31." + circuitGroup + ".5.0", pduip);
                            string[] rawDataCircuitpower = circuitpower.Split(',');
                            string circuitpf = pduadd(".1.3.6.1.4.1.17420.1.3.31." + circuitGroup + ".4.0", pduip);
                            string[] rawDataCircuitpf = circuitpf.Split(',');
                            string circuitkwh = pduadd(".1.3.6.1.4.1.17420.1.3.31." + circuitGroup + ".6.0", pduip);
                            string[] rawDataCircuitkwh = circuitkwh.Split(',');
                            // step is the column of the bank's first circuit: bank i = 2 starts at
                            // 16, so its j = 3 circuit lands at index 19 and its per-circuit
                            // requests use position 20.
                            int step = groupSize * i;
                            for (int j = 0; j < groupSize; j++)
                            {

                                int index = j + step;
                                // float.Parse uses the current culture, and a raw "1234" becomes
                                // 12.34. A bank reply with fewer than eight parts makes the array
                                // index throw, which ends the whole call through the outer catch
                                // and keeps only the rows already written.
                                circuitTable[0, index] = (float.Parse(rawDataCircuitid[j].ToString()) / 100).ToString(); ;
                                circuitTable[1, index] = (float.Parse(rawDataCircuitcurrent[j].ToString()) / 100).ToString();
                                circuitTable[2, index] = (float.Parse(rawDataCircuitwattage[j].ToString()) / 100).ToString();
                                circuitTable[3, index] = (float.Parse(rawDataCircuitpower[j].ToString()) / 100).ToString();
                                circuitTable[4, index] = (float.Parse(rawDataCircuitpf[j].ToString()) / 100).ToString();
                                circuitTable[5, index] = (float.Parse(rawDataCircuitkwh[j].ToString()) / 1000).ToString();

                                string currentback = "Normal";
                                // An "N/A" or "iperror" limit reply makes float.Parse throw here,
                                // which also ends the whole call. A circuit with an unreadable
                                // limit therefore stops the rows for itself and for every later
                                // circuit.
                                float over = float.Parse(pduadd(".1.3.6.1.4.1.17420.1.2.9." + (index + 1) + ".15.0", pduip)) / 1000;
                                float warning = float.Parse(pduadd(".1.3.6.1.4.1.17420.1.2.9." + (index + 1) + ".16.0", pduip)) / 1000;
                                float measuredCurrent = float.Parse(rawDataCircuitcurrent[j].ToString()) / 100;
                                if (measuredCurrent > over)
                                {
                                    currentback = "Warning";
                                }
                                if (measuredCurrent > over)
                                {
                                    currentback = "Critical";
                                }

                                // The circuit name is read at the same 1-based position as the
                                // limits and becomes the pduname column of its pduinfo2 row.
                                string circuitname = pduadd(".1.3.6.1.4.1.17420.1.2.9." + (index + 1) + ".20.0", pduip);
                                // Nine positional placeholders. A value lands in the column given
                                // by the order of the AddWithValue calls below: the .5.0 value
                                // goes in curent, .4.0 in pdukw, .6.0 in pdukwh, .1.0 in pduv,
                                // .7.0 in pdua and .3.0 in pdupf.
                                string insertCircuit = "insert into pduinfo2(ip,pduname,pdutime,curent,pdukw,pdukwh,pduv,pdua,pdupf) values (?,?,?,?,?,?,?,?,?)";

                                // xConn is opened and closed once per circuit. A failed insert
                                // only skips that circuit's row, and the loop goes on with the
                                // next one.
                                try
                                {
                                    //開啟連線
                                    xConn.Open();
                                    //傳送指令
                                    OleDbCommand myCMD = new OleDbCommand(insertCircuit, xConn);
                                    myCMD.Parameters.AddWithValue("@ip", pduip);
                                    myCMD.Parameters.AddWithValue("@pduname", circuitname);
                                    myCMD.Parameters.AddWithValue("@pdutime", date + " " + time);
                                    // Each value is parsed again from the raw reply and divided by
                                    // 100, except the .6.0 value, which is divided by 1000. A raw
                                    // "1234" is written as "12.34", or as "1.234" for .6.0.
                                    myCMD.Parameters.AddWithValue("@curent", (float.Parse(rawDataCircuitpower[j].ToString()) / 100).ToString());
                                    myCMD.Parameters.AddWithValue("@pdukw", (float.Parse(rawDataCircuitpf[j].ToString()) / 100).ToString());
                                    myCMD.Parameters.AddWithValue("@pdukwh", (float.Parse(rawDataCircuitkwh[j].ToString()) / 1000).ToString());
                                    myCMD.Parameters.AddWithValue("@pduv", (float.Parse(rawDataCircuitid[j].ToString()) / 100).ToString());
                                    myCMD.Parameters.AddWithValue("@pdua", (float.Parse(rawDataCircuitcurrent[j].ToString()) / 100).ToString());
                                    myCMD.Parameters.AddWithValue("@pdupf", (float.Parse(rawDataCircuitwattage[j].ToString()) / 100).ToString());
                                    //執行指令
                                    if (routed) savedatabase(myCMD); else myCMD.ExecuteNonQuery();

                                }
                                catch (Exception)
                                {

                                }
                                finally
                                {
                                    xConn.Close();
                                }

                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Same userinfo walk as pdustar3, but each device that reports mode "3" (or does not
        /// answer) gets a sendemail thread that evaluates its thresholds and alerts on state changes.
        /// </summary>
        void pdustar2(object sender, System.Timers.ElapsedEventArgs e)//用來檢查PDU資料
        {
            try
            {
                // Same counters as in pdustar3. sendemail reads only the first field of the worker
                // string, so the group number, position and id go along unread.
                int id = 1;
                string group = "";
                string deviceList = "";
                int groupNumber = 1;
                OleDbConnection cn = new OleDbConnection();
                // As in pdustar3, an Open failure reaches the outer catch and the tick starts no
                // checks.
                cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb"; cn.Open();
                try
                {
                    groupNumber = 1;
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = cn;
                    cmd.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1' ";
                    OleDbDataReader dr = cmd.ExecuteReader();
                    DataTable table = new DataTable();
                    int fieldCount = dr.FieldCount;
                    for (int field = 0; field < fieldCount; field++)
                    {
                        String fieldName = dr.GetName(field);
                        table.Columns.Add(fieldName);
                    }
                    while (dr.Read())
                    {
                        string[] values = new string[fieldCount];
                        group = dr[0].ToString();
                        deviceList = dr[1].ToString();
                        if (group != "")
                        {
                            if (deviceList != "")
                            {
                                string[] pduips = deviceList.Split(',');
                                int index = 0;
                                foreach (string pduip in pduips)
                                {
                                    // Shares the key set-up with pdustar3: whichever of the two
                                    // ticks meets a new address first creates its nine entries.
                                    // sendemail depends on them, since it reads each one with the
                                    // indexer.
                                    lock (eventLock)
                                    {
                                        try
                                        {
                                            ipstatu.Add(pduip, "normal");
                                            eventtemp.Add(pduip, "normal");
                                            eventtemp2.Add(pduip, "normal");
                                            eventhumidity.Add(pduip, "normal");
                                            eventhumidity2.Add(pduip, "normal");
                                            eventcurrent.Add(pduip, "normal");
                                            eventpercurrent.Add(pduip, "normal");
                                            eventcurrent.Add(pduip + "/2", "normal");
                                            eventcurrent.Add(pduip + "/3", "normal");
                                        }
                                        catch (ArgumentException)
                                        {
                                        }
                                    }
                                    SnmpSharpNet.OctetString community = new SnmpSharpNet.OctetString("public");

                                    SnmpSharpNet.AgentParameters param = new SnmpSharpNet.AgentParameters(community);
                                    // Set SNMP version to 1 (or 2) 
                                    param.Version = SnmpVersion.Ver1;
                                    // Construct the agent address object 
                                    // IpAddress class is easy to use here because 
                                    //  it will try to resolve constructor parameter if it doesn't 
                                    //  parse to an IP address 
                                    SnmpSharpNet.IpAddress agent = new SnmpSharpNet.IpAddress(pduip);

                                    // Construct target 
                                    UdpTarget target = new UdpTarget((System.Net.IPAddress)agent, 161, 2000, 1);

                                    // Pdu class used for all requests 
                                    Pdu pdu = new Pdu(PduType.Get);
                                    pdu.VbList.Add("1.3.6.1.2.1.1.1.0");
                                    lock (eventLock)
                                    {
                                        if (pduadd("1.3.6.1.2.1.1.1.0", pduip) == "iperror"
                                            & eventtemp[pduip] == "normal"
                                            & eventtemp2[pduip] == "normal"
                                           & eventhumidity[pduip] == "normal"
                                            & eventcurrent[pduip] == "normal"
                                            )
                                        {



                                        }
                                        else 
                                        {
                                    
                                        }
                                    }
                                    
                                    target.Dispose();
                                    try
                                    {
                                        // The mode is read on the timer thread before the worker
                                        // starts, so a device that does not answer delays the
                                        // start of every later address in this tick by the full
                                        // pduadd wait.
                                        string mode = pduadd(".1.3.6.1.4.1.17420.1.2.1.0", pduip);
                                        // A device that does not answer goes to sendemail too,
                                        // which reports the lost connection.
                                        if (mode == "3" || mode == "iperror")
                                        {
                                            ParameterizedThreadStart pts = new ParameterizedThreadStart(sendemail);
                                            Thread thread = new Thread(pts);
                                            // The worker string has four comma-separated parts:
                                            // address, group number, position and id.
                                            thread.Start(pduip + "," + groupNumber + "," + index + "," + id);

                                        }
                                    }
                                    catch (Exception)
                                    {
                                        
                                    }
                                    index++;
                                    id++;
                                }
                            }
                            groupNumber++;
                        }
                    }// close while read

                    dr.Close();
                    cmd.Dispose();
                }
                catch (Exception)
                {
                }
                finally
                {
                    cn.Close();
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs one device's checks. Most checks compute a state from the current readings, and
        /// only when it differs from the stored one do they mail the stmp recipients, write an
        /// events row and store the new state. The address is the first field of the argument
        /// string.
        /// </summary>
        void sendemail(object o)
        {
            // The checks of different devices take turns: they read and change the same state
            // dictionaries.
            lock (eventLock)
            {
                try
                {
                    //SQL連接字串
                    string[] fields = o.ToString().Split(',');
                    string pduip = fields[0];
                    // Empty text stands for "not set". If no stmp row has both a server and a
                    // sender, or the read fails, smtpserver stays empty and sendwaring sends
                    // nothing, but events rows are still written.
                    string smtpserver = "";
                    string smtpuser = "";
                    string smtppassword = "";
                    string smtpsender = "";
                    string smtpmail1 = "";
                    string smtpmail2 = "";
                    string smtpmail3 = "";
                    string ssl = "";
                    try
                    {
                        OleDbConnection cn = new OleDbConnection();
                        cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb"; cn.Open();
                        try
                        {

                            OleDbCommand cmd = new OleDbCommand();
                            cmd.CommandType = System.Data.CommandType.Text;
                            cmd.Connection = cn;
                            // The indexes read below follow this select list, with ssl at index 7.
                            cmd.CommandText = "SELECT server,userid,psw,sender,email1,email2,email3, ssl FROM stmp";
                            OleDbDataReader dr = cmd.ExecuteReader();
                            DataTable table = new DataTable();
                            int fieldCount = dr.FieldCount;
                            for (int field = 0; field < fieldCount; field++)
                            {
                                String fieldName = dr.GetName(field);
                                table.Columns.Add(fieldName);
                            }
                            while (dr.Read())
                            {
                                // Rows that lack a server or a sender are skipped; if several rows
                                // qualify, the last one read wins.
                                if (dr[0].ToString() != "" & dr[3].ToString() != "")
                                {

                                    smtpserver = dr[0].ToString();
                                    smtpuser = dr[1].ToString();
                                    smtppassword = dr[2].ToString();
                                    smtpsender = dr[3].ToString();
                                    smtpmail1 = dr[4].ToString();
                                    smtpmail2 = dr[5].ToString();
                                    smtpmail3 = dr[6].ToString();
                                    ssl = dr[7].ToString();
                                }

                            }
                        }
                        catch (Exception)
                        {

                        }
                        finally
                        {
                            cn.Close();
                        }
                    }
                    catch
                    {
                    }
                    // Anything but "iperror" counts as reachable, including an "N/A" reply. The
                    // unreachable path is the else at the end of this method.
                    if (pduadd(".1.3.6.1.2.1.1.5.0", pduip) != "iperror")
                    {
                        // Only a change from unreachable back to normal mails "connected". An
                        // address met for the first time starts as normal and sends nothing here.
                        if (ipstatu[pduip] != "normal")
                        {
                            sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] " + pduip + "  connected", ssl);
                            evendatabase(pduip, pduip + "  connected");
                            ipstatu.Remove(pduip);
                            ipstatu.Add(pduip, "normal");
                        }
                        // The thresholds are read as strings and parsed with int.Parse at each
                        // comparison. A check whose reading or limits reply "N/A" or "iperror" is
                        // skipped.
                        string temp1min, temp1max, humidity1min, humidity1max;
                        // int.Parse rejects a limit with a fraction, such as "25.5". The exception
                        // ends this device's pass through the outer catch and skips every later
                        // check.
                        temp1min = pduadd(".1.3.6.1.4.1.17420.1.4.42.0", pduip);
                        temp1max = pduadd(".1.3.6.1.4.1.17420.1.4.43.0", pduip);
                        humidity1min = pduadd(".1.3.6.1.4.1.17420.1.4.44.0", pduip);//标准t
                        humidity1max = pduadd(".1.3.6.1.4.1.17420.1.4.45.0", pduip);//标准t
                        string temp2min = pduadd(".1.3.6.1.4.1.17420.1.4.46.0", pduip);
                        string temp2max = pduadd(".1.3.6.1.4.1.17420.1.4.47.0", pduip);
                        string humidity2min = pduadd(".1.3.6.1.4.1.17420.1.4.48.0", pduip);
                        string humidity2max = pduadd(".1.3.6.1.4.1.17420.1.4.49.0", pduip);
                        // The first position's two limit replies, which the circuit loop also
                        // reads per position, serve here as device-wide limits for the total
                        // current: the .15.0 reply is held as the warning limit and the .16.0
                        // reply as the overload limit.
                        string allowpducurrentwarning = pduadd(".1.3.6.1.4.1.17420.1.2.9.1.15.0", pduip);
                        string allowpducurrentoverload = pduadd(".1.3.6.1.4.1.17420.1.2.9.1.16.0", pduip);

                        // As the code below uses them, slots 0 and 1 are the warning and overload
                        // limits for the main current in slot 8. Slots 2 and 3 are those for
                        // sensor 2 in slot 9, and slots 4 and 5 those for sensor 3 in slot 10.
                        // Slots 6 and 7 are the second-channel temperature and humidity, and slots
                        // 11 and 12 the first-channel ones.
                        string[] pduinfo = new string[13];
                        pduinfo[0] = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.7.0", pduip);//t1
                        pduinfo[1] = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.7.0", pduip);//t2
                        pduinfo[2] = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.8.0", pduip);//th1
                        pduinfo[3] = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.8.0", pduip);//th2
                        pduinfo[4] = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.9.0", pduip);//temp bel but lower
                        pduinfo[5] = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.9.0", pduip);//temp bel but lower
                        pduinfo[6] = pduadd(".1.3.6.1.4.1.17420.1.2.7.1.0", pduip);//pdu1
                        pduinfo[7] = pduadd(".1.3.6.1.4.1.17420.1.2.8.1.0", pduip);//pdu2
                        pduinfo[8] = pduadd(".1.3.6.1.4.1.17420.1.3.7.0", pduip);//if pdu2
                        pduinfo[9] = pduadd(".1.3.6.1.4.1.17420.1.3.17.0", pduip);//sensor2
                        pduinfo[10] = pduadd(".1.3.6.1.4.1.17420.1.3.27.0", pduip);//sensor3

                        pduinfo[11] = pduadd(".1.3.6.1.4.1.17420.1.2.7.0", pduip);//pdu1cur
                        pduinfo[12] = pduadd(".1.3.6.1.4.1.17420.1.2.8.0", pduip);//pdu2cur
                        // For a device answering "3", these two values and slots 6 and 7 are all
                        // replaced by the .7.3.0 and .8.3.0 replies. The two second-channel blocks
                        // below then test the same values against the same limits, and the second
                        // finds the state already set and sends nothing more.
                        string pdu1current = pduadd(".1.3.6.1.4.1.17420.1.2.7.1", pduip);
                        string pdu2current = pduadd(".1.3.6.1.4.1.17420.1.2.8.1", pduip);
                        if (pduadd(".1.3.6.1.4.1.17420.1.2.1.0", pduip) == "3")
                        {
                            pdu1current = pduadd(".1.3.6.1.4.1.17420.1.2.7.3.0", pduip);
                            pdu2current = pduadd(".1.3.6.1.4.1.17420.1.2.8.3.0", pduip);
                            pduinfo[6] = pdu1current;
                            pduinfo[7] = pdu2current;
                        }
                        // A reading of "0", "N/A" or "iperror" in slot 12, or an unreadable
                        // temperature in slot 11 or limit, skips both the temperature and humidity
                        // checks on slots 11 and 12.
                        if (pduinfo[12].ToString() != "0" & pduinfo[12].ToString() != "N/A" & pduinfo[12].ToString() != "iperror" & pduinfo[11].ToString() != "N/A" & pduinfo[11].ToString() != "iperror"
                            & temp1min != "N/A" & temp1min != "iperror" & temp1max != "N/A" & temp1max != "iperror" & humidity1min != "N/A" & humidity1min != "iperror" & humidity1max != "N/A" & humidity1max != "iperror")
                        {
                            // Worked case: a reading of "36.5" with limits "10" and "35" is above
                            // the upper limit, so eventtemp becomes "upper" with one mail and one
                            // events row. Later passes with the same result send nothing, and a
                            // reading between the limits, bounds included, sends one
                            // back-to-normal message.
                            if (float.Parse(pduinfo[11].ToString()) < int.Parse(temp1min) || float.Parse(pduinfo[11].ToString()) > int.Parse(temp1max))
                            {
                                if (float.Parse(pduinfo[11].ToString()) < int.Parse(temp1min))
                                {
                                    if (eventtemp[pduip] != "lower")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Temperature is below the lower threshold ", ssl);
                                        evendatabase(pduip, "Temperature is below the lower threshold");
                                        eventtemp.Remove(pduip);
                                        eventtemp.Add(pduip, "lower");
                                    }
                                }
                                if (float.Parse(pduinfo[11].ToString()) > int.Parse(temp1max))
                                {
                                    if (eventtemp[pduip] != "upper")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Temperature is higher than the upper threshold", ssl);
                                        evendatabase(pduip, "Temperature is higher than the upper threshold");
                                        eventtemp.Remove(pduip);
                                        eventtemp.Add(pduip, "upper");
                                    }
                                }
                            }
                            else
                            {

                                // A reading within the limits sends nothing while the state is
                                // already normal, as on an address's first pass.
                                if (eventtemp[pduip] != "normal")
                                {
                                    evendatabase(pduip, "Temperature is is back to normal");
                                    sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Temperature is is back to normal", ssl);
                                    eventtemp.Remove(pduip);
                                    eventtemp.Add(pduip, "normal");
                                }
                            }
                            // Same three-state logic as the temperature check, applied to slot 12
                            // with the first humidity limits and kept in eventhumidity.
                            if (float.Parse(pduinfo[12].ToString()) < int.Parse(humidity1min) || float.Parse(pduinfo[12].ToString()) > int.Parse(humidity1max))
                            {
                                if (float.Parse(pduinfo[12].ToString()) < int.Parse(humidity1min))
                                {
                                    if (eventhumidity[pduip] != "lower")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Humidity is below the lower threshold", ssl);
                                        evendatabase(pduip, "Humidity is below the lower threshold");
                                        eventhumidity.Remove(pduip);
                                        eventhumidity.Add(pduip, "lower");
                                    }
                                }
                                if (float.Parse(pduinfo[12].ToString()) > int.Parse(humidity1max))
                                {
                                    if (eventhumidity[pduip] != "upper")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Humidity is higher than the upper threshold", ssl);
                                        evendatabase(pduip, "Humidity is higher than the upper threshold");
                                        eventhumidity.Remove(pduip);
                                        eventhumidity.Add(pduip, "upper");
                                    }
                                }
                            }
                            else
                            {
                                if (eventhumidity[pduip] != "normal")
                                {
                                    evendatabase(pduip, "Humidity is is back to normal");
                                    sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Humidity is is back to normal", ssl);
                                    eventhumidity.Remove(pduip);
                                    eventhumidity.Add(pduip, "normal");
                                }
                            }//---------------------


                        }

                        // A humidity reading of exactly "0" turns off the whole block, including
                        // the temperature check of the same channel.
                        if (pdu2current != "N/A" & pdu2current != "0" & pdu2current != "iperror" & pdu1current != "N/A" & pdu1current != "iperror"
                            & temp2min != "N/A" & temp2min != "iperror" & temp2max != "N/A" & temp2max != "iperror" & humidity2min != "N/A" & humidity2min != "iperror" & humidity2max != "N/A" & humidity2max != "iperror")
                        {
                            // Uses the second-channel limits and the eventtemp2 state; a float
                            // reading is compared with the parsed int limits, as in the
                            // first-channel check.
                            if (float.Parse(pdu1current) < int.Parse(temp2min) || float.Parse(pdu1current) > int.Parse(temp2max))
                            {
                                if (float.Parse(pdu1current) < int.Parse(temp2min))
                                {
                                    if (eventtemp2[pduip] != "lower")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Temperature is below the lower threshold ", ssl);
                                        evendatabase(pduip, "Temperature is below the lower threshold");
                                        eventtemp2.Remove(pduip);
                                        eventtemp2.Add(pduip, "lower");
                                    }
                                }
                                if (float.Parse(pdu1current) > int.Parse(temp2max))
                                {
                                    if (eventtemp2[pduip] != "upper")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Temperature is higher than the upper threshold", ssl);
                                        evendatabase(pduip, "Temperature is higher than the upper threshold");
                                        eventtemp2.Remove(pduip);
                                        eventtemp2.Add(pduip, "upper");
                                    }
                                }
                            }
                            else
                            {
                                if (eventtemp2[pduip] != "normal")
                                {
                                    evendatabase(pduip, "Temperature is is back to normal");
                                    sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Temperature is is back to normal", ssl);
                                    eventtemp2.Remove(pduip);
                                    eventtemp2.Add(pduip, "normal");
                                }
                            }//--------=============
                            // Second-channel humidity with the same logic, kept in eventhumidity2.
                            if (float.Parse(pdu2current) < int.Parse(humidity2min) || float.Parse(pdu2current) > int.Parse(humidity2max))
                            {
                                if (float.Parse(pdu2current) < int.Parse(humidity2min))
                                {
                                    if (eventhumidity2[pduip] != "lower")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Humidity is below the lower threshold", ssl);
                                        evendatabase(pduip, "Humidity is below the lower threshold");
                                        eventhumidity2.Remove(pduip);
                                        eventhumidity2.Add(pduip, "lower");
                                    }
                                }
                                if (float.Parse(pdu2current) > int.Parse(humidity2max))
                                {
                                    if (eventhumidity2[pduip] != "upper")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Humidity is higher than the upper threshold", ssl);
                                        evendatabase(pduip, "Humidity is higher than the upper threshold");
                                        eventhumidity2.Remove(pduip);
                                        eventhumidity2.Add(pduip, "upper");
                                    }
                                }
                            }
                            else
                            {
                                if (eventhumidity2[pduip] != "normal")
                                {
                                    evendatabase(pduip, "Humidity is is back to normal");
                                    sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Humidity is is back to normal", ssl);
                                    eventhumidity2.Remove(pduip);
                                    eventhumidity2.Add(pduip, "normal");
                                }
                            }//---------------------
                        }
                        // Reads slots 6 and 7 against the same second-channel limits and states as
                        // the block above. For a device that does not answer "3", these slots hold
                        // the plain .7.1.0 and .8.1.0 replies.
                        if (pduinfo[7].ToString() != "0" & pduinfo[7].ToString() != "N/A" & pduinfo[7].ToString() != "iperror" & pduinfo[6].ToString() != "N/A" & pduinfo[6].ToString() != "iperror"
                            & temp2min != "N/A" & temp2min != "iperror" & temp2max != "N/A" & temp2max != "iperror" & humidity2min != "N/A" & humidity2min != "iperror" & humidity2max != "N/A" & humidity2max != "iperror")
                        {
                            if (float.Parse(pduinfo[6].ToString()) < int.Parse(temp2min) || float.Parse(pduinfo[6].ToString()) > int.Parse(temp2max))
                            {
                                if (float.Parse(pduinfo[6].ToString()) < int.Parse(temp2min))
                                {
                                    if (eventtemp2[pduip] != "lower")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Temperature is below the lower threshold ", ssl);
                                        evendatabase(pduip, "Temperature is below the lower threshold");
                                        eventtemp2.Remove(pduip);
                                        eventtemp2.Add(pduip, "lower");
                                    }
                                }
                                if (float.Parse(pduinfo[6].ToString()) > int.Parse(temp2max))
                                {
                                    if (eventtemp2[pduip] != "upper")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Temperature is higher than the upper threshold", ssl);
                                        evendatabase(pduip, "Temperature is higher than the upper threshold");
                                        eventtemp2.Remove(pduip);
                                        eventtemp2.Add(pduip, "upper");
                                    }
                                }
                            }
                            else
                            {
                                if (eventtemp2[pduip] != "normal")
                                {
                                    evendatabase(pduip, "Temperature is is back to normal");
                                    sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Temperature is is back to normal", ssl);
                                    eventtemp2.Remove(pduip);
                                    eventtemp2.Add(pduip, "normal");
                                }
                            }//is pdu 2
                            if (float.Parse(pduinfo[7].ToString()) < int.Parse(humidity2min) || float.Parse(pduinfo[7].ToString()) > int.Parse(humidity2max))
                            {
                                if (float.Parse(pduinfo[7].ToString()) < int.Parse(humidity2min))
                                {
                                    if (eventhumidity2[pduip] != "lower")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Humidity is below the lower threshold", ssl);
                                        evendatabase(pduip, "Humidity is below the lower threshold");
                                        eventhumidity2.Remove(pduip);
                                        eventhumidity2.Add(pduip, "lower");
                                    }
                                }
                                if (float.Parse(pduinfo[7].ToString()) > int.Parse(humidity2max))
                                {
                                    if (eventhumidity2[pduip] != "upper")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Humidity is higher than the upper threshold", ssl);
                                        evendatabase(pduip, "Humidity is higher than the upper threshold");
                                        eventhumidity2.Remove(pduip);
                                        eventhumidity2.Add(pduip, "upper");
                                    }
                                }
                            }
                            else
                            {
                                if (eventhumidity2[pduip] != "normal")
                                {
                                    evendatabase(pduip, "Humidity is is back to normal");
                                    sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server] Humidity is is back to normal", ssl);
                                    eventhumidity2.Remove(pduip);
                                    eventhumidity2.Add(pduip, "normal");
                                }
                            }
                        }


                        // The reply begins with the circuit count before the first comma. An "N/A"
                        // or "iperror" reply skips the whole circuit check and leaves totalCurrent
                        // at 0 for the fallbacks below.
                        string circuitstr = pduadd(".1.3.6.1.4.1.17420.1.2.5.0", pduip);
                        float totalCurrent = 0;
                        int criticalCircuits = 0;
                        int warningCircuits = 0;
                        int normalCircuits = 0;
                        if (circuitstr != "N/A" & circuitstr != "iperror")
                        {
                            string[] circuitstrs = circuitstr.Split(',');
                            int circuits = int.Parse(circuitstrs[0]);
                            int[] circuitvalue = new int[circuits];
                            string[] circuitsvalue = pduadd(".1.3.6.1.4.1.17420.1.2.6.0", pduip).Split(',');
                            // The loop runs i from 5 to circuits + 4 and always indexes with i -
                            // 5, so it visits positions 0 to circuits - 1; 3 circuits visit 0, 1
                            // and 2. A value list shorter than the count throws and ends the pass
                            // through the outer catch.
                            for (int i = 5; i <= circuits + 4; i++)
                            {
                                // A position answering "N/A" or "iperror" keeps the array's
                                // default of 0 and adds nothing to the total.
                                if (circuitsvalue[i - 5].ToString() != "N/A" & circuitsvalue[i - 5].ToString() != "iperror")
                                {

                                    // A value of -2 is stored as 0 and left out of the total. Any
                                    // other value is added to totalCurrent divided by 10, so "125" adds
                                    // 12.5.
                                    if (int.Parse(circuitsvalue[i - 5].ToString()) != -2)
                                    {
                                        // circuitvalue keeps the raw value for the limit tests
                                        // below, while the total receives it divided by 10.
                                        circuitvalue[i - 5] = int.Parse(circuitsvalue[i - 5].ToString());
                                        totalCurrent = totalCurrent + float.Parse(circuitsvalue[i - 5].ToString()) / 10;
                                    }
                                    else
                                    {
                                        circuitvalue[i - 5] = 0;
                                    }
                                }
                            }
                            criticalCircuits = 0;
                            warningCircuits = 0;
                            normalCircuits = 0;
                            for (int i = 0; i < circuits; i++)
                            {
                                // Limits are read per circuit at 1-based positions and compared
                                // with the raw value, which is not divided by 10. A raw 130 with a
                                // .16.0 limit of 120 counts as critical; with .16.0 at 150 and
                                // .15.0 at 100 it counts as a warning.
                                string over = pduadd(".1.3.6.1.4.1.17420.1.2.9." + (i + 1) + ".15.0", pduip);
                                string warning = pduadd(".1.3.6.1.4.1.17420.1.2.9." + (i + 1) + ".16.0", pduip);
                                // circuitvalue holds ints, so only the two limit replies can fail
                                // this test. A circuit with an unreadable limit is counted in no
                                // group.
                                if (circuitvalue[i].ToString() != "N/A" & circuitvalue[i].ToString() != "iperror" & over != "N/A" & warning != "N/A" & over != "iperror" & warning != "iperror")
                                {
                                    // A negative stored value sends a mail and an events row on
                                    // every pass while it stays negative, with no state test, and
                                    // it sets the state to overload. A raw -2 is stored as 0 and
                                    // never gets here.
                                    if (circuitvalue[i] < 0)
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Overload", ssl);
                                        evendatabase(pduip, "Power lost or breaker is tripped");
                                        eventpercurrent.Remove(pduip);
                                        eventpercurrent.Add(pduip, "overload");
                                    }
                                    // Above the .16.0 limit counts as critical, and above the .15.0
                                    // limit as warning. A circuit below both counts as normal.
                                    if (circuitvalue[i] > int.Parse(warning))
                                    {
                                        criticalCircuits++;
                                    }
                                    else
                                    {
                                        if (circuitvalue[i] > int.Parse(over))
                                        {
                                            warningCircuits++;
                                        }
                                        else
                                        {
                                            normalCircuits++;
                                        }
                                    }
                                }
                            }

                            // Any critical circuit outranks warnings. The state returns to normal
                            // only when every circuit counted normal, so one circuit skipped for
                            // an unreadable limit keeps the previous state: 8 circuits with one
                            // skipped give at most 7 normal, and nothing changes.
                            if (criticalCircuits != 0)
                            {
                                if (eventpercurrent[pduip] != "overload")
                                {
                                    sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "The current value is higher than the overload threshold", ssl);
                                    evendatabase(pduip, "The current value is higher than the overload threshold");
                                    eventpercurrent.Remove(pduip);
                                    eventpercurrent.Add(pduip, "overload");
                                }
                            }
                            else
                            {
                                if (warningCircuits != 0)
                                {
                                    if (eventpercurrent[pduip] != "warning")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Warning", ssl);
                                        evendatabase(pduip, "The current value is higher than the warning threshold");
                                        eventpercurrent.Remove(pduip);
                                        eventpercurrent.Add(pduip, "warning");
                                    }
                                }
                                else
                                {
                                    if (normalCircuits == circuits)
                                    {
                                        if (eventpercurrent[pduip] != "normal")
                                        {
                                            evendatabase(pduip, "The current is back to normal");
                                            sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server]  The current is back to normal", ssl);
                                            eventpercurrent.Remove(pduip);
                                            eventpercurrent.Add(pduip, "normal");
                                        }
                                    }
                                }
                            }
                        }
                        // Only slots 0 to 7 are reduced here, by integer division by 10, so "355"
                        // becomes "35". A thresholds slot that failed stays "N/A", and the check
                        // that needs it is skipped.
                        string[] pduinfos = new string[8];
                        for (int i = 0; i <= 7; i++)
                        {
                            pduinfos[i] = "N/A";
                            if (pduinfo[i].ToString() != "N/A" & pduinfo[i].ToString() != "iperror")
                            {
                                pduinfos[i] = (int.Parse(pduinfo[i].ToString()) / 10) + "";
                            }
                        }//----------------
                        // Slot 8 is compared with the reduced limits times 100. A slot 1 reply of
                        // "355" becomes 35 and then 3500, so a reading of "3600" is an overload.
                        // With slot 0 at "300" (30, then 3000), a reading of "3200" is a warning.
                        if (pduinfo[8].ToString() != "N/A" & pduinfo[8].ToString() != "iperror")
                        {
                            if (pduinfos[0] != "N/A" & pduinfos[1] != "N/A")
                            {
                                if (float.Parse(pduinfo[8].ToString()) > (int.Parse(pduinfos[1]) * 100))
                                {
                                    if (eventcurrent[pduip] != "overload")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Overload", ssl);
                                        evendatabase(pduip, "The current value is higher than the overload threshold");
                                        eventcurrent.Remove(pduip);
                                        eventcurrent.Add(pduip, "overload");
                                    }
                                }
                                else
                                {
                                    if (float.Parse(pduinfo[8].ToString()) > (int.Parse(pduinfos[0]) * 100))
                                    {
                                        if (eventcurrent[pduip] != "warning")
                                        {
                                            sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Warning", ssl);
                                            evendatabase(pduip, "The current value is higher than the warning threshold");
                                            eventcurrent.Remove(pduip);
                                            eventcurrent.Add(pduip, "warning");
                                        }
                                    }
                                    else
                                    {
                                        if (eventcurrent[pduip] != "normal")
                                        {
                                            evendatabase(pduip, "The current is back to normal");
                                            sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server]  The current is back to normal", ssl);
                                            eventcurrent.Remove(pduip);
                                            eventcurrent.Add(pduip, "normal");
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // When slot 0 or 1 is unreadable, these two replies become the
                                // warning and overload limits, multiplied by 10 and compared
                                // against slot 8 parsed as an int. An overload reply of "32" means
                                // 320, and a reading with a fraction makes int.Parse throw, which
                                // ends the pass.
                                string allowcurrentwarning = pduadd(".1.3.6.1.4.1.17420.1.2.12.1.10.0", pduip);
                                string allowcurrentoverload = pduadd(".1.3.6.1.4.1.17420.1.2.12.2.10.0", pduip);
                                if (allowcurrentoverload != "N/A" & allowcurrentoverload != "iperror" & allowcurrentwarning != "N/A" & allowcurrentwarning != "iperror")
                                {
                                    if (int.Parse(pduinfo[8].ToString()) > int.Parse(allowcurrentoverload) * 10)
                                    {
                                        if (eventcurrent[pduip] != "overload")
                                        {
                                            sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Overload", ssl);
                                            evendatabase(pduip, "The current value is higher than the overload threshold");
                                            eventcurrent.Remove(pduip);
                                            eventcurrent.Add(pduip, "overload");
                                        }
                                    }
                                    else
                                    {
                                        if (int.Parse(pduinfo[8].ToString()) > int.Parse(allowcurrentwarning) * 10)
                                        {
                                            if (eventcurrent[pduip] != "warning")
                                            {
                                                sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Warning", ssl);
                                                evendatabase(pduip, "The current value is higher than the warning threshold");
                                                eventcurrent.Remove(pduip);
                                                eventcurrent.Add(pduip, "warning");
                                            }
                                        }
                                        else
                                        {
                                            if (eventcurrent[pduip] != "normal")
                                            {
                                                evendatabase(pduip, "The current is back to normal");
                                                sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server]  The current is back to normal", ssl);
                                                eventcurrent.Remove(pduip);
                                                eventcurrent.Add(pduip, "normal");
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    if (allowpducurrentwarning != "N/A" & allowpducurrentwarning != "iperror")
                                    {
                                        // totalCurrent holds the circuit total in tenths divided back.
                                        // Multiplying by 10 returns it to the device's raw scale. For
                                        // example, 12.5 becomes 125 before the comparison.
                                        if (totalCurrent * 10 > int.Parse(allowpducurrentoverload))
                                        {
                                            if (eventcurrent[pduip] != "overload")
                                            {
                                                sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Overload", ssl);
                                                evendatabase(pduip, "The current value is higher than the overload threshold");
                                                eventcurrent.Remove(pduip);
                                                eventcurrent.Add(pduip, "overload");
                                            }
                                        }
                                        else
                                        {
                                            if (totalCurrent * 10 > int.Parse(allowpducurrentwarning))
                                            {
                                                if (eventcurrent[pduip] != "warning")
                                                {
                                                    sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Warning", ssl);
                                                    evendatabase(pduip, "The current value is higher than the warning threshold");
                                                    eventcurrent.Remove(pduip);
                                                    eventcurrent.Add(pduip, "warning");
                                                }
                                            }
                                            else
                                            {
                                                if (eventcurrent[pduip] != "normal")
                                                {
                                                    evendatabase(pduip, "The current is back to normal");
                                                    sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server]  The current is back to normal", ssl);
                                                    eventcurrent.Remove(pduip);
                                                    eventcurrent.Add(pduip, "normal");
                                                }

                                            }
                                        }
                                    }
                                }
                            }

                        }
                        else
                        {
                            // When slot 8 is unreadable, the circuit total from above is compared
                            // instead. Without a circuit list the total stays 0, which with
                            // positive limits can only yield normal.
                            if (allowpducurrentwarning != "N/A" & allowpducurrentwarning != "iperror")
                            {
                                if (totalCurrent * 10 > int.Parse(allowpducurrentoverload))
                                {
                                    if (eventcurrent[pduip] != "overload")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Overload", ssl);
                                        evendatabase(pduip, "The current value is higher than the overload threshold");
                                        eventcurrent.Remove(pduip);
                                        eventcurrent.Add(pduip, "overload");
                                    }
                                }
                                else
                                {
                                    if (totalCurrent * 10 > int.Parse(allowpducurrentwarning))
                                    {
                                        if (eventcurrent[pduip] != "warning")
                                        {
                                            sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Warning", ssl);
                                            evendatabase(pduip, "The current value is higher than the warning threshold");
                                            eventcurrent.Remove(pduip);
                                            eventcurrent.Add(pduip, "warning");
                                        }
                                    }
                                    else
                                    {
                                        if (eventcurrent[pduip] != "normal")
                                        {
                                            evendatabase(pduip, "The current is back to normal");
                                            sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server]  The current is back to normal", ssl);
                                            eventcurrent.Remove(pduip);
                                            eventcurrent.Add(pduip, "normal");
                                        }
                                    }
                                }
                            }
                        }//------------


                        // Sensors 2 and 3 keep their own states in eventcurrent (keys ip/2 and ip/3), so
                        // they neither overwrite nor clear the state of the main current check.
                        if (pduinfo[9].ToString() != "N/A" & pduinfo[9].ToString() != "iperror" & pduinfos[2] != "N/A" & pduinfos[3] != "N/A")
                        {
                            // Slots 3 and 2 are the overload and warning limits for sensor 2,
                            // reduced and scaled by 100 exactly like slots 1 and 0 for the main
                            // current.
                            if (float.Parse(pduinfo[9].ToString()) > (int.Parse(pduinfos[3]) * 100))
                            {
                                if (eventcurrent[pduip + "/2"] != "overload")
                                {
                                    sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Overload", ssl);
                                    evendatabase(pduip, "The current value is higher than the overload threshold");
                                    eventcurrent.Remove(pduip + "/2");
                                    eventcurrent.Add(pduip + "/2", "overload");
                                }
                            }
                            else
                            {
                                if (float.Parse(pduinfo[9].ToString()) > (int.Parse(pduinfos[2]) * 100))
                                {
                                    if (eventcurrent[pduip + "/2"] != "warning")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Warning", ssl);
                                        evendatabase(pduip, "The current value is higher than the warning threshold");
                                        eventcurrent.Remove(pduip + "/2");
                                        eventcurrent.Add(pduip + "/2", "warning");
                                    }
                                }
                                else
                                {
                                    if (eventcurrent[pduip + "/2"] != "normal")
                                    {
                                        evendatabase(pduip, "The current is back to normal");
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server]  The current is back to normal", ssl);
                                        eventcurrent.Remove(pduip + "/2");
                                        eventcurrent.Add(pduip + "/2", "normal");
                                    }
                                }
                            }
                        }
                        if (pduinfo[10].ToString() != "N/A" & pduinfo[10].ToString() != "iperror" & pduinfos[4] != "N/A" & pduinfos[5] != "N/A")
                        {
                            // Sensor 3 uses slots 5 and 4 the same way, with its state under the
                            // "/3" key.
                            if (float.Parse(pduinfo[10].ToString()) > (int.Parse(pduinfos[5]) * 100))
                            {
                                if (eventcurrent[pduip + "/3"] != "overload")
                                {
                                    sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Overload", ssl);
                                    evendatabase(pduip, "The current value is higher than the overload threshold");
                                    eventcurrent.Remove(pduip + "/3");
                                    eventcurrent.Add(pduip + "/3", "overload");
                                }
                            }
                            else
                            {
                                if (float.Parse(pduinfo[10].ToString()) > (int.Parse(pduinfos[4]) * 100))
                                {
                                    if (eventcurrent[pduip + "/3"] != "warning")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Warning", ssl);
                                        evendatabase(pduip, "The current value is higher than the warning threshold");
                                        eventcurrent.Remove(pduip + "/3");
                                        eventcurrent.Add(pduip + "/3", "warning");
                                    }
                                }
                                else
                                {
                                    if (eventcurrent[pduip + "/3"] != "normal")
                                    {
                                        evendatabase(pduip, "The current is back to normal");
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server]  The current is back to normal", ssl);
                                        eventcurrent.Remove(pduip + "/3");
                                        eventcurrent.Add(pduip + "/3", "normal");
                                    }
                                }
                            }
                        }//------------count
                        // Positions 1 to 12 are polled here whatever the device's circuit count,
                        // with three requests per position. The state returns to normal only when
                        // all 12 count normal; a position with an unreadable value or limit counts
                        // nowhere and so holds the current state.
                        int CountNumberOverload = 0, CountNumberWarning = 0, CountNumberNormalSum = 0;
                        string TempCircuitCount = pduadd(".1.3.6.1.4.1.17420.2.2.9.1", pduip);
                        if (TempCircuitCount != "N/A" & TempCircuitCount != "iperoor")
                        {
                            CountNumberOverload = 0;
                            CountNumberWarning = 0;
                            CountNumberNormalSum = 0;
                            for (int i = 1; i <= 12; i++)
                            {
                                string DataAmp = pduadd(".1.3.6.1.4.1.17420.2.3." + i + ".2", pduip);
                                string MaxAmp = pduadd(".1.3.6.1.4.1.17420.2.2.10." + i, pduip);
                                string NormalAmp = pduadd(".1.3.6.1.4.1.17420.2.2.11." + i, pduip);
                                if (DataAmp != "N/A" & DataAmp != "iperror" & MaxAmp != "N/A" & NormalAmp != "N/A" & MaxAmp != "iperror" & NormalAmp != "iperror")
                                {
                                    // Readings are divided by 10 and compared with the
                                    // whole-number limits. A raw "355" is 35.5: above a NormalAmp
                                    // of 32 it counts toward overload; otherwise, above a MaxAmp
                                    // of 30, it counts toward warning.
                                    if ((float.Parse(DataAmp) / 10) > int.Parse(NormalAmp))
                                    {
                                        CountNumberOverload++;
                                    }
                                    else
                                    {
                                        if ((float.Parse(DataAmp) / 10) > int.Parse(MaxAmp))
                                        {
                                            CountNumberWarning++;
                                        }
                                        else
                                        {
                                            CountNumberNormalSum++;
                                        }
                                    }
                                }
                            }
                            // This writes eventpercurrent, as the circuit check above does, so
                            // within one pass the later of the two results is what is stored.
                            if (CountNumberOverload != 0)
                            {
                                if (eventpercurrent[pduip] != "overload")
                                {
                                    sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Overload", ssl);
                                    evendatabase(pduip, "The current value is higher than the overload threshold");
                                    eventpercurrent.Remove(pduip);
                                    eventpercurrent.Add(pduip, "overload");
                                }
                            }
                            else
                            {
                                if (CountNumberWarning != 0)
                                {
                                    if (eventpercurrent[pduip] != "warning")
                                    {
                                        sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "PDU Current Overload", ssl);
                                        evendatabase(pduip, "The current value is higher than the warning threshold");
                                        eventpercurrent.Remove(pduip);
                                        eventpercurrent.Add(pduip, "warning");
                                    }
                                }
                                else
                                {
                                    if (CountNumberNormalSum == 12)
                                    {
                                        if (eventpercurrent[pduip] != "normal")
                                        {
                                            evendatabase(pduip, "The current is back to normal");
                                            sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server]  The current is back to normal", ssl);
                                            eventpercurrent.Remove(pduip);
                                            eventpercurrent.Add(pduip, "normal");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // An "iperror" reply marks the address unreachable and mails "connection
                        // lost" once. No other check runs, so the other states keep their values
                        // until the device answers again.
                        if (ipstatu[pduip] != "unreachable")
                        {
                            sendwaring(pduip, smtpserver, smtpuser, smtppassword, smtpsender, smtpmail1, smtpmail2, smtpmail3, "[PDU Server]" + pduip + "  connection lost", ssl);
                            evendatabase(pduip, pduip + "  connection lost");
                            ipstatu.Remove(pduip);
                            ipstatu.Add(pduip, "unreachable");
                        }
                    }
                
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sends one mail to up to three addresses from stmp. Every failure is swallowed, including
        /// an empty recipient list or a rejected send, so a caller's events row is written whether
        /// or not the mail goes out.
        /// </summary>
        void sendwaring(string pduip, string smtpserver, string smtpuser, string smtppassword, string smtpsender, string smtpmail1, string smtpmail2, string smtpmail3, string mailmessage, string ssl)
        {
            try
            {                
                if (smtpserver != "")
                {
                    System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(smtpserver);
                    // Only the exact text "Y" enables SSL; "y" or "1" leave it off.
                    if (ssl != null && ssl == "Y")
                    {
                        client.EnableSsl = true;
                    }
                    // Credentials are set only when both the user and the password are non-empty;
                    // otherwise the client sends without logging in.
                    if (smtpuser != "" & smtppassword != "")
                    {
                        client.Credentials = new System.Net.NetworkCredential(smtpuser, smtppassword);
                    }
                    string body = "PDU IP: " + pduip;
                    MailMessage mail = new MailMessage();
                    // The SMTP user name is used as the sender address, and the stmp sender column
                    // only as the display name. An empty or malformed user name makes MailAddress
                    // throw, and no mail is sent.
                    mail.From = new MailAddress(smtpuser, smtpsender);
                    if (smtpmail1 != "")
                    {
                        mail.To.Add(smtpmail1);
                    }
                    if (smtpmail2 != "")
                    {
                        mail.To.Add(smtpmail2);
                    }
                    if (smtpmail3 != "")
                    {
                        mail.To.Add(smtpmail3);
                    }
                    mail.Subject = mailmessage;
                    // The body carries only the device address, as an HTML view; the alert text
                    // itself is the subject.
                    AlternateView htmlView = AlternateView.CreateAlternateViewFromString(body, null, "text/html");
                    mail.AlternateViews.Add(htmlView);
                    try
                    {
                        client.Send(mail);
                    }
                    catch (Exception)
                    {
                        
                    }

                }
                


            }
            catch
            {
            }
        }
        /// <summary>
        /// Walks the enabled userinfo rows and starts a loadapp thread for each address that
        /// answers and reports mode "3". Before it does, it notes the row's group in groupname.
        /// </summary>
        void loadallip()
        {
            try
            {
                OleDbConnection cn = new OleDbConnection();
                cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                cn.Open();
                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = cn;
                    cmd.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1'";
                    OleDbDataReader dr = cmd.ExecuteReader();
                    DataTable table = new DataTable();
                    int fieldCount = dr.FieldCount;
                    for (int field = 0; field < fieldCount; field++)
                    {
                        String fieldName = dr.GetName(field);
                        table.Columns.Add(fieldName);
                    }
                    while (dr.Read())
                    {
                        string[] values = new string[fieldCount];
                        // A row with an empty group is skipped entirely and leaves groupname
                        // unchanged.
                        if (dr[0].ToString() != "")
                        {
                            groupname = dr[0].ToString();
                            if (dr[1].ToString() != "")
                            {
                                string[] pduips = dr[1].ToString().Split(',');
                                foreach (string pduip in pduips)
                                {
                                    // Two requests run on this thread for each address before its
                                    // worker starts, so an address that does not answer delays the
                                    // later addresses of the walk.
                                    if (pduadd(".1.3.6.1.2.1.1.5.0", pduip) != "iperror")
                                    {
                                        string mode = pduadd(".1.3.6.1.4.1.17420.1.2.1.0", pduip);
                                        if (mode == "3")
                                        {
                                            ParameterizedThreadStart pts = new ParameterizedThreadStart(loadapp);
                                            Thread thread = new Thread(pts);
                                            thread.Start(pduip);
                                        }
                                    }
                                }
                            }
                        }
                    }// close while read

                    dr.Close();
                    cmd.Dispose();
                }
                catch (Exception)
                {
                }
                finally
                {
                    cn.Close();
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Stores the readings of one mode "3" PDU, as insertData reads them, for the group in the
        /// groupname field, in the external database that databaseinfo enables, if any.
        /// </summary>
        public void loadapp(object o)
        {
            // Builds the same six-part string as pdustar3, with 0 for the group number, position
            // and id: address "a" and group "g" give "a,0,0,0,g,a".
            insertData(o + ",0,0,0," + groupname + "," + o, true);
        }
        /// <summary>
        /// Runs an insert written for the local file in each database that databaseinfo selects,
        /// routed as savegroupdatabase routes groupinfo: an enabled mysql or mssql row gets the
        /// statement with the named parameters in place of the ?s; a row not enabled gets nothing,
        /// as the local file has the readings from pdustar3 already.
        /// </summary>
        void savedatabase(OleDbCommand myCMD)
        {
            OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                cn.Open();
                // databaseinfo is read by column position: 0 is the type ("mysql" or "mssql"), 1
                // the server, 2 the database name, 3 the user, 4 the password and 5 the enabled
                // flag ("1").
                OleDbCommand cmd = new OleDbCommand("SELECT * FROM databaseinfo ", cn);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    if (dr[5].ToString() == "1")
                    {
                        // The connection string is built from columns 1 to 4; both client
                        // libraries accept the server, uid, pwd and database keywords.
                        string connectionString = "server=" + dr[1].ToString() + ";uid=" + dr[3].ToString() + ";pwd=" + dr[4].ToString() + ";database=" + dr[2].ToString();
                        DbConnection connection = null;
                        if (dr[0].ToString() == "mysql") connection = new MySqlConnection(connectionString);
                        if (dr[0].ToString() == "mssql") connection = new SqlConnection(connectionString);
                        // A type other than mysql or mssql gets nothing, and the next row is read.
                        if (connection == null) continue;
                        try
                        {
                            connection.Open();
                            DbCommand cmd2 = connection.CreateCommand();
                            // Rebuilds the statement with named parameters. For "insert into
                            // t(a,b) values (?,?)" with parameters @a and @b, the parts are
                            // "insert into t(a,b) values (", "," and ")", and the loop yields
                            // "insert into t(a,b) values (@a,@b)".
                            string[] parts = myCMD.CommandText.Split('?');
                            cmd2.CommandText = parts[0];
                            for (int i = 1; i < parts.Length; i++)
                            {
                                DbParameter parameter = cmd2.CreateParameter();
                                // The n-th ? pairs with the n-th source parameter, so the source
                                // command must have at least as many parameters as placeholders,
                                // in order. A shortfall throws, and this database gets no row.
                                parameter.ParameterName = myCMD.Parameters[i - 1].ParameterName;
                                parameter.Value = myCMD.Parameters[i - 1].Value;
                                cmd2.Parameters.Add(parameter);
                                cmd2.CommandText += parameter.ParameterName + parts[i];
                            }
                            cmd2.ExecuteNonQuery();
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // Closing in finally releases the connection even when the insert
                            // fails, before the next databaseinfo row is read.
                            connection.Close();
                        }
                    }
                }
                dr.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// Sums groupcurrentcount over the addresses of each enabled row and stores one groupinfo
        /// row per non-empty group. A group whose address list is empty is still stored, with a
        /// total of 0.
        /// </summary>
        void savegroupdata()
        {
            try
            {

                OleDbConnection cn = new OleDbConnection();
                cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                cn.Open();
                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = cn;
                    cmd.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1'";
                    OleDbDataReader dr = cmd.ExecuteReader();
                    DataTable table = new DataTable();
                    int fieldCount = dr.FieldCount;
                    for (int field = 0; field < fieldCount; field++)
                    {
                        String fieldName = dr.GetName(field);
                        table.Columns.Add(fieldName);
                    }
                    while (dr.Read())
                    {
                        string[] values = new string[fieldCount];
                        if (dr[0].ToString() != "")
                        {
                            // The total restarts at 0 for each row.
                            float groupcurrents = 0;
                            if (dr[1].ToString() != "")
                            {
                                string[] pduips = dr[1].ToString().Split(',');
                                foreach (string pduip in pduips)
                                {
                                    // Addresses are polled one after another on this thread; each
                                    // unreachable one costs its pduadd2 timeout and adds 0.
                                    groupcurrents = groupcurrents + groupcurrentcount(pduip);
                                }
                            }
                            // The float total is passed on as text with the current culture's
                            // decimal separator.
                            savegroupdatabase(dr[0].ToString(), groupcurrents.ToString());
                        }
                    }// close while read
                    dr.Close();
                    cmd.Dispose();
                }
                catch (Exception)
                {
                }
                finally
                {
                    cn.Close();
                }
            }
            catch
            {
            }
            Console.Write("======離開事件======");
        }
        /// <summary>
        /// Returns one address's current total, taking the method by which requests the device
        /// answers: a circuit value list, per-position readings, or a single total reading. Most
        /// requests use pduadd2, and a failed first request returns 0.
        /// </summary>
        float groupcurrentcount(string ip)
        {
            string cur = "0";
            string circuitstr = pduadd2(".1.3.6.1.4.1.17420.1.2.5.0", ip);
            float totalCurrent = 0;
            if (circuitstr != "iperror")
            {
                //輸出為回路數及回路電流兩組數字
                //circuits為連接的總回路數
                //circuitsvalue為回路的電流值
                if (pduadd2(".1.3.6.1.4.1.17420.1.2.10.7.0", ip) == "N/A" & pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) == "N/A")
                {
                    // This branch runs only when both the .10.7.0 and the .2.2.9.1 requests answer
                    // "N/A"; "iperror" on either sends control to the else branch.
                    string[] circuitstrs = circuitstr.Split(',');
                    // A circuit count of "N/A" gives 0 circuits and a total of 0.
                    int circuits = circuitstrs[0] == "N/A" ? 0 : int.Parse(circuitstrs[0]);
                    string[] circuitsvalue = pduadd2(".1.3.6.1.4.1.17420.1.2.6.0", ip).Split(',');
                    Pdu pdu125x = new Pdu(PduType.Get);
                    string[] circuitCurrents = new string[circuits];
                    for (int i = 0; i <= circuits - 1; i++)
                    {
                        // With ||, this condition is true for every value, so circuitCurrents
                        // always receives the raw value. Negative values are still excluded by
                        // the <= 0 test below.
                        // A reading the reply lacks, or one of "N/A" or "iperror", counts as 0.
                        if (i < circuitsvalue.Length && circuitsvalue[i] != "N/A" && circuitsvalue[i] != "iperror" && (circuitsvalue[i] != "-2" || circuitsvalue[i] != "-0.2"))
                        {
                            circuitCurrents[i] = circuitsvalue[i];
                        }
                        else
                        {
                            circuitCurrents[i] = "0";
                        }
                    }
                    cur = "0";
                    // Only positive values are added, each divided by 10: the values "12,0,-2" for
                    // three circuits give 1.2, skipping 0 and -0.2.
                    for (int i = 1; i <= circuits; i++)
                    {

                        if (float.Parse(circuitCurrents[i - 1]) / 10 <= 0)
                        {
                        }
                        else
                        {
                            // The running total is turned into text and back before each addition.
                            // cur keeps the same sum as text, while totalCurrent is what the
                            // method returns.
                            totalCurrent = float.Parse(totalCurrent.ToString()) + float.Parse(circuitCurrents[i - 1]) / 10;
                            cur = (float.Parse(cur) + float.Parse(circuitCurrents[i - 1]) / 10) + "";
                        }
                    }
                }
                else
                {
                    // Taken when the .2.2.9.1 reply is neither "N/A" nor "iperror". The request is
                    // sent twice here, and each reply is tested on its own.
                    if (pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) != "N/A" & pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) != "iperror")
                    {
                        string[] circuitstrs = circuitstr.Split(',');
                        int circuits = circuitstrs[0] == "N/A" ? 0 : int.Parse(circuitstrs[0]);
                        Pdu pdu125x = new Pdu(PduType.Get);
                        string[] circuitCurrents = new string[circuits];
                        // One request per position, from 1 to the circuit count taken from
                        // .1.2.5.0. If that count is "N/A", no positions are read and the total
                        // stays 0.
                        for (int i = 1; i <= circuits; i++)
                        {
                            string circuitCurrent = "0";
                            string reply = pduadd2(".1.3.6.1.4.1.17420.2.3." + i + ".2", ip);
                            if (reply != "N/A" && reply != "iperror")
                            {
                                circuitCurrent = reply;
                            }
                            circuitCurrents[i - 1] = circuitCurrent;
                        }
                        cur = "0";
                        for (int i = 1; i <= circuits; i++)
                        {
                            // This branch scales by 100, so "1234" adds 12.34. A position that
                            // answers "N/A" or "iperror" counts as "0".
                            if (float.Parse(circuitCurrents[i - 1].ToString()) / 100 <= 0)
                            {
                            }
                            else
                            {
                                totalCurrent = float.Parse(totalCurrent.ToString()) + float.Parse(circuitCurrents[i - 1].ToString()) / 100;
                                cur = (float.Parse(cur) + float.Parse(circuitCurrents[i - 1].ToString()) / 100) + "";

                            }
                        }
                    }
                    else
                    {
                        // Reached when the repeated .2.2.9.1 requests answer "N/A" or "iperror"
                        // while the first test found the pair not both "N/A".
                        cur = "0";
                        // This uses pduadd (2000 ms, one retry), unlike the rest of the method. An
                        // "N/A" or "iperror" reply counts as 0.
                        cur = pduadd(".1.3.6.1.4.1.17420.1.3.7.0", ip);
                        if (cur == "N/A" || cur == "iperror") cur = "0";
                        // The single reading is divided by 100: "1234" gives 12.34, added to a
                        // total of 0.
                        totalCurrent = float.Parse(totalCurrent.ToString()) + float.Parse(cur) / 100;
                    }
                }
            }
            else
            {

            }
            return totalCurrent;
        }
        /// <summary>
        /// Same request and results as pduadd, but it waits 500 ms with no retry, so during the
        /// group totals an unreachable address costs one short wait per request.
        /// </summary>
        static string pduadd2(string addpdu, string pduip)
        {
            string reply = "";
            SnmpSharpNet.OctetString community = new SnmpSharpNet.OctetString("public");
            SnmpSharpNet.AgentParameters param = new SnmpSharpNet.AgentParameters(community);
            // Set SNMP version to 1 (or 2) 
            param.Version = SnmpVersion.Ver1;
            // Construct the agent address object 
            // IpAddress class is easy to use here because 
            //  it will try to resolve constructor parameter if it doesn't 
            //  parse to an IP address 
            SnmpSharpNet.IpAddress agent = new SnmpSharpNet.IpAddress(pduip);
            // Construct target 
            UdpTarget target = new UdpTarget((System.Net.IPAddress)agent, 161, 500, 0);
            // Pdu class used for all requests 
            Pdu pdu = new Pdu(PduType.Get);
            pdu.VbList.Add(addpdu);
            try
            {
                // The request runs as SNMP v1, so the reply is cast to SnmpV1Packet. A timeout or
                // any other exception here becomes "iperror".
                SnmpSharpNet.SnmpV1Packet result = (SnmpV1Packet)target.Request(pdu, param);
                // An SNMP v1 agent reports an object it does not have, among other errors, through
                // a non-zero error status, which becomes "N/A".
                if (result.Pdu.ErrorStatus != 0)
                {
                    reply = "N/A";
                }
                else
                {
                    reply = result.Pdu.VbList[0].Value.ToString();
                }
            }
            catch (Exception)
            {
                reply = "iperror";
            }
            // Dispose is outside the try and runs after either outcome, releasing the target's
            // socket before the method returns.
            target.Dispose();
            return reply;
        }
        /// <summary>
        /// Writes one groupinfo row per databaseinfo row: into each enabled mysql or mssql
        /// database, and into the local file for each row that is not enabled. With no databaseinfo
        /// rows nothing is stored; with two disabled rows the local file gets two identical rows.
        /// </summary>
        void savegroupdatabase(string groupname, string current)
        {
            try
            {
                DateTime now = DateTime.Now;
                OleDbConnection cn = new OleDbConnection();
                cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                cn.Open();
                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = cn;
                    cmd.CommandText = "SELECT * FROM databaseinfo ";
                    OleDbDataReader dr = cmd.ExecuteReader();
                    DataTable table = new DataTable();
                    int fieldCount = dr.FieldCount;
                    for (int field = 0; field < fieldCount; field++)
                    {
                        String fieldName = dr.GetName(field);
                        table.Columns.Add(fieldName);
                    }
                    while (dr.Read())
                    {
                        if (dr[5].ToString() == "1")
                        {
                            if (dr[0].ToString() == "mysql")
                            {
                                try
                                {
                                    string connectionString = "server=" + dr[1].ToString() + ";uid=" + dr[3].ToString() + ";pwd=" + dr[4].ToString() + ";database=" + dr[2].ToString();
                                    MySqlConnection connection = new MySqlConnection(connectionString);
                                    MySqlCommand cmd2 = connection.CreateCommand();
                                    try
                                    {
                                        connection.Open();
                                        // The external inserts use named parameters, which the
                                        // MySQL and SQL Server clients bind by name.
                                        cmd2.CommandText = "insert into groupinfo(groupname,grouptime,curent) values (@groupname,@grouptime,@curent)";
                                        cmd2.Parameters.AddWithValue("@groupname", groupname);
                                        // The time uses the same format as the other tables, with
                                        // the culture's date separator.
                                        cmd2.Parameters.AddWithValue("@grouptime", now.ToString("yyyy/MM/dd HH:mm:ss"));
                                        cmd2.Parameters.AddWithValue("@curent", current);
                                        cmd2.ExecuteNonQuery();
                                        connection.Close();
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }
                            // A separate if, not else: each row's type matches at most one of the
                            // two.
                            if (dr[0].ToString() == "mssql")
                            {
                                try
                                {
                                    string connectionString = "server=" + dr[1].ToString() + ";uid=" + dr[3].ToString() + ";pwd=" + dr[4].ToString() + ";database=" + dr[2].ToString();
                                    SqlConnection connection = new SqlConnection(connectionString);
                                    SqlCommand cmd2 = connection.CreateCommand();
                                    connection.Open();
                                    try
                                    {
                                        cmd2.CommandText = "insert into groupinfo(groupname,grouptime,curent)  values (@groupname,@grouptime,@curent)";
                                        cmd2.Parameters.AddWithValue("@groupname", groupname);
                                        cmd2.Parameters.AddWithValue("@grouptime", now.ToString("yyyy/MM/dd HH:mm:ss"));
                                        cmd2.Parameters.AddWithValue("@curent", current);
                                        cmd2.ExecuteNonQuery();
                                    }
                                    catch (Exception)
                                    {

                                    }
                                    connection.Close();
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                        else
                        {
                            // The local insert uses positional ?s, so the three parameters must
                            // stay in this order.
                            OleDbConnection xConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb"); 
                            string insertGroup = "insert into groupinfo(groupname,grouptime,curent)  values (?,?,?)";
                            //指定連線字串
                            try
                            {
                                //開啟連線
                                xConn.Open();
                                //傳送指令
                                OleDbCommand myCMD = new OleDbCommand(insertGroup, xConn);
                                myCMD.Parameters.AddWithValue("@groupname", groupname);
                                myCMD.Parameters.AddWithValue("@grouptime", now.ToString("yyyy/MM/dd HH:mm:ss"));
                                myCMD.Parameters.AddWithValue("@curent", current);
                                //執行指令
                                myCMD.ExecuteNonQuery();

                            }
                            catch (Exception)
                            {

                            }
                            finally
                            {
                                xConn.Close();
                            }
                        }
                        
                    }
                    cn.Close();
                }
                catch(Exception)
                {
                }
            }
            catch
            {
            }

        }

        protected override void OnStop()
        {

        }
        /// <summary>
        /// Records one event the way savegroupdatabase records group totals. Each enabled mysql or
        /// mssql row gets a row in that database's events table, and each row not enabled adds one
        /// to the local file, so the local table gets nothing when every databaseinfo row is
        /// enabled.
        /// </summary>
        void evendatabase(string pduip, string message)
        {
            try
            {
                OleDbConnection cn = new OleDbConnection();
                cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                cn.Open();
                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = cn;
                    cmd.CommandText = "SELECT * FROM databaseinfo ";
                    OleDbDataReader dr = cmd.ExecuteReader();
                    DataTable table = new DataTable();
                    int fieldCount = dr.FieldCount;
                    for (int field = 0; field < fieldCount; field++)
                    {
                        String fieldName = dr.GetName(field);
                        table.Columns.Add(fieldName);
                    }
                    while (dr.Read())
                    {
                        if (dr[5].ToString() == "1")
                        {
                            if (dr[0].ToString() == "mysql")
                            {
                                try
                                {
                                    string connectionString = "server=" + dr[1].ToString() + ";uid=" + dr[3].ToString() + ";pwd=" + dr[4].ToString() + ";database=" + dr[2].ToString();
                                    MySqlConnection connection = new MySqlConnection(connectionString);
                                    MySqlCommand cmd2 = connection.CreateCommand();
                                    connection.Open();
                                    try
                                    {
                                        DateTime now = DateTime.Now;
                                        // hostnanme, pdu and curent get fixed literals; only the
                                        // time, the address and the message vary.
                                        cmd2.CommandText = "insert into events(hostnanme,eventtime,ip,pdu,event,curent) values ('N/A',@eventtime,@ip,'',@event,'')";
                                        cmd2.Parameters.AddWithValue("@eventtime", now.ToString("yyyy/MM/dd HH:mm:ss"));
                                        cmd2.Parameters.AddWithValue("@ip", pduip);
                                        cmd2.Parameters.AddWithValue("@event", message);
                                        cmd2.ExecuteNonQuery();
                                    }
                                    catch (Exception)
                                    {

                                    }
                                    connection.Close();
                                }
                                catch (Exception)
                                {

                                }
                            }
                            if (dr[0].ToString() == "mssql")
                            {
                                try
                                {
                                    string connectionString = "server=" + dr[1].ToString() + ";uid=" + dr[3].ToString() + ";pwd=" + dr[4].ToString() + ";database=" + dr[2].ToString();
                                    SqlConnection connection = new SqlConnection(connectionString);
                                    SqlCommand cmd2 = connection.CreateCommand();
                                    connection.Open();
                                    try
                                    {
                                        DateTime now = DateTime.Now;
                                        cmd2.CommandText = "insert into events(hostnanme,eventtime,ip,pdu,event,curent) values ('N/A',@eventtime,@ip,'',@event,'')";
                                        cmd2.Parameters.AddWithValue("@eventtime", now.ToString("yyyy/MM/dd HH:mm:ss"));
                                        cmd2.Parameters.AddWithValue("@ip", pduip);
                                        cmd2.Parameters.AddWithValue("@event", message);
                                        cmd2.ExecuteNonQuery();
                                    }
                                    catch (Exception)
                                    {

                                    }
                                    connection.Close();
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                DateTime now = DateTime.Now;
                                OleDbConnection xConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb"); 
                                // Positional ?s: the time, address and message must be added in
                                // this order.
                                string insertevent = "insert into events(hostnanme,eventtime,ip,pdu,event,curent) values ('N/A',?,?,'',?,'')";
                                try
                                {
                                    //開啟連線
                                    xConn.Open();
                                    OleDbCommand myCMD = new OleDbCommand(insertevent, xConn);
                                    myCMD.Parameters.AddWithValue("@eventtime", now.ToString("yyyy/MM/dd HH:mm:ss"));
                                    myCMD.Parameters.AddWithValue("@ip", pduip);
                                    myCMD.Parameters.AddWithValue("@event", message);
                                    myCMD.ExecuteNonQuery();

                                }
                                catch (Exception)
                                {

                                }
                                finally
                                {
                                    xConn.Close();
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                cn.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reads one SNMP v1 value with a 2000 ms timeout and one retry. It returns the value as
        /// text, "N/A" for a non-zero error status, or "iperror" when the request throws, for
        /// example on a timeout. Callers test for these two strings before parsing, or they compare
        /// the text directly.
        /// </summary>
        static string pduadd(string addpdu, string pduip)
        {
            string reply = "";
            SnmpSharpNet.OctetString community = new SnmpSharpNet.OctetString("public");
            SnmpSharpNet.AgentParameters param = new SnmpSharpNet.AgentParameters(community);
            // Set SNMP version to 1 (or 2) 
            param.Version = SnmpVersion.Ver1;
            // Construct the agent address object 
            // IpAddress class is easy to use here because 
            //  it will try to resolve constructor parameter if it doesn't 
            //  parse to an IP address 
            SnmpSharpNet.IpAddress agent = new SnmpSharpNet.IpAddress(pduip);
            // Construct target 
            UdpTarget target = new UdpTarget((System.Net.IPAddress)agent, 161, 2000, 1);
            // Pdu class used for all requests 
            Pdu pdu = new Pdu(PduType.Get);
            pdu.VbList.Add(addpdu);
            try
            {
                SnmpSharpNet.SnmpV1Packet result = (SnmpV1Packet)target.Request(pdu, param);
                if (result.Pdu.ErrorStatus != 0)
                {
                    reply = "N/A";
                }
                else
                {
                    // Value.ToString gives the text form of whatever type the agent returned, so
                    // numbers arrive as digit strings that callers parse.
                    reply = result.Pdu.VbList[0].Value.ToString();
                }
            }
            catch (Exception)
            {
                reply = "iperror";
            }
            target.Dispose();
            return reply;
        }
        /// <summary>
        /// Sets the service's recovery: restart one minute after the first and the second failure,
        /// no action after that, and the failure count reset after a day. Throws when the manager,
        /// the database lock or the service cannot be opened, or when the change is refused with
        /// access denied; a change that fails for another reason returns without an error.
        /// </summary>
        public static void SetServiceConfig(string serviceName)
        {
            IntPtr scmHandle = IntPtr.Zero;
            IntPtr serviceHandle = IntPtr.Zero;
            IntPtr failureActionsPtr = IntPtr.Zero;
            IntPtr ptrLock = IntPtr.Zero;

            try
            {
                // Get a handle to the SCM Database.
                scmHandle = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
                // A zero handle means OpenSCManager failed.
                if (scmHandle.ToInt32() <= 0)
                    throw new Exception("Failed to Open Service Control Manager");

                // Lock the SCM Database for Write operation
                ptrLock = LockServiceDatabase(scmHandle);
                // The lock is released in finally only inside the manager-handle check, and that
                // check holds whenever the lock was taken.
                if (ptrLock.ToInt32() <= 0)
                    throw new Exception("Failed to Lock Service Database for Write");

                // Get a handle to the service.
                serviceHandle = OpenService(scmHandle, serviceName, SERVICE_ALL_ACCESS);
                if (serviceHandle.ToInt32() <= 0)
                    throw new Exception("Failed to Open Service ");

                // Reset the Service Failure after 1 day
                // SERVICE_FAILURE_ACTIONS structure describes the failure actions to perform if the service terminates with an error and the
                // time after which the service failure actions will be reset to not perform any of the failure actions. The service failure
                // actions are performed if the service enters one of the following states: 
                //  SERVICE_STOPPED, 
                //  SERVICE_START_PENDING or 
                //  SERVICE_RUNNING with an exit code other than NOERROR. 

                //===================================================================
                // The SC_ACTION structure defines an action to perform under the failure actions specified by the SERVICE_FAILURE_ACTIONS structure.
                // We need to have an array of three such failure actions - first restart the service for given time, second restart for given time 
                // and no action on subsequent failures.

                int arrayCounter = 3;
                // Three actions: the service control manager applies them in order to successive
                // failures, and the last one to every later failure.
                SC_ACTION[] action = new SC_ACTION[arrayCounter];

                // First Recovery - Restart the service.
                action[0].Type = (int)FailureActionType.Restart;
                action[0].Delay = 60000;  // 60000 miliseconds = 1 Minute.

                // Second Recover - Restart the service
                action[1].Type = (int)FailureActionType.Restart;
                action[1].Delay = 60000;    // 60000 miliseconds = 1 Minute

                // All subsequent actions - no action
                action[2].Type = (int)FailureActionType.None;
                action[2].Delay = 60000;    // 60000 miliseconds = 1 Minute

                // Marshall all these + 4 more bytes into IntPtr pointer
                int[] actionsArray = new int[arrayCounter * 2];
                // The loop writes the Type and Delay of each action side by side. actionCounter
                // becomes 1 for the first Delay and 2 after it, then 3 and 4, then 5 and 6, giving
                // {1, 60000, 1, 60000, 0, 60000}.
                int actionCounter = 0;
                foreach (SC_ACTION theAction in action)
                {
                    actionsArray[actionCounter] = theAction.Type;
                    actionsArray[actionCounter += 1] = theAction.Delay;
                    actionCounter++;
                }

                // To move an array into an intPtr, use Marshal class
                failureActionsPtr = Marshal.AllocHGlobal(actionsArray.Length * 4);
                Marshal.Copy(actionsArray, 0, failureActionsPtr, actionsArray.Length);

                // Populate the structure
                SERVICE_FAILURE_ACTIONS failureActionsInfo = new SERVICE_FAILURE_ACTIONS();
                // Seconds: 60 × 60 × 24 = 86400.
                failureActionsInfo.dwResetPeriod = (60 * 60 * 24);  // 1 day = 60 Seconds * 60 Minutes * 24 Hours.
                // lp reserved to NULL
                failureActionsInfo.cActions = arrayCounter;
                failureActionsInfo.lpsaActions = failureActionsPtr;

                // Change the Failure Actions
                bool changed = ChangeServiceFailureActions(serviceHandle, SERVICE_CONFIG_FAILURE_ACTIONS, ref failureActionsInfo);
                if (!changed)
                    if (GetLastError() == ERROR_ACCESS_DENIED)
                        throw new Exception("Access Denied while setting Failure Actions");

            }
            finally
            {
                // The lock handle goes to UnlockServiceDatabase before the manager handle closes;
                // the service handle is closed separately afterwards.
                if (scmHandle != IntPtr.Zero)
                {
                    // Unlock and close the SCM handle
                    if (ptrLock != IntPtr.Zero)
                    {
                        UnlockServiceDatabase(ptrLock);
                        ptrLock = IntPtr.Zero;
                    }
                    CloseServiceHandle(scmHandle);
                    scmHandle = IntPtr.Zero;
                }
                if (serviceHandle != IntPtr.Zero)
                {
                    // Close Service handle
                    CloseServiceHandle(serviceHandle);
                    serviceHandle = IntPtr.Zero;
                }
                // The API has returned by this point, so the unmanaged action array is freed here
                // on both the success and the exception path.
                if (failureActionsPtr != IntPtr.Zero)
                {
                    // Free the IntPtr buffer
                    Marshal.FreeHGlobal(failureActionsPtr);
                    failureActionsPtr = IntPtr.Zero;
                }
            }
        }
    }
}
