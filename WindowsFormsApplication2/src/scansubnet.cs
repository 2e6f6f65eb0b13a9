using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SnmpSharpNet;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Probes a range of IPv4 addresses over SNMP v1 (community "public") and adds the PDUs found
    /// to a group's userinfo.devicename list. An address counts as a PDU when it answers sysName
    /// and .1.3.6.1.4.1.17420.1.4.42.0 is not "N/A", the probes form1_Load relies on before it
    /// shows a device.
    /// </summary>
    public partial class scansubnet : Form
    {
        public scansubnet()
        {
            InitializeComponent();
        }

        private void scansubnet_Load(object sender, EventArgs e)
        {
            // The groups are the ones the tree shows: the logged-in rows with a name.
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("SELECT groupname,devicename FROM userinfo where statu = '1'", conn);
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    if (reader[0].ToString() != "" && !groupcomboBox.Items.Contains(reader[0].ToString()))
                    {
                        groupcomboBox.Items.Add(reader[0].ToString());
                    }
                }
                reader.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
            if (groupcomboBox.Items.Count > 0)
            {
                groupcomboBox.SelectedIndex = 0;
            }
        }

        private void scanbutton_Click(object sender, EventArgs e)
        {
            IPAddress from;
            IPAddress to;
            if (!IPAddress.TryParse(fromtextBox.Text.Trim(), out from) || !IPAddress.TryParse(totextBox.Text.Trim(), out to)
                || from.AddressFamily != AddressFamily.InterNetwork || to.AddressFamily != AddressFamily.InterNetwork)
            {
                MessageBox.Show("Please enter the first and the last IPv4 address of the range");
                return;
            }
            uint first = number(from);
            uint last = number(to);
            if (last < first)
            {
                MessageBox.Show("The last address comes before the first");
                return;
            }
            if (last - first >= 4096)
            {
                MessageBox.Show("Please scan at most 4096 addresses at a time");
                return;
            }
            scanbutton.Enabled = false;
            addbutton.Enabled = false;
            devicelistView.Items.Clear();
            statuslabel.Text = "Scanning " + (last - first + 1) + " address(es)...";
            // The probes run on a worker thread, so the window stays responsive; the result is
            // shown on the window's own thread.
            Thread scanthread = new Thread(() =>
            {
                string[][] found = scan(first, last);
                try
                {
                    BeginInvoke(new Action(() => showfound(found)));
                }
                catch (Exception)
                {
                    // The window was closed during the scan.
                }
            });
            scanthread.IsBackground = true;
            scanthread.Start();
        }

        private void showfound(string[][] found)
        {
            int count = 0;
            foreach (string[] device in found)
            {
                if (device != null)
                {
                    ListViewItem item = new ListViewItem(device);
                    item.Checked = true;
                    devicelistView.Items.Add(item);
                    count++;
                }
            }
            statuslabel.Text = "Found " + count + " PDU(s)";
            scanbutton.Enabled = true;
            addbutton.Enabled = true;
        }

        private void addbutton_Click(object sender, EventArgs e)
        {
            string group = groupcomboBox.Text;
            if (group == "")
            {
                MessageBox.Show("Please add a device group first");
                return;
            }
            if (devicelistView.CheckedItems.Count == 0)
            {
                MessageBox.Show("Please check the PDUs to add");
                return;
            }
            string devices = deviceadddevice.devicelist(group);
            List<string> list = new List<string>();
            if (devices != "")
            {
                list.AddRange(devices.Split(','));
            }
            foreach (ListViewItem item in devicelistView.CheckedItems)
            {
                if (!list.Contains(item.Text))
                {
                    list.Add(item.Text);
                }
            }
            if (deviceadddevice.savedevicelist(group, string.Join(",", list)))
            {
                Close();
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Probes every address from first to last, 32 at a time; entry i is { address, sysName }
        /// of first + i when a PDU answers there, otherwise null.
        /// </summary>
        private static string[][] scan(uint first, uint last)
        {
            string[][] found = new string[last - first + 1][];
            int next = -1;
            Thread[] workers = new Thread[Math.Min(32, found.Length)];
            for (int w = 0; w < workers.Length; w++)
            {
                workers[w] = new Thread(() =>
                {
                    int i;
                    while ((i = Interlocked.Increment(ref next)) < found.Length)
                    {
                        string ip = new IPAddress(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)(first + (uint)i)))).ToString();
                        string name = pduadd(".1.3.6.1.2.1.1.5.0", ip);
                        if (name != "iperror")
                        {
                            string probe = pduadd(".1.3.6.1.4.1.17420.1.4.42.0", ip);
                            if (probe != "iperror" && probe != "N/A")
                            {
                                found[i] = new string[] { ip, name };
                            }
                        }
                    }
                });
                workers[w].IsBackground = true;
                workers[w].Start();
            }
            foreach (Thread worker in workers)
            {
                worker.Join();
            }
            return found;
        }

        /// <summary>The IPv4 address as a number, so that a range can be counted through.</summary>
        private static uint number(IPAddress address)
        {
            byte[] b = address.GetAddressBytes();
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }

        /// <summary>
        /// One SNMP v1 GET with community "public", as form1's pduadd2 (one attempt of 500 ms, so
        /// a range of silent addresses is passed quickly): the value as text, "N/A" when the
        /// agent answers with an error status, "iperror" when nothing answers.
        /// </summary>
        private static string pduadd(string addpdu, string pduip)
        {
            string result = "";
            OctetString community = new OctetString("public");
            AgentParameters param = new AgentParameters(community);
            param.Version = SnmpVersion.Ver1;
            UdpTarget target = null;
            try
            {
                IpAddress agent = new IpAddress(pduip);
                target = new UdpTarget((IPAddress)agent, 161, 500, 0);
                Pdu pdu = new Pdu(PduType.Get);
                pdu.VbList.Add(addpdu);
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
            if (target != null)
            {
                target.Dispose();
            }
            return result;
        }
    }
}
