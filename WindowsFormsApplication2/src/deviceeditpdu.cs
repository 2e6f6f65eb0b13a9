using System;
using System.Data;
using System.Data.OleDb;
using System.Net;
using System.Windows.Forms;
using SnmpSharpNet;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Edits item n (TextBoxMsg2, 1-based) of a device (TextBoxMsg, the device node's text: its IP
    /// or, in name mode, the sysName it reports). It shows the item's name and its two limits as
    /// the device holds them, .1.3.6.1.4.1.17420.1.2.9.n.20.0 (name), .15.0 (warning) and .16.0
    /// (overload), the limits in tenths of an amp, and writes them back with one SNMP v1 SET,
    /// community "public". On save the dialog's result is OK.
    /// </summary>
    public partial class deviceeditpdu : Form
    {
        // The device's address, found from the node text.
        private string ip = "";

        public deviceeditpdu()
        {
            InitializeComponent();
        }

        /// <summary>Set by the caller before Show().</summary>
        public string TextBoxMsg { get; set; }

        public string TextBoxMsg2 { get; set; }

        private void deviceeditpdu_Load(object sender, EventArgs e)
        {
            // The caller sets TextBoxMsg and TextBoxMsg2 after the constructor, so they are read
            // here. A name is mapped back to the entry of the shown groups' device lists that
            // reports it as its sysName.
            string label = TextBoxMsg ?? "";
            ip = label;
            Cursor = Cursors.WaitCursor;
            string devices = "";
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("SELECT groupname,devicename FROM userinfo where statu = '1'", conn);
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    if (reader[0].ToString() != "" && reader[1].ToString() != "")
                    {
                        devices = devices == "" ? reader[1].ToString() : devices + "," + reader[1].ToString();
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
            if (Array.IndexOf(devices.Split(','), label) < 0)
            {
                foreach (string device in devices.Split(','))
                {
                    if (device != "" && deviceadddevice.pduadd(".1.3.6.1.2.1.1.5.0", device) == label)
                    {
                        ip = device;
                        break;
                    }
                }
            }

            devicenamelabel.Text = label == ip ? ip : label + " (" + ip + ")";
            itemnumberlabel.Text = TextBoxMsg2;
            string name = deviceadddevice.pduadd(".1.3.6.1.4.1.17420.1.2.9." + TextBoxMsg2 + ".20.0", ip);
            Cursor = Cursors.Default;
            if (name == "iperror")
            {
                savebutton.Enabled = false;
                MessageBox.Show("No device answers at " + ip);
                return;
            }
            nametextBox.Text = name;
            warningtextBox.Text = deviceadddevice.pduadd(".1.3.6.1.4.1.17420.1.2.9." + TextBoxMsg2 + ".15.0", ip);
            overloadtextBox.Text = deviceadddevice.pduadd(".1.3.6.1.4.1.17420.1.2.9." + TextBoxMsg2 + ".16.0", ip);
        }

        private void savebutton_Click(object sender, EventArgs e)
        {
            int warning;
            int overload;
            if (!int.TryParse(warningtextBox.Text.Trim(), out warning) || !int.TryParse(overloadtextBox.Text.Trim(), out overload))
            {
                MessageBox.Show("The limits must be whole numbers (tenths of an amp)");
                return;
            }
            OctetString community = new OctetString("public");
            AgentParameters param = new AgentParameters(community);
            param.Version = SnmpVersion.Ver1;
            UdpTarget target = null;
            Cursor = Cursors.WaitCursor;
            try
            {
                IpAddress agent = new IpAddress(ip);
                target = new UdpTarget((IPAddress)agent, 161, 1000, 1);
                Pdu pdu = new Pdu(PduType.Set);
                pdu.VbList.Add(new Oid(".1.3.6.1.4.1.17420.1.2.9." + TextBoxMsg2 + ".20.0"), new OctetString(nametextBox.Text));
                pdu.VbList.Add(new Oid(".1.3.6.1.4.1.17420.1.2.9." + TextBoxMsg2 + ".15.0"), new Integer32(warning));
                pdu.VbList.Add(new Oid(".1.3.6.1.4.1.17420.1.2.9." + TextBoxMsg2 + ".16.0"), new Integer32(overload));
                SnmpV1Packet response = (SnmpV1Packet)target.Request(pdu, param);
                if (response.Pdu.ErrorStatus != 0)
                {
                    MessageBox.Show("The device did not accept the change (error status " + response.Pdu.ErrorStatus + ")");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("No device answers at " + ip + ": " + ex.Message);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
                if (target != null)
                {
                    target.Dispose();
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
