/*
 * Drives the admin form1 window from xUnit through reflection. Each test builds a fresh two-device
 * database and opens the window with both timers stopped. It then runs timer ticks, tree
 * selections and menu handlers itself, on the window's thread, through AppRun.Do and AppRun.Get.
 * Device answers are shaped beforehand with the base class's Set, Answer and Drop, and expected
 * values are recomputed from Env.Value, so the assertions follow whatever the devices report.
 * Before reading labels, grids or tree icons, the helpers wait for the poll thread and the status
 * threads, because those threads change the window after the call that started them has returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication2;
using Xunit;

namespace PDU.Tests
{
    /// <summary>
    /// The admin window's monitoring: the device tree, a selection and its readings (timer1), the
    /// live status (timer2), and the group summary and its logging (timer1).
    /// </summary>
    [Collection("PDU")]
    public class MonitorTests : DeviceAnswerTests
    {
        /// <summary>
        /// The key prefix for every device-specific reading in these tests. Outlet, Total and the
        /// tests append their suffixes to it.
        /// </summary>
        const string E = ".1.3.6.1.4.1.17420";

        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts from a database listing
        /// Device1 then Device2. The tests rely on that order: under "group", Nodes[0] is Device1
        /// and Nodes[1] is Device2.
        /// </summary>
        public MonitorTests()
        {
            Env.NewDatabase(Env.Device1 + "," + Env.Device2);
        }

        /// <summary>
        /// Fetches a private field of the main window by name. Some callers take a control
        /// reference outside Get, but any member access on a control is wrapped in app.Get or
        /// app.Do so it runs on the window's thread.
        /// </summary>
        static T F<T>(AppRun app, string name)
        {
            return AppRun.Field<T>(app.Main, name);
        }

        /// <summary>
        /// The admin window as login opens it, with its timers stopped: the tests run the ticks
        /// themselves.
        /// </summary>
        static AppRun Open()
        {
            // TextBoxMsg carries the user name, and the tree and groups the window builds depend
            // on it.
            AppRun app = new AppRun(() => new form1 { TextBoxMsg = "admin" });
            app.Do(() =>
            {
                // The timers are switched off on the window's thread before any test step. No real
                // tick can then interleave with the ticks the tests call by hand.
                F<System.Windows.Forms.Timer>(app, "timer1").Enabled = false;
                F<System.Windows.Forms.Timer>(app, "timer2").Enabled = false;
            });
            return app;
        }

        static TreeNode Group(TreeView tree)
        {
            // First throws if no top-level node has the text "group". The constructor's database
            // always provides one.
            return tree.Nodes.Cast<TreeNode>().First(n => n.Text == "group");
        }

        /// <summary>Selects a node as a click does, and waits for the device poll it starts.</summary>
        internal static void Select(AppRun app, Func<TreeView, TreeNode> node)
        {
            app.Do(() =>
            {
                TreeView tree = F<TreeView>(app, "treeView1");
                // Assigning SelectedNode raises the tree's selection events, just as a click does.
                tree.SelectedNode = node(tree);
            });
            // The wait happens after Do has returned, so the window's thread is not held while the
            // poll runs and updates the window.
            WaitForPoll(app);
        }

        static void WaitForPoll(AppRun app)
        {
            // The poll counts as finished when threadpduinfo is still null (no poll was started)
            // or its thread has ended. Each check reads the field on the window's thread.
            Env.WaitFor(() => app.Get(() => F<Thread>(app, "threadpduinfo") == null || !F<Thread>(app, "threadpduinfo").IsAlive), 30, "the device poll");
        }

        static void Tick1(AppRun app)
        {
            // The handler is called directly with a null sender. The wait afterwards covers the
            // device poll the tick may start for the current selection.
            app.Do(() => Env.Call(app.Main, "timer1_Tick", null, EventArgs.Empty));
            WaitForPoll(app);
        }

        /// <summary>One timer2 tick and the status threads it starts.</summary>
        internal static void Tick2(AppRun app)
        {
            // The tick itself runs on the window's thread; the status threads it starts are waited
            // for afterwards, outside Do.
            app.Do(() => Env.Call(app.Main, "timer2_Tick", null, EventArgs.Empty));
            WaitForStatus(app);
        }

        /// <summary>
        /// A timer2 tick whose status threads wait until what the tick itself did is read, and
        /// then run.
        /// </summary>
        static T Tick2Alone<T>(AppRun app, Func<T> read)
        {
            T result;
            // The static private _sendemailLock is held while the tick runs and while read runs.
            // The status threads the tick starts need this lock, so they block until it is
            // released, and read sees only what the tick did synchronously. The lock is released
            // before WaitForStatus, because waiting for those threads while holding it would never
            // end.
            lock (typeof(form1).GetField("_sendemailLock", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null))
            {
                app.Do(() => Env.Call(app.Main, "timer2_Tick", null, EventArgs.Empty));
                result = read();
            }
            WaitForStatus(app);
            return result;
        }

        static void WaitForStatus(AppRun app)
        {
            // The check runs twice, each time after a one-second pause. Both conditions must
            // therefore hold at two separate moments: the _runmailThread flag is false and the
            // starsendemail thread is not alive.
            for (int k = 0; k < 2; k++)
            {
                Thread.Sleep(1000);
                Env.WaitFor(() => app.Get(() => !F<bool>(app, "_runmailThread") && !F<Thread>(app, "starsendemail").IsAlive), 30, "the status threads");
            }
        }

        static System.Windows.Forms.Timer[] Timers(AppRun app)
        {
            // Returns timer1 then timer2, read on the window's thread, so callers can compare
            // their Enabled states as a pair.
            return app.Get(() => new[] { F<System.Windows.Forms.Timer>(app, "timer1"), F<System.Windows.Forms.Timer>(app, "timer2") });
        }

        static string Counters(AppRun app)
        {
            // Joins the normal, warning, critical and unreachable label texts in that order. For
            // example, "2 0 0 0" means two normal devices and nothing else.
            return app.Get(() => string.Join(" ", new[] { "normal", "warninglable", "criticallable", "unreachable" }.Select(n => F<Label>(app, n).Text)));
        }

        static string Text(AppRun app, string label)
        {
            // Trimmed because the tests compare the shown value without any surrounding padding.
            return app.Get(() => F<Label>(app, label).Text.Trim());
        }

        /// <summary>The group summary's rows, each as "address current".</summary>
        static string[] Currents(AppRun app)
        {
            // Cell 2 holds the device address and cell 4 its current, so a row reads, for example,
            // "address 9.7".
            return app.Get(() => F<DataGridView>(app, "dataGridView3").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + " " + r.Cells[4].Value).ToArray());
        }

        /// <summary>Outlet n's current in amps as the device's bank list gives it (hundredths).</summary>
        static double Outlet(string ip, int n)
        {
            // Outlets sit in banks of eight, and each bank answers a comma-separated list in
            // hundredths. For n = 11: bank (10 / 8) + 1 = 2, entry 10 % 8 = 2 (the third), and a
            // value of "350" gives 3.5 A.
            return double.Parse(Env.Value(ip, E + ".1.3.31." + ((n - 1) / 8 + 1) + ".7.0").Split(',')[(n - 1) % 8]) / 100;
        }

        /// <summary>The device's current in amps: its outlet readings (tenths) summed.</summary>
        static decimal Total(string ip)
        {
            // Uses decimal so the expected text matches exactly. For example, "12,85" sums to 97,
            // and 97 / 10 prints as "9.7".
            return Env.Value(ip, E + ".1.2.6.0").Split(',').Sum(v => decimal.Parse(v)) / 10;
        }

        [Fact]
        public void the_tree_lists_the_group_its_devices_by_name_and_their_outlets_and_by_address_after_the_switch()
        {
            using (AppRun app = Open())
            {
                TreeView tree = F<TreeView>(app, "treeView1");
                string[] devices = { Env.Device1, Env.Device2 };
                // Only two top-level nodes exist, in this order: the root of every device, then
                // the one group of the database.
                Assert.Equal(new[] { "All Device", "group" }, app.Get(() => tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                // Both the root and the group list the same two devices in database order, so both
                // are checked the same way.
                foreach (TreeNode parent in app.Get(() => new[] { tree.Nodes[0], Group(tree) }))
                {
                    // A device node's text is the device's name reading, and its tooltip is its
                    // address.
                    Assert.Equal(devices.Select(ip => Env.Value(ip, ".1.3.6.1.2.1.1.5.0")), app.Get(() => parent.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                    Assert.Equal(devices, app.Get(() => parent.Nodes.Cast<TreeNode>().Select(n => n.ToolTipText).ToArray()));
                    for (int d = 0; d < 2; d++)
                    {
                        // Each device node holds 24 outlet nodes, named by each outlet's own name
                        // reading (.1.2.9.n.20.0).
                        Assert.Equal(Enumerable.Range(1, 24).Select(n => Env.Value(devices[d], E + ".1.2.9." + n + ".20.0")), app.Get(() => parent.Nodes[d].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                    }
                }
                // On load both devices answer and are under every limit, so both count as normal.
                Assert.Equal("2 0 0 0", Counters(app));

                // After this menu handler, the group's device nodes show addresses instead of
                // names. Device2 still keeps all 24 outlet children.
                app.Do(() => Env.Call(app.Main, "changeDeviceNameToolStripMenuItem_Click", null, EventArgs.Empty));
                Assert.Equal(devices, app.Get(() => Group(tree).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                Assert.Equal(24, app.Get(() => Group(tree).Nodes[1].Nodes.Count));
            }
        }

        [Fact]
        public void selecting_a_device_shows_its_sensors_phase_total_and_outlet_currents_and_timer1_refreshes_them()
        {
            string ip = Env.Device2;
            using (AppRun app = Open())
            {
                Select(app, t => Group(t).Nodes[1]);
                // A device node sets level to "1" and deviceid to its address. label32 shows the
                // address after a fixed prefix, whose spacing the assertion reproduces exactly.
                Assert.Equal("1|" + ip + "|Hotname:         " + ip, app.Get(() => F<string>(app, "level") + "|" + F<string>(app, "deviceid") + "|" + F<Label>(app, "label32").Text));
                // Each sensor reading is shown with its unit appended, and is compared with the
                // device's current answer.
                Assert.Equal(Env.Value(ip, E + ".1.2.7.2.0") + "°C", Text(app, "label13"));
                Assert.Equal(Env.Value(ip, E + ".1.2.8.2.0") + "%", Text(app, "label14"));
                Assert.Equal(Env.Value(ip, E + ".1.2.7.3.0") + "°C", Text(app, "label6"));
                Assert.Equal(Env.Value(ip, E + ".1.2.8.3.0") + "%", Text(app, "label7"));
                // label11 shows sensor 1's two limits, separated by a slash.
                Assert.Equal("Temp.1   " + Env.Value(ip, E + ".1.4.42.0") + "/" + Env.Value(ip, E + ".1.4.43.0"), Text(app, "label11"));
                // The sensor-2 bar is 90 pixels high; the part above the reading is masked.
                Assert.Equal(90 - 90 * int.Parse(Env.Value(ip, E + ".1.2.7.3.0")) / int.Parse(Env.Value(ip, E + ".1.4.47.0")), app.Get(() => F<Control>(app, "temp2").Height));
                // The phase total is the outlets' tenths summed, as computed by Total, followed by
                // " A".
                Assert.Equal(Total(ip) + " A", Text(app, "totalCurrent1"));
                DataGridView outlets = F<DataGridView>(app, "dataGridView1");
                // Each outlet row holds its number, its name and its current from the bank lists,
                // in cells 0, 1 and 3.
                Assert.Equal(Enumerable.Range(1, 24).Select(n => n + " " + Env.Value(ip, E + ".1.2.9." + n + ".20.0") + " " + Outlet(ip, n)),
                    app.Get(() => outlets.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value + " " + r.Cells[3].Value).ToArray()));

                // Both temperature keys are set to 30, so whichever one the poll reads, label13
                // must show 30 after the next tick.
                Set(ip, E + ".1.2.7.2.0", "30");
                Set(ip, E + ".1.2.7.0", "30");
                // timer1 repolls the selected device; the old value 30 is not assumed to have been
                // shown before this tick.
                Tick1(app);
                Assert.Equal("30°C", Text(app, "label13"));

                // An outlet node sets level to "2", deviceid to its parent device's address, and
                // lv3name to the outlet's name.
                Select(app, t => Group(t).Nodes[0].Nodes[2]);
                Assert.Equal("2|" + Env.Device1 + "|" + Env.Value(Env.Device1, E + ".1.2.9.3.20.0"), app.Get(() => F<string>(app, "level") + "|" + F<string>(app, "deviceid") + "|" + F<string>(app, "lv3name")));
                // Selecting an outlet fills the outlet grid with its parent device's outlets; row
                // index 2 is outlet 3.
                Assert.Equal(Outlet(Env.Device1, 3), app.Get(() => outlets.Rows[2].Cells[3].Value));
            }
        }

        [Fact]
        public void a_three_phase_unit_shows_each_bank_total()
        {
            string ip = Env.Device1;
            // Per the test's name, this answer makes the poll treat Device1 as a three-phase unit
            // with three banks.
            Set(ip, E + ".1.2.14.0", "3,8,8");
            // The first outlet's breaker rating, which the bar takes as its limit, does not answer.
            Set(ip, E + ".1.3.31.1.2.0", "N/A,32,32,32,32,32,32,32");
            using (AppRun app = Open())
            {
                // Selecting the device starts its poll, and Select waits until the poll has
                // finished before the totals are read.
                Select(app, t => Group(t).Nodes[0]);
                for (int bank = 1; bank <= 3; bank++)
                {
                    // Each bank's label shows its list of hundredths summed and divided by 100.
                    // For example, entries summing to 350 give "3.5 A".
                    double sum = Env.Value(ip, E + ".1.3.31." + bank + ".7.0").Split(',').Sum(v => double.Parse(v));
                    Assert.Equal((sum / 100) + " A", Text(app, "totalCurrent" + bank));
                }
                // The poll ran to its end, where it takes the unit's MAC address.
                Assert.Equal(Env.Value(ip, E + ".1.2.3.0"), app.Get(() => F<string>(app, "mac")));
            }
        }

        [Fact]
        public void devices_over_a_limit_raise_the_counters_and_set_the_warning_and_overload_icons_and_back()
        {
            using (AppRun app = Open())
            {
                TreeView tree = F<TreeView>(app, "treeView1");
                DataGridView summary = F<DataGridView>(app, "dataGridView3");
                // Reads, in order: the root, the group, both devices under the group, Device2
                // under the root, and Device2's outlets 5 and 12. A node with ImageIndex -1 draws
                // the tree's default image, so that default is reported instead. In these
                // assertions 0 is normal, 1 unreachable, 2 warning and 3 overload.
                Func<string> icons = () => app.Get(() => string.Join(" ", new[] { tree.Nodes[0], Group(tree), Group(tree).Nodes[0], Group(tree).Nodes[1], tree.Nodes[0].Nodes[1], Group(tree).Nodes[1].Nodes[4], Group(tree).Nodes[1].Nodes[11] }.Select(n => n.ImageIndex < 0 ? tree.ImageIndex : n.ImageIndex)));
                // One entry per summary row: the address (cell 2) directly followed by its state
                // text (cell 3).
                Func<string> status = () => app.Get(() => string.Join("|", summary.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + r.Cells[3].Value.ToString())));
                // With the group selected, the summary grid lists the group's devices, and the
                // status pass fills in their states.
                Select(app, t => Group(t));
                Tick2(app);
                Tick2(app);
                // Device2: temperature 1, outlet 5 over overload (3), outlet 12 over warning (2).
                Assert.Equal("1 0 1 0", Counters(app));
                Assert.Equal("3 3 0 3 3 3 2", icons());
                Assert.Equal(Env.Device1 + " Normal|" + Env.Device2 + " Overload", status());

                Set(Env.Device1, E + ".1.2.7.2.0", "45");
                Set(Env.Device1, E + ".1.2.7.0", "45");
                Tick2(app);
                Tick2(app);
                // Device1, now at 45, leaves normal for warning while Device2 stays critical, so
                // the counts become 0 normal, 1 warning, 1 critical.
                Assert.Equal("0 1 1 0", Counters(app));
                Assert.Equal("3 3 2 3 3 3 2", icons());
                Assert.Equal(Env.Device1 + " Warning|" + Env.Device2 + " Overload", status());

                Set(Env.Device1, E + ".1.2.7.2.0", "24");
                Set(Env.Device1, E + ".1.2.7.0", "24");
                Tick2(app);
                Tick2(app);
                // Once back at 24, Device1 counts as normal again.
                Assert.Equal("1 0 1 0", Counters(app));
                // Device1's icon returns to normal only when its thread runs before the overloaded device's marks the root.
                Assert.Equal(Env.Device1 + " Normal|" + Env.Device2 + " Overload", status());
            }
        }

        [Fact]
        public void a_device_that_does_not_answer_is_listed_by_address_as_unreachable_and_not_polled()
        {
            // Device1's simulator is stopped, so it answers nothing. The finally block restarts
            // it, so later tests in the collection find it running.
            Env.Devices("stop", Env.Device1);
            try
            {
                using (AppRun app = Open())
                {
                    TreeView tree = F<TreeView>(app, "treeView1");
                    // A device that did not answer at load is listed by its address, with image 1.
                    Assert.Equal(Env.Device1 + " 1", app.Get(() => Group(tree).Nodes[0].Text + " " + Group(tree).Nodes[0].ImageIndex));
                    // One normal device and one unreachable one.
                    Assert.Equal("1 0 0 1", Counters(app));
                    Select(app, t => Group(t).Nodes[0]);
                    // Selecting the unreachable device leaves the outlet grid empty.
                    Assert.Equal(0, app.Get(() => F<DataGridView>(app, "dataGridView1").Rows.Count));
                    Tick1(app);
                    // timer1 starts no poll for the unreachable device, so threadpduinfo stays
                    // null.
                    Assert.Null(app.Get(() => F<Thread>(app, "threadpduinfo")));
                    Tick2(app);
                    // The status pass still counts the device as unreachable and keeps its icon.
                    Assert.Equal("1", Text(app, "unreachable"));
                    Assert.Equal(1, app.Get(() => Group(tree).Nodes[0].ImageIndex));
                }
            }
            finally
            {
                Env.Devices("start", Env.Device1);
            }
        }

        [Theory]
        [InlineData("MySql")]
        [InlineData("MsSql")]
        public void a_group_total_the_server_refuses_offers_the_settings_and_leaves_no_connection_open(string source)
        {
            // Calls LogViewTests' static helper named after the theory's source. Then groupinfo is
            // dropped through UserWindowTests.RunSql, so storing a group total fails at that
            // server.
            Env.Call(typeof(LogViewTests), source, 0);
            Env.Call(typeof(UserWindowTests), "RunSql", source, "DROP TABLE groupinfo");
            using (AppRun app = Open())
            {
                // Answers Yes to the question the failure asks, so the handler goes on to offer
                // the settings.
                app.Answer = DialogResult.Yes;
                // Open connections are counted before and after, so a connection the failing save
                // leaves open would show as a difference.
                int before = Env.OpenConnections();
                // The group name and value are passed as the handler's two arguments.
                app.Do(() => Env.Call(app.Main, "savegroupdatabase", "group", "1"));
                Assert.Equal(before, Env.OpenConnections());
                Assert.Contains(app.Messages, m => m.EndsWith("Do you want to modify database settings?"));
            }
        }

        [Fact]
        public void selecting_a_group_lists_its_devices_with_their_currents_and_timer1_stores_the_group_total()
        {
            using (AppRun app = Open())
            {
                ComboBox chart = F<ComboBox>(app, "comboBox1");
                // The chart choice is set away from its default, so the test can see that a tick
                // does not reset it.
                app.Do(() => chart.SelectedIndex = 2);
                // No device selected yet: timer1 stores the group's current all the same.
                Tick1(app);
                // timer1 stores the total on a thread of its own, so the row is waited for instead
                // of read at once.
                Env.WaitFor(() => Env.Sql("select * from groupinfo").Rows.Count == 1, 30, "the groupinfo row");
                DataRow row = Env.Sql("select * from groupinfo").Rows[0];
                Assert.Equal("group", row["groupname"]);
                // The stored current equals both devices' totals summed, compared to three decimal
                // places.
                Assert.Equal((double)(Total(Env.Device1) + Total(Env.Device2)), double.Parse(row["curent"].ToString()), 3);
                // The chart's choice is left as it was.
                Assert.Equal(2, app.Get(() => chart.SelectedIndex));

                Select(app, t => Group(t));
                // Selecting the group lists each device with its own total.
                Assert.Equal(new[] { Env.Device1 + " " + Total(Env.Device1), Env.Device2 + " " + Total(Env.Device2) }, Currents(app));
                // label19 shows the group's total: the sum of the listed currents.
                Assert.Equal((double)(Total(Env.Device1) + Total(Env.Device2)), double.Parse(Text(app, "label19")), 3);
                // A group node sets level to "0" and groupname to the group's name. label38
                // repeats the name after a fixed prefix.
                Assert.Equal("0|group|Hotname:         group", app.Get(() => F<string>(app, "level") + "|" + F<string>(app, "groupname") + "|" + F<Label>(app, "label38").Text));

                // A status tick leaves the selection as it was.
                Select(app, t => t.Nodes[0]);
                // The tick runs while the root is selected, and the assertions below show it kept
                // that selection.
                Tick2(app);
                // The root also uses level "0", with its own text as the group name.
                Assert.Equal("0|All Device", app.Get(() => F<string>(app, "level") + "|" + F<string>(app, "groupname")));
                // The summary grid keeps the two devices it listed for the group.
                Assert.Equal(2, app.Get(() => F<DataGridView>(app, "dataGridView3").Rows.Count));

                // A device with fewer readings than outlets, one of which does not answer, is
                // listed with the current it has (1.2 A + 8.5 A), and the status pass checks it:
                // outlet 3 is over its warning limit (8 A).
                Set(Env.Device1, E + ".1.2.6.0", "12,N/A,85");
                // Reselecting the group rebuilds its rows from the changed answers.
                Select(app, t => Group(t));
                // 12 + 85 tenths (the N/A skipped) gives 9.7, shown as Device1's current.
                Assert.Equal(new[] { Env.Device1 + " 9.7", Env.Device2 + " " + Total(Env.Device2) }, Currents(app));
                // The group label sums 9.7 with Device2's total.
                Assert.Equal(9.7 + (double)Total(Env.Device2), double.Parse(Text(app, "label19")), 3);
                Tick2(app);
                Tick2(app);
                // Outlet 3's 8.5 A makes Device1 a warning, next to Device2's overload.
                Assert.Equal("0 1 1 0", Counters(app));
            }
        }

        [Fact]
        public void a_device_poll_that_fails_leaves_timer1_running()
        {
            // A temperature limit of 0 makes the poll's gauge arithmetic fail.
            Set(Env.Device1, E + ".1.4.43.0", "0");
            using (AppRun app = Open())
            {
                Select(app, t => Group(t).Nodes[0]);
                // After the failed poll, its running flag is false again.
                Assert.False(app.Get(() => F<bool>(app, "_runPduinfothread")));
                // The tick still reaches its group-total step: the stored row proves that timer1
                // kept working.
                Tick1(app);
                Env.WaitFor(() => Env.Sql("select * from groupinfo").Rows.Count == 1, 30, "the groupinfo row");
            }
        }

        [Fact]
        public void an_older_unit_shows_what_it_does_not_answer_as_na_and_the_rest_of_its_readings()
        {
            string ip = Env.Device1;
            // An older unit (not the outlet-group model) whose outlet 4 current, sensor 2
            // temperature and phase limits (overload of phase 1, both of phases 2 and 3) answer N/A,
            // and whose sensor 2 humidity has a fraction.
            string outlets = "5,4,8,N/A,6,6,6,0,7,5,4,2,1,5,2,0,1,3,8,8,4,1,4,6";
            // This answer, together with the dropped keys below, gives the older unit the comment
            // above describes.
            Set(ip, E + ".1.2.1.0", "1");
            // Humidity is answered as a string with a fraction, not as an integer.
            Answer(ip, E + ".1.2.8.1.0", "string", "40.5");
            // Each dropped key leaves its reading unanswered, so the window has to fall back or
            // show N/A.
            Drop(ip, E + ".1.2.7.1.0", E + ".1.2.12.2.7.0", E + ".1.2.12.1.8.0", E + ".1.2.12.2.8.0", E + ".1.2.12.1.9.0", E + ".1.2.12.2.9.0");
            Set(ip, E + ".1.2.6.0", outlets);
            using (AppRun app = Open())
            {
                Select(app, t => Group(t).Nodes[0]);
                DataGridView grid = F<DataGridView>(app, "dataGridView1");
                // Each outlet shows its reading divided by ten ("5" becomes "0.5"), and an
                // unanswered one shows "N/A".
                Assert.Equal(outlets.Split(',').Select(v => v == "N/A" ? v : (float.Parse(v) / 10).ToString()), app.Get(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value).ToArray()));
                // label13 falls back to the unit-wide temperature at .1.2.7.0.
                Assert.Equal(Env.Value(ip, E + ".1.2.7.0") + "°C", Text(app, "label13"));
                Assert.Equal("N/A", Text(app, "label6"));
                // Without the phase 1 overload limit the unit's own limits (.12.x.10.0) apply.
                Assert.Equal("Device 32/40", Text(app, "phase1"));
                // Phase 1's total comes from its own reading in hundredths. For example, "350"
                // gives "3.5 A".
                Assert.Equal(int.Parse(Env.Value(ip, E + ".1.3.7.0")) / 100.0 + " A", Text(app, "totalCurrent1"));
                // Phases 2 and 3 show "0 A" on this unit.
                Assert.Equal("0 A|0 A", Text(app, "totalCurrent2") + "|" + Text(app, "totalCurrent3"));
                // The poll ran to its end, where it takes the unit's MAC address.
                Assert.Equal(Env.Value(ip, E + ".1.2.3.0"), app.Get(() => F<string>(app, "mac")));

                // Without the sensor 1 temperature, sensor 1 shows N/A. Without the phase 1 reading
                // the total is the outlets' sum (9.6 A) against the first outlet's limits (8/10 A):
                // a warning, and the bar masks all but 96 of 100.
                Drop(ip, E + ".1.2.7.0", E + ".1.3.7.0");
                // The tick repolls with the two keys just dropped, so the sensor 1 readings and
                // the phase 1 reading are now missing.
                Tick1(app);
                Assert.Equal("N/A|N/A", Text(app, "label13") + "|" + Text(app, "label14"));
                Assert.Equal("Device 8/10", Text(app, "phase1"));
                // 85 * 96 = 8160, and 8160 / 100 = 81 in integer division, so the mask is 85 - 81
                // = 4 pixels high.
                Assert.Equal(85 - 85 * 96 / 100, app.Get(() => F<Control>(app, "TotalCurrent1image").Height));
                // Yellow marks the warning state reached at 9.6 A against the 8 A limit.
                Assert.Equal(Color.Yellow, app.Get(() => F<Control>(app, "pictureBox10").BackColor));

                // A reading list shorter than the outlets: the outlets it lacks show N/A.
                Set(ip, E + ".1.2.6.0", "5,4,8");
                Tick1(app);
                // The three readings are shown divided by ten, and the other 21 rows show N/A.
                Assert.Equal(new[] { "0.5", "0.4", "0.8" }.Concat(Enumerable.Repeat("N/A", 21)), app.Get(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value.ToString()).ToArray()));
            }
        }

        [Fact]
        public void an_outlet_current_that_does_not_answer_shows_as_na_and_the_unit_total_counts_the_rest()
        {
            string ip = Env.Device1;
            // Outlet 2's reading is replaced by N/A; the other readings stay as the device answers
            // them.
            string[] currents = Env.Value(ip, E + ".1.2.6.0").Split(',');
            currents[1] = "N/A";
            Set(ip, E + ".1.2.6.0", string.Join(",", currents));
            using (AppRun app = Open())
            {
                Select(app, t => Group(t).Nodes[0]);
                // The total skips the N/A entry and sums only the readings that parse.
                Assert.Equal(currents.Where(v => v != "N/A").Sum(v => decimal.Parse(v)) / 10 + " A", Text(app, "totalCurrent1"));
                // Selecting outlet 2 shows its details in the deviceinfo control.
                Select(app, t => Group(t).Nodes[0].Nodes[1]);
                // The details end with a blank line and then N/A as the missing current.
                Assert.EndsWith("\n\nN/A", app.Get(() => F<Control>(app, "deviceinfo").Text));
            }
        }

        [Fact]
        public void a_line_model_unit_shows_a_line_current_that_does_not_answer_as_na_and_the_rest_of_its_readings()
        {
            string ip = Env.Device1;
            // The line model: line currents in hundredths, line 3 does not answer, and no second
            // sensor.
            Set(ip, E + ".1.2.1.0", "1");
            // This answer, per the test's comment, marks the unit as the line model.
            Answer(ip, E + ".2.2.9.1", "string", "L1");
            for (int n = 1; n <= 24; n++)
            {
                if (n != 3) Answer(ip, E + ".2.3." + n + ".2", "integer", (n * 100 + 50).ToString());
            }
            using (AppRun app = Open())
            {
                Select(app, t => Group(t).Nodes[0]);
                DataGridView grid = F<DataGridView>(app, "dataGridView1");
                Assert.Equal(Enumerable.Range(1, 24).Select(n => n == 3 ? "N/A" : (n + 0.5).ToString()), app.Get(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[6].Value.ToString()).ToArray()));
                // With no second sensor, both of its readings show N/A.
                Assert.Equal("N/A|N/A", Text(app, "label6") + "|" + Text(app, "label7"));
                // The MAC address is read at the poll's end, so it proves the poll completed
                // despite the missing line.
                Assert.Equal(Env.Value(ip, E + ".1.2.3.0"), app.Get(() => F<string>(app, "mac")));
            }
        }

        [Fact]
        public void fractional_sensor_readings_are_shown_and_judged_and_an_unreadable_limit_leaves_its_sensor_unjudged()
        {
            string ip = Env.Device1;
            // Sensor 1's humidity (low limit 10) and sensor 2's temperature with a fraction.
            Answer(ip, E + ".1.2.8.2.0", "string", "5.5");
            Answer(ip, E + ".1.2.8.0", "string", "5.5");
            Answer(ip, E + ".1.2.7.3.0", "string", "26.5");
            using (AppRun app = Open())
            {
                DataGridView summary = F<DataGridView>(app, "dataGridView3");
                Select(app, t => Group(t).Nodes[0]);
                Assert.Equal("5.5%|26.5°C", Text(app, "label14") + "|" + Text(app, "label6"));
                // The bar uses the integer part of 5.5: 90 * 5 = 450, and 450 / 80 = 5, so the
                // mask is 85 pixels high.
                Assert.Equal(90 - 90 * 5 / 80, app.Get(() => F<Control>(app, "Humidity1").Height));
                // 90 * 26 = 2340, and 2340 / 40 = 58, so the mask over sensor 2's bar is 32 pixels
                // high.
                Assert.Equal(90 - 90 * 26 / 40, app.Get(() => F<Control>(app, "temp2").Height));
                Select(app, t => Group(t));
                Tick2(app);
                Tick2(app);
                // Device1's humidity of 5.5 is under its low limit of 10, so Device1 counts as a
                // warning.
                Assert.Equal("0 1 1 0", Counters(app));
                Assert.Equal(Env.Device1 + " Warning|" + Env.Device2 + " Overload", app.Get(() => string.Join("|", summary.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + r.Cells[3].Value.ToString()))));
                // The status pass leaves the humidity bar the poll drew unchanged.
                Assert.Equal(90 - 90 * 5 / 80, app.Get(() => F<Control>(app, "Humidity1").Height));

                // Sensor 2's humidity low limit does not answer: the humidity is shown unchecked.
                Answer(ip, E + ".1.4.48.0", "integer", null);
                Select(app, t => Group(t).Nodes[0]);
                // The limit label shows N/A in place of the missing limit, and the humidity is
                // still displayed.
                Assert.Equal("Humidity.2   N/A/80|" + Env.Value(ip, E + ".1.2.8.3.0") + "%", Text(app, "label5") + "|" + Text(app, "label7"));
            }
        }

        [Fact]
        public void the_status_pass_checks_what_a_unit_answers_and_skips_what_it_does_not()
        {
            // Device1: no phase readings, so its outlets' sum (9.6 A) is checked against the first
            // outlet's limits (8/10 A). Device2: no phase 1 overload limit, no phase 2 and 3
            // limits, and no sensor 2 temperature.
            Set(Env.Device1, E + ".1.2.6.0", "5,4,8,0,6,6,6,0,7,5,4,2,1,5,2,0,1,3,8,8,4,1,4,6");
            // With all three phase readings dropped, the status pass falls back to the outlets'
            // sum.
            Drop(Env.Device1, E + ".1.3.7.0", E + ".1.3.17.0", E + ".1.3.27.0");
            // These limits and sensor readings no longer answer for Device2, so the pass has to
            // skip them.
            Drop(Env.Device2, E + ".1.2.12.2.7.0", E + ".1.2.12.1.8.0", E + ".1.2.12.2.8.0", E + ".1.2.12.1.9.0", E + ".1.2.12.2.9.0", E + ".1.2.7.3.0");
            using (AppRun app = Open())
            {
                DataGridView summary = F<DataGridView>(app, "dataGridView3");
                // Device1 is selected first so it is the device on screen; the group is then
                // selected for the summary grid.
                Select(app, t => Group(t).Nodes[0]);
                Select(app, t => Group(t));
                Tick2(app);
                Tick2(app);
                Assert.Equal(Env.Device1 + " Warning|" + Env.Device2 + " Overload", app.Get(() => string.Join("|", summary.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + r.Cells[3].Value.ToString()))));
                // Device1 is the device on screen: its bar masks all but 96 of 100.
                Assert.Equal(85 - 85 * 96 / 100, app.Get(() => F<Control>(app, "TotalCurrent1image").Height));
                Assert.Equal(Color.Yellow, app.Get(() => F<Control>(app, "pictureBox10").BackColor));

                // Device2 on screen draws 35 A on phase 1, over its own warning limit (32 A) and
                // under its overload limit (40 A): its bar masks all but 35 of 40.
                Set(Env.Device2, E + ".1.3.7.0", "3500");
                Select(app, t => Group(t).Nodes[1]);
                Tick2(app);
                Tick2(app);
                // 85 * 3500 = 297500; / 400 = 743; / 10 = 74; so the mask is 85 - 74 = 11 pixels
                // high.
                Assert.Equal(85 - 85 * 3500 / 400 / 10, app.Get(() => F<Control>(app, "TotalCurrent1image").Height));
                Assert.Equal(Color.Yellow, app.Get(() => F<Control>(app, "pictureBox10").BackColor));
            }
        }

        [Fact]
        public void a_status_pass_stopped_midway_leaves_the_next_status_tick_free_to_run()
        {
            using (AppRun app = Open())
            {
                // One full status tick runs first, and its threads are waited for before the pass
                // below is started.
                Tick2(app);
                Thread run = new Thread(() =>
                {
                    try
                    {
                        // The status pass is run directly on a separate thread, with this argument
                        // string.
                        Env.Call(app.Main, "sendemail", Env.Device2 + ",1,1,1");
                    }
                    catch (ThreadAbortException)
                    {
                        // ResetAbort ends the abort here, so the thread finishes normally instead
                        // of raising it further.
                        Thread.ResetAbort();
                    }
                });
                run.Start();
                while (!F<bool>(app, "_runmailThread")) Thread.Sleep(1);
                // Thread.Abort is supported on .NET Framework only; this test depends on it.
                run.Abort();
                run.Join();
                // The aborted pass still cleared its flag, so the next status tick is not kept
                // from running.
                Assert.False(app.Get(() => F<bool>(app, "_runmailThread")));
            }
        }

        [Fact]
        public void the_device_poll_and_the_status_pass_change_the_window_on_its_own_thread()
        {
            using (AppRun app = Open())
            {
                HashSet<int> threads = new HashSet<int>();
                // Records the thread id behind every change the handlers observe. The set is
                // locked because changes may come from any thread.
                EventHandler note = (s, e) => { lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId); };
                // The handlers are attached on the window's thread, and that thread's id is
                // returned for comparison.
                int ui = app.Get(() =>
                {
                    F<Label>(app, "label13").TextChanged += note;
                    F<Control>(app, "temp1pic").BackColorChanged += note;
                    // The grid events use their own handler type, so a lambda forwards them to
                    // note.
                    F<DataGridView>(app, "dataGridView1").CellValueChanged += (s, e) => note(s, e);
                    F<DataGridView>(app, "dataGridView3").CellValueChanged += (s, e) => note(s, e);
                    return Thread.CurrentThread.ManagedThreadId;
                });
                Select(app, t => Group(t).Nodes[1]);
                Tick2(app);
                Tick2(app);
                // Every observed change came from the window's thread alone.
                lock (threads) Assert.Equal(new[] { ui }, threads.ToArray());
            }
        }

        [Fact]
        public void editing_an_outlets_configuration_stops_both_timers_while_the_window_is_open()
        {
            using (AppRun app = Open())
            {
                // Outlet 1 of Device1 is selected, so the edit menu has an outlet to open.
                Select(app, t => Group(t).Nodes[0].Nodes[0]);
                app.Do(() =>
                {
                    // Both timers are switched on, so the test can see that opening the editor
                    // stops them.
                    F<System.Windows.Forms.Timer>(app, "timer1").Enabled = true;
                    F<System.Windows.Forms.Timer>(app, "timer2").Enabled = true;
                });
                // Post queues the click without waiting for the handler to return. The test then
                // waits for the deviceeditpdu window to appear.
                app.Post(() => Env.Call(app.Main, "editPDUConfigToolStripMenuItem_Click", null, EventArgs.Empty));
                app.WaitForForm<deviceeditpdu>();
                // While the editor is open, both timers are off.
                Assert.Equal("False False", app.Get(() => F<System.Windows.Forms.Timer>(app, "timer1").Enabled + " " + F<System.Windows.Forms.Timer>(app, "timer2").Enabled));
            }
        }

        [Fact]
        public void the_group_icon_shows_its_worst_device_and_the_root_the_worst_group()
        {
            // group: the overloaded Device2, then Device1 over its temperature limit (warning);
            // group2: Device1 alone.
            Env.Sql("update userinfo set devicename=? where groupname='group'", Env.Device2 + "," + Env.Device1);
            // A second group, group2, holds Device1 alone.
            Env.Sql("insert into userinfo values ('1','admin','','group2',?,'1','')", Env.Device1);
            // Both temperature keys are set to 45, which puts Device1 over its limit.
            Set(Env.Device1, E + ".1.2.7.2.0", "45");
            Set(Env.Device1, E + ".1.2.7.0", "45");
            using (AppRun app = Open())
            {
                TreeView tree = F<TreeView>(app, "treeView1");
                // The first tick records each device's state. The icons the second tick sets,
                // before its threads run, come from those recorded states.
                Tick2(app);
                // The icons the tick sets from the recorded states, before its status threads mark any node.
                Assert.Equal("All Device=3 group=3 group2=2", Tick2Alone(app, () => app.Get(() => string.Join(" ", tree.Nodes.Cast<TreeNode>().Select(n => n.Text + "=" + n.ImageIndex)))));
            }
        }

        [Fact]
        public void a_status_tick_that_fails_shows_why_and_leaves_no_connection_open()
        {
            using (AppRun app = Open())
            {
                // A group added after the tree was built has no node in it yet.
                Env.Sql("insert into userinfo values ('1','admin','','group2',?,'1','')", Env.Device1);
                // Open connections are counted before the failing tick.
                int before = Env.OpenConnections();
                // The count is taken while the status threads are held back, so it reflects only
                // what the tick itself opened and closed.
                Assert.Equal(before, Tick2Alone(app, Env.OpenConnections));
                // The failure is reported in exactly one message box.
                Assert.Single(app.Messages);
            }
        }

        [Fact]
        public void a_device_with_fewer_readings_than_outlets_still_counts_in_the_stored_group_total()
        {
            // Device1 answers two readings only, fewer than its outlets.
            Set(Env.Device1, E + ".1.2.6.0", "12,8");
            // The window is constructed without AppRun and never shown, and using disposes it
            // after the save.
            using (form1 w = new form1 { TextBoxMsg = "admin" })
            {
                int before = Env.OpenConnections();
                // timer1 runs this on a thread of its own.
                Env.Call(w, "savegroupdata");
                // The save leaves no database connection open.
                Assert.Equal(before, Env.OpenConnections());
            }
            // A single save stores a single row for the only group.
            DataRow row = Env.Sql("select * from groupinfo").Rows.Cast<DataRow>().Single();
            // Device1 adds (12 + 8) / 10 = 2 to Device2's total.
            Assert.Equal((double)(Total(Env.Device1) + Total(Env.Device2)), double.Parse(row["curent"].ToString()), 3);
        }

        [Fact]
        public void a_device_without_its_outlet_count_is_listed_with_nothing_and_adds_nothing_while_one_whose_count_is_no_number_is_named_and_every_group_is_stored()
        {
            // A second group after Device1's: a failure at Device1 must not keep it from being stored.
            Env.Sql("insert into userinfo values ('1','admin','','group2',?,'1','')", Env.Device2);
            // Device1 no longer answers its outlet count.
            Drop(Env.Device1, E + ".1.2.5.0");
            using (AppRun app = Open())
            {
                Select(app, t => Group(t));
                // Device1 is listed with a current of 0 and adds nothing to the group.
                Assert.Equal(new[] { Env.Device1 + " 0", Env.Device2 + " " + Total(Env.Device2) }, Currents(app));
                // Device1 does not answer its count, as a plain unit and as a line model.
                app.Do(() => Env.Call(app.Main, "savegroupdata"));
                // Device1 now answers as a line model unit, but still has no count.
                Answer(Env.Device1, E + ".2.2.9.1", "integer", "1");
                app.Do(() => Env.Call(app.Main, "savegroupdata"));
                Select(app, t => Group(t));
                // As a line model without a count, Device1 is still listed with 0.
                Assert.Equal(Env.Device1 + " 0", Currents(app)[0]);
                // Neither save so far has shown a message.
                Assert.Empty(app.Messages);
                // The count now answers with text that is no number.
                Answer(Env.Device1, E + ".1.2.5.0", "string", "x");
                app.Do(() => Env.Call(app.Main, "savegroupdata"));
                // That save shows exactly one message, and it names Device1's address.
                Assert.Contains(Env.Device1, Assert.Single(app.Messages));
            }
            // The rows are read in insertion order: three saves, each storing group then group2.
            DataRow[] rows = Env.Sql("select * from groupinfo order by rowid").Rows.Cast<DataRow>().ToArray();
            // Every save stored both groups, including the one after Device1 failed.
            Assert.Equal("group group2 group group2 group group2", string.Join(" ", rows.Select(r => r["groupname"])));
            // Device1 added nothing in every save, so each row equals Device2's total alone.
            foreach (DataRow row in rows) Assert.Equal((double)Total(Env.Device2), double.Parse(row["curent"].ToString()), 3);
        }

        [Fact]
        public void a_window_smaller_than_its_layout_polls_again_when_a_settings_window_closes()
        {
            using (AppRun app = Open())
            {
                // The window is shrunk below its laid-out size before the settings open.
                app.Do(() => app.Main.Size = new System.Drawing.Size(1000, 700));
                // The settings window opens from the menu handler, and the test waits until it is
                // shown.
                app.Do(() => Env.Call(app.Main, "generalSettingToolStripMenuItem_Click", null, EventArgs.Empty));
                generalsetting settings = app.WaitForForm<generalsetting>();
                // While the settings window is open, both timers are off.
                Assert.Equal(new[] { false, false }, app.Get(() => Timers(app).Select(t => t.Enabled).ToArray()));
                app.Do(() => settings.Close());
                // Closing the settings window turns both timers back on.
                Assert.Equal(new[] { true, true }, app.Get(() => Timers(app).Select(t => t.Enabled).ToArray()));
            }
        }

        [Fact]
        public void enlarging_the_window_scales_its_controls()
        {
            using (AppRun app = Open())
            {
                Control tree = F<Control>(app, "treeView1"), box = F<Control>(app, "groupBox1");
                // As the window recorded them when it loaded: its "Height|Width", and each
                // control's "Top|Left|Height|Width".
                Func<object, double[]> tag = t => t.ToString().Split('|').Select(double.Parse).ToArray();
                // The window's Tag is "Height|Width", and each control's Tag is
                // "Top|Left|Height|Width", all parsed as numbers.
                double[] form = tag(app.Get(() => app.Main.Tag)), treeWas = tag(app.Get(() => tree.Tag)), boxWas = tag(app.Get(() => box.Tag));
                // Size takes width first, so index 1 (width) gets 200 more and index 0 (height)
                // gets 100 more.
                app.Do(() => app.Main.Size = new System.Drawing.Size((int)form[1] + 200, (int)form[0] + 100));
                // The ratios use the size the window actually took, not the size requested.
                double h = app.Get(() => app.Main.Height) / form[0], w = app.Get(() => app.Main.Width) / form[1];
                Assert.True(w > 1);
                // The tree's new width is its recorded width times the width ratio, truncated to
                // an int.
                Assert.Equal((int)(treeWas[3] * w), app.Get(() => tree.Width));
                // Rectangle takes x, y, width and height. These come from Left and Top, then Width
                // and Height, each scaled by its own ratio and truncated.
                Assert.Equal(new System.Drawing.Rectangle((int)(boxWas[1] * w), (int)(boxWas[0] * h), (int)(boxWas[3] * w), (int)(boxWas[2] * h)), app.Get(() => box.Bounds));
            }
        }
    }
}
