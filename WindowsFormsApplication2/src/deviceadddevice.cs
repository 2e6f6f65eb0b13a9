using System;
using System.Data;
using System.Data.OleDb;
using System.Net;
using System.Windows.Forms;
using SnmpSharpNet;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Adds one device to a group. A device is an entry of the group's userinfo.devicename, a
    /// comma-joined list of addresses. The address is added only when the unit answers the probes
    /// the tree relies on: sysName (no answer gives "iperror") and .1.3.6.1.4.1.17420.1.4.42.0,
    /// which form1_Load checks before it shows a device ("N/A" devices get no node).
    /// </summary>
    public partial class deviceadddevice : Form
    {
        public deviceadddevice()
        {
            InitializeComponent();
        }

        private void deviceadddevice_Load(object sender, EventArgs e)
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

        private void addbutton_Click(object sender, EventArgs e)
        {
            string ip = iptextBox.Text.Trim();
            string group = groupcomboBox.Text;
            if (ip == "")
            {
                MessageBox.Show("Please enter the device IP");
                return;
            }
            if (group == "")
            {
                MessageBox.Show("Please add a device group first");
                return;
            }
            string devices = devicelist(group);
            if (Array.IndexOf(devices.Split(','), ip) >= 0)
            {
                MessageBox.Show("Device " + ip + " is already in group " + group);
                return;
            }
            if (!supported(this, ip))
            {
                return;
            }
            if (devices == "")
            {
                devices = ip;
            }
            else
            {
                devices = devices + "," + ip;
            }
            if (savedevicelist(group, devices))
            {
                Close();
            }
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Whether a PDU that the tree shows answers at ip: the name probe and, only when that one
        /// is answered, the model probe. When not, a message says why.
        /// </summary>
        internal static bool supported(Form dialog, string ip)
        {
            dialog.Cursor = Cursors.WaitCursor;
            string probe = pduadd(".1.3.6.1.2.1.1.5.0", ip);
            if (probe != "iperror")
            {
                probe = pduadd(".1.3.6.1.4.1.17420.1.4.42.0", ip);
            }
            dialog.Cursor = Cursors.Default;
            if (probe == "iperror")
            {
                MessageBox.Show("No device answers at " + ip);
                return false;
            }
            if (probe == "N/A")
            {
                MessageBox.Show("Device " + ip + " is not a supported PDU");
                return false;
            }
            return true;
        }

        /// <summary>The group's device list as the logged-in row holds it ("" when empty).</summary>
        internal static string devicelist(string group)
        {
            string devices = "";
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("SELECT devicename FROM userinfo where statu = '1' AND groupname = ?", conn);
                cmd.Parameters.AddWithValue("?", group);
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    devices = reader[0].ToString();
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
            return devices;
        }

        /// <summary>
        /// Writes the list to every row of the group, as the remove-device menu item does: groups
        /// are shared by name.
        /// </summary>
        internal static bool savedevicelist(string group, string devices)
        {
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("update userinfo set devicename=? where groupname=?", conn);
                // OleDb binds "?" by position: the list first, then the group.
                cmd.Parameters.AddWithValue("?", devices);
                cmd.Parameters.AddWithValue("?", group);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// One SNMP v1 GET with community "public", as form1's pduadd: the value as text, "N/A"
        /// when the agent answers with an error status, "iperror" when nothing answers or the
        /// address is not valid.
        /// </summary>
        internal static string pduadd(string addpdu, string pduip)
        {
            string result = "";
            OctetString community = new OctetString("public");
            AgentParameters param = new AgentParameters(community);
            param.Version = SnmpVersion.Ver1;
            UdpTarget target = null;
            try
            {
                IpAddress agent = new IpAddress(pduip);
                target = new UdpTarget((IPAddress)agent, 161, 1000, 1);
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
