/*
 * Exercises the data menu's dialogs end to end. Each test seeds rows in the local database, or in
 * MySQL or SQL Server after UseMySql or UseSqlServer points databaseinfo at them. It opens one
 * dialog through AppRun, sets the pickers and combo boxes with Month, Days and Field, clicks with
 * Click, answers the file picker with SaveAs and waits for the dialog's closing message. It then
 * checks the rows left behind or the exported file line by line. The seeded times sit one second
 * either side of month and day edges, so the checks also pin down which ends of each range a
 * dialog includes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MiniExcelLibs;
using WindowsFormsApplication2;
using Xunit;

namespace PDU.Tests
{
    /// <summary>
    /// The data menu's dialogs: removing and exporting data logs, per outlet logs, events and group
    /// current summaries, on the local file and on the MySQL and SQL Server databases that
    /// databaseinfo selects.
    /// </summary>
    [Collection("PDU")]
    public class DataDialogTests
    {
        /// <summary>
        /// Used only by SqlServer; it names the same test database that UseSqlServer writes into
        /// databaseinfo.
        /// </summary>
        static readonly string SqlServerConnection = "server=127.0.0.1;uid=pdu;pwd=pdu;database=" + Env.TestDb;

        // Two events of March 2024 (the last second of the month among them) and two of April.
        static readonly string[][] Events =
        {
            new[] { "N/A", "2024/03/05 10:00:00", "127.0.0.2", "", "Current is higher than the upper threshold", "" },
            new[] { "N/A", "2024/03/31 23:59:59", "127.0.0.3", "", "Temperature is \"high\", check the fan", "" },
            new[] { "N/A", "2024/04/01 00:00:00", "127.0.0.2", "", "Connection lost", "" },
            new[] { "N/A", "2024/04/10 12:00:00", "127.0.0.3", "", "Connection restored", "" },
        };

        /// <summary>
        /// Every test starts from a new local database with both test devices, and the device lists
        /// are expected in this order.
        /// </summary>
        public DataDialogTests()
        {
            Env.NewDatabase(Env.Device1 + "," + Env.Device2);
        }

        /// <summary>
        /// One ? per value, so the row goes in as parameters and values that hold quotes need no
        /// escaping. The values must fill every column of the table, in order.
        /// </summary>
        static void Insert(string table, string[] values)
        {
            Env.Sql("insert into " + table + " values (" + string.Join(",", values.Select(v => "?")) + ")", values);
        }

        /// <summary>
        /// First column of each row as text; the tests join several fields with || when they need
        /// more than one.
        /// </summary>
        static string[] Column(DataTable t)
        {
            return t.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        /// <summary>
        /// servername 'mysql' with statu '1' makes the dialogs work on the MySQL database named
        /// Env.TestDb instead of the local one.
        /// </summary>
        static void UseMySql()
        {
            Env.NewMySqlDatabase();
            Env.Sql("update databaseinfo set servername='mysql', server='127.0.0.1', databasename=?, userid='pdu', psw='pdu', statu='1'", Env.TestDb);
        }

        static void MySqlRun(string sql, params string[] values)
        {
            using (var cn = new MySql.Data.MySqlClient.MySqlConnection(Env.MySqlConnection))
            {
                cn.Open();
                var cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// databaseinfo is switched first. The four tables are then dropped and created again from
        /// the application's own mssql.sql, so each test starts on empty SQL Server tables.
        /// </summary>
        static void UseSqlServer()
        {
            Env.Sql("update databaseinfo set servername='mssql', server='127.0.0.1', databasename=?, userid='pdu', psw='pdu', statu='1'", Env.TestDb);
            SqlServer("DROP TABLE IF EXISTS groupinfo; DROP TABLE IF EXISTS events; DROP TABLE IF EXISTS pduinfo; DROP TABLE IF EXISTS pduinfo2; "
                + File.ReadAllText(Path.Combine(Env.Root, "WindowsFormsApplication2/sql/mssql.sql")));
        }

        /// <summary>
        /// Runs any statement through Fill, which opens the connection itself; for an insert the
        /// returned table stays empty.
        /// </summary>
        static DataTable SqlServer(string sql, params string[] values)
        {
            DataTable t = new DataTable();
            using (SqlConnection cn = new SqlConnection(SqlServerConnection))
            {
                SqlDataAdapter adapter = new SqlDataAdapter(sql, cn);
                for (int i = 0; i < values.Length; i++) adapter.SelectCommand.Parameters.AddWithValue("@p" + i, values[i]);
                adapter.Fill(t);
            }
            return t;
        }

        static string Placeholders(string[] values)
        {
            return string.Join(",", values.Select((v, i) => "@p" + i));
        }

        static T Field<T>(AppRun app, string name)
        {
            return AppRun.Field<T>(app.Main, name);
        }

        /// <summary>
        /// Day 15 only picks the month. The removal and export tests show that the dialogs take the
        /// whole month, from its first second to its last.
        /// </summary>
        static void Month(AppRun app, int year, int month)
        {
            app.Do(() =>
            {
                Field<RadioButton>(app, "monthlyradioButton").Checked = true;
                Field<DateTimePicker>(app, "monthdateTimePicker").Value = new DateTime(year, month, 15);
            });
        }

        /// <summary>
        /// Both ends are dates. The tests show that the range runs from 00:00:00 of the from day
        /// through 23:59:59 of the to day.
        /// </summary>
        static void Days(AppRun app, DateTime from, DateTime to)
        {
            app.Do(() =>
            {
                Field<RadioButton>(app, "dailyradioButton").Checked = true;
                Field<DateTimePicker>(app, "fromdateTimePicker").Value = from;
                Field<DateTimePicker>(app, "todateTimePicker").Value = to;
            });
        }

        static void Click(AppRun app, string button)
        {
            // Posted rather than run with Do, because the click may open the file picker, which
            // SaveAs can answer only after Click has returned.
            app.Post(() => Field<Button>(app, button).PerformClick());
        }

        static IEnumerable<Control> Controls(Control parent)
        {
            // Depth first, each control before its children, so the nested controls of the file
            // picker are found too.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Controls(c)) yield return d;
            }
        }

        /// <summary>Answers the dialog's file picker as a user does: types the file name, clicks Save.</summary>
        static void SaveAs(AppRun app, string file)
        {
            Form picker = null;
            // The picker is the visible form other than the main one, on the thread that runs the
            // check, with a Save button. The lambda keeps it in picker while WaitFor polls, with a
            // limit of 30.
            Env.WaitFor(() => (picker = app.Get(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != app.Main && !f.InvokeRequired && f.Visible
                && Controls(f).OfType<Button>().Any(b => b.Text == "Save")))) != null, 30, "the file picker");
            app.Do(() =>
            {
                // The name box is the editable control of exactly type ComboBox, which leaves out
                // subclasses and drop-down lists. Its text is set and Save is clicked, as a user
                // would do.
                Controls(picker).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
                Controls(picker).OfType<Button>().First(b => b.Text == "Save").PerformClick();
            });
        }

        static string NewFile(string name)
        {
            // A leftover file is deleted first so the assertions read only what this run exported.
            string file = Path.Combine(Env.Work, name);
            File.Delete(file);
            return file;
        }

        [Fact]
        public void removeer_asks_first_then_removes_the_events_of_the_chosen_month()
        {
            foreach (string[] e in Events) Insert("events", e);
            using (AppRun app = new AppRun(() => new removeer()))
            {
                Month(app, 2024, 3);
                Click(app, "removebutton");
                // The first click runs before Answer is set to Yes; the dialog asks, and the next
                // check shows that all four rows are still there.
                app.WaitForMessage("Do you really want to delete the event records of 2024/03?");
                Assert.Equal(4, Env.Sql("select * from events").Rows.Count);

                app.Answer = DialogResult.Yes;
                Click(app, "removebutton");
                // The two March rows go, including 23:59:59 on the 31st, while 00:00:00 on 1 April
                // stays.
                app.WaitForMessage("2 event records removed.");
            }
            Assert.Equal(new[] { "2024/04/01 00:00:00", "2024/04/10 12:00:00" }, Column(Env.Sql("select eventtime from events order by eventtime")));
        }

        [Fact]
        public void removedlr_removes_the_devices_log_of_the_chosen_days()
        {
            // The outer two times fall one second outside 2 and 3 March, so only the two inner
            // rows are to be removed.
            foreach (string t in new[] { "2024/03/01 23:59:59", "2024/03/02 00:00:00", "2024/03/03 23:59:59", "2024/03/04 00:00:00" })
            {
                Env.Sql("insert into pduinfo (ip,pdudate,pducurrent) values (?,?,'1.5')", Env.Device1, t);
            }
            // Device2's row lies within the days but must stay, because removal is limited to the
            // chosen device.
            Env.Sql("insert into pduinfo (ip,pdudate,pducurrent) values (?,'2024/03/02 12:00:00','2.5')", Env.Device2);
            using (AppRun app = new AppRun(() => new removedlr()))
            {
                // The device list comes from the devices the database was made with, in that
                // order.
                Assert.Equal(new[] { Env.Device1, Env.Device2 }, app.Get(() => Field<ComboBox>(app, "devicecomboBox").Items.Cast<string>().ToArray()));
                app.Do(() => Field<ComboBox>(app, "devicecomboBox").SelectedItem = Env.Device1);
                Days(app, new DateTime(2024, 3, 2), new DateTime(2024, 3, 3));
                app.Answer = DialogResult.Yes;
                Click(app, "removebutton");
                app.WaitForMessage("2 data log records removed.");
            }
            Assert.Equal(new[] { Env.Device1 + " 2024/03/01 23:59:59", Env.Device1 + " 2024/03/04 00:00:00", Env.Device2 + " 2024/03/02 12:00:00" },
                Column(Env.Sql("select ip||' '||pdudate from pduinfo order by ip, pdudate")));
        }

        [Fact]
        public void removiepo_removes_one_outlets_log_of_the_chosen_month()
        {
            // Only Device1's two Outlet 1 rows in March match device, outlet and month, hence 2
            // removed.
            Insert("pduinfo2", new[] { Env.Device1, "Outlet 1", "2024/03/01 00:00:00", "1.0", "0.2", "5", "230", "1.0", "0.9" });
            Insert("pduinfo2", new[] { Env.Device1, "Outlet 1", "2024/03/20 10:00:00", "1.1", "0.2", "5", "230", "1.1", "0.9" });
            Insert("pduinfo2", new[] { Env.Device1, "Outlet 1", "2024/04/01 00:00:00", "1.2", "0.2", "5", "230", "1.2", "0.9" });
            Insert("pduinfo2", new[] { Env.Device1, "Outlet 2", "2024/03/20 10:00:00", "2.0", "0.4", "9", "230", "2.0", "0.9" });
            Insert("pduinfo2", new[] { Env.Device2, "Outlet 1", "2024/03/20 10:00:00", "3.0", "0.6", "9", "230", "3.0", "0.9" });
            using (AppRun app = new AppRun(() => new removiepo()))
            {
                app.Do(() => Field<ComboBox>(app, "devicecomboBox").SelectedItem = Env.Device1);
                // The outlets offered are those logged for the device.
                Assert.Equal(new[] { "Outlet 1", "Outlet 2" }, app.Get(() => Field<ComboBox>(app, "outletcomboBox").Items.Cast<string>().ToArray()));
                app.Do(() => Field<ComboBox>(app, "outletcomboBox").SelectedItem = "Outlet 1");
                Month(app, 2024, 3);
                app.Answer = DialogResult.Yes;
                Click(app, "removebutton");
                app.WaitForMessage("2 per outlet data log records removed.");
            }
            Assert.Equal(new[] { Env.Device1 + " Outlet 1 2024/04/01 00:00:00", Env.Device1 + " Outlet 2 2024/03/20 10:00:00", Env.Device2 + " Outlet 1 2024/03/20 10:00:00" },
                Column(Env.Sql("select ip||' '||pduname||' '||pdutime from pduinfo2 order by ip, pduname, pdutime")));
        }

        [Fact]
        public void removegcs_removes_the_chosen_days_of_one_group_or_of_all_groups()
        {
            Env.Sql("insert into userinfo values ('1','admin','','other','','1','')");
            foreach (string g in new[] { "group", "other" })
            {
                Insert("groupinfo", new[] { g, "2024/03/09 23:59:59", "1.0" });
                Insert("groupinfo", new[] { g, "2024/03/10 08:00:00", "1.5" });
                Insert("groupinfo", new[] { g, "2024/03/11 08:00:00", "2.5" });
            }
            using (AppRun app = new AppRun(() => new removegcs()))
            {
                Assert.Equal(new[] { "All Device", "group", "other" }, app.Get(() => Field<ComboBox>(app, "groupcomboBox").Items.Cast<string>().ToArray()));
                app.Do(() => Field<ComboBox>(app, "groupcomboBox").SelectedItem = "group");
                // One day, 10 March: only group's 08:00:00 row goes. other's row at the same time
                // stays, and so does 23:59:59 on the 9th.
                Days(app, new DateTime(2024, 3, 10), new DateTime(2024, 3, 10));
                app.Answer = DialogResult.Yes;
                Click(app, "removebutton");
                app.WaitForMessage("1 group current records removed.");
                Assert.Equal(new[] { "group 2024/03/09 23:59:59", "group 2024/03/11 08:00:00", "other 2024/03/09 23:59:59", "other 2024/03/10 08:00:00", "other 2024/03/11 08:00:00" },
                    Column(Env.Sql("select groupname||' '||grouptime from groupinfo order by groupname, grouptime")));

                app.Do(() => Field<ComboBox>(app, "groupcomboBox").SelectedItem = "All Device");
                // With All Device chosen, the 11 March rows of both groups go, hence 2.
                Days(app, new DateTime(2024, 3, 11), new DateTime(2024, 3, 11));
                Click(app, "removebutton");
                app.WaitForMessage("2 group current records removed.");
            }
            Assert.Equal(new[] { "group 2024/03/09 23:59:59", "other 2024/03/09 23:59:59", "other 2024/03/10 08:00:00" },
                Column(Env.Sql("select groupname||' '||grouptime from groupinfo order by groupname, grouptime")));
        }

        [Fact]
        public void importevent_writes_the_events_of_the_chosen_month_to_a_csv_file()
        {
            // The expected file has March only, newest first, and an empty PDU column. The event
            // with quotes and a comma is written as a quoted field with its quotes doubled.
            foreach (string[] e in Events) Insert("events", e);
            string file = NewFile("events.csv");
            using (AppRun app = new AppRun(() => new importevent()))
            {
                Month(app, 2024, 3);
                Click(app, "exportbutton");
                SaveAs(app, file);
                app.WaitForMessage("2 event records exported to " + file + ".");
            }
            Assert.Equal(new[]
            {
                "Time,IP,PDU,Event",
                "2024/03/31 23:59:59,127.0.0.3,,\"Temperature is \"\"high\"\", check the fan\"",
                "2024/03/05 10:00:00,127.0.0.2,,Current is higher than the upper threshold",
            }, File.ReadAllLines(file));
        }

        [Fact]
        public void importgroupcurrent_writes_one_groups_chosen_days_to_a_csv_file()
        {
            Env.Sql("insert into userinfo values ('1','admin','','other','','1','')");
            foreach (string g in new[] { "group", "other" })
            {
                Insert("groupinfo", new[] { g, "2024/03/09 23:59:59", "1.0" });
                Insert("groupinfo", new[] { g, "2024/03/10 08:00:00", "1.5" });
                Insert("groupinfo", new[] { g, "2024/03/11 23:59:59", "2.5" });
                Insert("groupinfo", new[] { g, "2024/03/12 00:00:00", "3.5" });
            }
            string file = NewFile("group.csv");
            using (AppRun app = new AppRun(() => new importgroupcurrent()))
            {
                app.Do(() => Field<ComboBox>(app, "groupcomboBox").SelectedItem = "other");
                // The range 10 to 11 March takes the 23:59:59 row of the 11th but not 00:00:00 of
                // the 12th. Only group other is exported, newest first.
                Days(app, new DateTime(2024, 3, 10), new DateTime(2024, 3, 11));
                Click(app, "exportbutton");
                SaveAs(app, file);
                app.WaitForMessage("2 group current records exported to " + file + ".");
            }
            Assert.Equal(new[] { "Group Name,Time,Current", "other,2024/03/11 23:59:59,2.5", "other,2024/03/10 08:00:00,1.5" }, File.ReadAllLines(file));
        }

        [Fact]
        public void importdatalog_writes_one_outlets_chosen_month_to_a_csv_file()
        {
            // Only the first row matches Device1, Outlet 1 and March. The exported columns follow
            // the pduinfo2 values after ip, in order.
            Insert("pduinfo2", new[] { Env.Device1, "Outlet 1", "2024/03/01 00:00:00", "1.0", "0.2", "5", "230", "1.0", "0.9" });
            Insert("pduinfo2", new[] { Env.Device1, "Outlet 1", "2024/04/01 00:00:00", "1.2", "0.2", "6", "231", "1.2", "0.9" });
            Insert("pduinfo2", new[] { Env.Device1, "Outlet 2", "2024/03/20 10:00:00", "2.0", "0.4", "9", "230", "2.0", "0.9" });
            Insert("pduinfo2", new[] { Env.Device2, "Outlet 1", "2024/03/20 10:00:00", "3.0", "0.6", "9", "230", "3.0", "0.9" });
            string file = NewFile("datalog.csv");
            using (AppRun app = new AppRun(() => new importdatalog()))
            {
                app.Do(() => Field<ComboBox>(app, "devicecomboBox").SelectedItem = Env.Device1);
                app.Do(() => Field<ComboBox>(app, "outletcomboBox").SelectedItem = "Outlet 1");
                Month(app, 2024, 3);
                Click(app, "exportbutton");
                SaveAs(app, file);
                app.WaitForMessage("1 data log records exported to " + file + ".");
            }
            Assert.Equal(new[] { "Name,Time,Current,Kw,Kwh,V,A,PF", "Outlet 1,2024/03/01 00:00:00,1.0,0.2,5,230,1.0,0.9" }, File.ReadAllLines(file));
        }

        [Fact]
        public void importpowerinfo_writes_the_devices_readings_of_the_chosen_days_to_a_workbook()
        {
            Env.Sql("insert into pduinfo (ip,pdudate,pducurrent,pduv,pduva,pdukwh,pdupf,pdufreq,pdutemp,pduhumidity) values (?,'2024/03/02 10:00:00','1.5','230','345','12.5','0.98','50','25.5','40')", Env.Device1);
            Env.Sql("insert into pduinfo (ip,pdudate,pducurrent,pduv,pduva,pdukwh,pdupf,pdufreq,pdutemp,pduhumidity) values (?,'2024/03/03 10:00:00','1.6','231','370','12.6','0.97','50','N/A','N/A')", Env.Device1);
            Env.Sql("insert into pduinfo (ip,pdudate,pducurrent,pduv,pduva,pdukwh,pdupf,pdufreq,pdutemp,pduhumidity) values (?,'2024/03/04 10:00:00','1.7','232','390','12.7','0.96','50','25.0','41')", Env.Device1);
            Env.Sql("insert into pduinfo (ip,pdudate,pducurrent,pduv,pduva,pdukwh,pdupf,pdufreq,pdutemp,pduhumidity) values (?,'2024/03/02 10:00:00','9.9','220','999','99.9','0.90','60','30','50')", Env.Device2);
            string file = NewFile("power.xlsx");
            using (AppRun app = new AppRun(() => new importpowerinfo()))
            {
                app.Do(() => Field<ComboBox>(app, "devicecomboBox").SelectedItem = Env.Device1);
                // Device1 has readings on 2, 3 and 4 March, and Device2 has one on 2 March. Days 2
                // to 3 leave Device1's first two, listed newest first, with N/A kept as written.
                Days(app, new DateTime(2024, 3, 2), new DateTime(2024, 3, 3));
                Click(app, "exportbutton");
                SaveAs(app, file);
                app.WaitForMessage("2 power readings exported to " + file + ".");
            }
            // MiniExcel.Query without a header option returns the first sheet row as data, so the
            // header line comes back as the first entry. Doubles are printed with the invariant
            // culture so that decimals read the same on any machine.
            string[] rows = ((IEnumerable)MiniExcel.Query(file)).Cast<IDictionary<string, object>>()
                .Select(r => string.Join("|", r.Values.Select(v => v is double ? ((double)v).ToString(System.Globalization.CultureInfo.InvariantCulture) : v.ToString()))).ToArray();
            Assert.Equal(new[]
            {
                "Date|Current|Voltage|VA|Kwh|PF|Freq.|Temp.|Humidity",
                "2024/03/03 10:00:00|1.6|231|370|12.6|0.97|50|N/A|N/A",
                "2024/03/02 10:00:00|1.5|230|345|12.5|0.98|50|25.5|40",
            }, rows);
        }

        [Fact]
        public void removeer_removes_the_chosen_month_from_MySQL()
        {
            UseMySql();
            // The rows go straight into MySQL; the local events table stays empty.
            foreach (string[] e in Events) MySqlRun("insert into events values (" + Placeholders(e) + ")", e);
            using (AppRun app = new AppRun(() => new removeer()))
            {
                // April this time, so the two March rows are what must remain.
                Month(app, 2024, 4);
                app.Answer = DialogResult.Yes;
                Click(app, "removebutton");
                app.WaitForMessage("2 event records removed.");
            }
            Assert.Equal(new[] { "2024/03/05 10:00:00", "2024/03/31 23:59:59" }, Column(Env.MySql("select eventtime from events order by eventtime")));
        }

        [Fact]
        public void importgroupcurrent_writes_all_groups_of_the_chosen_month_from_MySQL()
        {
            UseMySql();
            // The outer rows sit one second either side of March. With no group chosen, both
            // groups' March rows are exported, newest first.
            MySqlRun("insert into groupinfo values ('group','2024/02/29 23:59:59','1.0'), ('group','2024/03/01 00:00:00','1.5'), ('other','2024/03/15 12:00:00','2.5'), ('other','2024/04/01 00:00:00','3.5')");
            string file = NewFile("group-mysql.csv");
            using (AppRun app = new AppRun(() => new importgroupcurrent()))
            {
                Month(app, 2024, 3);
                Click(app, "exportbutton");
                SaveAs(app, file);
                app.WaitForMessage("2 group current records exported to " + file + ".");
            }
            Assert.Equal(new[] { "Group Name,Time,Current", "other,2024/03/15 12:00:00,2.5", "group,2024/03/01 00:00:00,1.5" }, File.ReadAllLines(file));
            // The local groupinfo is empty, so the exported rows can only have come from MySQL.
            Assert.Equal(0, Env.Sql("select * from groupinfo").Rows.Count);
        }

        [Fact]
        public void removeer_removes_the_chosen_month_from_SQL_Server()
        {
            UseSqlServer();
            foreach (string[] e in Events) SqlServer("insert into events values (" + Placeholders(e) + ")", e);
            using (AppRun app = new AppRun(() => new removeer()))
            {
                Month(app, 2024, 3);
                app.Answer = DialogResult.Yes;
                Click(app, "removebutton");
                app.WaitForMessage("2 event records removed.");
            }
            Assert.Equal(new[] { "2024/04/01 00:00:00", "2024/04/10 12:00:00" }, Column(SqlServer("select eventtime from events order by eventtime")));
        }

        [Fact]
        public void importdatalog_writes_one_outlets_chosen_days_from_SQL_Server()
        {
            UseSqlServer();
            foreach (string[] r in new[]
            {
                new[] { Env.Device2, "Outlet 3", "2024/03/01 23:59:59", "1.0", "0.2", "5", "230", "1.0", "0.9" },
                new[] { Env.Device2, "Outlet 3", "2024/03/02 08:00:00", "1.1", "0.2", "5", "230", "1.1", "0.9" },
                new[] { Env.Device2, "Outlet 4", "2024/03/02 08:00:00", "2.1", "0.4", "9", "230", "2.1", "0.9" },
            })
            {
                SqlServer("insert into pduinfo2 values (" + Placeholders(r) + ")", r);
            }
            string file = NewFile("datalog-mssql.csv");
            using (AppRun app = new AppRun(() => new importdatalog()))
            {
                app.Do(() => Field<ComboBox>(app, "devicecomboBox").SelectedItem = Env.Device2);
                // The outlet list is read from Device2's rows in SQL Server.
                Assert.Equal(new[] { "Outlet 3", "Outlet 4" }, app.Get(() => Field<ComboBox>(app, "outletcomboBox").Items.Cast<string>().ToArray()));
                // No outlet is chosen; the export holds Outlet 3, the first one listed, and of its
                // rows only the one on 2 March.
                Days(app, new DateTime(2024, 3, 2), new DateTime(2024, 3, 2));
                Click(app, "exportbutton");
                SaveAs(app, file);
                app.WaitForMessage("1 data log records exported to " + file + ".");
            }
            Assert.Equal(new[] { "Name,Time,Current,Kw,Kwh,V,A,PF", "Outlet 3,2024/03/02 08:00:00,1.1,0.2,5,230,1.1,0.9" }, File.ReadAllLines(file));
        }
    }
}
