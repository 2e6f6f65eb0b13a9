/*
 * Drives the admin window's settings dialogs the way a user does. Each test opens a dialog through
 * form1's menu handler, fills its controls by field name through AppRun.Field, and clicks its
 * buttons on the window's thread. It then checks the rows stored in the local database and the
 * code that reads them: the event view, the service's alert mail, the reloaded window and its
 * timers, the login window and the service process. Every test gets a new database with Device1.
 * Any device answer a test changes through Set is restored in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PDUService;
using WindowsFormsApplication2;
using Xunit;

namespace PDU.Tests
{
    /// <summary>
    /// The settings windows, each opened as the admin window opens it, filled in and saved through
    /// its own handlers, and the code that reads what it stored.
    /// </summary>
    [Collection("PDU")]
    public class SettingsTests : IDisposable
    {
        const string E = ".1.3.6.1.4.1.17420";
        /// <summary>
        /// Each changed OID's original answer, kept so that Dispose can put it back.
        /// </summary>
        readonly Dictionary<string, string> saved = new Dictionary<string, string>();

        public SettingsTests()
        {
            Env.NewDatabase(Env.Device1);
        }

        public void Dispose()
        {
            foreach (var kv in saved) Env.SetValue(Env.Device1, kv.Key, kv.Value);
        }

        void Set(string oid, string value)
        {
            // Only the first Set of an OID keeps its value, so a second change does not overwrite
            // the original with a test value.
            if (!saved.ContainsKey(oid)) saved[oid] = Env.Value(Env.Device1, oid);
            Env.SetValue(Env.Device1, oid, value);
        }

        /// <summary>Opens a window through one of the admin window's menu handlers.</summary>
        static T Open<T>(AppRun app, string menuHandler) where T : Form
        {
            // The handler is called with null sender and empty arguments, as the menu would call
            // it, on the window's thread. The method then waits for the new form of type T.
            app.Do(() => Env.Call(app.Main, menuHandler, null, EventArgs.Empty));
            return app.WaitForForm<T>();
        }

        static void Click(AppRun app, Form form, string button)
        {
            // Runs the click through app.Do. Where a handler shows a message box, the tests post
            // the click instead and wait for the box's text.
            app.Do(() => AppRun.Field<Button>(form, button).PerformClick());
        }

        /// <summary>
        /// Runs the action from the window's message loop, as a click is run, and waits for it.
        /// (Code run through Invoke keeps the calling thread's culture, so a culture a handler sets
        /// there does not stay.)
        /// </summary>
        static void FromMessageLoop(AppRun app, Action action)
        {
            ManualResetEvent done = new ManualResetEvent(false);
            app.Do(() =>
            {
                // A WinForms timer created on the window's thread ticks from its message loop, so
                // the action runs there and not inside the Invoke call.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 1 };
                timer.Tick += (s, e) =>
                {
                    // Disposing on the first tick makes the action run once.
                    timer.Dispose();
                    try
                    {
                        action();
                    }
                    finally
                    {
                        // Set in finally, so a throwing action still releases the waiting test
                        // instead of making it wait out the 60 s.
                        done.Set();
                    }
                };
                timer.Start();
            });
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)));
        }

        /// <summary>The admin window's timer1 and timer2.</summary>
        static System.Windows.Forms.Timer[] Timers(AppRun app)
        {
            // Reads the fields as they are at the time of the call. After a reload, a second call
            // gives the new window's timers while the first array still holds the old ones.
            return app.Get(() => new[] { AppRun.Field<System.Windows.Forms.Timer>(app.Main, "timer1"), AppRun.Field<System.Windows.Forms.Timer>(app.Main, "timer2") });
        }

        static string Stored(string sql)
        {
            // Each row's first column, joined with "|"; no rows gives the empty string.
            return string.Join("|", Env.Sql(sql).Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }

        [Fact]
        public void database_settings_for_MariaDB_are_tested_stored_and_make_the_event_view_read_there()
        {
            Env.NewMySqlDatabase();
            using (var cn = new MySql.Data.MySqlClient.MySqlConnection(Env.MySqlConnection))
            {
                cn.Open();
                // This event exists only in MariaDB, so seeing it in the view proves the view
                // reads there and not from the local file.
                new MySql.Data.MySqlClient.MySqlCommand("insert into events values ('N/A', '2026/01/02 03:04:05', '10.9.9.9', '', 'only in MariaDB', '')", cn).ExecuteNonQuery();
            }
            using (AppRun app = new AppRun(() => new form1()))
            {
                databassetting settings = Open<databassetting>(app, "databaseSettingToolStripMenuItem_Click");
                app.Do(() =>
                {
                    AppRun.Field<ComboBox>(settings, "enginecomboBox").SelectedItem = "mysql";
                    AppRun.Field<TextBox>(settings, "servertextBox").Text = "127.0.0.1";
                    AppRun.Field<TextBox>(settings, "databasetextBox").Text = Env.TestDb;
                    AppRun.Field<TextBox>(settings, "usertextBox").Text = "pdu";
                    AppRun.Field<TextBox>(settings, "passwordtextBox").Text = "pdu";
                    AppRun.Field<CheckBox>(settings, "usecheckBox").Checked = true;
                });
                // Posted, because the test button shows a message box that the test waits for
                // next.
                app.Post(() => AppRun.Field<Button>(settings, "testbutton").PerformClick());
                app.WaitForMessage("Connection succeeded");
                Click(app, settings, "savebutton");
                // The six settings are stored in one databaseinfo row, with statu '1' coming from
                // the checked use box.
                Assert.Equal("mysql|127.0.0.1|" + Env.TestDb + "|pdu|pdu|1", Stored("select servername||'|'||server||'|'||databasename||'|'||userid||'|'||psw||'|'||statu from databaseinfo"));

                // Selecting tab 3 fills dataGridView5, whose DataSource is then read back.
                app.Do(() => AppRun.Field<TabControl>(app.Main, "tabControl1").SelectedIndex = 3);
                DataTable events = app.Get(() => (DataTable)AppRun.Field<DataGridView>(app.Main, "dataGridView5").DataSource);
                Assert.Equal(new[] { "only in MariaDB" }, events.Rows.Cast<DataRow>().Select(r => r["event"].ToString()));
            }
        }

        [Fact]
        public void general_settings_are_stored_in_their_formats_and_the_service_mails_the_new_address()
        {
            using (AppRun app = new AppRun(() => new form1()))
            {
                generalsetting settings = Open<generalsetting>(app, "generalSettingToolStripMenuItem_Click");
                app.Do(() =>
                {
                    AppRun.Field<TextBox>(settings, "servertextBox").Text = "127.0.0.1";
                    // Not an e-mail address, so the first save must be refused.
                    AppRun.Field<TextBox>(settings, "usertextBox").Text = "not an address";
                    AppRun.Field<TextBox>(settings, "sendertextBox").Text = "PDU Monitor";
                    AppRun.Field<TextBox>(settings, "email1textBox").Text = "oncall@localhost";
                    AppRun.Field<NumericUpDown>(settings, "periodnumericUpDown").Value = 5;
                    AppRun.Field<RadioButton>(settings, "fahrenheitradioButton").Checked = true;
                });
                // The user is the From address of the alerts: the service sends nothing without one.
                app.Post(() => AppRun.Field<Button>(settings, "savebutton").PerformClick());
                app.WaitForMessage("The user must be the e-mail address the alerts are sent from.");
                // The refused save left the row as the new database made it: empty fields, period
                // 15, Celsius, no SSL.
                Assert.Equal("|||||||15|c|N", Stored("select server||'|'||userid||'|'||psw||'|'||sender||'|'||email1||'|'||email2||'|'||email3||'|'||period||'|'||temperature||'|'||ssl from stmp"));

                app.Do(() => AppRun.Field<TextBox>(settings, "usertextBox").Text = "alerts@localhost");
                Click(app, settings, "savebutton");
                // Fahrenheit is stored as "f", the period in minutes, and the language column as
                // "en".
                Assert.Equal("127.0.0.1|alerts@localhost||PDU Monitor|oncall@localhost|||5|f|N|en", Stored("select server||'|'||userid||'|'||psw||'|'||sender||'|'||email1||'|'||email2||'|'||email3||'|'||period||'|'||temperature||'|'||ssl||'|'||languages from stmp"));
                // Closing the window runs form1_Load, which sets the log timer from the period.
                Assert.Equal(5 * 60000, app.Get(() => AppRun.Field<System.Windows.Forms.Timer>(app.Main, "timer1").Interval));
            }

            // The mail already received is recorded, so that NewMail returns only what arrives
            // after this point.
            ICollection<string> mail = Env.Mail();
            // Both temperature answers set to 45 make the next status pass for Device1 send an
            // alert.
            Set(E + ".1.2.7.2.0", "45");
            Set(E + ".1.2.7.0", "45");
            Env.Call(new Service1(), "pdustar2", null, null);
            string[] sent = null;
            Env.WaitFor(() => (sent = Env.NewMail(mail, Env.Device1)).Length > 0, 30, "the alert mail");
            Assert.Contains("X-MailFrom: alerts@localhost", sent[0]);
            // Multiline mode with an optional carriage return matches the header line whatever
            // line ending the stored mail uses.
            Assert.Matches("(?m)^X-RcptTo: oncall@localhost\r?$", sent[0]);
            Assert.Contains("PDU Monitor", sent[0]);
        }

        [Fact]
        public void choosing_Russian_reloads_the_admin_window_with_Russian_grid_headers()
        {
            using (AppRun app = new AppRun(() => new form1()))
            {
                languages language = Open<languages>(app, "languagesToolStripMenuItem_Click");
                // Captured before the reload, to check afterwards that these timers were stopped.
                System.Windows.Forms.Timer[] timers = Timers(app);
                app.Do(() => AppRun.Field<RadioButton>(language, "russianradioButton").Checked = true);
                // Saving from the message loop lets the culture the handler sets stay for the
                // reloaded window.
                FromMessageLoop(app, () => AppRun.Field<Button>(language, "savebutton").PerformClick());
                Assert.Equal("ru", Stored("select languages from stmp"));
                // The reload's new timers poll, and the old ones no longer do.
                Assert.Equal("False False True True", app.Get(() => string.Join(" ", timers.Concat(Timers(app)).Select(t => t.Enabled))));

                // Done from the message loop too, so the grid's headers are built under the
                // culture set by the save.
                FromMessageLoop(app, () => AppRun.Field<TabControl>(app.Main, "tabControl1").SelectedIndex = 3);
                Assert.Equal("Время лога", app.Get(() => AppRun.Field<DataGridView>(app.Main, "dataGridView5").Columns[0].HeaderText));
            }
        }

        [Fact]
        public void the_language_menu_relabels_the_admin_window_in_Japanese_and_back_in_English()
        {
            // Replaces the constructor's database with one holding Device2, the over-limit device.
            Env.NewDatabase(Env.Device2);
            using (AppRun app = new AppRun(() => new form1()))
            {
                // With the over-limit device on screen and its states recorded by a status pass: the
                // status pass of that device runs on the rebuilt window.
                MonitorTests.Select(app, t => t.Nodes[1].Nodes[0]);
                MonitorTests.Tick2(app);
                // Each pair is a language menu field and the text expected on the device menu
                // after the reload: Japanese first, then back to English.
                foreach (var choice in new[] { ("日本語ToolStripMenuItem", "デバイス"), ("languageToolStripMenuItem", "Device") })
                {
                    // The reload creates new controls, so each menu item is read from its field again.
                    System.Windows.Forms.Timer[] timers = Timers(app);
                    FromMessageLoop(app, () => AppRun.Field<ToolStripMenuItem>(app.Main, choice.Item1).PerformClick());
                    Assert.Equal(choice.Item2, app.Get(() => AppRun.Field<ToolStripMenuItem>(app.Main, "deviceToolStripMenuItem").Text));
                    Assert.Equal("False False True True", app.Get(() => string.Join(" ", timers.Concat(Timers(app)).Select(t => t.Enabled))));
                    // Runs sendemail on the rebuilt window for Device2, in the same
                    // comma-separated form the service jobs take.
                    Env.Call(app.Main, "sendemail", Env.Device2 + ",1,0,0");
                }
            }
        }

        [Fact]
        public void a_user_added_in_the_list_with_a_group_logs_in_to_the_user_window_and_admin_stays()
        {
            // Carol takes id 2, so the next user added is given id 3.
            Env.Sql("insert into userinfo values ('2','carol','pw','','','0','0')");
            using (AppRun app = new AppRun(() => new form1()))
            {
                userlist users = Open<userlist>(app, "userListToolStripMenuItem_Click");
                app.Do(() =>
                {
                    AppRun.Field<TextBox>(users, "usertextBox").Text = "bob";
                    AppRun.Field<TextBox>(users, "passwordtextBox").Text = "first";
                    AppRun.Field<CheckBox>(users, "permissioncheckBox").Checked = true;
                });
                // Adds bob with the permission box checked.
                Click(app, users, "addbutton");
                app.Do(() => AppRun.Field<ComboBox>(users, "groupcomboBox").SelectedItem = "group");
                // Adds a second userinfo row for bob that links him to the group.
                Click(app, users, "groupbutton");
                app.Do(() => AppRun.Field<TextBox>(users, "passwordtextBox").Text = "second");
                app.Post(() => AppRun.Field<Button>(users, "passwordbutton").PerformClick());
                app.WaitForMessage("The password of bob is changed.");

                app.Do(() => AppRun.Field<TextBox>(users, "usertextBox").Text = "admin");
                app.Post(() => AppRun.Field<Button>(users, "deletebutton").PerformClick());
                app.WaitForMessage("admin can not be deleted");
                // The next confirmation box is answered Yes, so carol's deletion goes ahead.
                app.Answer = DialogResult.Yes;
                app.Do(() => AppRun.Field<TextBox>(users, "usertextBox").Text = "carol");
                app.Post(() => AppRun.Field<Button>(users, "deletebutton").PerformClick());
                app.WaitForMessage("Delete the user carol?");
                // Deletion happens after the posted click's dialog is answered, so the rows are
                // polled for.
                Env.WaitFor(() => Env.Sql("select * from userinfo where userid='carol'").Rows.Count == 0, 10, "carol's rows to go");

                // The list shows each user once, even though each user has a password row and a
                // group row.
                Assert.Equal(new[] { "admin", "bob" }, app.Get(() => AppRun.Field<ListView>(users, "userslistView").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
            }
            // Each user has a row with the password and a group row with an empty password. Bob's
            // permission is 1 on both, and his id 3 follows carol's 2 although her rows are gone.
            Assert.Equal(new[] { "1|admin|1234||1|", "1|admin||group|1|", "3|bob|second||0|1", "3|bob||group|0|1" },
                Env.Sql("select id||'|'||userid||'|'||psw||'|'||groupname||'|'||statu||'|'||permission from userinfo order by rowid").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            // Bob's group row is filled with the group's device.
            Assert.Equal(Env.Device1, Stored("select devicename from userinfo where userid='bob' and groupname='group'"));

            using (AppRun app = new AppRun(() => new login()))
            {
                app.Do(() =>
                {
                    AppRun.Field<TextBox>(app.Main, "textBox1").Text = "bob";
                    AppRun.Field<TextBox>(app.Main, "textBox2").Text = "second";
                });
                app.Post(() => AppRun.Field<Button>(app.Main, "button1").PerformClick());
                Form3 window = app.WaitForForm<Form3>();
                Assert.Equal("1", app.Get(() => window.TextBoxMsg));
                // Logging in sets statu to 1 on both of bob's rows.
                Assert.Equal("1|1", Stored("select statu from userinfo where userid='bob'"));
            }
        }

        [Fact]
        public void the_service_dialog_starts_and_stops_the_service_under_mono_service_and_the_status_label_follows()
        {
            using (AppRun app = new AppRun(() => new servicecontrol()))
            {
                // Opened before PDU_SERVICE_EXE is set, the dialog finds no service to run.
                Assert.Equal("Not installed", app.Get(() => AppRun.Field<Label>(app.Main, "statuslabel").Text));
            }

            string lockFile = Path.Combine(Env.DataDir, "newPDUservice.lock");
            // Points the dialog at the built service, which it starts under mono-service.
            Environment.SetEnvironmentVariable("PDU_SERVICE_EXE", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PDUService.exe"));
            try
            {
                using (AppRun app = new AppRun(() => new form1()))
                {
                    servicecontrol control = Open<servicecontrol>(app, "serviceControlToolStripMenuItem_Click");
                    Assert.Equal("Stopped", app.Get(() => AppRun.Field<Label>(control, "statuslabel").Text));
                    Click(app, control, "startbutton");
                    Assert.Equal("Running", app.Get(() => AppRun.Field<Label>(control, "statuslabel").Text));
                    // The lock file holds the service's process id, which is used to look at it
                    // under /proc.
                    string pid = File.ReadAllText(lockFile).Trim();
                    Assert.Contains("mono-service", File.ReadAllText("/proc/" + pid + "/cmdline"));
                    // Entries in /proc/<pid>/environ end with a NUL, so this matches the whole
                    // value and not a prefix of a longer path.
                    Assert.Contains("PDU_DATA_DIR=" + Env.DataDir + "\0", File.ReadAllText("/proc/" + pid + "/environ"));
                    Click(app, control, "closebutton");
                    // Closing the dialog updates the admin window's own service label.
                    Assert.Equal("Running", app.Get(() => AppRun.Field<Label>(app.Main, "servicestatu").Text));

                    control = Open<servicecontrol>(app, "serviceControlToolStripMenuItem_Click");
                    Click(app, control, "stopbutton");
                    Assert.Equal("Stopped", app.Get(() => AppRun.Field<Label>(control, "statuslabel").Text));
                    Assert.False(File.Exists(lockFile));
                    // The process counts as ended once its cmdline file is missing or empty, as it
                    // reads for a process that has exited but is not yet reaped.
                    Env.WaitFor(() => !File.Exists("/proc/" + pid + "/cmdline") || File.ReadAllText("/proc/" + pid + "/cmdline") == "", 10, "the service process to end");
                    Click(app, control, "closebutton");
                    Assert.Equal("Stopped", app.Get(() => AppRun.Field<Label>(app.Main, "servicestatu").Text));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PDU_SERVICE_EXE", null);
                // Runs even after a failure, so a started service does not outlive the test.
                if (File.Exists(lockFile)) Env.Run("kill", File.ReadAllText(lockFile).Trim(), null);
            }
        }
    }
}
