using System;
using System.Data;
using System.Data.OleDb;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using SnmpSharpNet;

namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void button12_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the device tree from the database. button6.Text acts as a mode flag: "1" asks
        /// each unit for its name, anything else lists plain addresses.
        /// </summary>
        private void changeDeviceNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stops the detail-loading thread before the tree it fills is cleared.
            if (threadpduinfo != null && threadpduinfo.IsAlive)
            {
                threadpduinfo.Abort();
            }
            timer1.Enabled = false;
            timer2.Enabled = false;
            int num = 0;
            staracc = "0";
            string value = "";
            // Node 0 is always "All Device", so group nodes start at index 1.
            treeView1.Nodes.Clear();
            treeView1.Nodes.Add("All Device");
            OleDbConnection oleDbConnection = new OleDbConnection();
            // The connection opens outside the try, so a missing or locked database is not
            // reported by the message box below.
            oleDbConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            oleDbConnection.Open();
            try
            {
                // Index of the current group node. It only advances for non-empty group names,
                // matching the nodes actually added.
                int num2 = 1;
                OleDbCommand oleDbCommand = new OleDbCommand();
                oleDbCommand.CommandType = CommandType.Text;
                oleDbCommand.Connection = oleDbConnection;
                oleDbCommand.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1'  ";
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                DataTable dataTable = new DataTable();
                int fieldCount = oleDbDataReader.FieldCount;
                for (int i = 0; i < fieldCount; i++)
                {
                    string name = oleDbDataReader.GetName(i);
                    dataTable.Columns.Add(name);
                }
                while (oleDbDataReader.Read())
                {
                    string[] array = new string[fieldCount];
                    groupname = oleDbDataReader[0].ToString();
                    devicename = oleDbDataReader[1].ToString();
                    if (groupname != "")
                    {
                        treeView1.Nodes.Add(groupname);
                        if (devicename != "")
                        {
                            string[] array2 = devicename.Split(new char[]
                            {
                                ','
                            });
                            // num3 counts units within this group, num counts units across all
                            // groups; pduload receives both.
                            int num3 = 0;
                            string[] array3 = array2;
                            int j = 0;
                            while (j < array3.Length)
                            {
                                string text = array3[j];
                                if (button6.Text == "1")
                                {
                                    ip = text;
                                    OctetString o = new OctetString("public");
                                    AgentParameters agentParameters = new AgentParameters(o);
                                    agentParameters.Version = SnmpVersion.Ver1;
                                    IpAddress ipAddress = new IpAddress(this.ip);
                                    // SNMP port 161, 1000 ms timeout, no retries: an unreachable
                                    // unit delays the loop about one second.
                                    UdpTarget udpTarget = new UdpTarget((IPAddress)ipAddress, 161, 1000, 0);
                                    Pdu pdu = new Pdu(PduType.Get);
                                    // sysName.0 from MIB-II, the unit's configured name.
                                    pdu.VbList.Add(".1.3.6.1.2.1.1.5.0");
                                    try
                                    {
                                        SnmpV1Packet snmpV1Packet = (SnmpV1Packet)udpTarget.Request(pdu, agentParameters);
                                        value = snmpV1Packet.Pdu.VbList[0].Value.ToString();
                                        treeView1.Nodes[num2].Nodes.Add(value);
                                        treeView1.Nodes[0].Nodes.Add(value);
                                        // Details are only loaded when the name query succeeds.
                                        pduload(this.ip, num2, num3, num);
                                    }
                                    catch (Exception)
                                    {
                                        // On a failed query the address is shown instead. num3 and
                                        // num still advance so later indices stay aligned with
                                        // tree positions.
                                        treeView1.Nodes[num2].Nodes.Add(this.ip);
                                        treeView1.Nodes[0].Nodes.Add(this.ip);
                                    }
                                    udpTarget.Dispose();
                                    num3++;
                                    num++;
                                }
                                else
                                {
                                    ip = text;
                                    treeView1.Nodes[0].Nodes.Add(this.ip);
                                    treeView1.Nodes[num2].Nodes.Add(this.ip);
                                    pduload(this.ip, num2, num3, num);
                                    num3++;
                                    num++;
                                }
                                j++;
                            }
                        }
                        num2++;
                    }
                }
                // The mode flips after each rebuild, so consecutive calls alternate between names
                // and addresses.
                if (button6.Text == "0")
                {
                    button6.Text = "1";
                }
                else
                {
                    button6.Text = "0";
                }
                oleDbDataReader.Close();
                oleDbCommand.Dispose();
                oleDbConnection.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Runs even when the database read failed.
            form1_Load(sender, e);
        }

        private void changeDeviceNameToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            changeDeviceNameToolStripMenuItem_Click(sender, e);
        }

        private void changeDeviceNameToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            changeDeviceNameToolStripMenuItem_Click(sender, e);
        }

        private void button11_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only one date input is editable at a time: dateTimePicker10 alone, or the pair 8 and 9.
        /// </summary>
        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePicker10.Enabled = true;
            dateTimePicker8.Enabled = false;
            dateTimePicker9.Enabled = false;
        }

        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePicker10.Enabled = false;
            dateTimePicker8.Enabled = true;
            dateTimePicker9.Enabled = true;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            form1_Load(sender, e);
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            changeDeviceNameToolStripMenuItem_Click(sender, e);
        }

        private void dToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editPDUConfigToolStripMenuItem_Click(sender, e);
        }

        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private Thread threadpduinfo;

        private Button Device;

        private Button button6;

        private System.Windows.Forms.Timer timer1;

        private TreeView treeView1;

        private System.Windows.Forms.Timer timer2;

        private DateTimePicker dateTimePicker8;

        private DateTimePicker dateTimePicker9;

        private DateTimePicker dateTimePicker10;

        private string ip;

        private string devicename;

        private string groupname;

        private string staracc;
    }
}
