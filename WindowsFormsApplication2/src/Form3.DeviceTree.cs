/*
 * Scales the form's controls when it is resized, queries power units over SNMP, and builds the
 * device tree from a Jet database file. It also sums per-group current and saves the totals. The
 * SNMP helpers pduadd and pduadd2 each send one Get for a single OID and return the value text,
 * "N/A" when the agent answers with an error status, or "iperror" when the request throws.
 * pduload, loadallip and savegroupdata rely on those three outcomes to tell unreachable devices
 * from unsupported objects. savegroupdata reads each active group's device list, adds up the
 * readings, and hands the total to savegroupdatabase. savegroupdatabase writes it to every
 * configured database.
 */
using System;
using System.Data;
using System.Windows.Forms;
/*--------------------------------------------------------------*/
using System.Threading;
using System.Data.OleDb;
using SnmpSharpNet;
using System.Net;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Imaging;
using MySql.Data.MySqlClient;
using System.Media;

using System.Data.SqlClient;

using System.Net.Sockets;
using System.ServiceProcess;


namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// Scaling uses design geometry stored as text in Tag properties. The form's Tag holds
        /// "height|width" and each control's Tag holds "top|left|height|width". With a form Tag of
        /// "745|1210", a control Tag of "10|20|30|40" and a new width of 2420, the ratio is 2, so
        /// the control gets width 80 and left 40.
        /// </summary>
        private void Form3_Resize(object sender, EventArgs e)
        {
            // The non-short-circuit | checks both sides. If either dimension is at or under its
            // threshold, the form scrolls and control sizes keep their last values.
            if ((this.Height <= 745) | (this.Width <= 1210))
            {
                this.AutoScroll = true;
            }
            else
            {
                this.AutoScroll = false;
                // Each control here must have a Tag with at least four '|'-separated numbers. A
                // null Tag or a non-numeric field throws out of the handler.
                foreach (object con in this.Controls)
                {
                    Control c = (Control)con;
                    // Width and height scale by separate ratios: width by form width over design
                    // width, height by form height over design height. The cast to int truncates
                    // any fraction.
                    c.Width = (int)(double.Parse(((c.Tag.ToString()).Split('|')[3])) * ((double)this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    c.Height = (int)(double.Parse(c.Tag.ToString().Split('|')[2]) * ((double)this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                    c.Left = (int)(double.Parse(c.Tag.ToString().Split('|')[1]) * ((double)this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    c.Top = (int)(double.Parse(c.Tag.ToString().Split('|')[0]) * ((double)this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                }
                // Tab page children scale against the whole form's size, not the tab page's. Only
                // direct children of these five collections are moved, so controls nested deeper
                // keep their layout.
                foreach (object con in tabPage1.Controls)
                {
                    Control c = (Control)con;
                    c.Width = (int)(double.Parse(((c.Tag.ToString()).Split('|')[3])) * ((double)this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    c.Height = (int)(double.Parse(c.Tag.ToString().Split('|')[2]) * ((double)this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                    c.Left = (int)(double.Parse(c.Tag.ToString().Split('|')[1]) * ((double)this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    c.Top = (int)(double.Parse(c.Tag.ToString().Split('|')[0]) * ((double)this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                }
                foreach (object con in tabPage2.Controls)
                {
                    Control c = (Control)con;
                    c.Width = (int)(double.Parse(((c.Tag.ToString()).Split('|')[3])) * ((double)this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    c.Height = (int)(double.Parse(c.Tag.ToString().Split('|')[2]) * ((double)this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                    c.Left = (int)(double.Parse(c.Tag.ToString().Split('|')[1]) * ((double)this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    c.Top = (int)(double.Parse(c.Tag.ToString().Split('|')[0]) * ((double)this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                }
                foreach (object con in tabPage3.Controls)
                {
                    Control c = (Control)con;
                    c.Width = (int)(double.Parse(((c.Tag.ToString()).Split('|')[3])) * ((double)this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    c.Height = (int)(double.Parse(c.Tag.ToString().Split('|')[2]) * ((double)this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                    c.Left = (int)(double.Parse(c.Tag.ToString().Split('|')[1]) * ((double)this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    c.Top = (int)(double.Parse(c.Tag.ToString().Split('|')[0]) * ((double)this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                }
                foreach (object con in tabPage4.Controls)
                {
                    Control c = (Control)con;
                    c.Width = (int)(double.Parse(((c.Tag.ToString()).Split('|')[3])) * ((double)this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    c.Height = (int)(double.Parse(c.Tag.ToString().Split('|')[2]) * ((double)this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                    c.Left = (int)(double.Parse(c.Tag.ToString().Split('|')[1]) * ((double)this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    c.Top = (int)(double.Parse(c.Tag.ToString().Split('|')[0]) * ((double)this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                }
            }
        }

        /// <summary>
        /// The menu item only shows a notice; no group is created.
        /// </summary>
        private void addDeviceGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Only admin can add group");
        }
        /*------------------------------------*/
        private String pduadd2(String addpdu,String pduip)
        {
            // One SNMP v1 Get to port 161 with a 300 ms timeout. Otherwise it works like pduadd.
            String result;
            // SNMP community name
            OctetString community = new OctetString("public");

            // Define agent parameters class
            AgentParameters param = new AgentParameters(community);
            param.Version = SnmpVersion.Ver1;
            IpAddress agent = new IpAddress(pduip);
            // UdpTarget arguments are peer, port 161, timeout in milliseconds, and retry count.
            // Zero retries means one lost datagram is enough to produce "iperror".
            UdpTarget target = new UdpTarget((IPAddress)agent, 161, 300, 0);
            Pdu pdu = new Pdu(PduType.Get);
            pdu.VbList.Add(addpdu);
            try
            {
                // The cast matches the Ver1 parameters set above.
                SnmpV1Packet response = (SnmpV1Packet)target.Request(pdu, param);
                if (response.Pdu.ErrorStatus != 0)
                {
                    result = "N/A";
                }
                else
                {
                    // Only one OID was requested, so only the first variable binding is read.
                    result = response.Pdu.VbList[0].Value.ToString();
                }
            }
            catch
            {
                result = "iperror";
            }
            // The catch takes every exception from the request, so the target is disposed on both
            // outcomes.
            target.Dispose();
            return result;
        }


        /*--------------判断是否存在-----------------------------*/
        private String pduadd(String addpdu, String pduip)
        {
            // Same as pduadd2 but with a 1000 ms timeout. Callers compare its result with "N/A"
            // and "iperror", so an actual value equal to either string would be taken as that
            // outcome.
            String result;
            // SNMP community name
            OctetString community = new OctetString("public");

            // Define agent parameters class
            AgentParameters param = new AgentParameters(community);
            param.Version = SnmpVersion.Ver1;
            IpAddress agent = new IpAddress(pduip);
            UdpTarget target = new UdpTarget((IPAddress)agent, 161, 1000, 0);
            Pdu pdu = new Pdu(PduType.Get);
            pdu.VbList.Add(addpdu);
            try
            {
                SnmpV1Packet response = (SnmpV1Packet)target.Request(pdu, param);
                if (response.Pdu.ErrorStatus != 0)
                {
                    result = "N/A";
                }
                else
                {
                    result = response.Pdu.VbList[0].Value.ToString();
                }
            }
            catch
            {
                result = "iperror";
            }
            target.Dispose();
            return result;
        }
        /*--------------判断是否存在-----------------------------*/
        private void pduload(String pduip,int ii,int jj,int alljj)
        {
           /* SNMP协议简单网络管理协议（英语：Simple Network Management Protocol，缩写：SNMP）是由互联网工程任务组（IETF）定义的一套网络管理协议。*/
            label41.Text = "0";
            // Fills two tree nodes with the same children in the same order: the node at
            // Nodes[0].Nodes[alljj] and the node at Nodes[ii].Nodes[jj]. If the first probe
            // answers, one "ATS PDU" child is added. Otherwise the input count is read and each
            // input's name is fetched and added.
            int outletCount = 0;
            OctetString community = new OctetString("public");
            AgentParameters param = new AgentParameters(community);
            param.Version = SnmpVersion.Ver1;
            IpAddress agent = new IpAddress(pduip);
            // This one target serves the count request and every name request. The probes go
            // through pduadd, which opens its own target each time.
            UdpTarget target = new UdpTarget((IPAddress)agent, 161, 1000, 0);
            float sumcurrent = 0;
            Pdu pdu = new Pdu(PduType.Get);
            pdu.VbList.Add(".1.3.6.1.4.1.17420.1.2.5.0");
            /*-------------判断是否存在--------------------------------*/
            try
            {
                // sccess becomes 1 before any request and is switched to 2 by the catch. Any child
                // nodes added before a failure stay in the tree.
                sccess = 1;
                // Set before the inputs are read, so a unit without inputs to list keeps its
                // address too.
                treeView1.Nodes[0].Nodes[alljj].ToolTipText = pduip;
                treeView1.Nodes[ii].Nodes[jj].ToolTipText = pduip;
                // Any answer other than "N/A", including "iperror", takes the "ATS PDU" branch.
                if (pduadd(".1.3.6.1.4.1.17420.1.2.10.7.0", pduip) != "N/A")
                {
                    treeView1.Nodes[0].Nodes[alljj].Nodes.Add("ATS PDU");
                    treeView1.Nodes[0].Nodes[alljj].ToolTipText = pduip;

                    treeView1.Nodes[ii].Nodes[jj].Nodes.Add("ATS PDU");
                    treeView1.Nodes[ii].Nodes[jj].ToolTipText = pduip;
                }
                else
                {
                    // Target.Request throws when the agent does not answer. That lands in the
                    // catch, and no input names are added.
                    SnmpV1Packet response = (SnmpV1Packet)target.Request(pdu, param);
                    String[] outletCountFields = response.Pdu.VbList[0].Value.ToString().Split(',');
                    // The count is the first comma field of the reply, so a reply "8,x" gives
                    // inputs 1 to 8. A non-numeric field throws here and ends the load through the
                    // catch.
                    outletCount = int.Parse(outletCountFields[0]);
                    for (int i = 1; i <= outletCount; i++)
                    {
                        // This probe is sent again on every pass, adding one request per input.
                        // Its answer picks which of the two name layouts is read.
                        if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", pduip) != "N/A")
                        {
                            Pdu namePdu = new Pdu(PduType.Get);
                            // The input number is appended as the last OID arc, so input 3 asks
                            // for "...2.9.3".
                            namePdu.VbList.Add(".1.3.6.1.4.1.17420.2.2.9." + i);
                            SnmpV1Packet nameResponse = (SnmpV1Packet)target.Request(namePdu, param);

                            // The same reply text is added under both nodes, which keeps the two
                            // branches in step.
                            treeView1.Nodes[0].Nodes[alljj].Nodes.Add(nameResponse.Pdu.VbList[0].Value.ToString());
                            treeView1.Nodes[0].Nodes[alljj].ToolTipText = pduip;
                            treeView1.Nodes[ii].Nodes[jj].Nodes.Add(nameResponse.Pdu.VbList[0].Value.ToString());
                            treeView1.Nodes[ii].Nodes[jj].ToolTipText = pduip;

                        }
                        else
                        {
                            Pdu namePdu = new Pdu(PduType.Get);
                            // In this layout the input number sits before ".20.0", so input 3 asks
                            // for "...9.3.20.0".
                            namePdu.VbList.Add(".1.3.6.1.4.1.17420.1.2.9." + i + ".20.0");
                            SnmpV1Packet nameResponse = (SnmpV1Packet)target.Request(namePdu, param);

                            treeView1.Nodes[0].Nodes[alljj].Nodes.Add(nameResponse.Pdu.VbList[0].Value.ToString());
                            treeView1.Nodes[0].Nodes[alljj].ToolTipText = pduip;
                            treeView1.Nodes[ii].Nodes[jj].Nodes.Add(nameResponse.Pdu.VbList[0].Value.ToString());
                            treeView1.Nodes[ii].Nodes[jj].ToolTipText = pduip;

                        }
                    }
                }
            }
            catch
            {
                // A failure partway through the loop leaves the inputs listed so far in place.
                sccess = 2;


            }
            /*----------------存储标致位--------ip离线终止--------------*/
            if (sccess == 1)
            {
                DateTime dtNow = DateTime.Now;
                string nowDate= dtNow.ToString("yyyy/MM/dd");
                string nowTime = dtNow.ToString("HH:mm:ss");

                if (staracc == "1")
                {
                }
            }

            // The target is disposed after both outcomes, because the catch swallows every
            // exception above.
            target.Dispose();
        }
        /*------------开启线程加载ip--------------------*/
        private void loadallip()
        {
            // Turns off the check that throws when a control is touched from a thread other than
            // the one that created it. This lets the threads started below run loadapp against the
            // form's controls.
            Control.CheckForIllegalCrossThreadCalls = false;
            OleDbConnection conn = new OleDbConnection();
            // The connection is opened before the try, so a missing file or provider throws out of
            // this method rather than into the catch.
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb"; //指定数据库位置。  
            conn.Open();
            try
            {
                int i;
                OleDbCommand command = new OleDbCommand();
                command.CommandType = CommandType.Text;
                command.Connection = conn;
                // Column 0 holds the group name and column 1 a comma-separated list of device
                // addresses. Only rows whose statu is '1' are read.
                command.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1'";
                OleDbDataReader MyDataReader = command.ExecuteReader();
                DataTable MyTable = new DataTable();
                int colCount = MyDataReader.FieldCount;
                for (i = 0; i < colCount; i++)
                {
                    string columnName = MyDataReader.GetName(i);
                    MyTable.Columns.Add(columnName);
                }
                while (MyDataReader.Read())
                {
                    string[] rowList = new string[colCount];
                    // A row with an empty group name or empty device list starts no threads.
                    if (MyDataReader[0].ToString() != "")
                    {
                        if (MyDataReader[1].ToString() != "")
                        {
                            // Splitting on ',' gives one probe per listed address, so a list "a,b"
                            // probes a and then b in order, each taking up to 1000 ms when silent.
                            string[] devicelist = MyDataReader[1].ToString().Split(',');

                            foreach (string device in devicelist)
                            {
                                // Only "iperror" filters a device out. A device that answers with
                                // an error status ("N/A") still gets a thread.
                                if (pduadd(".1.3.6.1.2.1.1.5.0", device) != "iperror")
                                {
                                    // Each device gets its own thread, with its address passed as
                                    // the thread argument to loadapp. The threads are not joined,
                                    // so this method returns while they may still be running. New
                                    // threads are foreground by default and keep the process alive
                                    // until they finish.
                                    ParameterizedThreadStart threadStart = new ParameterizedThreadStart(loadapp);
                                    Thread thread = new Thread(threadStart);
                                    thread.Start(device);
                                    /*启动线程*/
                                }
                                
                            }
                        }
                    }
                }
                //关闭连接
                MyDataReader.Close();
                //释放资源
                command.Dispose();
                //关闭连接
                conn.Close();
            }
            catch (Exception k)
            {
                // Failures while reading rows are shown with a "Thread" prefix. The message comes
                // from the exception.
                MessageBox.Show("Thread"+k.Message);
            }
        }
        /// <summary>
        /// For each active group, adds up the current of every listed device and saves the total
        /// once through savegroupdatabase. Two probes pick the reading layout. If neither answers,
        /// the per-input readings are in tenths. If the second answers, the per-input readings are
        /// in hundredths. Otherwise a single meter reading in hundredths is used. Every reading
        /// goes through pduadd with a 1000 ms timeout, so a pass can take several seconds per
        /// device.
        /// </summary>
        private void savegroupdata()
        {
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb"; //指定数据库位置。  
            // The open happens before the try, so an open failure is not caught here.
            conn.Open();
            try
            {
                int i;
                OleDbCommand command = new OleDbCommand();
                command.CommandType = CommandType.Text;
                command.Connection = conn;
                command.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1'";
                OleDbDataReader MyDataReader = command.ExecuteReader();
                DataTable MyTable = new DataTable();
                int colCount = MyDataReader.FieldCount;
                for (i = 0; i < colCount; i++)
                {
                    string columnName = MyDataReader.GetName(i);
                    MyTable.Columns.Add(columnName);
                }
                while (MyDataReader.Read())
                {
                    string[] rowList = new string[colCount];
                    if (MyDataReader[0].ToString() != "")
                    {
                        // The total starts at zero for each group, so devices never carry over
                        // between groups.
                        float groupsum = 0;
                        if (MyDataReader[1].ToString() != "")
                        {
                            string[] devicelist = MyDataReader[1].ToString().Split(',');

                            foreach (string device in devicelist)
                            {
                                // A local, so a status tick that sets the form's ip while
                                // this runs does not change the device being summed.
                                string ip = device;
                                OctetString community = new OctetString("public");
                                AgentParameters param = new AgentParameters(community);
                                param.Version = SnmpVersion.Ver2;
                                IpAddress agent = new IpAddress(ip);
                                UdpTarget target = new UdpTarget((IPAddress)agent, 161, 1000, 0);
                                String deviceCurrent = "0";
                                /*-------------判断是否存在--------------------------------*/

                                if (pduadd(".1.3.6.1.4.1.17420.1.2.5.0", ip) != "iperror")
                                {
                                    /*-----ain--------------*/
                                    if (pduadd(".1.3.6.1.4.1.17420.1.2.10.7.0", ip) == "N/A" & pduadd(".1.3.6.1.4.1.17420.2.2.9.1", ip) == "N/A")
                                    {
                                        /*-----取每一路电流------*/
                                        String outletCountText = pduadd(".1.3.6.1.4.1.17420.1.2.5.0", ip);
                                        String[] outletCountFields = outletCountText.Split(',');
                                        // The input count comes from the first comma field, as in
                                        // pduload; a count of "N/A" means no inputs.
                                        int outletCount = outletCountFields[0] == "N/A" ? 0 : int.Parse(outletCountFields[0]);
                                        Pdu pdu = new Pdu(PduType.Get);
                                        // The array is sized by the count. A count of 0 gives an
                                        // empty array, and both loops below do nothing.
                                        String[] outletValues = new String[outletCount];
                                        for (int i1 = 1; i1 <= outletCount; i1++)
                                        {
                                            // Input 2 reads "...9.2.11.0". Replies are kept as raw
                                            // text until the summing loop.
                                            outletValues[i1-1] = pduadd(".1.3.6.1.4.1.17420.1.2.9." + i1 + ".11.0", ip);
                                        }
                                        /*-----取每一路电流------*/
                                        deviceCurrent = "0";
                                        for (int i2 = 1; i2 <= outletCount; i2++)
                                        {
                                            // Readings on this unit type are in tenths, so a raw
                                            // "123" adds 12.3. An input that reads "N/A" or
                                            // "iperror" adds nothing.
                                            if (outletValues[i2-1] != "N/A" & outletValues[i2-1] != "iperror")
                                                groupsum = groupsum + float.Parse(outletValues[i2-1].ToString())/10;
                                        }
                                    }
                                    else if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", ip) != "N/A")
                                    {
                                        /*-----increasecdu------*/
                                        String outletCountText = pduadd(".1.3.6.1.4.1.17420.1.2.5.0", ip);
                                        String[] outletCountFields = outletCountText.Split(',');
                                        int outletCount = outletCountFields[0] == "N/A" ? 0 : int.Parse(outletCountFields[0]);
                                        Pdu pdu = new Pdu(PduType.Get);
                                        String[] outletValues = new String[outletCount];
                                        for (int i1 = 1; i1 <= outletCount; i1++)
                                        {

                                            String outletValue = "0";
                                            // Input 2 reads "...2.3.2.2". Unlike the first layout,
                                            // failed replies are replaced by "0" before summing.
                                            string reply = pduadd(".1.3.6.1.4.1.17420.2.3." + i1 + ".2", ip);
                                            // An input that reads "N/A" or "iperror" counts as 0.
                                            if (reply != "N/A" & reply != "iperror") { outletValue = reply; }
                                            outletValues[i1 - 1] = outletValue;

                                        }
                                        /*-----increasecdu------*/
                                        deviceCurrent = "0";
                                        for (int i1 = 1; i1 <= outletCount; i1++)
                                        {
                                            // Readings here are hundredths, so a raw "1250" adds
                                            // 12.5. A reply that is not a number throws, and the
                                            // outer catch then ends the whole pass, so later
                                            // groups are not saved.
                                            groupsum = groupsum + float.Parse(outletValues[i1 - 1].ToString()) / 100;
                                        }
                                    }
                                    else
                                    {
                                        /*-----单个计量点-----*/
                                        deviceCurrent = "0";
                                        // A unit that matched neither probe is read through this
                                        // single OID.
                                        deviceCurrent = pduadd(".1.3.6.1.4.1.17420.1.3.7.0", ip);
                                        // The meter reads in hundredths, so a raw "2140" adds
                                        // 21.4. A meter that reads "N/A" or "iperror" adds nothing.
                                        if (deviceCurrent != "N/A" & deviceCurrent != "iperror")
                                            groupsum = groupsum + float.Parse(deviceCurrent) / 100;
                                    }
                                }

                            }
                        }
                        // The save runs even for a group with no devices, storing "0". The total
                        // is formatted with float.ToString under the current culture, so 12.3 is
                        // passed as the text "12.3" where '.' is the decimal separator.
                        savegroupdatabase(MyDataReader[0].ToString(), groupsum.ToString());
                    }
                }
                //关闭连接
                MyDataReader.Close();
                //释放资源
                command.Dispose();
                //关闭连接
                conn.Close();
            }
            catch (Exception k)
            {
                // The finally closes the connection again after the Close in the try. Closing an
                // already closed connection has no effect.
                MessageBox.Show("savegroup"+k.Message);
            }
            finally { conn.Close(); }

        }
        /// <summary>
        /// Reads every row of databaseinfo and inserts the group total once for each row. Rows with
        /// "1" in column 5 go to the server named in that row: column 0 picks "mysql" or "mssql",
        /// and columns 1 to 4 give server, database, user and password. Rows without "1" insert
        /// into the local Jet file instead, so the local table gets one row per such entry. dtNow
        /// is taken once, so every insert from one call carries the same time.
        /// </summary>
        private void savegroupdatabase(string groupname,string current)
        {
            DateTime dtNow = DateTime.Now;
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb"; //指定数据库位置。  
            conn.Open();
            try
            {
                OleDbCommand command = new OleDbCommand();
                command.CommandType = CommandType.Text;
                command.Connection = conn;
                command.CommandText = "SELECT * FROM databaseinfo ";
                OleDbDataReader MyDataReader = command.ExecuteReader();
                DataTable MyTable = new DataTable();
                int colCount = MyDataReader.FieldCount;
                for (int i = 0; i < colCount; i++)
                {
                    string columnName = MyDataReader.GetName(i);
                    MyTable.Columns.Add(columnName);
                }
                while (MyDataReader.Read())
                {
                    if (MyDataReader[5].ToString() == "1")
                    {
                        if (MyDataReader[0].ToString() == "mysql")
                        {
                            /*------------mysql-------------------*/
                            MySqlConnection mySqlConnection = null;
                            try
                            {
                                // Field order in the string is server from column 1, uid from
                                // column 3, pwd from column 4, and database from column 2.
                                string connectionString = "server=" + MyDataReader[1].ToString() + ";uid=" + MyDataReader[3].ToString() + ";pwd=" + MyDataReader[4].ToString() + ";database=" + MyDataReader[2].ToString() + "";
                                mySqlConnection = new MySqlConnection(connectionString);
                                MySqlCommand mySqlCommand = mySqlConnection.CreateCommand();
                                mySqlConnection.Open();
                                // Values go in as named parameters, so group names with quotes do
                                // not change the statement.
                                mySqlCommand.CommandText = "insert into groupinfo(groupname,grouptime,curent) values (@groupname,@grouptime,@curent)";
                                mySqlCommand.Parameters.AddWithValue("@groupname", groupname);
                                // The time is stored as text in "yyyy/MM/dd HH:mm:ss" form, not as
                                // a date value.
                                mySqlCommand.Parameters.AddWithValue("@grouptime", dtNow.ToString("yyyy/MM/dd HH:mm:ss"));
                                mySqlCommand.Parameters.AddWithValue("@curent", current);
                                mySqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                // Yes opens the settings form without waiting for it. No closes
                                // this form. In both cases the reader loop carries on with the
                                // next row.
                                DialogResult dr = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dr == DialogResult.Yes)
                                {
                                    databassetting settingsForm = new databassetting();
                                    settingsForm.TopLevel = true;
                                    settingsForm.Show();
                                }
                                if (dr == DialogResult.No)
                                {
                                    MessageBox.Show("Good bye");
                                    Close();
                                }

                            }
                            finally
                            {
                                if (mySqlConnection != null) mySqlConnection.Close();
                            }
                            /*------------mysql-------------------*/
                        }
                        else if (MyDataReader[0].ToString() == "mssql")
                        {
                            /*------------mssql-------------------*/
                            SqlConnection sqlServerConnection = null;
                            try
                            {
                                // Same field order as the MySQL string. The same columns are used
                                // with the SQL Server client.
                                string connectionString = "server=" + MyDataReader[1].ToString() + ";uid=" + MyDataReader[3].ToString() + ";pwd=" + MyDataReader[4].ToString() + ";database=" + MyDataReader[2].ToString() + "";
                                sqlServerConnection = new SqlConnection(connectionString);
                                SqlCommand sqlServerCommand = sqlServerConnection.CreateCommand();
                                sqlServerConnection.Open();
                                sqlServerCommand.CommandText = "insert into groupinfo(groupname,grouptime,curent)  values (@groupname,@grouptime,@curent)";
                                // A null group name or total is sent as DBNull rather than left
                                // out.
                                sqlServerCommand.Parameters.AddWithValue("@groupname", (object)groupname ?? DBNull.Value);
                                sqlServerCommand.Parameters.AddWithValue("@grouptime", dtNow.ToString("yyyy/MM/dd HH:mm:ss"));
                                sqlServerCommand.Parameters.AddWithValue("@curent", (object)current ?? DBNull.Value);
                                sqlServerCommand.ExecuteNonQuery();

                            }
                            catch (Exception ex)
                            {
                                DialogResult dr = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dr == DialogResult.Yes)
                                {
                                    databassetting settingsForm = new databassetting();
                                    settingsForm.TopLevel = true;
                                    settingsForm.Show();
                                }
                                if (dr == DialogResult.No)
                                {
                                    MessageBox.Show("Good bye");
                                    Close();
                                }

                            }
                            finally
                            {
                                if (sqlServerConnection != null) sqlServerConnection.Close();
                            }
                            /*------------mssql-------------------*/
                        }
                    }
                    else
                    {
                        /*------------Microsoft.Jet.OLEDB.4.0-------------------*/
                        OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                        // OleDb binds '?' placeholders by position and ignores the parameter
                        // names. The three AddWithValue calls must stay in column order.
                        string sql = "insert into groupinfo(groupname,grouptime,curent)  values (?,?,?)";
                        try
                        {
                            //打开连接
                            connection.Open();

                            OleDbCommand sqlCommand = new OleDbCommand(sql, connection);
                            sqlCommand.Parameters.AddWithValue("@groupname", (object)groupname ?? DBNull.Value);
                            sqlCommand.Parameters.AddWithValue("@grouptime", dtNow.ToString("yyyy/MM/dd HH:mm:ss"));
                            sqlCommand.Parameters.AddWithValue("@curent", (object)current ?? DBNull.Value);
                            sqlCommand.ExecuteNonQuery();
                        }
                        catch (Exception er)
                        {
                            // A local insert failure only shows the message. Unlike the server
                            // branches, it offers no settings prompt.
                            MessageBox.Show(er.Message);
                        }
                        finally
                        {
                            //关闭连接 
                            connection.Close();
                        }

                        /*------------Microsoft.Jet.OLEDB.4.0-------------------*/
                    }
                }

                //关闭连接
                conn.Close();
            }
            catch (Exception k)
            {
                // The outer connection is closed only on the success path of the try.
                MessageBox.Show("savegroupdata2" + k.Message);
            }

        }
        /// <summary>
        /// Refreshing means rerunning the whole Form3_Load handler with the menu's sender and
        /// arguments.
        /// </summary>
        private void updateDeviceInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form3_Load(sender, e);
        }

        private void editDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Editing needs both userstatu showing "1" and level equal to "1". Each failed check
            // shows its own message.
            if (userstatu.Text == "1")
            {
                if (level == "1")
                {
                    // Polling stops while the editor is open. Closing the editor reruns
                    // Form3_Load.
                    timer1.Enabled = false;
                    timer2.Enabled = false;
                    deviceeditdevice editor = new deviceeditdevice();
                    editor.TopLevel = true;
                    // The editor receives "node,parent", so node "P1" under group "G1" gives
                    // "P1,G1". With no selection, or with a root node selected, SelectedNode or
                    // Parent is null and this line throws.
                    editor.TextBoxMsg = treeView1.SelectedNode.Text.ToString() + "," + treeView1.SelectedNode.Parent.Text.ToString();
                    editor.Show();
                    // The handler is attached after Show. Form3_Load fits FormClosedEventHandler
                    // because FormClosedEventArgs derives from EventArgs, so closing the editor
                    // reruns the form's load logic.
                    editor.FormClosed += new FormClosedEventHandler(Form3_Load);
                }
                else{
                    MessageBox.Show("Selection is not a Device");
                }
            }
            else
            {
                MessageBox.Show("You have no permission to edit device in this group");
            }
        }
    }
}
