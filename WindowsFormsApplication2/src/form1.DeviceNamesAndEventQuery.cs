/*
 * Rebuilds the device tree from the groups and comma-separated device addresses stored in the
 * local Access file C:\pdu.mdb. It also fills the event grid from a configured MySQL or SQL Server
 * database, or from that same local file. Before rebuilding, the tree code stops the background
 * thread and both timers. It then puts an "All Device" node at index 0 and one node per group
 * after it, passes each listed device's group and overall positions to pduload, and finally hands
 * control to form1_Load. The text of button6 works as a mode flag: "1" labels devices with their
 * SNMP system name and any other value labels them with their address, and the flag flips after
 * each successful rebuild. The event query is picked by two radio buttons, either one month of the
 * picked year or a date range, and several menu items forward to these handlers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Management;
using System.Net;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows.Forms;
using SnmpSharpNet;
using System.Net.Mail;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.Sql;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;


namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        /// <summary>
        /// Several menu items route here. It clears treeView1 and refills it from the userinfo rows
        /// whose statu is '1', then calls form1_Load. Node 0 is the "All Device" node, which gets a
        /// copy of every shown device; group nodes follow it in row order.
        /// </summary>
        private void changeDeviceNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Aborts the background thread only when it exists and is still running, then disables
            // both timers so neither fires while the tree and the index counters are being
            // rebuilt.
            if (threadpduinfo != null)
            {
                if (threadpduinfo.IsAlive == true)
                {

                    threadpduinfo.Abort();
                }
            }
            timer1.Enabled = false;
            timer2.Enabled = false;
            // Counts shown devices across all groups and is passed to pduload along with the
            // per-group index. Both counters advance only for devices that get a node.
            int indexInAll = 0;
            staracc = "0";
            string sysName ="";
            treeView1.Nodes.Clear();
            treeView1.Nodes.Add("All Device");
            OleDbConnection Conn = new OleDbConnection();
            Conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "C:\\pdu.mdb";
            // The open is inside the try, so a missing or locked pdu.mdb is reported by the
            // message box below and the reload still runs.
            try
            {
                Conn.Open();
                // Starts at 1 because index 0 is the All Device node, so while a group is being
                // filled its node index in treeView1.Nodes equals this counter.
                int groupNodeIndex = 1;
                OleDbCommand cmd = new OleDbCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                cmd.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1'  ";
                OleDbDataReader dr = cmd.ExecuteReader();
                DataTable dt = new DataTable();
                int cols = dr.FieldCount;
                for (int j = 0; j < cols; j++)
                {
                    string colName = dr.GetName(j);
                    dt.Columns.Add(colName);
                }
                while (dr.Read())
                {
                    string[] vals = new string[cols];
                    groupname = (dr[0]).ToString();
                    devicename = (dr[1]).ToString();
                    // A row with an empty group name adds no node and does not advance groupNodeIndex,
                    // so the indexes stay aligned with the tree.
                    if (groupname != "")
                    {
                        treeView1.Nodes.Add(groupname);
                        if(devicename !="")
                        {
                        // Each address is first probed through pduadd. A result of "N/A" skips the
                        // device entirely and leaves both counters unchanged, so for "a,b,c" where
                        // b returns "N/A", a gets indexInGroup 0 and c gets 1.
                        string[] addresses = devicename.Split(',');
                        int indexInGroup = 0;
                        foreach (string address in addresses)
                        {
                            // When the flag is "1", the node text is the device's sysName, the
                            // standard MIB-II object .1.3.6.1.2.1.1.5.0, read with SNMPv1 and the
                            // community "public".
                            if (button6.Text == "1")
                            {
                                ip = address;
                                string ponname = pduadd(".1.3.6.1.4.1.17420.1.4.42.0", ip);
                                if (ponname != "N/A")
                                {
                                   
                                    OctetString community = new OctetString("public");
                                    AgentParameters param = new AgentParameters(community);
                                    param.Version = SnmpVersion.Ver1;
                                    IpAddress agent = new IpAddress(ip);

                                    // Uses UDP port 161, a 1000 ms timeout and no retries, so a
                                    // single lost reply sends this device to the catch below.
                                    UdpTarget target = new UdpTarget((IPAddress)agent, 161, 1000, 0);

                                    Pdu pdu = new Pdu(PduType.Get);

                                    pdu.VbList.Add(".1.3.6.1.2.1.1.5.0");
                                    try
                                    {
                                        // The reply is cast to SnmpV1Packet to match the version
                                        // set in param, and the first varbind holds the one
                                        // requested value.
                                        SnmpV1Packet result = (SnmpV1Packet)target.Request(pdu, param);
                                        sysName = result.Pdu.VbList[0].Value.ToString();

                                        treeView1.Nodes[groupNodeIndex].Nodes.Add(sysName);
                                        treeView1.Nodes[0].Nodes.Add(sysName);
                                        pduload(ip, groupNodeIndex, indexInGroup, indexInAll);
                                    }
                                    catch (Exception e1)
                                    {
                                        // On any failure the device is still listed, labelled with
                                        // its address, but pduload is not called for it. The
                                        // counters still advance below, so the devices after it
                                        // keep their positions.
                                        treeView1.Nodes[groupNodeIndex].Nodes.Add(ip);
                                        treeView1.Nodes[0].Nodes.Add(ip);
                                    }
                                    // Runs after both the success and the failure path, so the
                                    // target is disposed whether or not the request succeeded.
                                    target.Dispose();
                                    indexInGroup++;
                                    indexInAll++;
                                }
                            }
                            else
                            {
                                // With any other flag text the address itself labels the node and
                                // no name request is sent. Adding to All Device before the group
                                // node does not change either index.
                                ip = address;
                                string ponname = pduadd(".1.3.6.1.4.1.17420.1.4.42.0", ip);
                                if (ponname != "N/A")
                                {
                                    treeView1.Nodes[0].Nodes.Add(ip);
                                    treeView1.Nodes[groupNodeIndex].Nodes.Add(ip);

                                    pduload(ip, groupNodeIndex, indexInGroup, indexInAll);
                                    indexInGroup++;
                                    indexInAll++;
                                }
                            }
                        }
                        }
                        // Advances for every non-empty group, including one with an empty device
                        // list, because its node was still added above.
                        groupNodeIndex++;
                    }


                }
                // The flag flips only after every row has been read without an exception, so
                // successive successful rebuilds alternate between names and addresses. If a
                // failure comes first, the flag keeps its value.
                if (button6.Text == "0")
                {
                    button6.Text = "1"; 
                }
                else
                {
                    button6.Text = "0" ;
                }
                dr.Close();
                cmd.Dispose();
                Conn.Close();
  
            }
            catch(Exception e1){ MessageBox.Show(e1.Message); }
            finally { Conn.Close(); }
            // Runs the load routine whether or not the rebuild succeeded, because the catch above
            // only reports the error.
            form1_Load(sender, e);
        }

        /// <summary>
        /// Runs the same rebuild as the main device-name menu item.
        /// </summary>
        private void changeDeviceNameToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            changeDeviceNameToolStripMenuItem_Click(sender, e);


        }

        private void changeDeviceNameToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            changeDeviceNameToolStripMenuItem_Click(sender, e);
        }
        #region tools
        /// <summary>
        /// Loads events into dataGridView5. Every databaseinfo row is handled: when column 5 is "1"
        /// the query goes to the server described by that row, otherwise to the events table in
        /// pdu.mdb. Because each handled row assigns the grid, the last one that succeeds decides
        /// what is shown.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            string fromDateOrMonth = "";
            string toDate = "";
            OleDbConnection Conn = new OleDbConnection();
            Conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "C:\\pdu.mdb";
            try
            {
                Conn.Open();
                OleDbCommand cmd = new OleDbCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                cmd.CommandText = "SELECT * FROM databaseinfo ";
                OleDbDataReader dr = cmd.ExecuteReader();
                DataTable dt = new DataTable();
                int cols = dr.FieldCount;
                for (int j = 0; j < cols; j++)
                {
                    string colName = dr.GetName(j);
                    dt.Columns.Add(colName);
                }
                while (dr.Read())
                {
                    // Columns are read by position: 0 is the engine, 1 the server, 2 the database,
                    // 3 the user and 4 the password. If the flag is set but the engine is neither
                    // "mysql" nor "mssql", no query runs for that row.
                    if ((dr[5]).ToString() == "1")
                    {
                        if ((dr[0]).ToString() == "mysql")
                        {
                            MySqlConnection connection = null;
                            try
                            {
                                string MyConString = "server=" + (dr[1]).ToString() + ";uid=" + (dr[3]).ToString() + ";pwd=" + (dr[4]).ToString() + ";database=" + (dr[2]).ToString();
                                connection = new MySqlConnection(MyConString);
                                MySqlCommand command = connection.CreateCommand();
                                connection.Open();
                                string sql = "";
                                if (radioButton7.Checked == true)
                                {
                                    DateTime time = dateTimePicker10.Value;
                                    // "MM" gives two digits and int.Parse drops the zero, so March
                                    // becomes 3. The year is compared too, so only that month of the
                                    // picker's year is returned.
                                    fromDateOrMonth = (time.ToString("MM"));
                                    // The month goes into the SQL as a plain number, while the
                                    // year is bound through @year and taken from the same picker.
                                    sql = "Select * from events where  month(eventtime) ='" + int.Parse(fromDateOrMonth) + "' AND year(eventtime) = @year ORDER BY eventtime DESC ";
                                }
                                else
                                {
                                    DateTime time = dateTimePicker8.Value;
                                    // The end is widened by a day because the strings carry no
                                    // time and BETWEEN is inclusive. Picking the 10th to the 12th
                                    // queries the 10th to the 13th, so events late on the 12th are
                                    // included.
                                    time = time.Date;
                                    // The '/' in this format is the current culture's date
                                    // separator, so the literal sent to the server follows the
                                    // machine's culture.
                                    fromDateOrMonth = (time.ToString("yyyy/MM/dd"));
                                    time = dateTimePicker9.Value;
                                    time = time.AddDays(1);
                                    toDate = (time.ToString("yyyy/MM/dd"));
                                    sql = "Select * from events where  eventtime BETWEEN '" + fromDateOrMonth + "' AND '" + toDate + "' ORDER BY eventtime DESC";
                                }
                                MySqlDataAdapter dataAdapter = new MySqlDataAdapter(sql, connection);
                                // Bound in both modes, but only the month query refers to @year.
                                dataAdapter.SelectCommand.Parameters.AddWithValue("@year", dateTimePicker10.Value.Year);
                                DataTable dataTable = new DataTable("log");
                                dataAdapter.Fill(dataTable);
                                dataGridView5.DataSource = dataTable;  //绑定数据源显示数据
                            }
                            catch (Exception ee)
                            {
                                // Yes opens the settings form without waiting for it, so this
                                // query is not retried. No shows a farewell and closes the main
                                // form.
                                DialogResult result = MessageBox.Show(ee.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result == System.Windows.Forms.DialogResult.Yes)
                                {
                                    databassetting settingsForm = new databassetting();
                                    settingsForm.TopLevel = true;
                                    settingsForm.Show();
                                }
                                if (result == System.Windows.Forms.DialogResult.No)
                                {
                                    MessageBox.Show("Good bye");
                                    this.Close();

                                }
                            }
                            finally { if (connection != null) connection.Close(); }
                        }
                        else if ((dr[0]).ToString() == "mssql")
                        {
                            SqlConnection connection = null;
                            try
                            {
                                // Uses the same column layout and date handling as the MySQL
                                // branch, but with SqlClient types.
                                string MyConString = "server=" + (dr[1]).ToString() + ";uid=" + (dr[3]).ToString() + ";pwd=" + (dr[4]).ToString() + ";database=" + (dr[2]).ToString();
                                connection = new SqlConnection(MyConString);
                                SqlCommand command = connection.CreateCommand();
                                connection.Open();
                                string sql = "";
                                if (radioButton7.Checked == true)
                                {
                                    DateTime time = dateTimePicker10.Value;
                                    fromDateOrMonth = (time.ToString("MM"));
                                    sql = "Select * from events where  month(eventtime) ='" + int.Parse(fromDateOrMonth) + "' AND year(eventtime) = @year ORDER BY eventtime DESC";
                                }
                                else
                                {
                                    DateTime time = dateTimePicker8.Value;
                                    time = time.Date;
                                    fromDateOrMonth = (time.ToString("yyyy/MM/dd"));
                                    time = dateTimePicker9.Value;
                                    time = time.AddDays(1);
                                    toDate = (time.ToString("yyyy/MM/dd"));
                                    sql = "Select * from events where  eventtime BETWEEN '" + fromDateOrMonth + "' AND '" + toDate + "' ORDER BY eventtime DESC";
                                }
                                SqlDataAdapter dataAdapter = new SqlDataAdapter(sql, connection);
                                dataAdapter.SelectCommand.Parameters.AddWithValue("@year", dateTimePicker10.Value.Year);
                                DataTable dataTable = new DataTable("log");
                                dataAdapter.Fill(dataTable);
                                dataGridView5.DataSource = dataTable;  //绑定数据源显示数据
                            }
                            catch (Exception ee)
                            {
                                DialogResult result = MessageBox.Show(ee.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result == System.Windows.Forms.DialogResult.Yes)
                                {
                                    databassetting settingsForm = new databassetting();
                                    settingsForm.TopLevel = true;
                                    settingsForm.Show();
                                }
                                if (result == System.Windows.Forms.DialogResult.No)
                                {
                                    MessageBox.Show("Good bye");
                                    this.Close();

                                }
                            }
                            finally { if (connection != null) connection.Close(); }
                        }

                    }
                    else
                    {
                        // Local results go to dataGridView5, like the server queries above.
                        string ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "C:\\pdu.mdb";
                        string sql = "";
                        if (radioButton7.Checked == true)
                        {
                            DateTime time = dateTimePicker10.Value;
                            fromDateOrMonth = (time.ToString("MM"));
                            sql = "Select * from events where  month(eventtime) ='" + int.Parse(fromDateOrMonth) + "' AND year(eventtime) = ? ORDER BY eventtime DESC";
                        }
                        else
                        {
                            DateTime time = dateTimePicker8.Value;
                            time = time.Date;
                            fromDateOrMonth = (time.ToString("yyyy/MM/dd"));
                            time = dateTimePicker9.Value;
                            time = time.AddDays(1);
                            toDate = (time.ToString("yyyy/MM/dd"));
                            sql = "Select * from events where eventtime BETWEEN '" + fromDateOrMonth + "' AND '" + toDate + "' ORDER BY eventtime DESC";
                        }
                        OleDbConnection connection = new OleDbConnection(ConnectionString);
                        OleDbCommand command = new OleDbCommand(sql, connection);
                        // OleDb matches parameters by position to '?' markers, not by name, so the
                        // year is added only in month mode, where the SQL contains a marker.
                        if (radioButton7.Checked == true)
                            command.Parameters.AddWithValue("?", dateTimePicker10.Value.Year);
                        connection.Open();
                        command.CommandType = CommandType.Text;
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter(command);
                        DataTable dataTable = new DataTable();
                        // Fill sits in try/finally so the Jet connection closes even when the
                        // query throws. The exception then reaches the outer catch, which shows
                        // its message.
                        try { dataAdapter.Fill(dataTable); } finally { connection.Close(); }
                        dataGridView5.DataSource = dataTable;  //绑定数据源显示数据
                        connection.Close();
                    }
                }
            }
            catch (Exception e1)
            {
                // Errors from reading databaseinfo or from the local query are only shown here.
                // Errors from the server queries are handled by their own dialog above.
                MessageBox.Show(e1.Message);
            }
            finally
            {
                Conn.Close();
            }
        }
        #endregion
        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so each of these handlers acts only for
        /// the button that became checked. This one enables the month picker and disables the two
        /// range pickers.
        /// </summary>
        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            if(radioButton7.Checked == true)
            {
                dateTimePicker10.Enabled = true;
                dateTimePicker8.Enabled = false;
                dateTimePicker9.Enabled = false;

            }
        }

        /// <summary>
        /// Enables the two pickers used by the date-range query and disables the month picker.
        /// </summary>
        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton6.Checked == true)
            {
                dateTimePicker10.Enabled = false;
                dateTimePicker8.Enabled = true;
                dateTimePicker9.Enabled = true;

            }
        }

        private void tabPage4_Click(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reruns form1_Load without clearing or rebuilding the tree first.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            form1_Load(sender, e);

        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            changeDeviceNameToolStripMenuItem_Click(sender,e);
        }

        /// <summary>
        /// Forwards to the PDU configuration editing handler.
        /// </summary>
        private void dToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editPDUConfigToolStripMenuItem_Click(sender, e);
        }

        private void pictureBox17_Click(object sender, EventArgs e)
        {

        }

        private void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {

        }
        private Task pduinfothreadAsync(object o)

        {

            return Task.Factory.StartNew(() =>
            {                                                                         //The code that needs to be executed asynchronously
               
            });

        }
    }
}
