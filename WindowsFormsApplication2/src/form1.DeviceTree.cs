/*
 * Handles the device-tree and group-current logic of the main form. Resizing scales the controls
 * on the form and its four tab pages from sizes recorded in their Tags, and the menu handlers stop
 * polling and rebuild the form through form1_Load. SNMP v1 Get requests with the community
 * "public" go through pduadd or pduadd2, which return the reply as a string, with "N/A" for an
 * agent error status and "iperror" for any failure. pduload fills the tree with one device's
 * outlet names, loadallip starts a worker thread per reachable device, and savegroupdata sums each
 * group's current through groupcurrentcount and passes it to savegroupdatabase. Device lists come
 * from the comma-separated devicename field of userinfo rows with statu '1' in the local Access
 * file.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;
using System.Data.OleDb;
using SnmpSharpNet;
using System.Net;
using System.Net.Sockets;
using MySql.Data.MySqlClient;

namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        /// <summary>
        /// Below 745 x 1210 the form only scrolls. Above it, every resize also clears
        /// dataGridView3, resets normalCount, unreachableCount and level, re-enables both timers, and scales the
        /// controls from the sizes recorded in their Tags.
        /// </summary>
        private void form1_Resize(object sender, EventArgs e)
        {
            // The single | evaluates both sides. Either dimension at or under its limit (745 high
            // or 1210 wide) turns on scrolling and skips all the layout work below.
            if (this.Height <= 745 | this.Width <=1210)
            {
                this.AutoScroll = true;
            }
            else
            {
                this.AutoScroll = false;
                dataGridView3.Rows.Clear();
                timer1.Enabled = true;
                timer2.Enabled = true;
                normalCount = 0;
                unreachableCount = 0;
                level = "";
                // The form and tab-page Tags hold "Height|Width", and control Tags hold
                // "Top|Left|Height|Width". The loops below read them by these indexes, so the
                // order must not change. The form and control sizes are recorded only where
                // form1_Load has not recorded them, so the scaling below starts from them.
                if (this.Tag == null) this.Tag = this.Height + "|" + this.Width;
                // Tags are written only when null, so the first recorded geometry stays the
                // baseline. Later resizes scale from it rather than from values that were already
                // scaled.
                foreach (Control ctrl in this.Controls)
                {
                    // Tag on these controls serves the layout only.
                    if (ctrl.Tag == null) ctrl.Tag = ctrl.Top + "|" + ctrl.Left + "|" + ctrl.Height + "|" + ctrl.Width;
                }
                // Tab-page Tags are rewritten on every resize with the page's current size. The
                // scaling below divides by the form's Tag, not by these.
                tabPage1.Tag = tabPage1.Height + "|" + tabPage1.Width;
                foreach (Control ctrl in tabPage1.Controls)
                {
                    if (ctrl.Tag == null) ctrl.Tag = ctrl.Top + "|" + ctrl.Left + "|" + ctrl.Height + "|" + ctrl.Width;
                }
                tabPage2.Tag = tabPage2.Height + "|" + tabPage2.Width;
                foreach (Control ctrl in tabPage2.Controls)
                {
                    if (ctrl.Tag == null) ctrl.Tag = ctrl.Top + "|" + ctrl.Left + "|" + ctrl.Height + "|" + ctrl.Width;
                }
                tabPage3.Tag = tabPage3.Height + "|" + tabPage3.Width;
                foreach (Control ctrl in tabPage3.Controls)
                {
                    if (ctrl.Tag == null) ctrl.Tag = ctrl.Top + "|" + ctrl.Left + "|" + ctrl.Height + "|" + ctrl.Width;
                }
                tabPage4.Tag = tabPage4.Height + "|" + tabPage4.Width;
                foreach (Control ctrl in tabPage4.Controls)
                {
                    if (ctrl.Tag == null) ctrl.Tag = ctrl.Top + "|" + ctrl.Left + "|" + ctrl.Height + "|" + ctrl.Width;
                }
            }
            // This is the same test as above. When it fails here, every Tag read below has just
            // been filled in if it was null.
            if (this.Height <= 745 | this.Width <= 1210)
            {
                this.AutoScroll = true;
            }
            else
            {
                this.AutoScroll = false;
                foreach (Control ctrl in this.Controls)
                {
                    // Each control gets its recorded value times the ratio of the current form
                    // size to the recorded one. With the form recorded as 800|1300 and now 1000
                    // high and 1300 wide, a Tag of 100|50|40|200 gives Width 200, Height 50, Left
                    // 50 and Top 125. The int cast truncates any fraction.
                    ctrl.Width = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[3]) * (this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    ctrl.Height = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[2]) * (this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                    ctrl.Left = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[1]) * (this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    ctrl.Top = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[0]) * (this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                }
                // Tab-page controls also use the form's ratios, so positions inside each page
                // scale by the same factors as the form.
                foreach (Control ctrl in tabPage1.Controls)
                {
                    ctrl.Width = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[3]) * (this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    ctrl.Height = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[2]) * (this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                    ctrl.Left = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[1]) * (this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    ctrl.Top = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[0]) * (this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                }
                foreach (Control ctrl in tabPage2.Controls)
                {
                    ctrl.Width = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[3]) * (this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    ctrl.Height = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[2]) * (this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                    ctrl.Left = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[1]) * (this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    ctrl.Top = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[0]) * (this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                }
                foreach (Control ctrl in tabPage3.Controls)
                {
                    ctrl.Width = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[3]) * (this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    ctrl.Height = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[2]) * (this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                    ctrl.Left = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[1]) * (this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    ctrl.Top = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[0]) * (this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                }
                foreach (Control ctrl in tabPage4.Controls)
                {
                    ctrl.Width = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[3]) * (this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    ctrl.Height = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[2]) * (this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                    ctrl.Left = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[1]) * (this.Width / double.Parse(this.Tag.ToString().Split('|')[1])));
                    ctrl.Top = (int)(double.Parse(ctrl.Tag.ToString().Split('|')[0]) * (this.Height / double.Parse(this.Tag.ToString().Split('|')[0])));
                }
            }
        }              

        /// <summary>
        /// Opening the group editor halts background polling: the pdu-info thread is aborted if it
        /// is running, and both timers stop.
        /// </summary>
        private void addDeviceGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deviceadddevicegroup use = new deviceadddevicegroup();
            // threadpduinfo may never have been started, so null is checked before IsAlive.
            if (threadpduinfo != null)
            {
                if (threadpduinfo.IsAlive)
                {
                    threadpduinfo.Abort();
                }
            }
            timer1.Enabled = false;
            timer2.Enabled = false;
            use.TopLevel = true;
            use.Show();
            // When the editor closes, form1_Load runs with the editor as sender and its
            // FormClosedEventArgs, so the form is rebuilt from what the editor saved.
            use.FormClosed += new FormClosedEventHandler(form1_Load);
        }

        /// <summary>
        /// Sends one SNMP v1 Get for the single OID addpdu and returns the first varbind's value as
        /// text. With a 500 ms timeout and no retry, it is the quick probe that groupcurrentcount
        /// uses many times per device.
        /// </summary>
        private static string pduadd2(string addpdu, string pduip)
        {
            string result = "";
            // SNMP community name 
            OctetString community = new OctetString("public");

            // Define agent parameters class
            AgentParameters param = new AgentParameters(community);
            // Set SNMP version to 1 (or 2) 
            param.Version = SnmpVersion.Ver1;
            // Construct the agent address object 
            // IpAddress class is easy to use here because 
            //  it will try to resolve constructor parameter if it doesn't 
            //  parse to an IP address 
            IpAddress agent = new IpAddress(pduip);

            // Construct target 
            UdpTarget target = new UdpTarget((IPAddress)agent, 161, 500, 0);

            // Pdu class used for all requests 
            Pdu pdu = new Pdu(PduType.Get);
            pdu.VbList.Add(addpdu);
            try
            {
                // Make SNMP request 
                SnmpV1Packet response = (SnmpV1Packet)target.Request(pdu, param);
                // A nonzero error status means the agent answered but refused the OID. Callers use
                // "N/A" to tell this apart from "iperror", which means no usable answer.
                if (response.Pdu.ErrorStatus != 0)
                {
                    result = "N/A";
                }
                else
                {
                    // Only the first varbind is read, because the request carries exactly one.
                    result = response.Pdu.VbList[0].Value.ToString();
                }
            }
            catch (Exception)
            {
                result = "iperror";
            }
            // The catch above covers the request, so the target is disposed on both the success
            // path and the failure path.
            target.Dispose();
            return result;
        }

        /// <summary>
        /// Same request as pduadd2, but the target below waits longer and retries once before
        /// "iperror" is returned. loadallip, pduload and the single-value branch of
        /// groupcurrentcount call it.
        /// </summary>
        private static string pduadd(string addpdu, string pduip)
        {
            string result = "";
            // SNMP community name 
            OctetString community = new OctetString("public");

            // Define agent parameters class
            AgentParameters param = new AgentParameters(community);
            // Set SNMP version to 1 (or 2) 
            param.Version = SnmpVersion.Ver1;
            // Construct the agent address object 
            // IpAddress class is easy to use here because 
            //  it will try to resolve constructor parameter if it doesn't 
            //  parse to an IP address 
            IpAddress agent = new IpAddress(pduip);

            // Construct target 
            UdpTarget target = new UdpTarget((IPAddress)agent, 161, 1000, 1);

            // Pdu class used for all requests 
            Pdu pdu = new Pdu(PduType.Get);
            pdu.VbList.Add(addpdu);
            try
            {
                // Make SNMP request 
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
            catch (Exception)
            {
                result = "iperror";
            }
            target.Dispose();
            return result;
        }

        /// <summary>
        /// Adds one device's outlet names under two tree nodes at once: Nodes[0].Nodes[alljj] and
        /// Nodes[ii].Nodes[jj] get the same children. sccess is set to 1 on entry and to 2 if any
        /// request or parse fails.
        /// </summary>
        private void pduload(string pduip, int ii, int jj, int alljj)
        {
            label41.Text = "0";
            int outletCount = 0;
            // SNMP community name 
            OctetString community = new OctetString("public");

            // Define agent parameters class
            AgentParameters param = new AgentParameters(community);
            // Set SNMP version to 1 (or 2) 
            param.Version = SnmpVersion.Ver1;
            // Construct the agent address object 
            // IpAddress class is easy to use here because 
            //  it will try to resolve constructor parameter if it doesn't 
            //  parse to an IP address 
            IpAddress agent = new IpAddress(pduip);

            // Construct target 
            UdpTarget target = new UdpTarget((IPAddress)agent, 161, 1000, 0);

            float sumcurrent = 0;

            // Pdu class used for all requests 
            Pdu pdu = new Pdu(PduType.Get);
            // This first request carries only the count OID. Names are fetched inside the loop
            // with a new Pdu for each outlet.
            pdu.VbList.Add(".1.3.6.1.4.1.17420.1.2.5.0");
            try
            {
                // Make SNMP request 
                sccess = 1;
                // Set before the outlets are read, so a device without outlets to list keeps its
                // address too.
                treeView1.Nodes[0].Nodes[alljj].ToolTipText = pduip;
                treeView1.Nodes[ii].Nodes[jj].ToolTipText = pduip;
                // This request uses the 1000 ms, no-retry target. A timeout throws into the catch,
                // which leaves the device nodes without outlet children.
                SnmpV1Packet response = (SnmpV1Packet)target.Request(pdu, param);
                string[] outletCountFields = response.Pdu.VbList[0].Value.ToString().Split(',');
                // The outlet count is the first comma-separated field of the reply. For example,
                // "8,..." makes the loop run for outlets 1 to 8, and a count of 0 adds no
                // children. A non-numeric field throws and sets sccess to 2.
                outletCount = int.Parse(outletCountFields[0]);
                for (int i = 1; i <= outletCount; i++)
                {

                    // The probe is sent again for every outlet through pduadd. Any answer other
                    // than "N/A", including "iperror", selects the name OID ending in .i. "N/A"
                    // selects the other layout, ending in .i.20.0.
                    if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", pduip) != "N/A")
                    {
                        pdu = new Pdu(PduType.Get);
                        pdu.VbList.Add(".1.3.6.1.4.1.17420.2.2.9." + i);
                        SnmpV1Packet nameResponse = (SnmpV1Packet)target.Request(pdu, param);
                        // Names are appended in outlet order, so each name's child index is its
                        // outlet number minus one. If a request fails part way, the names added so
                        // far stay in the tree.
                        treeView1.Nodes[0].Nodes[alljj].Nodes.Add(nameResponse.Pdu.VbList[0].Value.ToString());
                        treeView1.Nodes[0].Nodes[alljj].ToolTipText = pduip;
                        treeView1.Nodes[ii].Nodes[jj].Nodes.Add(nameResponse.Pdu.VbList[0].Value.ToString());
                        treeView1.Nodes[ii].Nodes[jj].ToolTipText = pduip;
                    }
                    else
                    {
                        pdu = new Pdu(PduType.Get);
                        pdu.VbList.Add(".1.3.6.1.4.1.17420.1.2.9." + i + ".20.0");
                        SnmpV1Packet nameResponse = (SnmpV1Packet)target.Request(pdu, param);
                        treeView1.Nodes[0].Nodes[alljj].Nodes.Add(nameResponse.Pdu.VbList[0].Value.ToString());
                        treeView1.Nodes[0].Nodes[alljj].ToolTipText = pduip;
                        treeView1.Nodes[ii].Nodes[jj].Nodes.Add(nameResponse.Pdu.VbList[0].Value.ToString());
                        treeView1.Nodes[ii].Nodes[jj].ToolTipText = pduip;
                    }
                }
            }
            catch (Exception)
            {
                sccess = 2;
            }
            target.Dispose();
        }

        /// <summary>
        /// Starts one loadapp thread for each device that answers the probe. The threads are not
        /// waited on, so the method can return while they still run.
        /// </summary>
        private void loadallip()
        {
            // This static switch applies to the whole process and affects all controls, not only
            // this form's.
            Control.CheckForIllegalCrossThreadCalls = false;
            OleDbConnection oleDbConnection1 = new OleDbConnection();
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";

            // Open is outside the try, so a missing or locked database file throws to the caller.
            // Errors after it are swallowed by the empty catch.
            oleDbConnection1.Open();
            try
            {
                OleDbCommand oleDbCommand = new OleDbCommand();
                oleDbCommand.CommandType = CommandType.Text;
                oleDbCommand.Connection = oleDbConnection1;
                oleDbCommand.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1'";
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                DataTable dt = new DataTable();
                int fieldCount = oleDbDataReader.FieldCount;
                for (int i = 0; i < fieldCount; i++)
                {
                    String colName = oleDbDataReader.GetName(i);
                    dt.Columns.Add(colName);
                }
                while (oleDbDataReader.Read())
                {
                    string[] rowList = new string[fieldCount];
                    // Rows with an empty group name are skipped even if they list devices.
                    if (oleDbDataReader[0].ToString() != "")
                    {
                        if (oleDbDataReader[1].ToString() != "")
                        {
                            // Device names are split on commas without trimming, so "a, b" probes
                            // " b" with its leading space.
                            string[] devicelist = oleDbDataReader[1].ToString().Split(',');
                            foreach (string device in devicelist)
                            {
                                // "N/A" counts as reachable here; only "iperror" skips the device.
                                // Each probe can take two 1000 ms attempts, so unreachable devices
                                // delay the threads for the devices after them.
                                if (pduadd(".1.3.6.1.2.1.1.5.0", device) != "iperror")
                                {
                                    ParameterizedThreadStart threadStart = new ParameterizedThreadStart(loadapp);
                                    Thread thread = new Thread(threadStart);
                                    // The device string is the thread argument, so loadapp
                                    // receives it as object o.
                                    thread.Start(device);
                                }

                            }


                        }
                    }
                }

                oleDbDataReader.Close();
                oleDbCommand.Dispose();
                oleDbConnection1.Close();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Per-device worker started by loadallip: the service stores the device's readings in the
        /// database that databaseinfo selects.
        /// </summary>
        private void loadapp(object o)
        {
            new PDUService.Service1().loadapp(o);
        }

        /// <summary>
        /// Computes one current total per group and stores it through savegroupdatabase. Groups are
        /// handled one after another on the calling thread, because every device is queried
        /// synchronously.
        /// </summary>
        private void savegroupdata()
        {
            OleDbConnection oleDbConnection1 = new OleDbConnection();
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";

            oleDbConnection1.Open();
            try
            {
                OleDbCommand oleDbCommand = new OleDbCommand();
                oleDbCommand.CommandType = CommandType.Text;
                oleDbCommand.Connection = oleDbConnection1;
                oleDbCommand.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1'";
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                DataTable dt = new DataTable();
                int fieldCount = oleDbDataReader.FieldCount;
                for (int i = 0; i < fieldCount; i++)
                {
                    String colName = oleDbDataReader.GetName(i);
                    dt.Columns.Add(colName);
                }
                while (oleDbDataReader.Read())
                {
                    string[] rowList = new string[fieldCount];
                    if (oleDbDataReader[0].ToString() != "")
                    {
                        float groupcurrent = 0;
                        // A group with an empty device list is still stored, with current 0.
                        if (oleDbDataReader[1].ToString() != "")
                        {
                            string[] devicelist = oleDbDataReader[1].ToString().Split(',');
                            foreach (string device in devicelist)
                            {
                                // A device whose readings cannot be summed adds nothing and is
                                // named, and the groups after it are still stored.
                                try { groupcurrent = groupcurrent + groupcurrentcount(device); }
                                catch (Exception ex) { MessageBox.Show("savegroup " + device + ": " + ex.Message); }
                            }
                        }
                        // The float is converted with the current culture's format, and
                        // savegroupdatabase stores that text as given.
                        savegroupdatabase(oleDbDataReader[0].ToString(), groupcurrent.ToString());
                    }

                }

                oleDbDataReader.Close();
                oleDbCommand.Dispose();
                oleDbConnection1.Close();
            }
            catch (Exception)
            { }
            finally { oleDbConnection1.Close(); }
        }

        /// <summary>
        /// Returns one device's current, choosing the reading layout by which probes answer. If the
        /// count query gives "iperror" the result is 0. Otherwise the probes choose between a list
        /// of readings in tenths, per-outlet readings in hundredths, or a single device value in
        /// hundredths.
        /// </summary>
        private float groupcurrentcount(string ip)
        {
            string deviceCurrent = "0";
            string outletCountText = pduadd2(".1.3.6.1.4.1.17420.1.2.5.0", ip);
            float sumcurrent = 0;
            if (outletCountText != "iperror")
            {
                // The single & sends both probes every time. The list layout is used only when
                // both answer "N/A"; an "iperror" from either leads to the else branch.
                if (pduadd2(".1.3.6.1.4.1.17420.1.2.10.7.0", ip) == "N/A" & pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) == "N/A")
                {
                    // The first comma-separated field of the count reply is the number of readings
                    // outletCount, none when the count answers "N/A". A reading the reply read next
                    // lacks, or a reply of "N/A" or "iperror", counts as 0.
                    string[] outletCountFields = outletCountText.Split(',');
                    int outletCount = outletCountFields[0] == "N/A" ? 0 : int.Parse(outletCountFields[0]);
                    // All readings come in one reply, in outlet order, so field i belongs to
                    // outlet i+1.
                    string[] outletCurrents = pduadd2(".1.3.6.1.4.1.17420.1.2.6.0", ip).Split(',');

                    Pdu pdu = new Pdu(PduType.Get);
                    string[] outletValues = new string[outletCount];

                    for (int i = 0; i <= outletCount - 1; i++)
                    {
                        // Readings of "-2" or "-0.2" count as 0. Other values are divided by 10,
                        // and only positive results are added, e.g. "12,0,35" with outletCount=3
                        // gives 1.2 + 0 + 3.5 = 4.7.
                        if (i < outletCurrents.Length && outletCurrents[i] != "-2" && outletCurrents[i] != "-0.2" && outletCurrents[i] != "N/A" && outletCurrents[i] != "iperror")
                        {
                            outletValues[i] = outletCurrents[i];
                        }
                        else
                        {
                            outletValues[i] = "0";
                        }
                    }
                    deviceCurrent = "0";
                    for (int i = 1; i <= outletCount; i++)
                    {
                        if (float.Parse(outletValues[i - 1]) / 10 > 0)
                        {
                            sumcurrent = float.Parse(sumcurrent.ToString()) + float.Parse(outletValues[i - 1]) / 10;
                            deviceCurrent = (float.Parse(deviceCurrent) + float.Parse(outletValues[i - 1]) / 10).ToString();
                        }
                    }
                }
                else
                {
                    // The second probe is sent twice more here. If it returns a value, each outlet
                    // is read separately. If it returns "N/A" or "iperror", the single device
                    // value is used instead.
                    if (pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) != "N/A" & pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) != "iperror")
                    {
                        string[] outletCountFields = outletCountText.Split(',');
                        int outletCount = outletCountFields[0] == "N/A" ? 0 : int.Parse(outletCountFields[0]);
                        Pdu pdu = new Pdu(PduType.Get);
                        string[] outletValues = new string[outletCount];
                        for (int i = 1; i <= outletCount; i++)
                        {
                            string outletValue = "0";
                            // One request per outlet: outlet i's reading is at the OID ending in
                            // .i.2.
                            string reply = pduadd2(".1.3.6.1.4.1.17420.2.3." + i + ".2", ip);
                            // "N/A" and "iperror" are mapped to "0".
                            if (reply != "N/A" && reply != "iperror")
                            {
                                outletValue = reply;
                            }
                            outletValues[i - 1] = outletValue;
                        }

                        deviceCurrent = "0";
                        for (int i = 1; i <= outletCount; i++)
                        {
                            // Readings of zero or below are dropped. For example, outletCount=2
                            // with replies "250" and "N/A" gives 2.5 + 0 = 2.5.
                            if (float.Parse(outletValues[i - 1].ToString()) / 100 > 0)
                            {
                                sumcurrent = float.Parse(sumcurrent.ToString()) + float.Parse(outletValues[i - 1].ToString()) / 100;
                                deviceCurrent = (float.Parse(deviceCurrent) + float.Parse(outletValues[i - 1].ToString()) / 100).ToString();
                            }
                        }
                    }
                    else
                    {
                        deviceCurrent = "0";
                        // This query uses pduadd, so it gets 1000 ms and one retry, unlike the
                        // probes above. "N/A" and "iperror" become 0 and the value is divided by
                        // 100, e.g. "1234" gives 12.34.
                        deviceCurrent = pduadd(".1.3.6.1.4.1.17420.1.3.7.0", ip);
                        if (deviceCurrent == "N/A" || deviceCurrent == "iperror")
                            deviceCurrent = "0";

                        // Unlike the other two branches, this value is added without a sign check,
                        // so a negative reading lowers the total.
                        sumcurrent = float.Parse(sumcurrent.ToString()) + float.Parse(deviceCurrent) / 100;
                    }

                }
            }


            // sumcurrent starts at 0, so a device whose count query fails adds nothing to its
            // group.
            return sumcurrent;
        }

        /// <summary>
        /// Runs once per group from savegroupdata and stores the group's current.
        /// </summary>
        private void savegroupdatabase(string groupname, string current)
        {
            // One timestamp is taken before the loop, so every store written for this group gets
            // the same time, stored as text in the form yyyy/MM/dd HH:mm:ss.
            DateTime time = DateTime.Now;
            //insert to database
            OleDbConnection oleDbConnection2 = new OleDbConnection();
            oleDbConnection2.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            // Open is outside the try, so a failure here throws into savegroupdata's catch, which
            // ends its group loop at this group.
            oleDbConnection2.Open();
            try
            {
                OleDbCommand oleDbCommand2 = new OleDbCommand();
                oleDbCommand2.CommandType = CommandType.Text;
                oleDbCommand2.Connection = oleDbConnection2;
                // Every databaseinfo row leads to one insert. If column 5 is "1", the insert goes
                // to the MySQL or SQL Server database the row names; any other value sends it to
                // the local groupinfo table. With three rows, the group is written three times.
                oleDbCommand2.CommandText = "SELECT * FROM databaseinfo ";
                OleDbDataReader oleDbDataReader2 = oleDbCommand2.ExecuteReader();
                DataTable dt2 = new DataTable();
                int fieldCount = oleDbDataReader2.FieldCount;
                for (int i = 0; i < fieldCount; i++)
                {
                    String colName = oleDbDataReader2.GetName(i);
                    dt2.Columns.Add(colName);
                }
                while (oleDbDataReader2.Read())
                {
                    if (oleDbDataReader2[5].ToString() == "1")
                    {
                        if (oleDbDataReader2[0].ToString() == "mysql")
                        {
                            MySqlConnection conn = null;
                            try
                            {
                                // Column 1 is the server, 2 the database, 3 the user and 4 the
                                // password. A row marked "1" but typed neither "mysql" nor "mssql"
                                // writes nothing.
                                string connectionString = "server=" + oleDbDataReader2[1].ToString() + ";uid=" + oleDbDataReader2[3].ToString() + ";pwd=" + oleDbDataReader2[4].ToString() + ";database=" + oleDbDataReader2[2].ToString() + "";
                                conn = new MySqlConnection(connectionString);
                                MySqlCommand cmd = conn.CreateCommand();
                                conn.Open();
                                cmd.CommandText = "insert into groupinfo(groupname,grouptime,curent) values (@groupname,@grouptime,@curent)";
                                cmd.Parameters.AddWithValue("@groupname", groupname);
                                cmd.Parameters.AddWithValue("@grouptime", time.ToString("yyyy/MM/dd HH:mm:ss"));
                                cmd.Parameters.AddWithValue("@curent", current);
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                // Yes opens the settings form without waiting for it, and No
                                // closes the main form. In both cases this method goes on to the
                                // next databaseinfo row.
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
                                if (conn != null) conn.Close();
                            }
                        }
                        else if (oleDbDataReader2[0].ToString() == "mssql")
                        {
                            System.Data.SqlClient.SqlConnection conn = null;
                            try
                            {
                                // Uses the same column layout as the MySQL branch, here passed to
                                // SqlConnection.
                                string connectionString = "server=" + oleDbDataReader2[1].ToString() + ";uid=" + oleDbDataReader2[3].ToString() + ";pwd=" + oleDbDataReader2[4].ToString() + ";database=" + oleDbDataReader2[2].ToString() + "";
                                conn = new System.Data.SqlClient.SqlConnection(connectionString);
                                System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand();
                                conn.Open();
                                cmd.CommandText = "insert into groupinfo(groupname,grouptime,curent)  values (@groupname,@grouptime,@curent)";
                                cmd.Parameters.AddWithValue("@groupname", groupname);
                                cmd.Parameters.AddWithValue("@grouptime", time.ToString("yyyy/MM/dd HH:mm:ss"));
                                cmd.Parameters.AddWithValue("@curent", current);
                                cmd.ExecuteNonQuery();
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
                                if (conn != null) conn.Close();
                            }
                        }
                    }
                    else
                    {
                        // The local store is the same Access file that holds userinfo and
                        // databaseinfo. Insert errors here are swallowed without any message.
                        OleDbConnection conn = new OleDbConnection($@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb");

                        string tableName = "groupinfo";

                        string sql = "insert into " + tableName + "(groupname,grouptime,curent)  values (?,?,?)";

                        try
                        {
                            conn.Open();
                            OleDbCommand cmd = new OleDbCommand(sql, conn);
                            // OleDb binds ? placeholders by position, so these three Adds must
                            // stay in the column order of the insert.
                            cmd.Parameters.AddWithValue("?", groupname);
                            cmd.Parameters.AddWithValue("?", time.ToString("yyyy/MM/dd HH:mm:ss"));
                            cmd.Parameters.AddWithValue("?", current);
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {

                        }
                        finally
                        {
                            conn.Close();
                        }
                    }
                }

                oleDbConnection2.Close();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Rebuilds the form through form1_Load, passing on this menu item's sender and arguments.
        /// </summary>
        private void updateDeviceInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            form1_Load(sender, e);
        }
    }
}
