using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication2;
using Xunit;

namespace PDU.Tests
{
    /// <summary>
    /// The window of a user other than admin (Form3), opened by login: the groups given to the user,
    /// their devices and readings, the data log and the event log, and the device and group edits
    /// the user's permission allows.
    /// </summary>
    [Collection("PDU")]
    public class UserWindowTests : DeviceAnswerTests
    {
        const string E = ".1.3.6.1.4.1.17420";

        /// <summary>
        /// A database whose admin has the group "group" (both devices, or the given ones), and the
        /// rows of Alice.
        /// </summary>
        static void Users(string permission, string devices = null)
        {
            Env.NewDatabase(devices ?? Env.Device1 + "," + Env.Device2);
            Alice(permission, devices);
        }

        /// <summary>
        /// A second group of admin, "other", and the user alice with her permission, given "group"
        /// as the user list writes it: a user row with the password, then a row for the group with
        /// its device list.
        /// </summary>
        static void Alice(string permission, string devices = null)
        {
            Env.Sql("insert into userinfo values ('1','admin','','other',?,'0','')", Env.Device1);
            Env.Sql("insert into userinfo values ('2','alice','secret','','','0',?)", permission);
            Env.Sql("insert into userinfo values ('2','alice','','group',?,'0',?)", devices ?? Env.Device1 + "," + Env.Device2, permission);
        }

        /// <summary>Logs alice in and returns her window, with its timers stopped: the tests run the ticks.</summary>
        static Form3 LogIn(AppRun app)
        {
            app.Do(() =>
            {
                AppRun.Field<TextBox>(app.Main, "textBox1").Text = "alice";
                AppRun.Field<TextBox>(app.Main, "textBox2").Text = "secret";
            });
            app.Post(() => AppRun.Field<Button>(app.Main, "button1").PerformClick());
            Form3 w = app.WaitForForm<Form3>(60);
            StopTimers(app, w);
            return w;
        }

        static void StopTimers(AppRun app, Form3 w)
        {
            app.Do(() =>
            {
                F<System.Windows.Forms.Timer>(w, "timer1").Enabled = false;
                F<System.Windows.Forms.Timer>(w, "timer2").Enabled = false;
            });
        }

        static T F<T>(Form3 w, string name)
        {
            return AppRun.Field<T>(w, name);
        }

        static TreeNode Group(TreeView tree)
        {
            return tree.Nodes.Cast<TreeNode>().First(n => n.Text == "group");
        }

        /// <summary>Selects a node as a click does, and waits for the device poll it starts.</summary>
        static void Select(AppRun app, Form3 w, Func<TreeView, TreeNode> node)
        {
            app.Do(() =>
            {
                TreeView tree = F<TreeView>(w, "treeView1");
                tree.SelectedNode = node(tree);
            });
            WaitForPoll(app, w);
        }

        static void WaitForPoll(AppRun app, Form3 w)
        {
            Env.WaitFor(() => app.Get(() => F<Thread>(w, "threadpduinfo") == null || !F<Thread>(w, "threadpduinfo").IsAlive), 30, "the device poll");
        }

        static string Text(AppRun app, Form3 w, string label)
        {
            return app.Get(() => F<Label>(w, label).Text.Trim());
        }

        /// <summary>The group summary's rows, each as "address current".</summary>
        static string[] Currents(AppRun app, Form3 w)
        {
            return app.Get(() => F<DataGridView>(w, "dataGridView3").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + " " + r.Cells[4].Value).ToArray());
        }

        static decimal Total(string ip)
        {
            return Env.Value(ip, E + ".1.2.6.0").Split(',').Sum(v => decimal.Parse(v)) / 10;
        }

        [Fact]
        public void a_user_sees_the_groups_given_to_them_their_devices_and_readings()
        {
            Users("1");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                TreeView tree = F<TreeView>(w, "treeView1");
                string[] devices = { Env.Device1, Env.Device2 };
                Assert.Equal(new[] { "All Device", "group" }, app.Get(() => tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                Assert.Equal(devices.Select(ip => Env.Value(ip, ".1.3.6.1.2.1.1.5.0")), app.Get(() => Group(tree).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                Assert.Equal(devices, app.Get(() => Group(tree).Nodes.Cast<TreeNode>().Select(n => n.ToolTipText).ToArray()));
                Assert.Equal(24, app.Get(() => Group(tree).Nodes[1].Nodes.Count));

                // Nothing selected yet: timer1 stores the group's current.
                app.Do(() => Env.Call(w, "timer1_Tick", null, EventArgs.Empty));
                Env.WaitFor(() => Env.Sql("select * from groupinfo").Rows.Count == 1, 30, "the groupinfo row");
                DataRow row = Env.Sql("select * from groupinfo").Rows[0];
                Assert.Equal("group", row["groupname"]);
                Assert.Equal((double)(Total(Env.Device1) + Total(Env.Device2)), double.Parse(row["curent"].ToString()), 3);

                Select(app, w, t => Group(t));
                Assert.Equal(new[] { Env.Device1 + " " + Total(Env.Device1), Env.Device2 + " " + Total(Env.Device2) }, Currents(app, w));

                string ip = Env.Device2;
                Select(app, w, t => Group(t).Nodes[1]);
                Assert.Equal("1|" + ip, app.Get(() => F<string>(w, "level") + "|" + F<string>(w, "deviceid")));
                Assert.Equal(Env.Value(ip, E + ".1.2.7.2.0") + "°C", Text(app, w, "label13"));
                Assert.Equal(Env.Value(ip, E + ".1.2.8.3.0") + "%", Text(app, w, "label7"));
                Assert.Equal(Total(ip) + " A", Text(app, w, "totalCurrent1"));
                Assert.Equal(Enumerable.Range(1, 24).Select(n => n + " " + Env.Value(ip, E + ".1.2.9." + n + ".20.0") + " " + decimal.Parse(Env.Value(ip, E + ".1.2.6.0").Split(',')[n - 1]) / 10),
                    app.Get(() => F<DataGridView>(w, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value + " " + r.Cells[3].Value).ToArray()));

                Assert.Empty(app.Messages);
            }
        }

        /// <summary>Two timer2 ticks: the first records each device's states, the second counts them.</summary>
        static string Status(AppRun app, Form3 w)
        {
            for (int k = 0; k < 2; k++)
            {
                app.Do(() => Env.Call(w, "timer2_Tick", null, EventArgs.Empty));
                Thread.Sleep(4000);
            }
            return app.Get(() => string.Join(" ", new[] { "normal", "warninglable", "criticallable", "unreachable" }.Select(n => F<Label>(w, n).Text)));
        }

        [Fact]
        public void the_live_status_counts_and_marks_the_users_devices_as_normal_warning_and_critical()
        {
            Users("0");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                TreeView tree = F<TreeView>(w, "treeView1");
                DataGridView summary = F<DataGridView>(w, "dataGridView3");
                Func<string> icons = () => app.Get(() => string.Join(" ", new[] { tree.Nodes[0], Group(tree), Group(tree).Nodes[0], Group(tree).Nodes[1], tree.Nodes[0].Nodes[1], Group(tree).Nodes[1].Nodes[4], Group(tree).Nodes[1].Nodes[11] }.Select(n => n.ImageIndex < 0 ? tree.ImageIndex : n.ImageIndex)));
                Func<string> status = () => app.Get(() => string.Join("|", summary.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + r.Cells[3].Value.ToString())));
                Select(app, w, t => t.Nodes[0]);
                // Device2: temperature 1 over its limit, outlet 5 over overload (3), outlet 12 over warning (2).
                Assert.Equal("1 0 1 0", Status(app, w));
                Assert.Equal("3 3 0 3 3 3 2", icons());
                Assert.Equal(Env.Device1 + " Normal|" + Env.Device2 + " Overload", status());
                Set(Env.Device1, E + ".1.2.7.2.0", "45");
                Set(Env.Device1, E + ".1.2.7.0", "45");
                Assert.Equal("0 1 1 0", Status(app, w));
                Assert.Equal("3 3 2 3 3 3 2", icons());
                Assert.Equal(Env.Device1 + " Warning|" + Env.Device2 + " Overload", status());
                Set(Env.Device1, E + ".1.2.7.2.0", "24");
                Set(Env.Device1, E + ".1.2.7.0", "24");
                Assert.Equal("1 0 1 0", Status(app, w));
                // Device1's icon returns to normal only when its thread runs before the overloaded device's marks the root.
                Assert.Equal(Env.Device1 + " Normal|" + Env.Device2 + " Overload", status());
                // An outlet reading below 0 is critical.
                Set(Env.Device1, E + ".1.2.6.0", "-5" + Env.Value(Env.Device1, E + ".1.2.6.0").Substring(2));
                Assert.Equal("0 0 2 0", Status(app, w));
                Assert.Equal("3 3 3 3 3 3 2", icons());
                // The ticks leave the selection as it was: the data log opens on "All Device".
                app.Do(() => F<TabControl>(w, "tabControl1").SelectedIndex = 2);
                Assert.Equal("Hotname:         All Device", Text(app, w, "label32"));
                Assert.Empty(app.Messages);
            }
        }

        /// <summary>Selects the group's device n (0 or 1), or another node first when it is selected already, and waits for its poll.</summary>
        static void Poll(AppRun app, Form3 w, int n)
        {
            if (app.Get(() => F<TreeView>(w, "treeView1").SelectedNode == Group(F<TreeView>(w, "treeView1")).Nodes[n])) Select(app, w, t => Group(t));
            Select(app, w, t => Group(t).Nodes[n]);
        }

        static string Summary(AppRun app, Form3 w)
        {
            return app.Get(() => string.Join("|", F<DataGridView>(w, "dataGridView3").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + r.Cells[3].Value.ToString())));
        }

        static int Height(AppRun app, Form3 w, string control)
        {
            return app.Get(() => F<Control>(w, control).Height);
        }

        [Fact]
        public void the_device_poll_and_the_live_status_change_the_window_only_on_its_own_thread()
        {
            Users("0");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                List<string> changes = new List<string>();
                app.Do(() =>
                {
                    foreach (string name in new[] { "label13", "label6", "powerinfo", "totalCurrent1" })
                    {
                        Control c = F<Control>(w, name);
                        c.TextChanged += (s, e) => { lock (changes) changes.Add(name + " " + c.InvokeRequired); };
                    }
                    foreach (string name in new[] { "dataGridView1", "dataGridView3" })
                    {
                        DataGridView grid = F<DataGridView>(w, name);
                        grid.CellValueChanged += (s, e) => { lock (changes) changes.Add(name + " " + grid.InvokeRequired); };
                    }
                });
                Select(app, w, t => Group(t).Nodes[1]);
                Select(app, w, t => Group(t));
                Assert.Equal("1 0 1 0", Status(app, w));
                lock (changes)
                {
                    Assert.Contains("label13 False", changes);
                    Assert.Contains("dataGridView1 False", changes);
                    Assert.Contains("dataGridView3 False", changes);
                    Assert.DoesNotContain(changes, c => c.EndsWith(" True"));
                }
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void the_group_total_counts_a_transfer_switchs_meter_and_skips_an_outlet_that_does_not_answer()
        {
            Users("0");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                // Device2 answers as a transfer switch, whose current is its meter's (hundredths);
                // Device1's outlet 5 (1.5 A) does not answer.
                Answer(Env.Device2, E + ".1.2.10.7.0", "string", "ATS-1");
                Answer(Env.Device1, E + ".1.2.9.5.11.0", "integer", null);
                app.Do(() => Env.Call(w, "timer1_Tick", null, EventArgs.Empty));
                Env.WaitFor(() => Env.Sql("select * from groupinfo").Rows.Count == 1, 30, "the groupinfo row");
                double meter = double.Parse(Env.Value(Env.Device2, E + ".1.3.7.0")) / 100;
                double total = (double)(Total(Env.Device1) - 1.5m) + meter;
                Assert.Equal(total, double.Parse(Env.Sql("select curent from groupinfo").Rows[0][0].ToString()), 3);

                // When the two timers meet, the status tick leaves the total as it is.
                app.Do(() =>
                {
                    Env.Call(w, "timer1_Tick", null, EventArgs.Empty);
                    Env.Call(w, "timer2_Tick", null, EventArgs.Empty);
                });
                Env.WaitFor(() => Env.Sql("select * from groupinfo").Rows.Count == 2, 30, "the second groupinfo row");
                Assert.Equal(total, double.Parse(Env.Sql("select curent from groupinfo order by rowid").Rows[1][0].ToString()), 3);
                Assert.Empty(app.Messages);

                // A device that does not answer its input count adds nothing, and the save leaves
                // no connection open.
                Answer(Env.Device1, E + ".1.2.5.0", "string", null);
                int before = Env.OpenConnections();
                app.Do(() => Env.Call(w, "savegroupdata"));
                Assert.Equal(before, Env.OpenConnections());
                Assert.Equal(meter, double.Parse(Env.Sql("select curent from groupinfo order by rowid").Rows[2][0].ToString()), 3);
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void a_device_without_its_input_count_is_listed_in_its_group_with_nothing()
        {
            Users("0");
            Drop(Env.Device1, E + ".1.2.5.0");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                Select(app, w, t => Group(t));
                Assert.Equal(new[] { Env.Device1 + " 0", Env.Device2 + " " + Total(Env.Device2) }, Currents(app, w));
            }
        }

        [Theory]
        [InlineData("MySql")]
        [InlineData("MsSql")]
        public void the_group_total_is_stored_on_MySQL_or_SQL_Server_and_leaves_no_connection_open(string source)
        {
            Env.Call(typeof(LogViewTests), source, 0);
            Alice("0");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                int before = Env.OpenConnections();
                // timer1 runs this on a thread of its own.
                app.Do(() => Env.Call(w, "savegroupdata"));
                // The window's start-up threads may still hold the local file when before is read.
                Assert.InRange(Env.OpenConnections(), 0, before);
                DataTable stored = source == "MySql" ? Env.MySql("select groupname, curent from groupinfo") : (DataTable)Env.Call(typeof(DataDialogTests), "SqlServer", "select groupname, curent from groupinfo", new string[0]);
                Assert.Equal("group", stored.Rows.Cast<DataRow>().Single()[0]);
                Assert.Equal((double)(Total(Env.Device1) + Total(Env.Device2)), double.Parse(stored.Rows[0][1].ToString()), 3);
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void outlet_and_line_currents_that_do_not_answer_show_as_NA()
        {
            Users("0");
            string ip = Env.Device1;
            string[] currents = Env.Value(ip, E + ".1.2.6.0").Split(',');
            currents[1] = "N/A";
            Set(ip, E + ".1.2.6.0", string.Join(",", currents));
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                DataGridView outlets = F<DataGridView>(w, "dataGridView1");
                Select(app, w, t => Group(t).Nodes[0]);
                Assert.Equal(currents.Select(v => v == "N/A" ? v : (decimal.Parse(v) / 10).ToString()), app.Get(() => outlets.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value.ToString()).ToArray()));
                Select(app, w, t => Group(t).Nodes[0].Nodes[1]);
                Assert.EndsWith("\n\nN/A", app.Get(() => F<Control>(w, "deviceinfo").Text));
                // The group lists the device with the outlet currents it answers.
                Select(app, w, t => Group(t));
                Assert.Equal((double)currents.Where(v => v != "N/A").Sum(v => decimal.Parse(v)) / 10, double.Parse(app.Get(() => F<DataGridView>(w, "dataGridView3").Rows[0].Cells[4].Value.ToString())), 3);
                // A list shorter than the outlets: the outlets it lacks show "N/A".
                Set(ip, E + ".1.2.6.0", "12,8");
                Poll(app, w, 0);
                Assert.Equal(new[] { "1.2", "0.8" }.Concat(Enumerable.Repeat("N/A", currents.Length - 2)), app.Get(() => outlets.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value.ToString()).ToArray()));

                // The line model: line currents in hundredths, line 3 does not answer, and no
                // second sensor.
                Answer(ip, E + ".2.2.9.1", "string", "L1");
                for (int n = 1; n <= 24; n++)
                {
                    if (n != 3) Answer(ip, E + ".2.3." + n + ".2", "integer", (n * 100 + 50).ToString());
                }
                Poll(app, w, 0);
                Assert.Equal(Enumerable.Range(1, 24).Select(n => n == 3 ? "N/A" : (n + 0.5).ToString()), app.Get(() => outlets.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[6].Value.ToString()).ToArray()));
                Assert.Equal("N/A|N/A", Text(app, w, "label6") + "|" + Text(app, w, "label7"));
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void a_fahrenheit_sensor_shows_in_celsius_and_fractional_sensor_readings_are_shown_and_judged()
        {
            Users("0");
            string ip = Env.Device1;
            Set(ip, E + ".1.4.30.0", "F");
            Set(ip, E + ".1.2.7.0", "77");
            Set(ip, E + ".1.4.43.0", "100");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                Select(app, w, t => Group(t).Nodes[0]);
                // The stored unit is "c": 77 °F is 25 °C.
                Assert.Equal("25°C", Text(app, w, "label13"));

                // Sensor 1's humidity (low limit 10) and sensor 2's temperature with a fraction.
                Set(ip, E + ".1.4.30.0", "C");
                Answer(ip, E + ".1.2.8.0", "string", "5.5");
                Answer(ip, E + ".1.2.7.1.0", "string", "26.5");
                Poll(app, w, 0);
                Assert.Equal("5.5%|26.5°C", Text(app, w, "label14") + "|" + Text(app, w, "label6"));
                Assert.Equal(90 - 90 * 5 / 80, Height(app, w, "Humidity1"));
                Assert.Equal(85 - 85 * 26 / 40, Height(app, w, "temp2"));
                Select(app, w, t => Group(t));
                Assert.Equal("0 1 1 0", Status(app, w));
                Assert.Equal(ip + " Warning|" + Env.Device2 + " Overload", Summary(app, w));
                Assert.Equal(90 - 90 * 5 / 80, Height(app, w, "Humidity1"));
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void a_sensor_reading_or_limit_that_does_not_answer_leaves_the_sensor_unjudged()
        {
            Users("0");
            string ip = Env.Device1;
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                // The second sensor as the line model reports it too, and its humidity's low
                // limit does not answer.
                Answer(ip, E + ".1.2.7.1", "integer", Env.Value(ip, E + ".1.2.7.1.0"));
                Answer(ip, E + ".1.2.8.1", "integer", Env.Value(ip, E + ".1.2.8.1.0"));
                string low = Env.Value(ip, E + ".1.4.48.0");
                Answer(ip, E + ".1.4.48.0", "integer", null);
                Select(app, w, t => Group(t).Nodes[0]);
                Assert.Equal("Humidity.2   N/A/80|" + Env.Value(ip, E + ".1.2.8.1.0") + "%", Text(app, w, "label5") + "|" + Text(app, w, "label7"));
                Select(app, w, t => Group(t));
                Assert.Equal("1 0 1 0", Status(app, w));

                // The limit answers again, and the second sensor's temperature does not.
                Answer(ip, E + ".1.4.48.0", "integer", low);
                Answer(ip, E + ".1.2.7.1.0", "integer", null);
                Poll(app, w, 0);
                Assert.Equal("N/A|N/A", Text(app, w, "label6") + "|" + Text(app, w, "label7"));
                Select(app, w, t => Group(t));
                Assert.Equal("1 0 1 0", Status(app, w));
                Assert.Equal(ip + " Normal|" + Env.Device2 + " Overload", Summary(app, w));
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void phase_limits_that_do_not_answer_fall_back_to_the_device_limits_or_leave_the_phase_unjudged()
        {
            Users("0");
            string ip = Env.Device1;
            // Phase 1 draws 35 A: over the device's warning limit (32 A), under its overload limit (40 A).
            Set(ip, E + ".1.3.7.0", "3500");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                foreach (int phase in new[] { 7, 8, 9 }) Answer(ip, E + ".1.2.12.2." + phase + ".0", "integer", null);
                Select(app, w, t => Group(t).Nodes[0]);
                Assert.Equal("Device 32/40|35 A", Text(app, w, "phase1") + "|" + Text(app, w, "totalCurrent1"));
                int bar = 85 - 85 * 3500 / 400 / 10;
                Assert.Equal(bar, Height(app, w, "TotalCurrent1image"));
                Select(app, w, t => Group(t));
                Assert.Equal("0 1 1 0", Status(app, w));
                Assert.Equal(ip + " Warning|" + Env.Device2 + " Overload", Summary(app, w));
                Assert.Equal(bar, Height(app, w, "TotalCurrent1image"));
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void a_summed_outlet_current_is_judged_in_whole_tenths()
        {
            Users("0");
            string ip = Env.Device1;
            // 8.5 A in all, a sum whose float has a fraction after times ten (84.99999); with no
            // phase warning or device overload limit the device's first outlet limits (8 A and
            // 10 A) judge it.
            Set(ip, E + ".1.2.6.0", "0,6,5,4,0,1,4,3,3,7,6,2,6,3,2,2,0,6,0,7,2,7,2,7");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                Answer(ip, E + ".1.2.12.1.7.0", "integer", null);
                Answer(ip, E + ".1.2.12.2.10.0", "integer", null);
                Select(app, w, t => Group(t).Nodes[0]);
                Assert.Equal("Device 8/10", Text(app, w, "phase1"));
                Assert.Equal(85 - 85 * 85 / 100, Height(app, w, "TotalCurrent1image"));
                Select(app, w, t => Group(t));
                Status(app, w);
                Assert.Equal(85 - 85 * 85 / 100, Height(app, w, "TotalCurrent1image"));
                Assert.Empty(app.Messages);
            }
        }

        /// <summary>The data log rows of LogViewTests (n of each, for "group", Device1 and its first outlet, and events).</summary>
        static IEnumerable<string> Rows(int n)
        {
            return (IEnumerable<string>)Env.Call(typeof(LogViewTests), "Rows", n);
        }

        /// <summary>"page/pages v v v": the page labels and the value column (column) of the grid.</summary>
        static string Shown(AppRun app, Form3 w, string column)
        {
            bool events = column == "event";
            return app.Get(() =>
            {
                DataGridView grid = F<DataGridView>(w, events ? "dataGridView5" : "dataGridView4");
                DataGridViewColumn value = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName == column);
                return F<Label>(w, events ? "page2" : "page").Text + "/" + F<Label>(w, events ? "countoage2" : "countoage").Text + " "
                    + (value == null ? "no " + column : string.Join(" ", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[value.Index].Value.ToString().Replace("event ", ""))));
            });
        }

        static string Run(int from, int to)
        {
            int step = from <= to ? 1 : -1;
            return string.Join(" ", Enumerable.Range(0, Math.Abs(to - from) + 1).Select(k => (from + k * step).ToString()));
        }

        /// <summary>Selects the node pick finds in the group, then opens the tab (2 data log, 3 events).</summary>
        static void Open(AppRun app, Form3 w, Func<TreeNode, TreeNode> pick, int tab)
        {
            app.Do(() =>
            {
                F<TabControl>(w, "tabControl1").SelectedIndex = 0;
                F<TreeView>(w, "treeView1").SelectedNode = pick(Group(F<TreeView>(w, "treeView1")));
                F<TabControl>(w, "tabControl1").SelectedIndex = tab;
            });
            WaitForPoll(app, w);
        }

        static void Click(AppRun app, Form3 w, string button)
        {
            app.Do(() => F<Button>(w, button).PerformClick());
        }

        /// <summary>
        /// The data log (events) of the open node with n rows, 10 a page, in its value column: "ALL",
        /// the pages forward and back, and the month of April.
        /// </summary>
        static void AssertLog(AppRun app, Form3 w, int n, string column)
        {
            bool events = column == "event";
            int half = n / 2, pages = (n + 9) / 10;
            string size = events ? "comboBox3" : "comboBox2";
            Assert.Equal("1/1 " + Run(n, 1), Shown(app, w, column));
            app.Do(() => F<ComboBox>(w, size).SelectedItem = "10");
            Assert.Equal("1/" + pages + " " + Run(1, 10), Shown(app, w, column));
            for (int p = 2; p <= pages; p++)
            {
                Click(app, w, events ? "button14" : "button8");
                Assert.Equal(p + "/" + pages + " " + Run(p * 10 - 9, Math.Min(p * 10, n)), Shown(app, w, column));
            }
            for (int p = pages - 1; p >= 1; p--)
            {
                Click(app, w, events ? "button15" : "button9");
                Assert.Equal(p + "/" + pages + " " + Run(p * 10 - 9, p * 10), Shown(app, w, column));
            }
            // Page 1 has no page before it.
            Click(app, w, events ? "button15" : "button9");
            Assert.Equal("1/" + pages + " " + Run(1, 10), Shown(app, w, column));
            app.Do(() => F<ComboBox>(w, size).SelectedItem = "ALL");
            Assert.Equal("1/1 " + Run(n, 1), Shown(app, w, column));
            app.Do(() =>
            {
                F<RadioButton>(w, events ? "radioButton7" : "radioButton5").Checked = true;
                F<DateTimePicker>(w, events ? "dateTimePicker10" : "dateTimePicker7").Value = new DateTime(2024, 4, 1);
                F<Button>(w, events ? "button11" : "button12").PerformClick();
            });
            Assert.EndsWith(" " + Run(n, half + 1), Shown(app, w, column));
            // April of another year: none of these rows.
            app.Do(() =>
            {
                F<DateTimePicker>(w, events ? "dateTimePicker10" : "dateTimePicker7").Value = new DateTime(2023, 4, 1);
                F<Button>(w, events ? "button11" : "button12").PerformClick();
            });
            Assert.Equal(0, app.Get(() => F<DataGridView>(w, events ? "dataGridView5" : "dataGridView4").Rows.Count));
        }

        static TreeNode Device(TreeNode group)
        {
            return group.Nodes.Cast<TreeNode>().First(d => d.ToolTipText == Env.Device1);
        }

        static TreeNode OutletNode(TreeNode group)
        {
            return Device(group).Nodes.Cast<TreeNode>().First(o => o.Text == "A1 outlet 01");
        }

        static void Logs(AppRun app, Form3 w, int n)
        {
            // "All Device": every group's rows in time order, each row of "group" (i) followed by
            // one of "other" (100 + i).
            Func<int, int, string> both = (from, to) => string.Join(" ", Enumerable.Range(from, to - from + 1).Select(i => i + " " + (100 + i)));
            Open(app, w, g => g.TreeView.Nodes[0], 2);
            app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "10");
            Click(app, w, "button8");
            Assert.Equal("2/5 " + both(6, 10), Shown(app, w, "curent"));
            Click(app, w, "button8");
            Click(app, w, "button9");
            Assert.Equal("2/5 " + both(6, 10), Shown(app, w, "curent"));
            Click(app, w, "button9");
            Assert.Equal("1/5 " + both(1, 5), Shown(app, w, "curent"));
            app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "ALL");
            Open(app, w, g => g, 2);
            AssertLog(app, w, n, "curent");
            Open(app, w, Device, 2);
            AssertLog(app, w, n, "pducurrent");
            Open(app, w, OutletNode, 2);
            AssertLog(app, w, n, "curent");
            Open(app, w, g => g, 3);
            AssertLog(app, w, n, "event");
            foreach (Func<TreeNode, TreeNode> pick in new Func<TreeNode, TreeNode>[] { g => g.TreeView.Nodes[0], g => g, Device, OutletNode })
            {
                Open(app, w, pick, 2);
                AssertClosed(app, w);
            }
        }

        /// <summary>
        /// The data log's previous page, page size and "ALL" leave no connection open. The page size
        /// is changed with another tab shown, so that the data log tab's own load does not run; the
        /// connections earlier steps left to the collector are let go first.
        /// </summary>
        static void AssertClosed(AppRun app, Form3 w)
        {
            app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "10");
            int open = Unreleased();
            app.Do(() => F<Label>(w, "page").Text = "2");
            Click(app, w, "button9");
            Assert.Equal("1", Text(app, w, "page"));
            Assert.Equal(open, Env.OpenConnections());
            app.Do(() => F<TabControl>(w, "tabControl1").SelectedIndex = 0);
            WaitForPoll(app, w);
            open = Unreleased();
            app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "20");
            app.Do(() => F<ComboBox>(w, "comboBox2").SelectedItem = "ALL");
            Assert.Equal(open, Env.OpenConnections());
        }

        static int Unreleased()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return Env.OpenConnections();
        }

        [Fact]
        public void the_data_log_of_the_users_group_device_and_outlet_and_the_events_page_and_query_the_Access_file()
        {
            Users("0");
            foreach (string sql in Rows(25)) Env.Sql(sql);
            // A group without devices given to alice last leaves the pages as they are.
            Env.Sql("insert into userinfo values ('2','alice','','empty','','0','0')");
            using (AppRun app = new AppRun(() => new login()))
            {
                Logs(app, LogIn(app), 25);
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void the_data_log_and_the_events_page_and_query_MySQL()
        {
            Env.Call(typeof(LogViewTests), "MySql", 25);
            Alice("0");
            using (AppRun app = new AppRun(() => new login()))
            {
                Logs(app, LogIn(app), 25);
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void the_data_log_and_the_events_page_and_query_SQL_Server()
        {
            Env.Call(typeof(LogViewTests), "MsSql", 25);
            Alice("0");
            using (AppRun app = new AppRun(() => new login()))
            {
                Logs(app, LogIn(app), 25);
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void the_data_log_and_event_queries_leave_no_connection_to_MySQL_or_SQL_Server_open()
        {
            foreach (bool mysql in new[] { true, false })
            {
                Env.Call(typeof(LogViewTests), mysql ? "MySql" : "MsSql", 3);
                // The window over the logged-in groups of the database (admin's).
                using (AppRun app = new AppRun(() => new Form3()))
                {
                    Form3 w = (Form3)app.Main;
                    StopTimers(app, w);
                    // The data log of the group, the device and the outlet, then the events: April 2024.
                    Func<TreeNode, TreeNode>[] nodes = { g => g, Device, OutletNode, g => g };
                    string[] columns = { "curent", "pducurrent", "curent", "event" };
                    for (int k = 0; k < nodes.Length; k++)
                    {
                        bool events = columns[k] == "event";
                        // The Query handlers alone, on the first tab (opening a log tab runs
                        // that tab's own queries).
                        Open(app, w, nodes[k], 0);
                        int before = Env.OpenConnections();
                        app.Do(() =>
                        {
                            F<RadioButton>(w, events ? "radioButton7" : "radioButton5").Checked = true;
                            F<DateTimePicker>(w, events ? "dateTimePicker10" : "dateTimePicker7").Value = new DateTime(2024, 4, 1);
                            Env.Call(w, events ? "button11_Click" : "button12_Click", null, EventArgs.Empty);
                        });
                        Assert.EndsWith(" 3 2", Shown(app, w, columns[k]));
                        Assert.InRange(Env.OpenConnections(), 0, before);
                    }
                    Assert.Empty(app.Messages);
                }
            }
        }

        [Fact]
        public void without_the_database_file_the_tree_rebuild_and_the_queries_say_so()
        {
            Users("0");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                // Each step runs without the file and says why.
                Action<Action> withoutFile = step =>
                {
                    int count = app.Messages.Length + 1;
                    File.Move(Env.DbFile, Env.DbFile + ".away");
                    try
                    {
                        step();
                        Env.WaitFor(() => app.Messages.Length == count, 30, "the message");
                        Assert.StartsWith("Could not find file", app.Messages[count - 1]);
                    }
                    finally
                    {
                        File.Move(Env.DbFile + ".away", Env.DbFile);
                    }
                };
                Open(app, w, g => g, 2);
                withoutFile(() => app.Post(() => F<Button>(w, "button12").PerformClick()));
                Open(app, w, g => g, 3);
                withoutFile(() => app.Post(() => F<Button>(w, "button11").PerformClick()));
                withoutFile(() => Menu(app, w, "changeDeviceNameToolStripMenuItem"));
                StopTimers(app, w);
                // With the file back the rebuild lists the group again.
                Menu(app, w, "changeDeviceNameToolStripMenuItem");
                Env.WaitFor(() => app.Get(() => F<TreeView>(w, "treeView1").Nodes.Cast<TreeNode>().Any(n => n.Text == "group")), 60, "the rebuilt tree");
                StopTimers(app, w);
            }
        }

        /// <summary>Runs a SQL statement on the database the source names (Access, MySql or MsSql).</summary>
        static void RunSql(string source, string sql)
        {
            if (source == "Access") Env.Sql(sql);
            else if (source == "MySql") Env.MySql(sql);
            else Env.Call(typeof(LogViewTests), "SqlServerRun", sql);
        }

        [Theory]
        [InlineData("Access")]
        [InlineData("MySql")]
        [InlineData("MsSql")]
        public void the_data_log_and_event_pages_follow_the_time_whatever_order_the_rows_were_written_in(string source)
        {
            Env.Call(typeof(LogViewTests), source, 25);
            Alice("0");
            // The same readings and events, written newest first.
            foreach (string table in new[] { "groupinfo", "pduinfo", "pduinfo2", "events" }) RunSql(source, "delete from " + table);
            foreach (string sql in Rows(25).Reverse()) RunSql(source, sql);
            using (AppRun app = new AppRun(() => new login()))
            {
                Logs(app, LogIn(app), 25);
                Assert.Empty(app.Messages);
            }
        }

        /// <summary>
        /// Does the action on the window as a click does, and asserts it left no connection open.
        /// The count can rise once for another reason (another thread of the program, or SQLite
        /// keeping a closed handle while another connection locks the file): the action then runs
        /// again from the new count, and a connection it leaves open shows again.
        /// </summary>
        static void AssertNoneLeftOpen(AppRun app, string what, Action action)
        {
            for (int run = 1; ; run++)
            {
                int before = Env.OpenConnections();
                app.Do(action);
                int after = Env.OpenConnections();
                if (after <= before) return;
                Assert.True(run < 2, what + ": " + before + " connections open before, " + after + " after");
            }
        }

        /// <summary>
        /// The data log of the group, a device and an outlet, its page size, pages and query, then the
        /// events, their pages and query.
        /// </summary>
        static void AssertViewsClose(AppRun app, Form3 w, string what)
        {
            TabControl tabs = F<TabControl>(w, "tabControl1");
            ComboBox size = F<ComboBox>(w, "comboBox3"), logSize = F<ComboBox>(w, "comboBox2");
            Label page = F<Label>(w, "page"), pages = F<Label>(w, "countoage");
            foreach (Func<TreeNode, TreeNode> pick in new Func<TreeNode, TreeNode>[] { g => g, Device, OutletNode })
            {
                Open(app, w, pick, 0);
                string log = what + ", data log of level " + app.Get(() => F<string>(w, "level"));
                AssertNoneLeftOpen(app, log, () => { tabs.SelectedIndex = 0; tabs.SelectedIndex = 2; });
                AssertNoneLeftOpen(app, log + ", page size", () => { logSize.SelectedItem = "ALL"; logSize.SelectedItem = "10"; });
                // From page 1 of 3 to page 2, and from page 3 back to page 2.
                AssertNoneLeftOpen(app, log + ", next page", () => { page.Text = "1"; pages.Text = "3"; F<Button>(w, "button8").PerformClick(); });
                AssertNoneLeftOpen(app, log + ", previous page", () => { page.Text = "3"; F<Button>(w, "button9").PerformClick(); });
                AssertNoneLeftOpen(app, log + ", query", () => F<Button>(w, "button12").PerformClick());
            }
            AssertNoneLeftOpen(app, what + ", events", () => { tabs.SelectedIndex = 0; tabs.SelectedIndex = 3; });
            AssertNoneLeftOpen(app, what + ", event page size", () => { size.SelectedItem = "ALL"; size.SelectedItem = "10"; });
            AssertNoneLeftOpen(app, what + ", next event page", () => F<Button>(w, "button14").PerformClick());
            // On to the last page, so that both runs have a page to go back to.
            app.Do(() => F<Button>(w, "button14").PerformClick());
            AssertNoneLeftOpen(app, what + ", previous event page", () => F<Button>(w, "button15").PerformClick());
            AssertNoneLeftOpen(app, what + ", all events", () => { size.SelectedItem = "10"; size.SelectedItem = "ALL"; });
            AssertNoneLeftOpen(app, what + ", event query", () => F<Button>(w, "button11").PerformClick());
        }

        [Theory]
        [InlineData("Access")]
        [InlineData("MySql")]
        [InlineData("MsSql")]
        public void the_data_log_and_the_events_leave_no_connection_open(string source)
        {
            Env.Call(typeof(LogViewTests), source, 25);
            Alice("0");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                AssertViewsClose(app, w, source);
                Assert.Empty(app.Messages);
                // A database without the log tables: every view fails and says why; a server
                // database offers the database settings, which Yes opens.
                foreach (string table in new[] { "groupinfo", "pduinfo", "pduinfo2", "events" }) RunSql(source, "DROP TABLE " + table);
                app.Answer = DialogResult.Yes;
                AssertViewsClose(app, w, source + " without the log tables");
                Assert.Contains(app.Messages, m => source == "Access" ? m.Contains("no such table") : m.EndsWith("Do you want to modify database settings?"));
            }
        }

        static string Running(AppRun app, System.Windows.Forms.Timer[] timers)
        {
            return app.Get(() => string.Join(" ", timers.Select(t => t.Enabled)));
        }

        static System.Windows.Forms.Timer[] Timers(AppRun app, Form3 w)
        {
            return app.Get(() => new[] { F<System.Windows.Forms.Timer>(w, "timer1"), F<System.Windows.Forms.Timer>(w, "timer2") });
        }

        [Fact]
        public void a_change_of_language_relabels_the_user_window_and_only_its_new_timers_poll()
        {
            Users("0");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                // With the over-limit device on screen and its states recorded by a status pass: the
                // status pass of that device runs on the rebuilt window.
                Select(app, w, t => Group(t).Nodes[1]);
                Status(app, w);
                // The Language menu's items, then the language settings, which store the choice.
                foreach (var choice in new[] { ("rUSSIANToolStripMenuItem", "Устройство"), ("englishToolStripMenuItem", "Device"), ("languagesToolStripMenuItem", "Устройство") })
                {
                    // The timers run, as the window's load leaves them; the reload creates new ones.
                    System.Windows.Forms.Timer[] timers = Timers(app, w);
                    app.Do(() => { foreach (System.Windows.Forms.Timer t in timers) t.Enabled = true; });
                    Menu(app, w, choice.Item1);
                    if (choice.Item1 == "languagesToolStripMenuItem")
                    {
                        languages language = app.WaitForForm<languages>();
                        app.Do(() => AppRun.Field<RadioButton>(language, "russianradioButton").Checked = true);
                        app.Post(() => AppRun.Field<Button>(language, "savebutton").PerformClick());
                    }
                    Env.WaitFor(() => app.Get(() => F<ToolStripMenuItem>(w, "deviceToolStripMenuItem").Text) == choice.Item2, 60, "the window in " + choice.Item2);
                    Assert.Equal("False False True True", Running(app, timers.Concat(Timers(app, w)).ToArray()));
                    StopTimers(app, w);
                    Env.Call(w, "sendemail", Env.Device2 + ",1,1,1");
                }
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void a_user_window_smaller_than_its_layout_polls_again_when_a_device_window_closes()
        {
            Users("1");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                app.Do(() => w.Size = new System.Drawing.Size(1000, 700));
                Menu(app, w, "addDeviceToolStripMenuItem");
                deviceadddevice add = app.WaitForForm<deviceadddevice>();
                Assert.Equal("False False", Running(app, Timers(app, w)));
                app.Do(() => add.Close());
                Assert.Equal("True True", Running(app, Timers(app, w)));
                StopTimers(app, w);
            }
        }

        /// <summary>Clicks one of the window's menu items (Post: some open a modal window).</summary>
        static void Menu(AppRun app, Form3 w, string item)
        {
            app.Post(() => F<ToolStripMenuItem>(w, item).PerformClick());
        }

        static string[] GroupDevices(AppRun app, Form3 w)
        {
            return app.Get(() => Group(F<TreeView>(w, "treeView1")).Nodes.Cast<TreeNode>().Select(n => n.ToolTipText).ToArray());
        }

        /// <summary>The group items of the menu and of the tree's context menu are refused whatever the permission.</summary>
        static void AssertGroupEditsRefused(AppRun app, Form3 w)
        {
            int before = app.Messages.Length;
            foreach (string item in new[] { "addDeviceGroupToolStripMenuItem", "editGroupToolStripMenuItem", "removeDeviceGroupToolStripMenuItem", "editGroupToolStripMenuItem1" })
            {
                int count = app.Messages.Length + 1;
                Menu(app, w, item);
                Env.WaitFor(() => app.Messages.Length >= count, 30, "the refusal of " + item);
            }
            Assert.Equal(new[] { "Only admin can add group", "Only admin can edit group", "Only admin can remove group", "Only admin can edit group" }, app.Messages.Skip(before));
        }

        [Fact]
        public void a_user_with_the_permission_adds_edits_and_removes_devices_of_their_group_but_not_groups()
        {
            Users("1", Env.Device1);
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                // The permission outlasts a change of language, which rebuilds the controls.
                app.Do(() => F<ToolStripMenuItem>(w, "englishToolStripMenuItem").PerformClick());
                StopTimers(app, w);

                Menu(app, w, "addDeviceToolStripMenuItem");
                deviceadddevice add = app.WaitForForm<deviceadddevice>();
                app.Do(() => AppRun.Field<TextBox>(add, "iptextBox").Text = Env.Device2);
                app.Post(() => AppRun.Field<Button>(add, "addbutton").PerformClick());
                Env.WaitFor(() => GroupDevices(app, w).Length == 2, 30, "the added device");
                StopTimers(app, w);
                Assert.Equal(new[] { Env.Device1, Env.Device2 }, GroupDevices(app, w));

                Select(app, w, t => Group(t).Nodes[0]);
                Menu(app, w, "editDeviceToolStripMenuItem");
                deviceeditdevice edit = app.WaitForForm<deviceeditdevice>();
                app.Do(() => edit.Close());
                StopTimers(app, w);

                // The outlet editor stops the timers while it is open, and they run again after.
                Select(app, w, t => Group(t).Nodes[0].Nodes[0]);
                Menu(app, w, "editPDUConfigToolStripMenuItem");
                deviceeditpdu pdu = app.WaitForForm<deviceeditpdu>();
                Assert.False(app.Get(() => F<System.Windows.Forms.Timer>(w, "timer2").Enabled));
                app.Do(() => pdu.Close());
                Env.WaitFor(() => app.Get(() => F<System.Windows.Forms.Timer>(w, "timer2").Enabled), 30, "timer2 to run again");
                StopTimers(app, w);

                app.Answer = DialogResult.Yes;
                Select(app, w, t => Group(t).Nodes[0]);
                Menu(app, w, "removeSelectDeviceToolStripMenuItem1");
                Env.WaitFor(() => GroupDevices(app, w).Length == 1, 30, "the removed device");
                StopTimers(app, w);
                Assert.Equal(new[] { Env.Device2 }, GroupDevices(app, w));
                Assert.Equal(Env.Device2, Env.Sql("select devicename from userinfo where userid='alice' and groupname='group'").Rows[0][0]);

                AssertGroupEditsRefused(app, w);
                Assert.Equal(new[] { "Do you really wnat to delete :" + Env.Value(Env.Device1, ".1.3.6.1.2.1.1.5.0") }, app.Messages.Take(1));
            }
        }

        [Fact]
        public void a_user_without_the_permission_is_refused_every_device_and_group_edit()
        {
            Users("0");
            using (AppRun app = new AppRun(() => new login()))
            {
                Form3 w = LogIn(app);
                string refusal = "You have no permission to edit device in this group";
                Select(app, w, t => Group(t).Nodes[0].Nodes[0]);
                Menu(app, w, "editPDUConfigToolStripMenuItem");
                app.WaitForMessage(refusal);
                Select(app, w, t => Group(t).Nodes[0]);
                foreach (string item in new[] { "addDeviceToolStripMenuItem", "editDeviceToolStripMenuItem", "removeSelectDeviceToolStripMenuItem", "addToolStripMenuItem" })
                {
                    Menu(app, w, item);
                }
                Env.WaitFor(() => app.Messages.Count(m => m == refusal) == 5, 30, "the refusals");
                AssertGroupEditsRefused(app, w);
                Assert.Equal(Env.Device1 + "," + Env.Device2, Env.Sql("select devicename from userinfo where userid='alice' and groupname='group'").Rows[0][0]);
                Assert.Empty(Application.OpenForms.OfType<Form>().Where(f => f is deviceadddevice || f is deviceeditdevice || f is deviceeditpdu));
            }
        }
    }
}
