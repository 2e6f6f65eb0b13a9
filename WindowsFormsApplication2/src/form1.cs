/*
 * Main monitoring window: on load it reads a stored language code and polling period from a local
 * Access database, rebuilds its controls under that culture, then builds a tree of groups and
 * devices from the userinfo table, probing each device over SNMP v1 with the "public" community.
 * Selecting a tree node sets shared fields (level, groupname, deviceid, lv3name) that the grids
 * and poll threads read, and starts a poll thread for the selected device. timer1 restarts that
 * device poll and starts group load and save threads on every tick. Some menu items stop polling
 * and open a dialog whose FormClosed event reruns form1_Load, which rebuilds the tree and restarts
 * the timers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SnmpSharpNet;
using System.Data.OleDb;
using System.Net.Mail;
using MySql.Data.MySqlClient;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.ServiceProcess;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Win32;



namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        /// <summary>
        /// Controls created here are thrown away and rebuilt when form1_Load applies a stored
        /// language, so references to designer controls taken before the load no longer point at
        /// the displayed controls.
        /// </summary>
        public form1()
        {
            InitializeComponent();
        }

        public string TextBoxMsg { get; set; }

        /// <summary>
        /// Runs at startup and also as the FormClosed handler of several dialogs, so sender can be
        /// this form, the languages dialog or another child form. Everything below sits in one try,
        /// so a failure to open the database skips the whole tree build.
        /// </summary>
        private void form1_Load(object sender, EventArgs e)
        {
            // While this flag is true timer1_Tick returns at once, so no poll thread starts while
            // the tree and counters are being rebuilt.
            _form_load = true;
            // 此部分是進入頁面時，要顯示現在時間	
            dateTimePicker5.Value = System.DateTime.Now;
            dateTimePicker6.Value = System.DateTime.Now;
            dateTimePicker7.Value = System.DateTime.Now;
            dateTimePicker8.Value = System.DateTime.Now;
            dateTimePicker9.Value = System.DateTime.Now;
            dateTimePicker10.Value = System.DateTime.Now;
            try
            {



                OleDbConnection conn3 = new OleDbConnection();
                conn3.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + @"C:\pdu.mdb";
                // The same connection serves both the language and the period queries, and the
                // finally after the period query closes it.
                conn3.Open();


                try
                {

                    OleDbCommand cmd3 = new OleDbCommand();
                    cmd3.CommandType = CommandType.Text;
                    cmd3.Connection = conn3;
                    cmd3.CommandText = "SELECT languages FROM stmp";
                    OleDbDataReader reader3 = cmd3.ExecuteReader();
                    //读取行  
                    DataTable dt3 = new DataTable();
                    int fieldNum3 = reader3.FieldCount;
                    for (int i3 = 0; i3 < fieldNum3; i3++)
                    {
                        string str3 = reader3.GetName(i3);
                        dt3.Columns.Add(str3);
                    }
                    // The stored language is applied when the window loads and when the language
                    // settings close; a reload after a Language menu choice or another dialog keeps
                    // the window's language.
                    while (reader3.Read() && (sender == this || sender is languages))     //循环
                    {
                        string[] tudent = new String[fieldNum3];
                        // "en" maps to the invariant culture, so the neutral (default) resources
                        // are used; a value matching no branch leaves the current culture as it
                        // is.
                        if (reader3[0].ToString() == "en")
                        {
                            Thread.CurrentThread.CurrentUICulture = new CultureInfo("");
                            Thread.CurrentThread.CurrentCulture = new CultureInfo("");
                            deviceid = "";
                            // Changing the thread culture alone does not relabel existing
                            // controls. Clearing them and running InitializeComponent again
                            // rebuilds every control under the new culture; the old timers go
                            // with their container first, so only the new ones poll. If the table
                            // has several rows, each matching row repeats this and the last one wins.
                            this.components.Dispose();
                            this.Controls.Clear();
                            this.InitializeComponent();


                        }
                        else if (reader3[0].ToString() == "zh")
                        {
                            // The stored codes are not culture names: "zh" becomes zh-TW, "zh2"
                            // becomes zh-Hans and "jp" becomes ja.
                            Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-TW");
                            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-TW");
                            deviceid = "";
                            this.components.Dispose();
                            this.Controls.Clear();
                            this.InitializeComponent();
                        }
                        else if (reader3[0].ToString() == "ru")
                        {
                            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("ru");
                            deviceid = "";
                            this.components.Dispose();
                            this.Controls.Clear();
                            this.InitializeComponent();


                        }
                        else if (reader3[0].ToString() == "zh2")
                        {
                            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-Hans");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-Hans");
                            deviceid = "";
                            this.components.Dispose();
                            this.Controls.Clear();
                            this.InitializeComponent();
                        }
                        else if (reader3[0].ToString() == "jp")
                        {
                            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("ja");
                            deviceid = "";
                            this.components.Dispose();
                            this.Controls.Clear();
                            this.InitializeComponent();
                        }

                    }
                    // The reader is closed before the connection runs the period query.
                    reader3.Close();
                    cmd3.Dispose();
                }
                catch (Exception misa1)
                {

                }

                try
                {

                    OleDbCommand cmd3 = new OleDbCommand();
                    cmd3.CommandType = CommandType.Text;
                    cmd3.Connection = conn3;
                    cmd3.CommandText = "SELECT period FROM stmp ";
                    OleDbDataReader reader3 = cmd3.ExecuteReader();
                    //读取行  
                    DataTable dt3 = new DataTable();
                    int fieldNum3 = reader3.FieldCount;
                    for (int i3 = 0; i3 < fieldNum3; i3++)
                    {
                        string str3 = reader3.GetName(i3);
                        dt3.Columns.Add(str3);
                    }
                    while (reader3.Read())     //循环
                    {
                        // The period is stored in minutes and converted to milliseconds, e.g. 5
                        // gives 300000; with several rows the last one sets the interval. A
                        // non-numeric value, a 0 (the Interval setter rejects values below 1) or a
                        // value large enough to overflow the int product throws into the empty
                        // catch, so the earlier interval stays.
                        int stime1 = int.Parse(reader3[0].ToString()) * 60000;
                        timer1.Interval = stime1;
                    }
                    cmd3.Dispose();

                    reader3.Dispose();

                }
                catch (Exception misa1)
                {
                }
                finally { conn3.Close(); }




                // The timers run at any size, so polling resumes when a window that stopped it
                // closes. The bitwise | evaluates both sides. Only when the form is taller than 745
                // and wider than 1210 are the counters reset and the layout tags recorded.
                // Otherwise these keep whatever state they had before.
                timer1.Enabled = true;
                timer2.Enabled = true;
                if (this.Height <= 745 | this.Width <= 1210)
                {

                    // A small window only gets scroll bars; its counters and layout tags are left
                    // as they were.
                    this.AutoScroll = true;
                }
                else
                {
                    this.AutoScroll = false;
                    //用来记录窗口原来的大小
                    dataGridView3.Rows.Clear();

                    normalCount = 0; unreachableCount = 0;
                    level = "";

                    warninglable.Text = "0";
                    normal.Text = "0";
                    unreachable.Text = "0";


                    // Sizes are kept as pipe-separated text, e.g. a form 800 high and 1280 wide
                    // stores "800|1280"; each child's tag holds top, left, height and width in
                    // that order.
                    this.Tag = this.Height + "|" + this.Width;//窗口的初始高宽存进tag
                    foreach (Control con in this.Controls)
                    {
                        Control firscon = (Control)con;
                        firscon.Tag = firscon.Top + "|" + firscon.Left + "|" + firscon.Height + "|" + firscon.Width;//控件记录
                    }

                    // Only direct children of each tab page get tags; controls nested deeper
                    // inside panels or group boxes are not recorded.
                    tabPage1.Tag = tabPage1.Height + "|" + tabPage1.Width;//控件的初始高宽存进tag
                    foreach (Control con in tabPage1.Controls)
                    {
                        Control firscon = (Control)con;
                        firscon.Tag = firscon.Top + "|" + firscon.Left + "|" + firscon.Height + "|" + firscon.Width;//控件记录
                    }

                    tabPage2.Tag = tabPage2.Height + "|" + tabPage2.Width;//控件的初始高宽存进tag
                    foreach (Control con in tabPage2.Controls)
                    {
                        Control firscon = (Control)con;
                        firscon.Tag = firscon.Top + "|" + firscon.Left + "|" + firscon.Height + "|" + firscon.Width;//控件记录
                    }

                    tabPage3.Tag = tabPage3.Height + "|" + tabPage3.Width;//控件的初始高宽存进tag 
                    foreach (Control con in tabPage3.Controls)
                    {
                        Control firscon = (Control)con;
                        firscon.Tag = firscon.Top + "|" + firscon.Left + "|" + firscon.Height + "|" + firscon.Width;//控件记录
                    }

                    tabPage4.Tag = tabPage4.Height + "|" + tabPage4.Width;//控件的初始高宽存进tag   	
                    foreach (Control con in tabPage4.Controls)
                    {
                        Control firscon = (Control)con;
                        firscon.Tag = firscon.Top + "|" + firscon.Left + "|" + firscon.Height + "|" + firscon.Width;//控件记录
                    }
                }



                staracc = "0";  //小light  reset 全部黑色 
                // The tree is rebuilt from nothing: node 0 ("All Device") collects every listed
                // device, and the group nodes follow at indices 1, 2 and so on, in the order of
                // the rows.
                treeView1.Nodes.Clear();
                treeView1.Nodes.Add("All Device");



                // alljj indexes the children of "All Device" across all groups, indexjj the
                // children of the current group, and indexnum the current group's node, which
                // starts at 1 because node 0 is "All Device".
                alljj = 0;




                OleDbConnection conn31 = new OleDbConnection();
                conn31.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + @"C:\pdu.mdb";
                // If this Open throws, the outer catch is reached: the tree holds only "All
                // Device" and the service status is not read.
                conn31.Open();


                try
                {
                    indexnum = 1;
                    OleDbCommand cmd31 = new OleDbCommand();
                    cmd31.CommandType = CommandType.Text;
                    cmd31.Connection = conn31;
                    // Only rows whose statu is '1' are shown. devicename holds comma-separated
                    // addresses, so a value with two entries yields two device nodes.
                    cmd31.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1'";

                    OleDbDataReader reader31 = cmd31.ExecuteReader();
                    //读取行  
                    DataTable dt31 = new DataTable();
                    int fieldNum31 = reader31.FieldCount;
                    for (int i31 = 0; i31 < fieldNum31; i31++)
                    {
                        string str31 = reader31.GetName(i31);
                        dt31.Columns.Add(str31);
                    }
                    while (reader31.Read())     //循环
                    {
                        string[] tudent = new String[fieldNum31];
                        groupname = reader31[0].ToString();
                        devicename = reader31[1].ToString();
                        // A row with an empty groupname adds no node and does not advance
                        // indexnum, which keeps indexnum equal to the index of the group node just
                        // added.
                        if (groupname != "")
                        {
                            treeView1.Nodes.Add(groupname);

                            if (devicename != "")
                            {
                                string[] devicenameall = devicename.Split(',');

                                indexjj = 0;


                                for (int i = 0; i < devicenameall.Length; i++)
                                {
                                    // The two branches probe differently: the first asks for
                                    // sysName (1.3.6.1.2.1.1.5.0) and labels the node with it, or
                                    // with the address on failure; the second always labels the
                                    // node with the address and asks for sysDescr.
                                    if (button6.Text != "1")
                                    {

                                        ip = devicenameall[i];
                                        // When pduadd returns "N/A" the entry is skipped entirely:
                                        // no node is added and neither the counters nor indexjj
                                        // and alljj change.
                                        string name22 = pduadd(".1.3.6.1.4.1.17420.1.4.42.0", ip);
                                        if (name22 == "N/A")
                                        {
                                            continue;
                                        }
                                        OctetString community = new OctetString("public");

                                        AgentParameters param = new AgentParameters(community);
                                        param.Version = SnmpVersion.Ver1;
                                        IpAddress agent = new IpAddress(ip);
                                        // Port 161, a 500 ms timeout and no retries, so each
                                        // device that does not answer holds this load, and with it
                                        // the UI thread, for about half a second.
                                        UdpTarget target = new UdpTarget((System.Net.IPAddress)agent, 161, 500, 0);
                                        Pdu pdu = new Pdu(PduType.Get);
                                        pdu.VbList.Add(".1.3.6.1.2.1.1.5.0");
                                        try
                                        {
                                            SnmpV1Packet result = (SnmpV1Packet)target.Request(pdu, param);
                                            pduname = result.Pdu.VbList[0].Value.ToString();

                                            // The device appears twice, under its group and under
                                            // "All Device"; pduload receives both indices so it
                                            // can address both copies.
                                            treeView1.Nodes[indexnum].Nodes.Add(pduname);
                                            treeView1.Nodes[0].Nodes.Add(pduname);
                                            pduload(ip, indexnum, indexjj, alljj);
                                            normalCount = normalCount + 1;
                                        }
                                        catch
                                        {
                                            // Any exception thrown in the try, including one from
                                            // pduload, lands here. Image index 1 is set on the
                                            // device, its group and the root, so the unreachable
                                            // mark shows at every level above the device.
                                            treeView1.Nodes[indexnum].Nodes.Add(ip);
                                            treeView1.Nodes[0].Nodes.Add(ip);
                                            unreachableCount = unreachableCount + 1;
                                            treeView1.Nodes[indexnum].Nodes[indexjj].ImageIndex = 1;
                                            treeView1.Nodes[0].Nodes[alljj].ImageIndex = 1;

                                            treeView1.Nodes[indexnum].ImageIndex = 1;
                                            treeView1.Nodes[0].ImageIndex = 1;

                                            treeView1.Nodes[indexnum].Nodes[indexjj].SelectedImageIndex = 1;
                                            treeView1.Nodes[0].Nodes[alljj].SelectedImageIndex = 1;

                                            treeView1.Nodes[indexnum].SelectedImageIndex = 1;
                                            treeView1.Nodes[0].SelectedImageIndex = 1;
                                        }
                                        target.Dispose();
                                        // Both indices advance once for every device that got
                                        // nodes, reachable or not, so [indexjj] and [alljj] always
                                        // point at the nodes just added.
                                        indexjj = indexjj + 1;
                                        alljj = alljj + 1;

                                    }
                                    else
                                    {

                                        ip = devicenameall[i];
                                        string name22 = pduadd(".1.3.6.1.4.1.17420.1.4.42.0", ip);
                                        if (name22 == "N/A")
                                        {
                                            continue;
                                        }
                                        // The group node is added before the probe and the "All
                                        // Device" node inside the try before the request, so both
                                        // exist when the catch marks them.
                                        treeView1.Nodes[indexnum].Nodes.Add(ip);

                                        OctetString community = new OctetString("public");

                                        AgentParameters param = new AgentParameters(community);
                                        param.Version = SnmpVersion.Ver1;
                                        IpAddress agent = new IpAddress(ip);
                                        UdpTarget target = new UdpTarget((System.Net.IPAddress)agent, 161, 500, 0);
                                        Pdu pdu = new Pdu(PduType.Get);
                                        pdu.VbList.Add("1.3.6.1.2.1.1.1.0");
                                        try
                                        {
                                            treeView1.Nodes[0].Nodes.Add(ip);

                                            SnmpV1Packet result = (SnmpV1Packet)target.Request(pdu, param);
                                            pduload(ip, indexnum, indexjj, alljj);
                                            normalCount = normalCount + 1;
                                        }
                                        catch
                                        {

                                            unreachableCount = unreachableCount + 1;
                                            treeView1.Nodes[indexnum].Nodes[indexjj].ImageIndex = 1;
                                            treeView1.Nodes[0].Nodes[alljj].ImageIndex = 1;

                                            treeView1.Nodes[indexnum].ImageIndex = 1;
                                            treeView1.Nodes[0].ImageIndex = 1;

                                            treeView1.Nodes[indexnum].Nodes[indexjj].SelectedImageIndex = 1;
                                            treeView1.Nodes[0].Nodes[alljj].SelectedImageIndex = 1;

                                            treeView1.Nodes[indexnum].SelectedImageIndex = 1;
                                            treeView1.Nodes[0].SelectedImageIndex = 1;
                                        }

                                        indexjj = indexjj + 1;
                                        alljj = alljj + 1;
                                        target.Dispose();
                                    }


                                }

                            }
                            // indexnum advances for every non-empty group, even one with no
                            // devices, because that group node was added.
                            indexnum = indexnum + 1;
                        }


                    }
                    // Totals are written only after all rows are read; if an exception ends the
                    // loop, the catch below is reached and the labels keep their earlier values.
                    normal.Text = normalCount.ToString();
                    unreachable.Text = unreachableCount.ToString();

                    reader31.Close();

                    cmd31.Dispose();

                    conn31.Close();

                }



                catch (Exception misa2)
                {}
                // If no service with this name is installed, reading Status throws and the outer
                // catch is reached.
                ServiceController sc = new ServiceController("newPDUservice");
                servicestatu.Text = sc.Status.ToString();
            }

            catch
            {
                // The flag is cleared on both the failing and the normal path, so timer1_Tick
                // resumes in either case.
                _form_load = false;
            }
            _form_load = false;

        }








        /// <summary>
        /// Puts the warning image resource into the first cell of dataGridView3; the grid must
        /// already have at least one row.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            dataGridView3.Rows[0].Cells[0].Value = WindowsFormsApplication2.Properties.Resources.warning;
        }

        /// <summary>
        /// Sets what the views read from the selected node. "All Device" and the groups are level
        /// "0" (groupname is the node text, and its devices are listed in dataGridView3), a device
        /// is level "1" and one of its outlets level "2" (deviceid is the device's address, lv3name
        /// the outlet's name). For a device or outlet dataGridView1 gets one row per outlet, which
        /// the poll threads fill by index, and the device is polled at once.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.Level == 0)
            {
                level = "0";
                groupname = node.Text;
                label32.Text = "Hotname:         " + groupname;
                label38.Text = "Hotname:         " + groupname;
                // groupload adds each device's current to label19, so the total starts at 0.
                dataGridView3.Rows.Clear();
                label19.Text = "0";
                foreach (TreeNode unit in node.Nodes)
                {
                    // pduload sets a device node's tooltip to its address; a node without one is
                    // labelled with the address.
                    groupload(unit.ToolTipText != "" ? unit.ToolTipText : unit.Text);
                }
                // An open data log or event tab shows the new selection's rows.
                if (tabControl1.SelectedIndex >= 2) tabControl1_SelectedIndexChanged(tabControl1, EventArgs.Empty);
                return;
            }

            // The device node is the selected node at level 1 or its parent at level 2, and the
            // group is always the device's parent.
            TreeNode device = node.Level == 1 ? node : node.Parent;
            level = node.Level == 1 ? "1" : "2";
            groupname = device.Parent.Text;
            lv3name = node.Level == 1 ? "" : node.Text;
            // pduload sets a reachable device node's tooltip to its address, so the tooltip is
            // used first and the node text is used otherwise.
            deviceid = device.ToolTipText != "" ? device.ToolTipText : device.Text;
            label32.Text = "Hotname:         " + deviceid;
            label38.Text = "Hotname:         " + deviceid;

            // Rows follow the outlets (child nodes) in order. The line model also fills the status
            // of 12 lines in column 8 (sendemail), so it gets at least 12 rows.
            int rows = device.Nodes.Count;
            // "iperror" means the device did not answer; the grid is then sized to the outlet
            // count and no poll thread starts. For example, a line model with 8 outlets gets 12
            // rows, and rows 9 to 12 have empty names.
            string line = pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", deviceid);
            if (line != "N/A" && line != "iperror" && rows < 12)
            {
                rows = 12;
            }
            // The grid is trimmed or padded to exactly the row count, then every row is reset:
            // column 0 gets the 1-based row number, column 1 the outlet name, and the rest are
            // cleared so no values from the previously selected device remain.
            while (dataGridView1.Rows.Count > rows)
            {
                dataGridView1.Rows.RemoveAt(dataGridView1.Rows.Count - 1);
            }
            while (dataGridView1.Rows.Count < rows)
            {
                dataGridView1.Rows.Add();
            }
            for (int i = 0; i < rows; i++)
            {
                DataGridViewRow row = dataGridView1.Rows[i];
                row.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                row.Cells[0].Value = i + 1;
                row.Cells[1].Value = i < device.Nodes.Count ? device.Nodes[i].Text : "";
                for (int c = 2; c < row.Cells.Count; c++)
                {
                    row.Cells[c].Value = null;
                }
            }

            if (line != "iperror")
            {
                // The running poll thread is aborted before a new one starts, so only one thread
                // at a time fills dataGridView1 by row index.
                if (threadpduinfo != null && threadpduinfo.IsAlive)
                {
                    threadpduinfo.Abort();
                }
                threadpduinfo = new Thread(new ParameterizedThreadStart(pduinfothread));
                threadpduinfo.Start(deviceid);
            }
            if (tabControl1.SelectedIndex >= 2) tabControl1_SelectedIndexChanged(tabControl1, EventArgs.Empty);
        }
        /// <summary>
        /// Fires every period from the stmp table; it skips while _runPduinfothread is set or a
        /// load is under way.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_runPduinfothread || _form_load)
            {
                return;
            }
            try
            {
                if (threadpduinfo != null)
                {
                    // The old device poll is aborted before the probe below, so a new one is
                    // started only when the device still answers.
                    threadpduinfo.Abort();
                }
                // No device is probed while none is selected (deviceid empty), so the group
                // threads below still start.
                string pduuug = string.IsNullOrEmpty(deviceid) ? "iperror" : pduadd2("1.3.6.1.2.1.1.1.0", deviceid);
                // With the non-short-circuit &, all three comparisons are evaluated.
                if (deviceid != "" & pduuug != "N/A" & pduuug != "iperror")
                {
                    ParameterizedThreadStart pm = new ParameterizedThreadStart(pduinfothread);
                    threadpduinfo = new Thread(pm);
                    threadpduinfo.Start(deviceid);

                    

                }
                // Fresh group load and save threads start on every tick, and nothing here waits
                // for earlier ones, so a run that outlasts the interval overlaps the next tick's
                // threads.
                Thread threadload = new Thread(loadallip);
                threadload.Start();
                Thread threadsavegroup = new Thread(savegroupdata);
                threadsavegroup.Start();
            }
            catch (Exception wwww)
            { }


        }


        /// <summary>
        /// Stops the device poll and both timers while the dialog is open. The dialog is not modal;
        /// when it closes form1_Load runs with the dialog as sender, so the language is not
        /// reapplied but the tree is rebuilt and the timers restart.
        /// </summary>
        private void addDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (threadpduinfo != null && threadpduinfo.IsAlive)
            {
                threadpduinfo.Abort();
            }
            timer1.Enabled = false;
            timer2.Enabled = false;
            deviceadddevice Form2 = new deviceadddevice();
            Form2.TopLevel = true;
            Form2.Show();
            Form2.FormClosed += form1_Load;
        }

        /// <summary>
        /// Export, remove, user and database dialogs open without stopping polling and without a
        /// reload when they close, unlike the add-device, service, scan and settings dialogs.
        /// </summary>
        private void exportDevicePowerInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Form form = new importpowerinfo();
            form.TopLevel = true;
            form.Show();

        }
        /// <summary>
        /// Decrements the COM runtime-callable wrapper's reference count; any exception, such as
        /// one for an object that is not a COM object, is swallowed, and a full garbage collection
        /// runs in every case.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception)
            {
                obj = null;
            }
            finally
            {
                GC.Collect();
            }
        }

        private void exportPerOutletDataLogToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Form importdatalogform = new importdatalog();
            importdatalogform.TopLevel = true;
            importdatalogform.Show();
        }

        private void exportEventsToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Form importatlogform = new importevent();
            importatlogform.TopLevel = true;
            importatlogform.Show();
        }

        private void exportGroupCurrentSummaryToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Form importeventlogform = new importgroupcurrent();
            importeventlogform.TopLevel = true;
            importeventlogform.Show();
        }

        /// <summary>
        /// Records removed through this dialog stay in the tree and grids as shown, since no reload
        /// is tied to its closing.
        /// </summary>
        private void removeDataLogRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Form removedlrform = new removedlr();
            removedlrform.TopLevel = true;
            removedlrform.Show();

        }

        private void removeEventRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Form removegcsform = new removeer();
            removegcsform.TopLevel = true;
            removegcsform.Show();
        }

        private void removeGroupCurrentSummaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Form removegcsform = new removegcs();
            removegcsform.TopLevel = true;
            removegcsform.Show();
        }


        private void userListToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Form userlistform = new userlist();
            userlistform.TopLevel = true;
            userlistform.Show();
        }


        /// <summary>
        /// Same pattern as adding a device: polling stops, and closing the dialog reruns
        /// form1_Load, which also reads the service status again.
        /// </summary>
        private void serviceControlToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            servicecontrol Form2 = new servicecontrol();
            if (threadpduinfo != null && threadpduinfo.IsAlive)
            {
                threadpduinfo.Abort();
            }
            timer1.Enabled = false;
            timer2.Enabled = false;
            Form2.TopLevel = true;
            Form2.Show();
            Form2.FormClosed += form1_Load;
        }

        private void databaseSettingToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Form databassettingform = new databassetting();
            databassettingform.TopLevel = true;
            databassettingform.Show();
        }


        /// <summary>
        /// Polling stays off while the subnet scan dialog is open; its closing rebuilds the device
        /// tree from the database.
        /// </summary>
        private void scanSubnetToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (threadpduinfo != null && threadpduinfo.IsAlive)
            {
                threadpduinfo.Abort();
            }
            timer1.Enabled = false;
            timer2.Enabled = false;
            scansubnet Form2 = new scansubnet();
            Form2.TopLevel = true;
            Form2.Show();
            Form2.FormClosed += form1_Load;
        }


        /// <summary>
        /// Closing the general settings dialog reruns form1_Load, which reads the period from the
        /// stmp table again and resets timer1's interval.
        /// </summary>
        private void generalSettingToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (threadpduinfo != null && threadpduinfo.IsAlive)
            {
                threadpduinfo.Abort();
            }
            timer1.Enabled = false;
            timer2.Enabled = false;
            generalsetting Form2 = new generalsetting();
            Form2.TopLevel = true;
            Form2.Show();
            Form2.FormClosed += form1_Load;
        }

    }
}
