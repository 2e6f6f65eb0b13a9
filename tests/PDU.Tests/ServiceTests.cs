/*
 * Checks Service1's SNMP reading and storing jobs against the answers each test device gives,
 * looked up through Env.Value, and a new local database made for every test. The jobs are called
 * through Env.Call, or loadapp directly, and what they store is read back with Env.Sql or
 * Env.MySql and compared field by field. AssertReadings holds that comparison for one device and
 * is also used by SqlServerTests. The last two tests start the built PDUService.exe under
 * mono-service on the tests' data folder, wait for the timers to store rows, and kill the process
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using PDUService;
using Xunit;

namespace PDU.Tests
{
    /// <summary>The service's start and its SNMP polling and reading jobs.</summary>
    [Collection("PDU")]
    public class ServiceTests : DeviceAnswerTests
    {
        /// <summary>
        /// OID prefix that every device-specific OID in these tests is built from by appending a
        /// suffix.
        /// </summary>
        const string E = ".1.3.6.1.4.1.17420";

        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts from a fresh database
        /// listing both devices as one comma-separated string.
        /// </summary>
        public ServiceTests()
        {
            Env.NewDatabase(Env.Device1 + "," + Env.Device2);
        }

        [Fact]
        public void pduadd_gives_the_value_NA_for_a_missing_OID_and_iperror_without_a_device()
        {
            // The expected value comes from the same data the device answers with, so the test
            // holds no copy of the device's contents.
            Assert.Equal(Env.Value(Env.Device1, ".1.3.6.1.2.1.1.5.0"), Env.Call(typeof(Service1), "pduadd", ".1.3.6.1.2.1.1.5.0", Env.Device1));
            Assert.Equal(Env.Value(Env.Device1, E + ".1.2.6.0"), Env.Call(typeof(Service1), "pduadd", E + ".1.2.6.0", Env.Device1));
            // The device has no value under this suffix, and pduadd gives the text "N/A" instead
            // of failing.
            Assert.Equal("N/A", Env.Call(typeof(Service1), "pduadd", E + ".2.2.9.1", Env.Device1));
            // With no device at the address the result is the text "iperror".
            Assert.Equal("iperror", Env.Call(typeof(Service1), "pduadd", ".1.3.6.1.2.1.1.5.0", Env.NoDevice));
        }

        [Fact]
        public void insertData_stores_one_pduinfo_row_and_a_pduinfo2_row_per_outlet_from_the_device()
        {
            // The comma-separated argument carries the device address twice and "group" as its
            // fifth field, which AssertReadings then expects in pduinfo's groupname column.
            Env.Call(new Service1(), "insertData", (object)(Env.Device1 + ",1,0,1,group," + Env.Device1));
            AssertReadings(Env.Sql("select * from pduinfo"), Env.Sql("select * from pduinfo2"), Env.Device1, "group");
        }

        [Fact]
        public void with_no_external_database_the_readings_reach_the_local_file_once_from_pdustar3_and_not_from_loadapp()
        {
            // With no external database selected, this call alone must leave the local file empty
            // of Device2 rows; the counts at the end prove it.
            new Service1().loadapp(Env.Device2);
            Env.Call(new Service1(), "pdustar3", null, null);
            // 48 rows are 24 outlets for each of the two devices.
            Env.WaitFor(() => Env.Sql("select * from pduinfo2").Rows.Count >= 48, 30, "the readings of both devices");
            // The extra wait gives any second write time to appear before the counts are checked.
            Thread.Sleep(2000);
            AssertReadings(Env.Sql("select * from pduinfo where ip=?", Env.Device2), Env.Sql("select * from pduinfo2 where ip=?", Env.Device2), Env.Device2, "group");
            // Exactly one pduinfo row per device means neither loadapp nor a second pass added a
            // duplicate.
            Assert.Equal(2, Env.Sql("select * from pduinfo").Rows.Count);
        }

        /// <summary>The group total the service computes: each device's outlet currents, in tenths.</summary>
        static string GroupTotal(params string[] devices)
        {
            // Uses float arithmetic, like the service, so that ToString gives the same text as the
            // stored value. Readings at .1.2.6.0 are a comma list in tenths, and only positive
            // ones count: "15,0,-3" gives 1.5 and the text "1.5".
            float total = 0;
            foreach (string ip in devices)
            {
                float device = 0;
                // A reading of zero or below is skipped, not subtracted.
                foreach (string v in Env.Value(ip, E + ".1.2.6.0").Split(',')) if (float.Parse(v) / 10 > 0) device = device + float.Parse(v) / 10;
                total = total + device;
            }
            return total.ToString();
        }

        [Fact]
        public void savegroupdata_stores_the_group_total_in_the_local_file()
        {
            Env.Call(new Service1(), "savegroupdata");
            DataTable rows = Env.Sql("select * from groupinfo");
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("group", rows.Rows[0]["groupname"]);
            Assert.Equal(GroupTotal(Env.Device1, Env.Device2), rows.Rows[0]["curent"]);
            // grouptime is stored as text in year/month/day hour:minute:second form with
            // zero-padded fields.
            Assert.Matches(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d$", rows.Rows[0]["grouptime"].ToString());
        }

        [Fact]
        public void savegroupdata_counts_the_readings_a_device_gives_when_it_gives_fewer_than_its_outlets_and_none_without_its_count()
        {
            // Device1 now gives only two readings although it has more outlets, and the total must
            // count just those two.
            Set(Env.Device1, E + ".1.2.6.0", "12,8");
            Env.Call(new Service1(), "savegroupdata");
            Assert.Equal(GroupTotal(Env.Device1, Env.Device2), Env.Sql("select curent from groupinfo").Rows[0][0]);
            // Once Device1 no longer answers .1.2.5.0, the second pass stores only Device2's
            // total.
            Drop(Env.Device1, E + ".1.2.5.0");
            Env.Call(new Service1(), "savegroupdata");
            // Ordering by rowid makes row 1 the row of the second pass.
            Assert.Equal(GroupTotal(Env.Device2), Env.Sql("select curent from groupinfo order by rowid").Rows[1][0]);
        }

        [Fact]
        public void with_MySQL_selected_group_totals_events_and_readings_go_to_MySQL()
        {
            Env.NewMySqlDatabase();
            // statu '1' makes the service use the external database; the other columns point it at
            // the test MySQL database.
            Env.Sql("update databaseinfo set servername='mysql', server='127.0.0.1', databasename=?, userid='pdu', psw='pdu', statu='1'", Env.TestDb);
            // One instance runs all three jobs, so the groupname it holds is the same for each.
            Service1 service = new Service1();
            Env.Call(service, "savegroupdata");
            Env.Call(service, "evendatabase", Env.Device2, "Temperature is higher than the upper threshold");
            service.loadapp(Env.Device1);

            DataTable group = Env.MySql("select * from groupinfo");
            Assert.Equal(1, group.Rows.Count);
            Assert.Equal(GroupTotal(Env.Device1, Env.Device2), group.Rows[0]["curent"]);
            DataTable events = Env.MySql("select * from events");
            Assert.Equal(1, events.Rows.Count);
            Assert.Equal(Env.Device2, events.Rows[0]["ip"]);
            Assert.Equal("Temperature is higher than the upper threshold", events.Rows[0]["event"]);
            // The empty group is expected because loadapp stores the instance's groupname field,
            // which nothing here sets; SqlServerTests sets it to "group" to get a group.
            AssertReadings(Env.MySql("select * from pduinfo"), Env.MySql("select * from pduinfo2"), Env.Device1, "");
            // The sum is zero only if no job also wrote to the local file.
            Assert.Equal(0, Env.Sql("select * from groupinfo").Rows.Count + Env.Sql("select * from events").Rows.Count + Env.Sql("select * from pduinfo").Rows.Count);
        }

        /// <summary>
        /// Checks the rows insertData writes for one device against that device's data file.
        /// </summary>
        internal static void AssertReadings(DataTable pduinfo, DataTable pduinfo2, string ip, string group)
        {
            Assert.Equal(1, pduinfo.Rows.Count);
            DataRow r = pduinfo.Rows[0];
            Assert.Equal(ip, r["ip"]);
            Assert.Equal(Env.Value(ip, ".1.3.6.1.2.1.1.5.0"), r["pduname"]);
            Assert.Equal(Env.Value(ip, E + ".1.2.3.0"), r["mac"]);
            Assert.Equal(group, r["groupname"]);
            // Unlike GroupTotal, pducurrent adds every reading, including zero and negative ones,
            // in double arithmetic.
            double sum = Env.Value(ip, E + ".1.2.6.0").Split(',').Sum(v => double.Parse(v));
            Assert.Equal((sum / 10).ToString(), r["pducurrent"]);
            // pdutemp is the values of the two temperature OIDs joined by "/".
            Assert.Equal(Env.Value(ip, E + ".1.2.7.2.0") + "/" + Env.Value(ip, E + ".1.2.7.3.0"), r["pdutemp"]);

            // The rows are compared in stored order, so outlet n must be row n.
            Assert.Equal(24, pduinfo2.Rows.Count);
            for (int n = 0; n < 24; n++)
            {
                DataRow o = pduinfo2.Rows[n];
                // Each value OID holds a comma list of eight outlets, in blocks of eight. Outlet n
                // is in block n/8+1 at index n%8: outlet 10 is index 2 of block 2. y selects the
                // quantity, and the value is divided by scale.
                Func<int, float, string> field = (y, scale) => (float.Parse(Env.Value(ip, E + ".1.3.31." + (n / 8 + 1) + "." + y + ".0").Split(',')[n % 8]) / scale).ToString();
                Assert.Equal(ip, o["ip"]);
                Assert.Equal(Env.Value(ip, E + ".1.2.9." + (n + 1) + ".20.0"), o["pduname"]);
                // Every outlet row carries the same timestamp as its device's pduinfo row.
                Assert.Equal(r["pdudate"], o["pdutime"]);
                Assert.Equal(field(5, 100), o["curent"]);
                Assert.Equal(field(4, 100), o["pdukw"]);
                // Energy is scaled by 1000 while the other quantities are scaled by 100.
                Assert.Equal(field(6, 1000), o["pdukwh"]);
                Assert.Equal(field(1, 100), o["pduv"]);
                Assert.Equal(field(7, 100), o["pdua"]);
                Assert.Equal(field(3, 100), o["pdupf"]);
            }
        }

        /// <summary>
        /// mono-service's lock file. The second start test waits for it to exist as the sign that
        /// the service has started.
        /// </summary>
        static readonly string LockFile = Path.Combine(Env.Work, "service.lock");

        /// <summary>The service under mono-service on the tests' data folder.</summary>
        static Process StartService()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PDUService.exe");
            // --no-daemon keeps the service as this child process, so Kill ends it. -l names the
            // lock file that is checked later.
            ProcessStartInfo psi = new ProcessStartInfo("mono-service", "--no-daemon -l:" + LockFile + " " + exe) { UseShellExecute = false };
            // The service reads its database from the tests' data folder, not from its default
            // place.
            psi.EnvironmentVariables["PDU_DATA_DIR"] = Env.DataDir;
            // Deleting a lock left by an earlier run means a later File.Exists check only sees
            // this run's file.
            File.Delete(LockFile);
            return Process.Start(psi);
        }

        [Fact]
        public void the_service_starts_under_mono_service_and_runs_its_timers_at_the_stored_period()
        {
            // A stored period of one minute makes the group timer fire within the test's wait.
            Env.Sql("update stmp set period='1'");
            using (Process service = StartService())
            {
                try
                {
                    // Every 30 s the alarm pass records the over-limit device's events.
                    Env.WaitFor(() => Env.Sql("select * from events where ip=?", Env.Device2).Rows.Count > 0, 50, "the events of the 30 s timer");
                    // A period of one minute: nothing of the group job before it has passed.
                    Assert.Equal(0, Env.Sql("select * from groupinfo").Rows.Count);
                    // Up to 60 s for the first tick of the one-minute period timer.
                    Env.WaitFor(() => Env.Sql("select * from groupinfo").Rows.Count > 0, 60, "the group totals of the period timer");
                    Env.WaitFor(() => Env.Sql("select * from pduinfo2").Rows.Count >= 48, 30, "the readings of the 60 s timer");
                    // Both devices must have readings, listed in address order.
                    Assert.Equal(new[] { Env.Device1, Env.Device2 }, Env.Sql("select distinct ip from pduinfo order by ip").Rows.Cast<DataRow>().Select(x => x[0]));
                }
                finally
                {
                    // Killing in finally stops the service even when an assertion fails, and
                    // WaitForExit lets the process end before it is disposed.
                    service.Kill();
                    service.WaitForExit();
                }
            }
        }

        [Fact]
        public void without_a_stored_period_or_its_file_the_group_totals_wait_for_the_default_of_15_minutes()
        {
            // With no stmp row there is no stored period, so the service falls back to its
            // default.
            Env.Sql("delete from stmp");
            // Then a service started before the file exists, as the monitor's first start starts it.
            foreach (bool fileLater in new[] { false, true })
            {
                // On the second pass the database file is moved away before the service starts, so
                // the service starts without it.
                if (fileLater) File.Move(Env.DbFile, Env.DbFile + ".later");
                using (Process service = StartService())
                {
                    try
                    {
                        // Once the lock file exists the service is running; the 5 s sleep gives
                        // its timers time to start.
                        Env.WaitFor(() => File.Exists(LockFile), 30, "the service");
                        Thread.Sleep(5000);
                        if (fileLater)
                        {
                            // Restoring the file and waiting for events shows the 30 s timer reads
                            // the database once it appears.
                            File.Move(Env.DbFile + ".later", Env.DbFile);
                            Env.WaitFor(() => Env.Sql("select * from events where ip=?", Env.Device2).Rows.Count > 0, 50, "the events of the 30 s timer");
                        }
                        // No group row yet: the group job has not run in this time, as it would
                        // with a short period.
                        Assert.Equal(0, Env.Sql("select * from groupinfo").Rows.Count);
                    }
                    finally
                    {
                        service.Kill();
                        service.WaitForExit();
                    }
                }
            }
        }
    }
}
