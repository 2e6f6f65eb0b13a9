/*
 * Handles the startup and sign-in of the program. When the form loads, it restarts a Windows
 * service, falling back to a batch installer if that fails. It also creates and seeds a local
 * Access database file on first run, tests any enabled external MySQL or SQL Server settings
 * stored in that file, applies the stored UI language and clears every user's status flag. The
 * click handler then looks up the typed user in the same file, marks that user as signed in, hides
 * this form and shows either an admin window or a user window modally, ending the message loop
 * afterwards. All database work here uses one fixed file path, with a new connection opened for
 * each step.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using System.Net.Sockets;
using System.IO.Ports;
using System.Management;
using System.Diagnostics;
using System.Linq.Expressions;
using Microsoft.Win32;
using SnmpSharpNet;
using System.Data.SqlClient;


namespace WindowsFormsApplication2
{
    public partial class login : Form
    {
        public login()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Puts the given text into the user-name box. InitializeComponent must run first because
        /// textBox1 is created there.
        /// </summary>
        public login(string txtValue)
        {
            InitializeComponent();
            textBox1.Text = txtValue;
        }

        /// <summary>
        /// Load runs its steps in a fixed order: service restart, database creation and seeding,
        /// external database check, language, then status reset. Most steps have their own try
        /// block, so a failure is either swallowed or shown and the next step still runs. The ADODB
        /// and OleDb Open calls are outside any try block.
        /// </summary>
        private void login_Load(object sender, EventArgs e)
        {
            string name = "pdu";
            string value = Application.ExecutablePath + " -S";
            try
            {
                // When the Run key is missing, OpenSubKey returns null and the GetValue call below
                // throws, which lands in the catch block.
                RegistryKey runKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
                if (runKey.GetValue(name) == null)
                {
                }
                else
                {
                }
            }
            catch (Exception exp)
            {
                // A failure here is only written to the console, and loading goes on.
                Console.WriteLine("登錄檔寫入失敗:" + exp.Message);
            }
            try
            {
                // Stops the service first so the start below begins from a stopped state.
                // WaitForStatus blocks for up to the 10-second timeout.
                ServiceController sc = new ServiceController("newPDUservice");
                TimeSpan timeout = TimeSpan.FromMilliseconds(10000);
                //停止
                sc.Stop();
                sc.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
            }
            catch
            {
                // Reached when Stop or the wait throws. That happens when the service is not
                // installed, when it is already stopped, or when it does not stop within 10
                // seconds. In each case the batch file is run instead.
                Process proc = null;
                try
                {
                    // The working directory, and so the place where the batch file is looked up,
                    // is the process's current directory. That need not be the folder of the
                    // executable.
                    string targetDir = string.Format(Environment.CurrentDirectory);
                    proc = new Process();
                    proc.StartInfo.WorkingDirectory = targetDir;
                    proc.StartInfo.FileName = "InstallService.bat";
                    proc.StartInfo.CreateNoWindow = false;
                    proc.Start();
                    // Blocks the UI thread until the batch file finishes. Its failures are
                    // ignored.
                    proc.WaitForExit();
                }
                catch (Exception ee)
                {
                }
            }
            try
            {
                // Starts the service whether the stop succeeded or the installer ran, waiting up
                // to 10 seconds for Running. Any failure, including a service that still does not
                // exist, is ignored.
                ServiceController sc = new ServiceController("newPDUservice");
                TimeSpan timeout = TimeSpan.FromMilliseconds(10000);
                //啟動
                sc.Start();
                sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch
            {
            }
            // Every connection in this form uses this Jet 4.0 provider and this fixed file path on
            // drive C.
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            ADOX.Catalog cat = new ADOX.Catalog();
            try
            {
                // Create throws when the file already exists. That exception is swallowed, so on
                // later runs the existing file is opened instead.
                cat.Create(connectionString);
            }
            catch (Exception exp)
            {
            }
            ADODB.Connection adoConnection = new ADODB.Connection();
            // The catalog needs an active connection before tables can be appended to it.
            adoConnection.Open(connectionString, null, null, -1);
            cat.ActiveConnection = adoConnection;

            // These table objects only describe the schema. Nothing reaches the file until they
            // are appended below.
            ADOX.Table pduinfoTable = new ADOX.Table();
            ADOX.Table userinfoTable = new ADOX.Table();
            ADOX.Table databaseinfoTable = new ADOX.Table();
            ADOX.Table stmpTable = new ADOX.Table();
            ADOX.Table eventsTable = new ADOX.Table();
            ADOX.Table groupinfoTable = new ADOX.Table();
            ADOX.Table pduinfo2Table = new ADOX.Table();
            ADOX.Table communitytypeTable = new ADOX.Table();

            pduinfoTable.Name = "pduinfo";
            userinfoTable.Name = "userinfo";
            databaseinfoTable.Name = "databaseinfo";
            stmpTable.Name = "stmp";
            eventsTable.Name = "events";
            groupinfoTable.Name = "groupinfo";
            pduinfo2Table.Name = "pduinfo2";
            communitytypeTable.Name = "communitytype";

            ADOX.Column pk = new ADOX.Column();
            // Every pduinfo column is variable-length text of 50 characters, so any readings
            // stored here are kept as strings.
            pduinfoTable.Columns.Append("ip", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("pduname", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("pdu", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("mac", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("description", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("groupname", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("allcurrent", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("pdudate", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("pducurrent", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("pdukwh", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("pduv", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("pduva", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("pdupf", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("pdufreq", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("pdutemp", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfoTable.Columns.Append("pduhumidity", ADOX.DataTypeEnum.adVarWChar, 50);
            // The login code reads userid, psw and permission from userinfo and writes statu.
            // devicename is long text rather than 50-character text.
            userinfoTable.Columns.Append("id", ADOX.DataTypeEnum.adVarWChar, 50);
            userinfoTable.Columns.Append("userid", ADOX.DataTypeEnum.adVarWChar, 50);
            userinfoTable.Columns.Append("psw", ADOX.DataTypeEnum.adVarWChar, 50);
            userinfoTable.Columns.Append("groupname", ADOX.DataTypeEnum.adVarWChar, 50);
            userinfoTable.Columns.Append("devicename", ADOX.DataTypeEnum.adLongVarWChar, 203);
            userinfoTable.Columns.Append("statu", ADOX.DataTypeEnum.adVarWChar, 50);
            userinfoTable.Columns.Append("permission", ADOX.DataTypeEnum.adVarWChar, 50);
            // Column order matters here: the external-database check below reads this table by
            // index, with 0 servername, 1 server, 2 databasename, 3 userid, 4 psw and 5 statu.
            databaseinfoTable.Columns.Append("servername", ADOX.DataTypeEnum.adVarWChar, 50);
            databaseinfoTable.Columns.Append("server", ADOX.DataTypeEnum.adVarWChar, 50);
            databaseinfoTable.Columns.Append("databasename", ADOX.DataTypeEnum.adVarWChar, 50);
            databaseinfoTable.Columns.Append("userid", ADOX.DataTypeEnum.adVarWChar, 50);
            databaseinfoTable.Columns.Append("psw", ADOX.DataTypeEnum.adVarWChar, 50);
            databaseinfoTable.Columns.Append("statu", ADOX.DataTypeEnum.adVarWChar, 50);
            // The languages column of stmp is read at startup to choose the UI culture.
            stmpTable.Columns.Append("server", ADOX.DataTypeEnum.adVarWChar, 50);
            stmpTable.Columns.Append("userid", ADOX.DataTypeEnum.adVarWChar, 50);
            stmpTable.Columns.Append("psw", ADOX.DataTypeEnum.adVarWChar, 50);
            stmpTable.Columns.Append("sender", ADOX.DataTypeEnum.adVarWChar, 50);
            stmpTable.Columns.Append("email1", ADOX.DataTypeEnum.adVarWChar, 50);
            stmpTable.Columns.Append("email2", ADOX.DataTypeEnum.adVarWChar, 50);
            stmpTable.Columns.Append("email3", ADOX.DataTypeEnum.adVarWChar, 50);
            stmpTable.Columns.Append("period", ADOX.DataTypeEnum.adVarWChar, 50);
            stmpTable.Columns.Append("temperature", ADOX.DataTypeEnum.adVarWChar, 50);
            stmpTable.Columns.Append("languages", ADOX.DataTypeEnum.adVarWChar, 50);
            stmpTable.Columns.Append("ssl", ADOX.DataTypeEnum.adVarWChar, 50);
            eventsTable.Columns.Append("hostnanme", ADOX.DataTypeEnum.adVarWChar, 50);
            eventsTable.Columns.Append("eventtime", ADOX.DataTypeEnum.adVarWChar, 50);
            eventsTable.Columns.Append("ip", ADOX.DataTypeEnum.adVarWChar, 50);
            eventsTable.Columns.Append("pdu", ADOX.DataTypeEnum.adVarWChar, 50);
            eventsTable.Columns.Append("event", ADOX.DataTypeEnum.adLongVarWChar, 203);
            eventsTable.Columns.Append("curent", ADOX.DataTypeEnum.adVarWChar, 50);

            groupinfoTable.Columns.Append("groupname", ADOX.DataTypeEnum.adVarWChar, 50);
            groupinfoTable.Columns.Append("grouptime", ADOX.DataTypeEnum.adVarWChar, 50);
            groupinfoTable.Columns.Append("curent", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfo2Table.Columns.Append("ip", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfo2Table.Columns.Append("pduname", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfo2Table.Columns.Append("pdutime", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfo2Table.Columns.Append("curent", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfo2Table.Columns.Append("pdukw", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfo2Table.Columns.Append("pdukwh", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfo2Table.Columns.Append("pduv", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfo2Table.Columns.Append("pdua", ADOX.DataTypeEnum.adVarWChar, 50);
            pduinfo2Table.Columns.Append("pdupf", ADOX.DataTypeEnum.adVarWChar, 50);


            communitytypeTable.Columns.Append("ip", ADOX.DataTypeEnum.adVarWChar, 50);
            communitytypeTable.Columns.Append("communityname", ADOX.DataTypeEnum.adVarWChar, 50);

            // If the tables already exist, the first Append throws and the outer catch skips the
            // rest of this block, including the seed inserts. So seeding happens only when the
            // tables are new. For example, on a second run pduinfo already exists, Append fails at
            // once, and the admin rows are not inserted again.
            try
            {
                cat.Tables.Append(pduinfoTable);
                cat.Tables.Append(userinfoTable);
                cat.Tables.Append(databaseinfoTable);
                cat.Tables.Append(stmpTable);
                cat.Tables.Append(eventsTable);
                cat.Tables.Append(groupinfoTable);
                cat.Tables.Append(pduinfo2Table);
                cat.Tables.Append(communitytypeTable);
                // Each insert below opens and closes this connection on its own, so one failed
                // insert does not stop the others.
                OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                // Seeds the first admin row, with a non-empty password and no group. This is the
                // row the login check can match.
                String sql = "insert into userinfo(id,userid,psw,groupname,devicename,statu,permission) values ('1','admin','1234','','','0','')";
                try
                {
                    con.Open();
                    OleDbCommand cmd = new OleDbCommand(sql, con);
                    cmd.ExecuteNonQuery();

                }
                catch (Exception exp)
                {
                }
                finally
                {
                    con.Close();
                }
                // A second row for the same user name, with an empty password and a group name.
                // The login check rejects empty stored passwords, so this row never signs anyone
                // in; it only carries the group.
                sql = "insert into userinfo(id,userid,psw,groupname,devicename,statu,permission) values ('1','admin','','group','','0','')";
                try
                {
                    con.Open();
                    OleDbCommand cmd = new OleDbCommand(sql, con);
                    cmd.ExecuteNonQuery();

                }
                catch (Exception exp)
                {
                }
                finally
                {
                    con.Close();
                }
                // Default settings row: period 15, languages 'en' so the first start uses English,
                // and ssl 'N'. This is the only seed insert that reports its failure to the user.
                sql = "insert into stmp(server,userid,psw,sender,email1,email2,email3,period,temperature,languages, ssl) values ('','','','','','','','15','c','en','N' )";
                try
                {
                    con.Open();
                    OleDbCommand cmd = new OleDbCommand(sql, con);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }
                finally
                {
                    con.Close();
                }
                // One databaseinfo row with statu '0', so the external-database check below finds
                // nothing enabled until the settings are changed.
                sql = "insert into databaseinfo(servername,server,databasename,userid,psw,statu) values ('','','','','','0')";
                try
                {
                    con.Open();
                    OleDbCommand cmd = new OleDbCommand(sql, con);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception exp)
                {
                }
                finally
                {
                    con.Close();
                }
            }
            catch (Exception exp)
            {
            }

            // Drops the catalog objects before the ADODB connection is closed. DoEvents lets
            // pending window messages run in between.
            pduinfoTable = null;
            userinfoTable = null;
            databaseinfoTable = null;
            stmpTable = null;
            cat = null;
            System.Windows.Forms.Application.DoEvents();
            adoConnection.Close();
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            conn.Open();
            try
            {
                OleDbCommand command = new OleDbCommand();
                command.CommandType = CommandType.Text;
                command.Connection = conn;
                // Every databaseinfo row is checked in turn.
                command.CommandText = "SELECT* FROM databaseinfo ";
                OleDbDataReader reader = command.ExecuteReader();
                DataTable table = new DataTable();
                int count = reader.FieldCount;
                for (int i = 0; i < count; i++)
                {
                    String columnName = reader.GetName(i);
                    table.Columns.Add(columnName);
                }
                while (reader.Read())
                {
                    // Only rows whose statu column, at index 5, is '1' are tried. With the seeded
                    // row set to '0', nothing happens here.
                    if (reader[5].ToString() == "1")
                    {
                        // For 'mysql', builds a connection string from the row's server, user,
                        // password and database columns. The connection is opened only to test
                        // that the server can be reached.
                        if (reader[0].ToString() == "mysql")
                        {
                            try
                            {
                                string serverConnectionString = "server=" + reader[1] + ";uid=" + reader[3] + ";pwd=" + reader[4] + ";database=" + reader[2];
                                MySqlConnection serverConnection = new MySqlConnection(serverConnectionString);
                                MySqlCommand serverCommand = serverConnection.CreateCommand();
                                serverConnection.Open();

                            }
                            catch (Exception exp)
                            {
                                DialogResult result;
                                // On failure the user chooses. Yes opens the settings form as a
                                // separate window while loading continues. No shows a farewell and
                                // asks this form to close.
                                result = MessageBox.Show(exp.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result == DialogResult.Yes)
                                {
                                    databassetting settingsForm = new databassetting();
                                    settingsForm.TopLevel = true;
                                    settingsForm.Show();
                                }
                                if (result == DialogResult.No)
                                {
                                    MessageBox.Show("Good bye");
                                    // Close does not end this method: the remaining rows and the
                                    // later steps of Load still run.
                                    Close();
                                }
                            }
                        }

                        // Same test as above, but for 'mssql', using the SQL Server client. A
                        // row's servername can match at most one of the two names.
                        if (reader[0].ToString() == "mssql")
                        {
                            try
                            {
                                String serverConnectionString = "server=" + reader[1] + ";uid=" + reader[3] + ";pwd=" + reader[4] + ";database=" + reader[2];
                                SqlConnection serverConnection = new SqlConnection(serverConnectionString);
                                SqlCommand serverCommand = serverConnection.CreateCommand();
                                serverConnection.Open();
                            }
                            catch (Exception exp)
                            {
                                DialogResult result;
                                result = MessageBox.Show(exp.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result == DialogResult.Yes)
                                {
                                    databassetting settingsForm = new databassetting();
                                    settingsForm.TopLevel = true;
                                    settingsForm.Show();
                                }
                                if (result == DialogResult.No)
                                {
                                    MessageBox.Show("Good bye");
                                    Close();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // A failure while reading the settings table is shown, and loading goes on.
                MessageBox.Show(exp.Message);
            }
            conn = new OleDbConnection();
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            conn.Open();
            try
            {
                OleDbCommand command = new OleDbCommand();
                command.CommandType = CommandType.Text;
                command.Connection = conn;
                // Reads the language code. Every stmp row is visited, so with several rows the
                // last known code wins. An unknown code leaves the current culture unchanged.
                command.CommandText = "SELECT languages FROM stmp";
                OleDbDataReader reader = command.ExecuteReader();
                DataTable table = new DataTable();
                int count = reader.FieldCount;
                for (int i = 0; i < count; i++)
                {
                    String columnName = reader.GetName(i);
                    table.Columns.Add(columnName);
                }
                while (reader.Read())
                {
                    string[] values = new string[count];
                    if (reader[0].ToString() == "en")
                    {
                        // Sets both the UI culture, which picks the localized resources, and the
                        // culture used for formatting.
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");
                        // Clearing the controls and running InitializeComponent again rebuilds
                        // them, and ApplyResources then loads the text and layout for the new UI
                        // culture. Without this, the form would keep the strings it was first
                        // built with.
                        this.Controls.Clear();
                        this.InitializeComponent();
                    }
                    else if (reader[0].ToString() == "zh")
                    {
                        // 'zh' maps to Chinese as used in Taiwan.
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-TW");
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-TW");
                        this.Controls.Clear();
                        this.InitializeComponent();
                    }
                    else if (reader[0].ToString() == "ru")
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ru");
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru");
                        this.Controls.Clear();
                        this.InitializeComponent();
                    }
                    else if (reader[0].ToString() == "zh2")
                    {
                        // 'zh2' maps to Simplified Chinese.
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-Hans");
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-Hans");
                        this.Controls.Clear();
                        this.InitializeComponent();
                    }
                    else if (reader[0].ToString() == "jp")
                    {
                        // 'jp' maps to the 'ja' culture name.
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ja");
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ja");
                        this.Controls.Clear();
                        this.InitializeComponent();
                    }
                }
                reader.Close();
                command.Dispose();
                conn.Close();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }

            OleDbConnection statusConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            // Clears the statu flag on every user row at each start. A successful login sets it
            // back to '1' for the signed-in name.
            String statusSql = "update userinfo set statu='0'";
            try
            {
                statusConnection.Open();
                OleDbCommand cmd = new OleDbCommand(statusSql, statusConnection);
                cmd.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                // A failed reset is shown, and the form still finishes loading.
                MessageBox.Show(exp.Message);
            }
            finally
            {
                statusConnection.Close();
            }

        }
        /// <summary>
        /// Looks up the rows whose userid equals the typed name and walks them until one has a
        /// matching, non-empty password. The name 'admin' leads to form1; any other name leads to
        /// Form3, which gets the row's permission. On success the flag is set, this form hides, the
        /// chosen window runs modally and the message loop is ended. With no match, an error
        /// message is shown.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            conn.Open();
            try
            {
                OleDbCommand command = new OleDbCommand();
                command.CommandType = CommandType.Text;
                command.Connection = conn;
                command.CommandText = "SELECT userid,psw,permission FROM userinfo where userid= ?";
                // OleDb fills ? placeholders by position, so the parameter name is not matched
                // against the query. The typed name is passed as a value and is not pasted into
                // the SQL.
                command.Parameters.AddWithValue("@userid", textBox1.Text);
                OleDbDataReader reader = command.ExecuteReader();
                DataTable table = new DataTable();
                int count = reader.FieldCount;
                for (int i = 0; i < count; i++)
                {
                    String columnName = reader.GetName(i);
                    table.Columns.Add(columnName);
                }
                while (reader.Read())
                {
                    string[] values = new string[count];
                    // Takes the admin path only when the typed name is exactly 'admin' and equals
                    // the stored userid. The & operator evaluates both sides, which makes no
                    // difference here because both are plain comparisons.
                    if (textBox1.Text == reader[0].ToString() & textBox1.Text == "admin")
                    {
                        // With the seeded rows, typing admin and the stored password matches the
                        // first row. Typing admin with an empty password box matches neither row,
                        // because the second row's empty password is rejected.
                        if (textBox2.Text == reader[1].ToString() & reader[1].ToString() != "") // group rows hold no password
                        {
                            form1 adminWindow = new form1();
                            // The admin window receives the signed-in user name.
                            adminWindow.TextBoxMsg = textBox1.Text;
                            OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                            // Marks every row with this userid as signed in, including a group row
                            // with the same name.
                            String sql = "update userinfo set statu='1' where userid=?";
                            try
                            {
                                con.Open();
                                OleDbCommand cmd = new OleDbCommand(sql, con);
                                cmd.Parameters.AddWithValue("@userid", textBox1.Text);
                                cmd.ExecuteNonQuery();

                            }
                            catch (Exception exp)
                            {
                                MessageBox.Show(exp.Message);
                            }
                            finally
                            {
                                con.Close();
                            }
                            // The form is hidden rather than closed, so it stays alive while the
                            // modal window runs.
                            this.Hide();
                            // Blocks until the admin window closes. Its result does not change
                            // what happens next.
                            System.Windows.Forms.DialogResult result = adminWindow.ShowDialog();
                            if (result == DialogResult.OK)
                            {
                            }
                            // The main window's Application.Exit has disposed this window too, and under
                            // Mono the quit message for a disposed main window is lost: one posted from
                            // another thread ends the message loop.
                            new Thread(Application.ExitThread).Start();
                            // Leaves at once, so the error message after the loop is not shown.
                            return;
                        }
                    }
                    else
                    {
                        // Any other name takes this path, with the same password rule.
                        if (textBox2.Text == reader[1].ToString() & reader[1].ToString() != "") // group rows hold no password
                        {
                            Form3 userWindow = new Form3();
                            // Index 2 is the permission column, and it is passed to the user
                            // window instead of the user name.
                            string permission = reader[2].ToString();
                            userWindow.TextBoxMsg = reader[2].ToString();
                            OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                            String sql = "update userinfo set statu='1' where userid=?";
                            try
                            {
                                con.Open();
                                OleDbCommand cmd = new OleDbCommand(sql, con);
                                cmd.Parameters.AddWithValue("@userid", textBox1.Text);
                                cmd.ExecuteNonQuery();

                            }
                            catch (Exception exp)
                            {
                                MessageBox.Show(exp.Message);
                            }
                            finally
                            {
                                con.Close();
                            }
                            this.Hide();
                            // Blocks until the user window closes.
                            System.Windows.Forms.DialogResult result = userWindow.ShowDialog();
                            if (result == DialogResult.OK)
                            {
                            }
                            // Same exit path as the admin branch above.
                            new Thread(Application.ExitThread).Start();
                            return;

                        }
                    }
                }
                // Reached only when no row matched, including when the name is unknown and the
                // reader returned no rows.
                MessageBox.Show("username or password error");
                reader.Close();
                command.Dispose();
                conn.Close();
            }
            catch (Exception exp)
            {
                // Failures while querying or updating are shown as a message.
                MessageBox.Show(exp.Message);
            }
        }
        /// <summary>
        /// Pressing Return in the password box runs the same login check as clicking button1.
        /// </summary>
        private void textBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == "Return")
            {
                button1_Click(sender, e);
            }
        }
    }
}
