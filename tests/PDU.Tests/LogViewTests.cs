/*
 * Seeds groupinfo, pduinfo, pduinfo2 and events with rows at known times, points form1 at the
 * local file, MySQL or SQL Server, and drives the data log, event log and chart through their
 * controls on the UI thread. Access, MySql and MsSql all start from Env.NewDatabase with both
 * devices in group; the latter two also switch databaseinfo to the server. AssertViews opens each
 * tree level with Open and runs AssertLog, AssertAllDevices, AssertNoConnectionLeft and
 * AssertEvents, which compare what Shown reads off the grid with sequences built by Run.
 * Connection checks compare Env.OpenConnections before and after a step within one UI call. Settle
 * first stops the timers and the device poll, so their connections do not count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WindowsFormsApplication2;
using Xunit;

namespace PDU.Tests
{
    /// <summary>
    /// form1's data log (groupinfo, pduinfo, pduinfo2 by the tree's group, device and outlet), its
    /// chart and its event log: page size, next and previous page, "ALL", the month and the range
    /// query, on the Access file, MySQL and SQL Server.
    /// </summary>
    [Collection("PDU")]
    public class LogViewTests
    {
        // The first outlet of Device1 and another one, as its data file names them.
        const string Outlet = "A1 outlet 01";
        const string Outlet2 = "A1 outlet 02";
        /// <summary>
        /// Connection string for the SQL Server copy of the test database, used to seed and read it
        /// outside form1.
        /// </summary>
        static readonly string SqlServer = "server=127.0.0.1;uid=pdu;pwd=pdu;database=" + Env.TestDb;

        /// <summary>
        /// Row i of n (1..n), the first half in March 2024 up to the 31st, the rest from 1 April,
        /// stamped as the service writes it.
        /// </summary>
        static string Time(int i, int n)
        {
            // Rows up to n/2 fall in March, ending with row n/2 on the 31st; later rows count from
            // the 1st of April. For n = 15, half is 7: rows 1 to 7 fall on the 25th to the 31st of
            // March, and rows 8 to 15 on the 1st to the 8th of April. If n - n/2 passes 30, the
            // April day is out of range and the constructor throws.
            DateTime t = i <= n / 2 ? new DateTime(2024, 3, 31 - n / 2 + i, 10, 0, 0) : new DateTime(2024, 4, i - n / 2, 10, 0, 0);
            // The invariant culture keeps the slashes and colons fixed whatever culture the test
            // runs under, so the text matches what Substring(5, 5) later cuts.
            return t.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// n rows in each table for the group, Device1 and its first outlet (value i), each followed an
        /// hour later by one of another group, device or outlet (value 100 + i), and n events.
        /// </summary>
        static IEnumerable<string> Rows(int n)
        {
            for (int i = 1; i <= n; i++)
            {
                // later moves the hour from 10 to 11, so every row of another group, device or
                // outlet follows its counterpart by one hour and sorts right after it.
                string t = Time(i, n), later = t.Replace(" 10:", " 11:");
                yield return "insert into groupinfo(groupname,grouptime,curent) values ('group','" + t + "','" + i + "')";
                yield return "insert into groupinfo(groupname,grouptime,curent) values ('other','" + later + "','" + (100 + i) + "')";
                // Device1's row carries three voltages, 230/231/232, and two temperatures,
                // 20+i/40+i; the chart test expects them as the series Voltage, Voltage2, Voltage3
                // and Temp1, Temp2.
                yield return "insert into pduinfo(ip,pduname,pdu,mac,description,groupname,allcurrent,pdudate,pducurrent,pdukwh,pduv,pduva,pdupf,pdufreq,pdutemp,pduhumidity) values ('"
                    + Env.Device1 + "','PDU-A1','PDU','','done','group','0','" + t + "','" + i + "','','230/231/232','','','','" + (20 + i) + "/" + (40 + i) + "','50/60')";
                yield return "insert into pduinfo(ip,pduname,pdu,mac,description,groupname,allcurrent,pdudate,pducurrent,pdukwh,pduv,pduva,pdupf,pdufreq,pdutemp,pduhumidity) values ('"
                    + Env.Device2 + "','PDU-B2','PDU','','done','group','0','" + later + "','" + (100 + i) + "','','','','','','20/40','50/60')";
                // The first outlet's pdua is i/10, giving the A chart 0.1, 0.2 and so on.
                // Outlet2's rows carry 100+i and 9, so they never match the first outlet's values.
                yield return "insert into pduinfo2(ip,pduname,pdutime,curent,pdukw,pdukwh,pduv,pdua,pdupf) values ('" + Env.Device1 + "','" + Outlet + "','" + t + "','" + i + "','0.5','1.5','230','" + i / 10.0 + "','0.9')";
                yield return "insert into pduinfo2(ip,pduname,pdutime,curent,pdukw,pdukwh,pduv,pdua,pdupf) values ('" + Env.Device1 + "','" + Outlet2 + "','" + later + "','" + (100 + i) + "','0.5','1.5','230','9','0.9')";
                // Every event belongs to Device1 and reads "event i", which Shown strips down to
                // i.
                yield return "insert into events(hostnanme,eventtime,ip,pdu,event,curent) values ('N/A','" + t + "','" + Env.Device1 + "','','event " + i + "','')";
            }
        }

        static void Access(int n, bool newestFirst = false)
        {
            Env.NewDatabase(Env.Device1 + "," + Env.Device2);
            // newestFirst inserts the statements in reverse, so storage order runs against time
            // order, and only an ordering by time yields the expected pages.
            foreach (string sql in newestFirst ? Rows(n).Reverse() : Rows(n)) Env.Sql(sql);
        }

        static void MySql(int n, bool newestFirst = false)
        {
            Env.NewDatabase(Env.Device1 + "," + Env.Device2);
            // Both the local file and the MySQL database are rebuilt; the log rows are seeded only
            // on the server.
            Env.NewMySqlDatabase();
            // databaseinfo with statu '1' names the server and database form1 then reads the logs
            // from.
            Env.Sql("update databaseinfo set servername='mysql', server='127.0.0.1', databasename=?, userid='pdu', psw='pdu', statu='1'", Env.TestDb);
            foreach (string sql in newestFirst ? Rows(n).Reverse() : Rows(n)) Env.MySql(sql);
        }

        static void SqlServerRun(string sql)
        {
            using (SqlConnection cn = new SqlConnection(SqlServer))
            {
                cn.Open();
                new SqlCommand(sql, cn).ExecuteNonQuery();
            }
        }

        static void MsSql(int n, bool newestFirst = false)
        {
            Env.NewDatabase(Env.Device1 + "," + Env.Device2);
            Env.Sql("update databaseinfo set servername='mssql', server='127.0.0.1', databasename=?, userid='pdu', psw='pdu', statu='1'", Env.TestDb);
            // The four tables are dropped and recreated from the application's own mssql.sql in
            // one batch, so each run starts from empty tables.
            SqlServerRun("DROP TABLE IF EXISTS groupinfo; DROP TABLE IF EXISTS events; DROP TABLE IF EXISTS pduinfo; DROP TABLE IF EXISTS pduinfo2; "
                + File.ReadAllText(Path.Combine(Env.Root, "WindowsFormsApplication2/sql/mssql.sql")));
            foreach (string sql in newestFirst ? Rows(n).Reverse() : Rows(n)) SqlServerRun(sql);
        }

        static T F<T>(form1 w, string name)
        {
            return AppRun.Field<T>(w, name);
        }

        /// <summary>"page/pages v v v": the page labels and the value column of the grid.</summary>
        static string Shown(AppRun app, form1 w, bool events = false)
        {
            return app.Get(() =>
            {
                DataGridView grid = F<DataGridView>(w, events ? "dataGridView5" : "dataGridView4");
                // The value column is the first whose DataPropertyName is curent (groupinfo,
                // pduinfo2), pducurrent (pduinfo) or event (events), so one helper reads every
                // view.
                DataGridViewColumn value = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "curent" || c.DataPropertyName == "pducurrent" || c.DataPropertyName == "event");
                // page and countoage hold the current page and the page count. For page 2 of 15
                // rows this yields "2/2 11 12 13 14 15".
                return F<Label>(w, events ? "page2" : "page").Text + "/" + F<Label>(w, events ? "countoage2" : "countoage").Text + " "
                    + string.Join(" ", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[value.Index].Value.ToString().Replace("event ", "")));
            });
        }

        /// <summary>The values from..to (counting down when from > to).</summary>
        static string Run(int from, int to)
        {
            int step = from <= to ? 1 : -1;
            // Run(3, 1) is "3 2 1" and Run(1, 3) is "1 2 3": |to - from| + 1 values, stepping
            // toward to.
            return string.Join(" ", Enumerable.Range(0, Math.Abs(to - from) + 1).Select(k => (from + k * step).ToString()));
        }

        /// <summary>Selects the tree node that pick finds, then opens the tab (2 data log, 3 events).</summary>
        static void Open(AppRun app, form1 w, Func<TreeNode, TreeNode> pick, int tab)
        {
            // Do runs the selection on the UI thread, where the tree and tab events fire.
            app.Do(() => Select(w, pick, tab));
        }

        static void Select(form1 w, Func<TreeNode, TreeNode> pick, int tab)
        {
            TreeView tree = F<TreeView>(w, "treeView1");
            // Going through tab 0 makes the later switch a real change of SelectedIndex, so the
            // tab's load runs even if that tab was already open.
            F<TabControl>(w, "tabControl1").SelectedIndex = 0;
            // pick receives the group node: g => g picks the group itself, and g.TreeView.Nodes[0]
            // the first root node, All Device.
            tree.SelectedNode = pick(tree.Nodes.Cast<TreeNode>().First(g => g.Text == "group"));
            F<TabControl>(w, "tabControl1").SelectedIndex = tab;
        }

        static void Click(AppRun app, form1 w, string button)
        {
            app.Do(() => F<Button>(w, button).PerformClick());
        }

        /// <summary>
        /// The data log of the open node with n rows, 10 a page: "ALL", the pages forward and back,
        /// April, and 30 March to 2 April.
        /// </summary>
        static void AssertLog(AppRun app, form1 w, int n)
        {
            // pages rounds up: 15 rows give 2 pages and 25 give 3.
            int half = n / 2, pages = (n + 9) / 10;
            app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "ALL");
            // ALL shows every row on one page, newest first: for 15 rows, 15 down to 1.
            Assert.Equal("1/1 " + Run(n, 1), Shown(app, w));
            app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "10");
            // A page size of 10 starts at page 1 with the oldest rows, 1 to 10.
            Assert.Equal("1/" + pages + " " + Run(1, 10), Shown(app, w));
            for (int p = 2; p <= pages; p++)
            {
                Click(app, w, "button8");
                // The last page may be short: with 15 rows, page 2 holds 11 to 15.
                Assert.Equal(p + "/" + pages + " " + Run(p * 10 - 9, Math.Min(p * 10, n)), Shown(app, w));
            }
            for (int p = pages - 1; p >= 1; p--)
            {
                Click(app, w, "button9");
                // Going back only reaches full pages, so p * 10 needs no Math.Min.
                Assert.Equal(p + "/" + pages + " " + Run(p * 10 - 9, p * 10), Shown(app, w));
            }
            app.Do(() =>
            {
                F<RadioButton>(w, "radioButton5").Checked = true;
                F<DateTimePicker>(w, "dateTimePicker7").Value = new DateTime(2024, 4, 1);
                F<Button>(w, "button12").PerformClick();
            });
            // The month query keeps the rows from half + 1 on, newest first: 15 down to 8 for 15
            // rows. Only the values are compared, not the page labels.
            Assert.EndsWith(" " + Run(n, half + 1), Shown(app, w));
            // April of another year: none of these rows.
            app.Do(() =>
            {
                F<DateTimePicker>(w, "dateTimePicker7").Value = new DateTime(2023, 4, 1);
                F<Button>(w, "button12").PerformClick();
            });
            // No row of the other year may remain from the previous query.
            Assert.Equal(0, app.Get(() => F<DataGridView>(w, "dataGridView4").Rows.Count));
            app.Do(() =>
            {
                F<RadioButton>(w, "radioButton4").Checked = true;
                F<DateTimePicker>(w, "dateTimePicker5").Value = new DateTime(2024, 3, 30);
                F<DateTimePicker>(w, "dateTimePicker6").Value = new DateTime(2024, 4, 2);
                F<Button>(w, "button12").PerformClick();
            });
            // The range spans two days on each side of the month change: for 15 rows, rows 9, 8, 7
            // and 6 fall on the 2nd, the 1st, the 31st and the 30th.
            Assert.EndsWith(" " + Run(half + 2, half - 1), Shown(app, w));
        }

        /// <summary>The same for the event log (every event, whatever is selected).</summary>
        static void AssertEvents(AppRun app, form1 w, int n)
        {
            int half = n / 2, pages = (n + 9) / 10;
            // The event log is opened at the group node, though its rows do not depend on the
            // selection.
            Open(app, w, g => g, 3);
            // The event log must open on one page holding every event, newest first.
            Assert.Equal("1/1 " + Run(n, 1), Shown(app, w, true));
            app.Do(() => F<ComboBox>(w, "comboBox3").SelectedItem = "10");
            Assert.Equal("1/" + pages + " " + Run(1, 10), Shown(app, w, true));
            for (int p = 2; p <= pages; p++)
            {
                Click(app, w, "button14");
                Assert.Equal(p + "/" + pages + " " + Run(p * 10 - 9, Math.Min(p * 10, n)), Shown(app, w, true));
            }
            for (int p = pages - 1; p >= 1; p--)
            {
                Click(app, w, "button15");
                Assert.Equal(p + "/" + pages + " " + Run(p * 10 - 9, p * 10), Shown(app, w, true));
            }
            app.Do(() => F<ComboBox>(w, "comboBox3").SelectedItem = "ALL");
            Assert.Equal("1/1 " + Run(n, 1), Shown(app, w, true));
            app.Do(() =>
            {
                F<RadioButton>(w, "radioButton7").Checked = true;
                F<DateTimePicker>(w, "dateTimePicker10").Value = new DateTime(2024, 4, 1);
                F<Button>(w, "button11").PerformClick();
            });
            // Unlike the data log's, the event queries check the page labels too: one page, rows n
            // down to half + 1.
            Assert.Equal("1/1 " + Run(n, half + 1), Shown(app, w, true));
            // April of another year: none of these events.
            app.Do(() =>
            {
                F<DateTimePicker>(w, "dateTimePicker10").Value = new DateTime(2023, 4, 1);
                F<Button>(w, "button11").PerformClick();
            });
            Assert.Equal(0, app.Get(() => F<DataGridView>(w, "dataGridView5").Rows.Count));
            app.Do(() =>
            {
                F<RadioButton>(w, "radioButton6").Checked = true;
                F<DateTimePicker>(w, "dateTimePicker8").Value = new DateTime(2024, 3, 30);
                F<DateTimePicker>(w, "dateTimePicker9").Value = new DateTime(2024, 4, 2);
                F<Button>(w, "button11").PerformClick();
            });
            Assert.Equal("1/1 " + Run(half + 2, half - 1), Shown(app, w, true));
        }

        /// <summary>
        /// The data log of "All Device" with n rows of each group, 10 a page: every group's rows by
        /// time (i and then 100 + i an hour later), the pages forward and back.
        /// </summary>
        static void AssertAllDevices(AppRun app, form1 w, int n)
        {
            // rows is the time order across groups: 1, 101, 2, 102, and so on, since each 100 + i
            // row is an hour after row i.
            int[] rows = Enumerable.Range(1, n).SelectMany(i => new[] { i, 100 + i }).ToArray();
            // Twice n rows: 15 per group give 30 rows and 3 pages.
            int pages = (2 * n + 9) / 10;
            // Page p is the slice starting at index p * 10 - 10, so page 1 for 15 rows reads 1 101
            // 2 102 3 103 4 104 5 105.
            Func<int, string> page = p => p + "/" + pages + " " + string.Join(" ", rows.Skip(p * 10 - 10).Take(10));
            Open(app, w, g => g.TreeView.Nodes[0], 2);
            // ALL first, so that choosing 10 is a change of selection and the view restarts at
            // page 1.
            app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "ALL");
            app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "10");
            Assert.Equal(page(1), Shown(app, w));
            for (int p = 2; p <= pages; p++)
            {
                Click(app, w, "button8");
                Assert.Equal(page(p), Shown(app, w));
            }
            for (int p = pages - 1; p >= 1; p--)
            {
                Click(app, w, "button9");
                Assert.Equal(page(p), Shown(app, w));
            }
        }

        /// <summary>
        /// No connection is left open by a page forward, a page back and a page size change ("ALL",
        /// then 10), for the group, "All Device", the device and the outlet. The page size is
        /// changed with another tab open, so that it runs its own load alone and not the data log
        /// tab's reload first.
        /// </summary>
        static void AssertNoConnectionLeft(AppRun app, form1 w)
        {
            Action<Action> noneLeft = step =>
            {
                // before and after are counted inside the same UI call, so nothing the form does
                // between steps falls into the difference. A negative difference, from connections
                // closing meanwhile, passes.
                int left = app.Get(() =>
                {
                    int before = Env.OpenConnections();
                    step();
                    return Env.OpenConnections() - before;
                });
                Assert.True(left <= 0, left + " connection(s) left open");
            };
            // The four levels: the group, All Device, Device1 and Device1's first outlet.
            foreach (Func<TreeNode, TreeNode> pick in new Func<TreeNode, TreeNode>[] { g => g, g => g.TreeView.Nodes[0], Device, OutletNode })
            {
                Open(app, w, pick, 2);
                app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "ALL");
                app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "10");
                noneLeft(() => F<Button>(w, "button8").PerformClick());
                noneLeft(() => F<Button>(w, "button9").PerformClick());
                app.Do(() => F<TabControl>(w, "tabControl1").SelectedIndex = 1);
                noneLeft(() => F<ComboBox>(w, "comboBox2").SelectedItem = "ALL");
                noneLeft(() => F<ComboBox>(w, "comboBox2").SelectedItem = "10");
            }
        }

        static TreeNode Device(TreeNode group)
        {
            // Device nodes are matched by their tooltip, the address, since their text is the
            // device name.
            return group.Nodes.Cast<TreeNode>().First(d => d.ToolTipText == Env.Device1);
        }

        static TreeNode OutletNode(TreeNode group)
        {
            // Outlet nodes sit under their device and are matched by text.
            return Device(group).Nodes.Cast<TreeNode>().First(o => o.Text == Outlet);
        }

        [Fact]
        public void the_data_log_of_a_group_a_device_and_an_outlet_pages_and_queries_the_Access_file()
        {
            // 15 rows per table: two pages of 10 at every level.
            Access(15);
            using (AppRun app = new AppRun(() => new form1()))
            {
                form1 w = (form1)app.Main;
                Open(app, w, g => g, 2);
                AssertLog(app, w, 15);
                Open(app, w, Device, 2);
                AssertLog(app, w, 15);
                Open(app, w, OutletNode, 2);
                AssertLog(app, w, 15);
                AssertAllDevices(app, w, 15);
                AssertNoConnectionLeft(app, w);
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void the_chart_draws_the_chosen_quantity_of_the_rows_shown()
        {
            Access(15);
            using (AppRun app = new AppRun(() => new form1()))
            {
                form1 w = (form1)app.Main;
                // Reads the second title, then each series as its name followed by MM/dd=value
                // pairs; Substring(5, 5) cuts the month and day out of the stored time text.
                Func<string> chart = () => app.Get(() =>
                {
                    Chart c = F<Chart>(w, "chart1");
                    return c.Titles[1].Text + ": " + string.Join(" | ", c.Series.Cast<Series>().Select(s => s.Name + " "
                        + string.Join(" ", s.Points.Select(p => ((string)p.XValue).Substring(5, 5) + "=" + p.YValues[0].ToString(CultureInfo.InvariantCulture)))));
                });
                Open(app, w, Device, 2);
                app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "10");
                // Page 2 of the device's 15 rows holds rows 11 to 15, so Temp1 is 20 + i, 31 to
                // 35, Temp2 is 40 + i, 51 to 55, and Current is 11 to 15.
                Click(app, w, "button8");
                app.Do(() => F<ComboBox>(w, "comboBox1").SelectedItem = "Temperature");
                Assert.Equal("Temp(°C): Temp1 04/04=31 04/05=32 04/06=33 04/07=34 04/08=35 | Temp2 04/04=51 04/05=52 04/06=53 04/07=54 04/08=55", chart());
                app.Do(() => F<ComboBox>(w, "comboBox1").SelectedItem = "Current");
                // The device rows carry one current value, so Current2 and Current3 are empty
                // series.
                Assert.Equal("Current(Amp): Current 04/04=11 04/05=12 04/06=13 04/07=14 04/08=15 | Current2  | Current3 ", chart());
                app.Do(() => F<ComboBox>(w, "comboBox1").SelectedItem = "Voltage");
                // Each voltage is constant, 230, 231 and 232, one per series over the same five
                // points.
                Assert.Equal("Voltage(V): " + string.Join(" | ", new[] { "", "2", "3" }.Select((n, k) => "Voltage" + n + " " + string.Join(" ", Enumerable.Range(4, 5).Select(d => "04/0" + d + "=" + (230 + k))))), chart());

                // An outlet of this model: the quantities of its columns.
                Open(app, w, OutletNode, 2);
                // ALL and then 10 restarts the outlet's view at page 1.
                app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "ALL");
                app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "10");
                // An outlet offers its own quantities, VA first, in place of the device's list.
                Assert.Equal(new[] { "VA", "Kw", "Kwh", "V", "A", "PF" }, app.Get(() => F<ComboBox>(w, "comboBox1").Items.Cast<string>().ToArray()));
                app.Do(() => F<ComboBox>(w, "comboBox1").SelectedItem = "A");
                // Page 1 of the outlet holds rows 1 to 10, at i / 10 amps each.
                Assert.Equal("A: A " + string.Join(" ", Enumerable.Range(1, 10).Select(i => Time(i, 15).Substring(5, 5) + "=" + (i / 10.0).ToString(CultureInfo.InvariantCulture))), chart());

                // Back to the device: its own quantities again.
                Open(app, w, Device, 2);
                // Selecting the device again must bring back the device's list of quantities.
                Assert.Equal(new[] { "Current", "Voltage", "Freq", "PF", "Temperature", "Humidity" }, app.Get(() => F<ComboBox>(w, "comboBox1").Items.Cast<string>().ToArray()));
                app.Do(() => F<ComboBox>(w, "comboBox1").SelectedItem = "Temperature");
                Assert.StartsWith("Temp(°C): Temp1 ", chart());
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void the_event_log_pages_and_queries_the_Access_file()
        {
            Access(15);
            // A group without devices read last (devicename "") leaves the pages as they are.
            Env.Sql("insert into userinfo values ('1','admin','','empty','','1','')");
            using (AppRun app = new AppRun(() => new form1()))
            {
                AssertEvents(app, (form1)app.Main, 15);
                Assert.Empty(app.Messages);
            }
        }

        [Theory]
        [InlineData("Access")]
        [InlineData("MySQL")]
        [InlineData("SQL Server")]
        public void the_data_log_and_the_event_log_page_rows_stored_out_of_time_order_by_time(string source)
        {
            // The file is seeded with 15 rows and the servers with 25, all inserted newest first.
            if (source == "MySQL") MySql(25, true); else if (source == "SQL Server") MsSql(25, true); else Access(15, true);
            AssertViews(source == "Access" ? 15 : 25);
        }

        /// <summary>
        /// Each load of the data log (group, device, outlet) and of the event log, each page and each
        /// event query leaves no connection open to the local file or the external database.
        /// </summary>
        [Theory]
        [InlineData("Access")]
        [InlineData("MySQL")]
        [InlineData("SQL Server")]
        public void the_data_log_and_the_event_log_leave_no_connection_open(string source)
        {
            // 25 rows give three pages of 10, so next page is clicked twice and previous page
            // twice.
            if (source == "MySQL") MySql(25); else if (source == "SQL Server") MsSql(25); else Access(25);
            using (AppRun app = new AppRun(() => new form1()))
            {
                form1 w = (form1)app.Main;
                List<string> left = new List<string>();
                // A step that leaves connections is recorded with its count instead of failing at
                // once, so one run reports every such step.
                Action<string, Action> released = (what, action) =>
                {
                    int open = app.Get(() =>
                    {
                        int before = Env.OpenConnections();
                        action();
                        return Env.OpenConnections() - before;
                    });
                    if (open > 0) left.Add(what + " " + open);
                };
                released("group log", () => Select(w, g => g, 2));
                released("device log", () => Select(w, Device, 2));
                released("outlet log", () => Select(w, OutletNode, 2));
                released("event log", () => Select(w, g => g, 3));
                // The event log is paged by comboBox3 and buttons 14 and 15; the data log uses
                // comboBox2 and buttons 8 and 9.
                released("page size", () => F<ComboBox>(w, "comboBox3").SelectedItem = "10");
                released("next page", () => F<Button>(w, "button14").PerformClick());
                released("next page", () => F<Button>(w, "button14").PerformClick());
                released("previous page", () => F<Button>(w, "button15").PerformClick());
                released("previous page", () => F<Button>(w, "button15").PerformClick());
                released("all events", () => F<ComboBox>(w, "comboBox3").SelectedItem = "ALL");
                released("event query", () => F<Button>(w, "button11").PerformClick());
                Assert.True(left.Count == 0, "left open: " + string.Join(", ", left));
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void a_failed_event_load_or_query_on_MySQL_still_closes_its_connection()
        {
            MySql(3);
            // With events dropped on the server, both the tab's load and the query fail.
            Env.MySql("DROP TABLE events");
            using (AppRun app = new AppRun(() => new form1()))
            {
                form1 w = (form1)app.Main;
                // Every message box the failures raise is answered Yes.
                app.Answer = DialogResult.Yes;
                int open = app.Get(() =>
                {
                    int before = Env.OpenConnections();
                    Select(w, g => g, 3);
                    F<Button>(w, "button11").PerformClick();
                    return Env.OpenConnections() - before;
                });
                // One prompt from the load and one from the query.
                Assert.Equal(2, app.Messages.Count(m => m.EndsWith("Do you want to modify database settings?")));
                Assert.True(open <= 0, open + " left open");
            }
        }

        [Fact]
        public void the_data_log_and_the_event_log_page_and_query_MySQL()
        {
            MySql(25);
            AssertViews(25);
        }

        [Fact]
        public void the_data_log_and_the_event_log_page_and_query_SQL_Server()
        {
            MsSql(25);
            AssertViews(25);
        }

        /// <summary>form1's data log at group, device and outlet level and its event log, n rows each.</summary>
        static void AssertViews(int n)
        {
            using (AppRun app = new AppRun(() => new form1()))
            {
                form1 w = (form1)app.Main;
                Open(app, w, g => g, 2);
                AssertLog(app, w, n);
                Open(app, w, Device, 2);
                AssertLog(app, w, n);
                Open(app, w, OutletNode, 2);
                AssertLog(app, w, n);
                AssertAllDevices(app, w, n);
                AssertNoConnectionLeft(app, w);
                AssertEvents(app, w, n);
                Assert.Empty(app.Messages);
            }
        }

        /// <summary>Stops the window's timers and waits for the device poll of the selection.</summary>
        static void Settle(AppRun app, form1 w)
        {
            app.Do(() =>
            {
                F<System.Windows.Forms.Timer>(w, "timer1").Enabled = false;
                F<System.Windows.Forms.Timer>(w, "timer2").Enabled = false;
            });
            // threadpduinfo is null when no poll has started; otherwise the wait lasts until the
            // thread ends.
            Env.WaitFor(() => app.Get(() => F<Thread>(w, "threadpduinfo") == null || !F<Thread>(w, "threadpduinfo").IsAlive), 30, "the device poll");
        }

        /// <summary>
        /// The data log of the group, the device and the outlet and its month query leave no
        /// connection open on MySQL and SQL Server, also when the server's tables are gone (the
        /// load and the query then ask about the database settings).
        /// </summary>
        [Fact]
        public void the_data_log_query_leaves_no_connection_to_MySQL_or_SQL_Server_open()
        {
            // Both servers run in one test, each with 3 rows per table, first with their tables
            // and then without them.
            foreach (bool mysql in new[] { true, false })
            {
                if (mysql) MySql(3); else MsSql(3);
                using (AppRun app = new AppRun(() => new form1()))
                {
                    form1 w = (form1)app.Main;
                    app.Answer = DialogResult.Yes;
                    foreach (bool gone in new[] { false, true })
                    {
                        foreach (string table in gone ? new[] { "groupinfo", "pduinfo", "pduinfo2" } : new string[0])
                        {
                            // Tables are dropped on the server only; the local file keeps its
                            // copies.
                            if (mysql) Env.MySql("DROP TABLE " + table); else SqlServerRun("DROP TABLE " + table);
                        }
                        foreach (Func<TreeNode, TreeNode> node in new Func<TreeNode, TreeNode>[] { g => g, Device, OutletNode })
                        {
                            Open(app, w, node, 2);
                            Settle(app, w);
                            // Counted after Settle, so only the query's own connections can raise
                            // the count.
                            int before = Env.OpenConnections();
                            app.Do(() =>
                            {
                                F<RadioButton>(w, "radioButton5").Checked = true;
                                F<DateTimePicker>(w, "dateTimePicker7").Value = new DateTime(2024, 4, 1);
                                F<Button>(w, "button12").PerformClick();
                            });
                            // With tables present, the month query shows rows 3 and 2, which are
                            // the 2nd and the 1st of April for n = 3.
                            if (!gone) Assert.EndsWith(" 3 2", Shown(app, w));
                            // The count may drop, but must not rise above the count before the
                            // query.
                            Assert.InRange(Env.OpenConnections(), 0, before);
                        }
                        // Gone: the load and the query of each level ask.
                        Assert.Equal(gone ? 6 : 0, app.Messages.Count(m => m.EndsWith("Do you want to modify database settings?")));
                    }
                    // Only the six prompts of the pass without tables were shown in all.
                    Assert.Equal(6, app.Messages.Length);
                }
            }
        }

        /// <summary>
        /// A load or query of the data log or the event log whose table is gone, and each load, page,
        /// query and the tree rebuild without the database file, says why and leaves no connection open.
        /// </summary>
        [Fact]
        public void a_log_load_page_query_or_tree_rebuild_that_fails_says_why()
        {
            Access(3);
            using (AppRun app = new AppRun(() => new form1()))
            {
                form1 w = (form1)app.Main;
                TabControl tabs = F<TabControl>(w, "tabControl1");
                // Runs the step as a click does: each message it shows says why, and it leaves no
                // connection open.
                Action<string, Action> says = (why, step) =>
                {
                    // Messages shown before the step are skipped, so only the step's own messages
                    // must contain why.
                    int count = app.Messages.Length;
                    int left = app.Get(() =>
                    {
                        int before = Env.OpenConnections();
                        step();
                        return Env.OpenConnections() - before;
                    });
                    // Each step must show at least one message.
                    Assert.NotEqual(count, app.Messages.Length);
                    Assert.All(app.Messages.Skip(count), m => Assert.Contains(why, m));
                    Assert.True(left <= 0, left + " connection(s) left open");
                };
                // Passing through tab 1 makes the switch back a change, so the tab loads again.
                Action<int> reopen = tab => { tabs.SelectedIndex = 1; tabs.SelectedIndex = tab; };
                string[] tables = { "groupinfo", "pduinfo", "pduinfo2" };
                // Each level reads its own table: the group groupinfo, the device pduinfo, the
                // outlet pduinfo2. Dropping the table makes that level's reload and query fail.
                Func<TreeNode, TreeNode>[] nodes = { g => g, Device, OutletNode };
                for (int k = 0; k < tables.Length; k++)
                {
                    Open(app, w, nodes[k], 2);
                    Settle(app, w);
                    // Dropped only once the level is open and the poll has ended, so the failure
                    // comes from the reload and the query below.
                    Env.Sql("drop table " + tables[k]);
                    says("no such table: " + tables[k], () => reopen(2));
                    says("no such table: " + tables[k], () => F<Button>(w, "button12").PerformClick());
                }
                Open(app, w, g => g, 3);
                Settle(app, w);
                Env.Sql("drop table events");
                says("no such table: events", () => reopen(3));
                says("no such table: events", () => F<Button>(w, "button11").PerformClick());
                // Changing the events page size reloads too, and must fail the same way.
                says("no such table: events", () => F<ComboBox>(w, "comboBox3").SelectedItem = "10");
                // Without the database file, at the group: the data log, the event log, the tree.
                Open(app, w, g => g, 2);
                Settle(app, w);
                // The database file is moved away, not deleted; the finally block moves it back,
                // so a failed assertion does not leave later tests without it.
                File.Move(Env.DbFile, Env.DbFile + ".away");
                try
                {
                    foreach (Action step in new Action[]
                    {
                        () => reopen(2),
                        () => F<Button>(w, "button12").PerformClick(),
                        () => F<ComboBox>(w, "comboBox2").SelectedItem = "10",
                        () => F<Button>(w, "button8").PerformClick(),
                        () => F<Button>(w, "button9").PerformClick(),
                        () => reopen(3),
                        () => F<Button>(w, "button11").PerformClick(),
                        () => F<ComboBox>(w, "comboBox3").SelectedItem = "ALL",
                        () => F<Button>(w, "button14").PerformClick(),
                        () => F<Button>(w, "button15").PerformClick(),
                        () => Env.Call(w, "changeDeviceNameToolStripMenuItem_Click", null, EventArgs.Empty),
                    })
                    {
                        // Every step, including the handler for renaming a device called directly,
                        // must report the missing file.
                        says("Could not find file", step);
                    }
                }
                finally
                {
                    File.Move(Env.DbFile + ".away", Env.DbFile);
                }
            }
        }

        [Fact]
        public void the_windows_event_writers_store_the_event_in_MySQL_and_SQL_Server_and_leave_no_connection_open()
        {
            foreach (bool mysql in new[] { true, false })
            {
                // Rows(0) yields nothing, so the events table holds only what the two writers
                // store.
                if (mysql) MySql(0); else MsSql(0);
                using (AppRun app = new AppRun(() => new form1()))
                {
                    Settle(app, (form1)app.Main);
                    int before = Env.OpenConnections();
                    app.Do(() =>
                    {
                        // The same event is written once from form1 for Device1 and once from a
                        // Form3 for Device2, inside one UI call so the connection count covers
                        // both.
                        Env.Call(app.Main, "evendatabase", Env.Device1, "Temperature is higher than the upper threshold");
                        using (Form3 user = new Form3()) Env.Call(user, "evendatabase", Env.Device2, "Temperature is higher than the upper threshold");
                    });
                    Assert.InRange(Env.OpenConnections(), 0, before);
                    Assert.Empty(app.Messages);
                }
                string sql = "select ip from events where event='Temperature is higher than the upper threshold' order by ip";
                DataTable rows = mysql ? Env.MySql(sql) : SqlServerQuery(sql);
                Assert.Equal(new[] { Env.Device1, Env.Device2 }, rows.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            }
        }

        static DataTable SqlServerQuery(string sql)
        {
            DataTable t = new DataTable();
            using (SqlConnection cn = new SqlConnection(SqlServer))
            {
                // Fill opens and closes the connection itself; the using block then disposes it.
                new SqlDataAdapter(sql, cn).Fill(t);
            }
            return t;
        }

        [Fact]
        public void the_outlet_log_headers_follow_the_language()
        {
            MySql(3);
            // The same rows also go into the local file, so the outlet grid has data whichever
            // database databaseinfo selects.
            foreach (string sql in Rows(3)) Env.Sql(sql);
            using (AppRun app = new AppRun(() => new form1()))
            {
                form1 w = (form1)app.Main;
                // The outlet's data log under a culture (set within the same call: Invoke restores
                // the caller's culture afterwards), as its headers.
                Func<string, string[]> headers = culture => app.Get(() =>
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                    TreeView tree = F<TreeView>(w, "treeView1");
                    F<TabControl>(w, "tabControl1").SelectedIndex = 0;
                    tree.SelectedNode = OutletNode(tree.Nodes.Cast<TreeNode>().First(g => g.Text == "group"));
                    F<TabControl>(w, "tabControl1").SelectedIndex = 2;
                    return F<DataGridView>(w, "dataGridView4").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
                });
                // Japanese and Simplified Chinese each give their own headers, seven columns while
                // the server is in use.
                Assert.Equal(new[] { "名前", "時間", "Kw", "kW*時", "電圧", "電流", "PF" }, headers("ja"));
                Assert.Equal(new[] { "名称", "时间", "Kw", "Kwh", "电压", "电流", "功率因子" }, headers("zh-Hans"));
                // With statu '0' the outlet grid gains a VA column after the name and time, eight
                // headers in all.
                Env.Sql("update databaseinfo set statu='0'");
                Assert.Equal(new[] { "名前", "時間", "VA", "Kw", "kW*時", "電圧", "電流", "PF" }, headers("ja"));
            }
        }
    }
}
