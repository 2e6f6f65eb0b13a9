using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Edits one device of a group: its address, and the group it belongs to. TextBoxMsg is
    /// "device,group" as the tree shows them; the device is its IP or, in name mode, the sysName
    /// it reports, which is mapped back to the entry of the group's devicename list that answers
    /// with that name. A new address is added only when the unit answers the probes form1_Load
    /// relies on (sysName, and .1.3.6.1.4.1.17420.1.4.42.0 not "N/A").
    /// </summary>
    public partial class deviceeditdevice : Form
    {
        // The device's entry in the devicename list and its group, as they were when opened.
        private string oldip = "";
        private string oldgroup = "";

        public deviceeditdevice()
        {
            InitializeComponent();
        }

        /// <summary>Set by the caller before Show().</summary>
        public string TextBoxMsg { get; set; }

        private void deviceeditdevice_Load(object sender, EventArgs e)
        {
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

            // The caller sets TextBoxMsg after the constructor, so it is read here. A device name
            // or a group name may hold a comma itself, so the split is at the first comma whose
            // right part is a group.
            string msg = TextBoxMsg ?? "";
            int comma = msg.IndexOf(',');
            string label = comma < 0 ? msg : msg.Substring(0, comma);
            oldgroup = comma < 0 ? "" : msg.Substring(comma + 1);
            for (int i = comma; i >= 0; i = msg.IndexOf(',', i + 1))
            {
                if (groupcomboBox.Items.Contains(msg.Substring(i + 1)))
                {
                    label = msg.Substring(0, i);
                    oldgroup = msg.Substring(i + 1);
                    break;
                }
            }

            // The device is looked for in its node's group first. A device under "All Device" is
            // looked for in every group, and its group is the one whose list holds it.
            List<string> groups = new List<string>();
            groups.Add(oldgroup);
            foreach (object item in groupcomboBox.Items)
            {
                if (!groups.Contains(item.ToString()))
                {
                    groups.Add(item.ToString());
                }
            }
            oldip = "";
            foreach (string group in groups)
            {
                if (entries(deviceadddevice.devicelist(group)).Contains(label))
                {
                    oldip = label;
                    oldgroup = group;
                    break;
                }
            }
            if (oldip == "")
            {
                Cursor = Cursors.WaitCursor;
                foreach (string group in groups)
                {
                    foreach (string device in entries(deviceadddevice.devicelist(group)))
                    {
                        if (oldip == "" && deviceadddevice.pduadd(".1.3.6.1.2.1.1.5.0", device) == label)
                        {
                            oldip = device;
                            oldgroup = group;
                        }
                    }
                }
                Cursor = Cursors.Default;
            }
            if (oldip == "")
            {
                oldip = label;
            }
            devicenamelabel.Text = label;
            iptextBox.Text = oldip;
            groupcomboBox.SelectedItem = oldgroup;
        }

        private void savebutton_Click(object sender, EventArgs e)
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
                MessageBox.Show("Please choose a group");
                return;
            }
            if (ip == oldip && group == oldgroup)
            {
                Close();
                return;
            }
            List<string> olddevices = entries(deviceadddevice.devicelist(oldgroup));
            List<string> devices = group == oldgroup ? olddevices : entries(deviceadddevice.devicelist(group));
            if (devices.Contains(ip))
            {
                MessageBox.Show("Device " + ip + " is already in group " + group);
                return;
            }
            if (ip != oldip)
            {
                if (!deviceadddevice.supported(this, ip))
                {
                    return;
                }
            }
            if (group == oldgroup)
            {
                // The new address takes the old one's place in the list.
                for (int i = 0; i < devices.Count; i++)
                {
                    if (devices[i] == oldip)
                    {
                        devices[i] = ip;
                    }
                }
                if (deviceadddevice.savedevicelist(group, string.Join(",", devices)))
                {
                    Close();
                }
            }
            else
            {
                olddevices.RemoveAll(d => d == oldip);
                devices.Add(ip);
                if (deviceadddevice.savedevicelist(oldgroup, string.Join(",", olddevices)) && deviceadddevice.savedevicelist(group, string.Join(",", devices)))
                {
                    Close();
                }
            }
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>The entries of a devicename list; none for "".</summary>
        private static List<string> entries(string devices)
        {
            List<string> list = new List<string>();
            if (devices != "")
            {
                list.AddRange(devices.Split(','));
            }
            return list;
        }
    }
}
