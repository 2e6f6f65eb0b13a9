/*
 * Handles Form3's previous-page button for the event log grid, the timed device status pass, and
 * window, tray, menu and language events. The previous-page handler reads the database choice from
 * the local Access table databaseinfo and lowers the page number in page2 by one. It then reloads
 * dataGridView5 from MySQL, SQL Server or the Access file, using a page size taken from comboBox3.
 * The timer handler rebuilds the status counters on each tick: it reads the device list of each
 * polled group, seeds form-level state dictionaries, starts one sendemail thread per device and
 * counts each device as unreachable, critical, warning or normal. The language handlers change the
 * thread culture, rebuild the form's controls and run Form3_Load again.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using SnmpSharpNet;
using System.Net;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ServiceProcess;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using System.Management;
using System.Data;
using System.Threading;
using Microsoft.Win32;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using System.Drawing.Imaging;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Win32.SafeHandles;


namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {
        #region main form 1 event


        /// <summary>
        /// Moves the event log grid back one page. The page number is lowered before the query is
        /// built, so the query fetches the page being moved to; at page 1 nothing is reloaded.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            // Not set back in this method; it stays while the queries below block the UI thread.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // Nothing is loaded until a page size has been chosen.
            if (comboBox3.SelectedItem != null)
            {
                // Shows deviceid before any query runs, even when the page does not change.
                label38.Text = "Hotname:         " + deviceid;
                //connect to the second tab view
                OleDbConnection settingsConnection = new OleDbConnection();
                // The local Access file holds the databaseinfo settings and, in the fallback
                // branch, the events table itself.
                settingsConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                settingsConnection.Open();

                try
                {
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = settingsConnection;
                    cmd.CommandText = "Select * from databaseinfo ";
                    OleDbDataReader datareader = cmd.ExecuteReader();
                    DataTable dt_schema = new DataTable();
                    int count = datareader.FieldCount;
                    for (int i = 0; i < count; i++)
                    {
                        string name = datareader.GetName(i);
                        dt_schema.Columns.Add(name);
                    }

                    // Columns of databaseinfo are read by position: 0 is the server type, 1 the
                    // server, 2 the database name, 3 the user, 4 the password and 5 the flag
                    // tested next.
                    while (datareader.Read())
                    {
                        // A row whose sixth column is "1" sends the query to the MySQL or SQL
                        // Server named in it; any other value reads the events from the local
                        // Access file. With "1" and a type that is neither "mysql" nor "mssql",
                        // nothing is loaded.
                        if (datareader[5].ToString() == "1")
                        {
                            if (datareader[0].ToString() == "mysql")//choose the database 
                            {
                                // Only a page above 1 has a previous page. page2 must hold an
                                // integer; other text throws here and ends in the outer catch's
                                // message box.
                                if (int.Parse(page2.Text) > 1)
                                {
                                    // Query for the first page: the oldest N events by eventtime,
                                    // N being the chosen page size.
                                    string sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime LIMIT " + comboBox3.SelectedItem.ToString();
                                    // Lowered before the offset is computed, so the offset counts
                                    // only the pages before the new one.
                                    page2.Text = (int.Parse(page2.Text) - 1).ToString();
                                    if (page2.Text == "1")
                                    {
                                        
                                    }
                                    else
                                    {
                                        // Example: page size 20, page 3 becomes 2, giving LIMIT
                                        // 20,20.
                                        sql = "Select  eventtime,ip,pdu,event from events ORDER BY eventtime LIMIT " + (int.Parse(comboBox3.SelectedItem.ToString()) * (int.Parse(page2.Text) - 1)).ToString() + "," + comboBox3.SelectedItem.ToString();
                                    }

                                    MySqlConnection conn = null;
                                    try
                                    {
                                        // Server, database and login come from the databaseinfo
                                        // row being read.
                                        string connStr = "server=" + datareader[1].ToString() + ";uid=" + datareader[3].ToString() + ";pwd=" + datareader[4].ToString() + ";database=" + datareader[2].ToString();
                                        conn = new MySqlConnection(connStr);
                                        MySqlCommand cmd1 = conn.CreateCommand();
                                        conn.Open();
                                        MySqlDataAdapter adapter = new MySqlDataAdapter(sql, conn);
                                        DataTable eventTable = new DataTable("log");
                                        adapter.Fill(eventTable);
                                        // Binding replaces the previous page. The grid builds its
                                        // columns from the four selected fields in order, and the
                                        // index-based header and width settings below depend on
                                        // that order.
                                        dataGridView5.DataSource = eventTable;
                                        //set the column name
                                        dataGridView5.Columns[0].HeaderText = "Time";
                                        dataGridView5.Columns[1].HeaderText = "IP";
                                        dataGridView5.Columns[2].HeaderText = "PDU";
                                        dataGridView5.Columns[3].HeaderText = "Evevt";
                                        dataGridView5.Columns[0].Width = 220;
                                        dataGridView5.Columns[1].Width = 160;
                                        dataGridView5.Columns[2].Width = 100;
                                        dataGridView5.Columns[3].Width = 430;

                                    }
                                    catch (Exception ee)
                                    {
                                        // ee is concatenated whole, so the dialog shows the
                                        // exception's type, message and stack trace ahead of the
                                        // question.
                                        DialogResult dr = MessageBox.Show(ee + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (dr == DialogResult.Yes)
                                        {
                                            // The settings form opens without blocking; this
                                            // handler neither waits for it nor retries the query.
                                            databassetting settingsForm = new databassetting();
                                            settingsForm.TopLevel = true;
                                            settingsForm.Show();
                                        }
                                        if (dr == DialogResult.No)
                                        {
                                            // Closing Form3 raises Form3_FormClosed, which exits
                                            // the whole application.
                                            MessageBox.Show("Good bye");
                                            this.Close();
                                        }
                                    }
                                    finally
                                    {
                                        // Runs on success and on failure; conn is still null only
                                        // when building the connection itself threw.
                                        if (conn != null) conn.Close();
                                    }

                                }
                            }
                            else if (datareader[0].ToString() == "mssql")//choose the database(sqlserver)
                            {
                                // Same page rule as the MySQL branch: page 1 has no previous page.
                                if (int.Parse(page2.Text) > 1)
                                {
                                    string sql = "Select TOP " + comboBox3.SelectedItem.ToString() + " eventtime,ip,pdu,event from events ORDER BY eventtime";
                                    // Example: page size 10 and page 4 become page 3, so the NOT
                                    // IN subquery takes the first 20 eventtime values and the
                                    // outer TOP 10 returns up to ten rows after them.
                                    page2.Text = (int.Parse(page2.Text) - 1).ToString();
                                    if (page2.Text == "1")
                                    {

                                    }
                                    else
                                    {
                                        // Skips the first page-size × (page − 1) eventtime values
                                        // in ascending order. Rows sharing an excluded eventtime
                                        // are all left out together.
                                        sql = "Select TOP " + comboBox3.SelectedItem.ToString() + " eventtime,ip,pdu,event from events  where [eventtime]NOT IN" +
                                        " (Select TOP " + (int.Parse(comboBox3.SelectedItem.ToString()) * (int.Parse(page2.Text) - 1)).ToString() + " [eventtime] from events  ORDER BY [eventtime] ) ORDER BY [eventtime]";
                                    }
                                    // Declared before the try so that the finally block can close
                                    // it.
                                    SqlConnection conn = null;
                                    try
                                    {
                                        // Same connection string layout as the MySQL branch,
                                        // passed to SqlConnection.
                                        string connStr = "server=" + datareader[1].ToString() + ";uid=" + datareader[3].ToString() + ";pwd=" + datareader[4].ToString() + ";database=" + datareader[2].ToString();
                                        conn = new SqlConnection(connStr);
                                        SqlCommand cmd1 = conn.CreateCommand();
                                        conn.Open();
                                        SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
                                        DataTable eventTable = new DataTable("log");
                                        adapter.Fill(eventTable);
                                        dataGridView5.DataSource = eventTable;
                                        //set the column name
                                        dataGridView5.Columns[0].HeaderText = "Time";
                                        dataGridView5.Columns[1].HeaderText = "IP";
                                        dataGridView5.Columns[2].HeaderText = "PDU";
                                        dataGridView5.Columns[3].HeaderText = "Evevt";
                                        dataGridView5.Columns[0].Width = 220;
                                        dataGridView5.Columns[1].Width = 160;
                                        dataGridView5.Columns[2].Width = 100;
                                        dataGridView5.Columns[3].Width = 430;


                                    }
                                    catch (Exception ee)
                                    {
                                        DialogResult dr = MessageBox.Show(ee + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (dr == DialogResult.Yes)
                                        {
                                            databassetting settingsForm = new databassetting();
                                            settingsForm.TopLevel = true;
                                            settingsForm.Show();
                                        }
                                        if (dr == DialogResult.No)
                                        {
                                            MessageBox.Show("Good bye");
                                            this.Close();
                                        }
                                    }
                                    finally
                                    {
                                        if (conn != null) conn.Close();
                                    }


                                }
                            }
                        }
                        else //choose the database (access)
                        {
                            // Reached for any databaseinfo row whose flag is not "1".
                            if (int.Parse(page2.Text) > 1)
                            {
                                // The events are read from the same local file that holds the
                                // settings, over a second connection.
                                string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                // Access SQL has no LIMIT, so the first page uses TOP alone, as
                                // the SQL Server branch does.
                                string sql = "Select TOP " + comboBox3.SelectedItem.ToString() + " eventtime,ip,pdu,event from events ORDER BY eventtime";
                                page2.Text = (int.Parse(page2.Text) - 1).ToString();
                                if (page2.Text == "1")
                                {

                                }
                                else
                                {

                                    // Same paging as the SQL Server branch, run against the local
                                    // Access file: the pages before the new one are skipped.
                                    sql = "Select TOP " + comboBox3.SelectedItem.ToString() + " eventtime,ip,pdu,event from events where [eventtime]NOT IN" +
                                     " (Select TOP " + (int.Parse(comboBox3.SelectedItem.ToString()) * (int.Parse(page2.Text) - 1)).ToString() + " [eventtime] from events  ORDER BY [eventtime] ) ORDER BY [eventtime]";
                                }
                                OleDbConnection conn = new OleDbConnection(strCon);
                                OleDbCommand oleDbCommand = new OleDbCommand(sql, conn);
                                conn.Open();
                                oleDbCommand.CommandType = CommandType.Text;
                                OleDbDataAdapter adapter = new OleDbDataAdapter(oleDbCommand);
                                DataTable eventTable = new DataTable();
                                // The finally closes the connection even when the query throws;
                                // the exception then reaches the outer catch, and the grid is not
                                // rebound.
                                try { adapter.Fill(eventTable); } finally { conn.Close(); }
                                dataGridView5.DataSource = eventTable;

                                //set the column name
                                dataGridView5.Columns[0].HeaderText = "Time";
                                dataGridView5.Columns[1].HeaderText = "IP";
                                dataGridView5.Columns[2].HeaderText = "PDU";
                                dataGridView5.Columns[3].HeaderText = "Evevt";
                                dataGridView5.Columns[0].Width = 220;
                                dataGridView5.Columns[1].Width = 160;
                                dataGridView5.Columns[2].Width = 100;
                                dataGridView5.Columns[3].Width = 430;





                            }
                        }
                    }
                }
                catch (Exception ee)
                {
                    // Failures outside the per-server catches, such as a bad page number or an
                    // Access query error, only show their message.
                    MessageBox.Show(ee.Message);
                }
                finally
                {
                    // Closes the settings connection whatever happened in the loop.
                    settingsConnection.Close();
                }
            }
        }
        #endregion

        #region events arouse from the form closed

        //form1 closed He will close all the forms
        private void Form3_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the message loop for every open form, including the settings and removal
            // windows, which are opened without an owner.
            Application.Exit();
        }

        //open the link in the browser
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel1.LinkVisited = true;//set theproperty, so the system will know you have clicked that
            System.Diagnostics.Process.Start("http://" + linkLabel1.Text);
        }

        //add event to the time trim
        private void timer2_Tick(object sender, EventArgs e)
        {
            // sumstatu holds the previous tick's total of normal, warning and critical devices. It
            // is read from the labels before they are zeroed below and leaves out unreachable
            // devices.
            sumstatu = int.Parse(normal.Text) + int.Parse(warninglable.Text) + int.Parse(criticallable.Text);
            // Every counter restarts from zero, so the labels reflect only the pass that follows.
            criticallable.Text = "0";
            warninglable.Text = "0";
            normal.Text = "0";
            alljj = 0;
            normalCount = 0;
            unreachableCount = 0;
            unreachable.Text = "0";
            // Reads the groups and their device lists from the local Access file.
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            conn.Open();


            try
            {
                // indexnum is the top-level tree node of the group being read; node 0 is set
                // separately below, so groups start at 1.
                indexnum = 1;
                OleDbCommand cmd = new OleDbCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Connection = conn;
                // Only groups whose statu is '1' are polled, and devicename holds their
                // comma-separated device addresses.
                cmd.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1' ";
                OleDbDataReader datareader = cmd.ExecuteReader();
                DataTable dt_schema = new DataTable();
                int count = datareader.FieldCount;
                for (int i = 0; i < count; i++)
                {
                    string name = datareader.GetName(i);
                    dt_schema.Columns.Add(name);
                }
                while (datareader.Read())
                {
                    string[] rowList = new string[count];
                    // A local, so a tick does not replace the group the user selected.
                    string groupname = datareader[0].ToString();
                    // devicename is a form field, so after the tick it holds the device list of
                    // the last row read.
                    devicename = datareader[1].ToString();

                    // A row with an empty groupname is skipped without advancing indexnum and
                    // takes no tree node; a named group with no devices still advances it.
                    if (groupname != "") //choose the database and make sure there is data in the folder groupname
                    {

                        if (devicename != "")//make cure there is data
                        {
                            string[] devicelist = devicename.Split(',');//split the devicename 1.1.1.1,1.1.1.2
                            // indexjj numbers the devices within a group from 0; alljj numbers
                            // them across all groups for the tick. Example: group A with two
                            // devices and group B with one give A's devices indexnum 1, indexjj 0
                            // and 1, alljj 0 and 1, and give B's device indexnum 2, indexjj 0,
                            // alljj 2.
                            indexjj = 0;
                            foreach (String device in devicelist)
                            {
                                
                                // Reset for each device before its thread is started.
                                warningCount = 0;
                                criticalCount = 0;

                                // ip is a form field that is overwritten on each pass; the thread
                                // below gets the address inside its own start string.
                                ip = device;
                                try
                                {
                                    // Dictionary.Add throws ArgumentException when the ip is
                                    // already a key. States recorded on earlier ticks therefore
                                    // survive, and only an ip seen for the first time starts as
                                    // normal. If any of the six Adds throws, the ones after it are
                                    // skipped.
                                    eventtemp.Add(ip, "normal");
                                    eventtemp2.Add(ip, "normal");
                                    eventhumidity.Add(ip, "normal");
                                    eventhumidity2.Add(ip, "normal");

                                    eventcurrent.Add(ip, "normal");
                                    eventpercurrent.Add(ip, "normal");
                                }
                                catch (ArgumentException)
                                {

                                }
                                //every threads to check whether the device is reach
                                #region 


                                OctetString community = new OctetString("public");
                                AgentParameters param = new AgentParameters(community);
                                param.Version = SnmpVersion.Ver1;
                                IpAddress agent = new IpAddress(ip);

                                UdpTarget target = new UdpTarget((IPAddress)agent, 161, 500, 0);

                                Pdu pdu = new Pdu(PduType.Get);
                                pdu.VbList.Add("1.3.6.1.2.1.1.1.0");

                                try
                                {
                                    // Sets the root node and this group's node to image 0. An
                                    // indexnum beyond the tree's top-level nodes throws into the
                                    // empty catch, which also skips starting this device's thread.
                                    treeView1.Nodes[0].ImageIndex = 0;
                                    treeView1.Nodes[int.Parse(indexnum.ToString())].ImageIndex = 0;
                                    treeView1.Nodes[0].SelectedImageIndex = 0;
                                    treeView1.Nodes[int.Parse(indexnum.ToString())].SelectedImageIndex = 0;
                                    ParameterizedThreadStart threadStart;
                                    // sendemail takes a single object, so the four values are
                                    // packed into one string as ip,indexnum,indexjj,alljj; for B's
                                    // device in the example above, that is its ip followed by
                                    // ",2,0,2".
                                    threadStart = new ParameterizedThreadStart(sendemail);
                                    Thread thread = new Thread(threadStart);
                                    thread.Start(ip + "," + indexnum.ToString() + "," + indexjj.ToString() + "," + alljj.ToString());
                                }
                                catch (Exception ee)
                                {

                                }
#endregion

                                //add event to the interface
                                if (pduadd2("1.3.6.1.2.1.1.1.0", ip) == "iperror" & eventtemp[ip] == "normal" & eventtemp2[ip] == "normal" & eventhumidity[ip] == "normal" & eventcurrent[ip] == "normal") //judge device whether is reach
                                {
                                    // Reached when pduadd2 returns "iperror" while eventtemp,
                                    // eventtemp2, eventhumidity and eventcurrent are all "normal";
                                    // eventhumidity2 and eventpercurrent are not checked here. The
                                    // & operators do not short-circuit, so pduadd2 is called for
                                    // every device.
                                    unreachableCount = unreachableCount + 1;
                                }
                                else
                                {

                                    // The order sets precedence: any overload or critical outlet
                                    // is critical before any warning or limit breach is looked at.
                                    // A device whose states match none of these strings is counted
                                    // nowhere.
                                    if (eventcurrent[ip] == "overload" | eventpercurrent[ip] == "overload" | eventcurrent[ip] == "critical" | eventpercurrent[ip] == "critical")
                                    {
                                        // The count is kept in the label text itself and parsed
                                        // back on each increment.
                                        criticallable.Text = (int.Parse(criticallable.Text) + 1).ToString();
                                    }
                                    else if (eventpercurrent[ip] == "warning" | eventcurrent[ip] == "warning" | eventtemp[ip] == "upper" | eventtemp2[ip] == "upper" | eventtemp[ip] == "lower" | eventtemp2[ip] == "lower" | eventhumidity[ip] == "upper" | eventhumidity2[ip] == "upper" | eventhumidity[ip] == "lower" | eventhumidity2[ip] == "lower")
                                    {
                                        // Warnings are counted only while the root node's image
                                        // index and selected image index both differ from 3. They
                                        // were set to 0 for each device just before this check.
                                        if (!(treeView1.Nodes[0].ImageIndex == 3) & !(treeView1.Nodes[0].SelectedImageIndex == 3))
                                        {
                                            warninglable.Text = (int.Parse(warninglable.Text) + 1).ToString();
                                        }
                                    }
                                    else if (eventpercurrent[ip] == "normal" | eventcurrent[ip] == "normal" | eventtemp[ip] == "normal" | eventtemp2[ip] == "normal" | eventhumidity[ip] == "normal" | eventhumidity2[ip] == "normal")
                                    {
                                        // A single state still at "normal" is enough here, since
                                        // the checks are joined with |.
                                        normal.Text = (int.Parse(normal.Text) + 1).ToString();
                                    }

                                }
                                // Both indexes also advance for unreachable devices, so the values
                                // sent to later threads stay in step with the device list.
                                indexjj = indexjj + 1;
                                alljj = alljj + 1;


                            }




                        }

                        indexnum = indexnum + 1;//change the ityemid in treeview


                    }
                }

                // Set only after every group is read; during the loop the count lives in unreachableCount.
                unreachable.Text = unreachableCount.ToString();
                // These closes run only on success; the finally block closes the connection again,
                // which OleDbConnection allows.
                datareader.Close();
                cmd.Dispose();
                conn.Close();

            }
            catch (Exception ee)
            {
                // A failure ends this tick's pass. The counters keep the values they had reached,
                // and unreachable stays "0" because it is only set after the loop.
                MessageBox.Show(ee.Message);
            }
            finally { conn.Close(); }


        }

        //click the icon of the taskbar of the system tray
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Show makes the form visible before its window state returns to Normal.
            if (this.WindowState == FormWindowState.Minimized) //if system is mini,then open the current form screen
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
            }
            // Runs in every window state, so a double-click also brings an already open window to
            // the front.
            this.Activate();
            this.Focus();
        }


        private void Form3_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        //exit the main form 
        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
            // Closes all forms, which raises Form3_FormClosed, and ends the message loop.
            Application.Exit(); //program end

        }

        private void contextMenuStrip4_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        #endregion

        private void removePerOutletDataLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the removal window without an owner and without waiting, so the main form
            // stays usable.
            removiepo removeForm = new removiepo();
            removeForm.TopLevel = true;
            removeForm.Show();
        }

        //language setting
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CurrentUICulture selects the resource set the rebuilt controls load; CurrentCulture
            // also changes number and date formatting on the UI thread.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");
            // Clearing and re-running InitializeComponent rebuilds every control under the new
            // culture so the localized resources are loaded again; the old timers go with their
            // container first, so only the new ones poll. Form3_Load then fills them again. As in
            // the load's rebuild, deviceid is cleared: the rebuilt outlet grid is empty.
            deviceid = "";
            this.components.Dispose();
            this.Controls.Clear();
            this.InitializeComponent();
            Form3_Load(sender, e);
        }

        /// <summary>
        /// Same rebuild as the English handler, using the zh-TW culture.
        /// </summary>
        private void 中文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-TW");
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-TW");
            deviceid = "";
            this.components.Dispose();
            this.Controls.Clear();
            this.InitializeComponent();
            Form3_Load(sender, e);
        }

        /// <summary>
        /// Same rebuild again, using the ru culture.
        /// </summary>
        private void rUSSIANToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ru");
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru");
            deviceid = "";
            this.components.Dispose();
            this.Controls.Clear();
            this.InitializeComponent();
            Form3_Load(sender, e);

        }

        /// <summary>
        /// Opens the language chooser without waiting. The handler added after Show runs Form3_Load
        /// again when the chooser closes, with the chooser as sender and its FormClosedEventArgs as
        /// arguments; no controls are rebuilt on that path.
        /// </summary>
        private void languagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            languages languageForm = new languages();
            languageForm.TopLevel = true;
            languageForm.Show();
            languageForm.FormClosed += Form3_Load;
        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not from a finalizer,
        /// before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
