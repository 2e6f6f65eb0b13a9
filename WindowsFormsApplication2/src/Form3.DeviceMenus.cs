/*
 * Handles the device tree's context menu on Form3, the radio buttons that pick which date pickers
 * are active, and a helper that reads one device and adds it to dataGridView3. Removing a device
 * reads the comma-separated device list of the selected node's parent group from the Access file
 * C:\pdu.mdb, drops the selected entry and writes the list back. Before that it stops timer1 and
 * timer2, and afterwards it calls Form3_Load to rebuild the view. Permission checks rely on
 * userstatu's text being "1", and the level field tells the node kind: "1" is accepted as a device
 * and "2" as a PDU. groupload queries a device through pduadd and pduadd2 and adds its outlet
 * readings to the running total shown in label19.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using WindowsFormsApplication2;
using MySql.Data;
using MySql.Data.MySqlClient;
using SnmpSharpNet;


using System.Management;

using System.Windows.Forms.DataVisualization.Charting;

namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// Needs userstatu "1" and a node with level "1". The list is rewritten for the parent
        /// group, so the selected node must be a device under a group node.
        /// </summary>
        private void removeSelectDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (userstatu.Text.Equals("1"))
            {
                if (level.Equals("1"))
                {
                    DialogResult result;
                    result = MessageBox.Show("Do you really wnat to delete :" + this.treeView1.SelectedNode.Text.ToString(), "Device Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {



                        // Every path past a successful MyConnection.Open ends in Form3_Load, which
                        // rebuilds the tree with the refreshed list.
                        timer1.Enabled = false;
                        timer2.Enabled = false;
                        string devices = "";
                        System.Data.OleDb.OleDbConnection MyConnection;
                        MyConnection = new System.Data.OleDb.OleDbConnection();
                        MyConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                        MyConnection.Open();
                        try
                        {
                            System.Data.OleDb.OleDbCommand myCommand = new System.Data.OleDb.OleDbCommand();
                            myCommand.CommandType = System.Data.CommandType.Text;
                            myCommand.Connection = MyConnection;
                            // OleDb binds parameters by position, so the "@groupname" name below
                            // is only a label for the single ? placeholder.
                            myCommand.CommandText = "SELECT devicename FROM userinfo where statu='1' AND groupname= ?";
                            myCommand.Parameters.AddWithValue("@groupname", treeView1.SelectedNode.Parent.Text.ToString());
                            System.Data.OleDb.OleDbDataReader myReader;
                            myReader = myCommand.ExecuteReader();
                            System.Data.DataTable myDataTable = new System.Data.DataTable();
                            int MyCounter;
                            // Despite its name, MyRows is the reader's field count, which is one
                            // here because the query selects only devicename.
                            int MyRows = myReader.FieldCount;

                            for (MyCounter = 0; MyCounter < MyRows; MyCounter++)
                            {
                                string o = myReader.GetName(MyCounter);
                                myDataTable.Columns.Add(o);
                            }
                            while (myReader.Read())
                            {
                                // devices is reset for each row read, so the list written later
                                // comes from the last matching row. If no row matches, it stays
                                // empty, but the update then matches no rows either.
                                devices = "";
                                string[] myArray = new string[MyRows];
                                if (!myReader[0].ToString().Equals(""))
                                {
                                    string[] splitDevices = myReader[0].ToString().Split(',');
                                    foreach (string ips in splitDevices)
                                    {
                                        // The selected device is the entry equal to its node text
                                        // or to the address pduload puts in its ToolTipText (in
                                        // name mode the text is the sysName).
                                        if (ips != treeView1.SelectedNode.Text.ToString() && ips != treeView1.SelectedNode.ToolTipText)
                                        {
                                            // The first kept entry starts the list, so the result
                                            // has no leading comma.
                                            if (devices.Equals(""))
                                            {
                                                devices = ips;
                                            }
                                            else
                                            {
                                                devices = devices + ',' + ips;
                                            }
                                        }


                                    }
                                }

                            }
                            // Closing happens only on success; the catch path returns without
                            // reaching these calls.
                            myReader.Close();
                            myCommand.Dispose();
                            MyConnection.Close();
                        }
                        catch (Exception expression)
                        {
                            // Without the list nothing is written: the group keeps its devices.
                            MessageBox.Show(expression.Message);
                            Form3_Load(sender, e);
                            return;
                        }
                        // A second connection is made here. It is opened inside the try block, so
                        // an open failure is reported and the finally block still reloads the
                        // form.
                        OleDbConnection sqlconnection
                        = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                        // The filter repeats the read's, so every row with statu '1' in the group
                        // receives the same rebuilt list.
                        String sql3 = "update userinfo set devicename=?  where groupname=? AND statu='1'";


                        try
                        {
                            sqlconnection.Open();
                            OleDbCommand myCommand53 = new OleDbCommand(sql3, sqlconnection);
                            myCommand53.Parameters.AddWithValue("@devicename", devices);
                            myCommand53.Parameters.AddWithValue("@groupname", treeView1.SelectedNode.Parent.Text.ToString());
                            myCommand53.ExecuteNonQuery();
                        }
                        catch (Exception expression)
                        {
                            MessageBox.Show(expression.Message);
                        }
                        finally
                        {
                            sqlconnection.Close();
                            // This reload runs whether or not the update succeeded, so the tree
                            // always shows what the database now holds.
                            Form3_Load(sender, e);
                        }

                    }
                    else if (result == DialogResult.No)
                    {
                    }
                }
                else
                {
                    MessageBox.Show("Selection is not a Device");
                }
            }
            else
            {
                MessageBox.Show("You have no permission to edit device in this group");

            }

        }

        /// <summary>
        /// Opens the PDU edit dialog for a level "2" node. The dialog gets the parent group's name
        /// and the node's 1-based position among its siblings; for example, the third child has
        /// Index 2 and sends "3".
        /// </summary>
        private void editPDUConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (userstatu.Text.Equals("1"))
            {
                if (level.Equals("2"))
                {
                    // Both timers are stopped before the modal dialog opens. Closing it reruns
                    // Form3_Load, which rebuilds the tree and turns them on again.
                    timer1.Enabled = false;
                    timer2.Enabled = false;
                    deviceeditpdu po = new deviceeditpdu();
                    po.TextBoxMsg = this.treeView1.SelectedNode.Parent.Text.ToString();
                    po.TextBoxMsg2 = (treeView1.SelectedNode.Index + 1).ToString();

                    // Form3_Load matches the FormClosed handler shape because FormClosedEventArgs
                    // derives from EventArgs. The reload runs on any close, so the dialog's result
                    // is not needed.
                    po.FormClosed += new FormClosedEventHandler(Form3_Load);
                    if (po.ShowDialog() == DialogResult.OK)
                    {
                    } 
                }
                    else {
                        MessageBox.Show("Selection is not a PDU");
                    
                }
            }
            else
            {
                MessageBox.Show("You have no permission to edit device in this group");

            }
        }

        /// <summary>
        /// Both group menu items only show a message and change nothing.
        /// </summary>
        private void editGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Only admin can edit group");
        }

        private void removeDeviceGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Only admin can remove group");
        }

        /// <summary>
        /// These handlers forward to a primary handler with the same sender and arguments, so the
        /// second set of menu items behaves exactly like the first.
        /// </summary>
        private void addDeviceGroupToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            addDeviceGroupToolStripMenuItem_Click(sender, e);
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addDeviceToolStripMenuItem_Click(sender, e);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editDeviceToolStripMenuItem_Click(sender, e);
        }

        private void removeSelectDeviceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            removeSelectDeviceToolStripMenuItem_Click(sender, e);
        }

        private void editGroupToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            editGroupToolStripMenuItem_Click(sender, e);
        }

        private void removeDeviceGroupToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            removeDeviceGroupToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Both update items just rerun Form3_Load to refresh the tree and the device data.
        /// </summary>
        private void updateDeviceInformationToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Form3_Load(sender, e);
        }

        private void updateDeviceIanformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form3_Load(sender, e);
        }

        private void addDeviceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            addDeviceToolStripMenuItem_Click(sender, e);
        }
        /// <summary>
        /// Only dateTimePicker1 of the first four pickers stays enabled. None of these handlers
        /// checks Checked, so each also runs when its button is unchecked.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePicker1.Enabled = true;
            dateTimePicker2.Enabled = false;
            dateTimePicker3.Enabled = false;
            dateTimePicker4.Enabled = false;
        }
        /// <summary>
        /// Reads the device at ip and adds one row of icon, SNMP sysDescr, address, status text and
        /// current. If the outlet-count query returns "iperror", nothing is added. Otherwise the
        /// two probe queries below pick one of three reading layouts. label19 must already hold a
        /// number, because it is parsed before each addition.
        /// </summary>
        private void groupload(string ip)
        {
            string deviceCurrent = "0";
            string outletCountText = pduadd2(".1.3.6.1.4.1.17420.1.2.5.0", ip);
            if (outletCountText != "iperror")
            {
                string[] outletCountFields;
                int outletCount;
                string[] outletValues;
                Pdu pdu2;


                //esthernet analog
                if (pduadd2(".1.3.6.1.4.1.17420.1.2.10.7.0", ip) == "N/A" & pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) == "N/A")
                {
                    // Only the first comma-separated field is used as the reading count. For
                    // example, "8,..." gives 8, and "N/A" none. Another non-numeric field throws
                    // FormatException.
                    outletCountFields = outletCountText.Split(',');

                    outletCount = outletCountFields[0] == "N/A" ? 0 : int.Parse(outletCountFields[0]);

                    // All outlet readings come back in one comma-separated reply.
                    string[] outletCurrents = pduadd2(".1.3.6.1.4.1.17420.1.2.6.0", ip).Split(',');//variable
                    pdu2 = new Pdu(PduType.Get);
                    outletValues = new string[outletCount];
                    // Takes the first outletCount values. A value the reply lacks, or one that reads
                    // "N/A" or "iperror", counts as 0.
                    for (int outlet = 0; outlet <= outletCount - 1; outlet++)
                    {
                        // For example, with outletCount 3 and a reply of "12,N/A", the values
                        // become "12", "0", "0".
                        outletValues[outlet] = outlet < outletCurrents.Length && outletCurrents[outlet] != "N/A" && outletCurrents[outlet] != "iperror" ? outletCurrents[outlet] : "0";
                    }
                    DataGridViewRowCollection rows = dataGridView3.Rows;
                    deviceCurrent = "0";
                    for (int outlet = 1; outlet <= outletCount; outlet++)
                    {
                        // Readings are tenths. Zero or negative values are skipped, so "12", "0",
                        // "25" add 1.2 + 2.5 = 3.7 to both deviceCurrent and label19. The total is
                        // turned back into a string after each addition.
                        if (float.Parse(outletValues[outlet - 1].ToString()) / 10 <= 0)
                        {
                        }
                        else
                        {
                            label19.Text = (float.Parse(label19.Text) + float.Parse(outletValues[outlet - 1].ToString()) / 10).ToString();
                            deviceCurrent = (float.Parse(deviceCurrent) + float.Parse(outletValues[outlet - 1].ToString()) / 10).ToString();
                        }

                    }
                    rows.Add(WindowsFormsApplication2.Properties.Resources.normal, pduadd(".1.3.6.1.2.1.1.1.0", ip), ip, " Normal", deviceCurrent);
                }
                //esthernet ohm
                else if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", ip) != "N/A")
                {
                    outletCountFields = outletCountText.Split(',');
                    outletCount = outletCountFields[0] == "N/A" ? 0 : int.Parse(outletCountFields[0]);
                    pdu2 = new Pdu(PduType.Get);
                    outletValues = new string[outletCount];
                    // Readings are fetched one per 1-based index. A "N/A" or "iperror" reply is
                    // stored as "0", so it adds nothing to either total.
                    for (int outlet = 1; outlet <= outletCount; outlet++)
                    {
                        String outletValue = "0";
                        // The OID takes the 1-based outlet number: outlet 2 queries
                        // ".1.3.6.1.4.1.17420.2.3.2.2".
                        String reply = pduadd(".1.3.6.1.4.1.17420.2.3." + outlet + ".2", ip);
                        if (reply != "N/A" && reply != "iperror")
                        {
                            outletValue = reply;
                        }
                        outletValues[outlet - 1] = outletValue;
                    }
                    DataGridViewRowCollection rows = dataGridView3.Rows;
                    deviceCurrent = "0";
                    for (int outlet = 1; outlet <= outletCount; outlet++)
                    {
                        // Here readings are hundredths, so "250" contributes 2.5. Non-positive
                        // values are skipped as in the first branch.
                        if (float.Parse(outletValues[outlet - 1].ToString()) / 100 <= 0)
                        {
                        }
                        else
                        {
                            label19.Text = (float.Parse(label19.Text) + float.Parse(outletValues[outlet - 1].ToString()) / 100).ToString();
                            deviceCurrent = (float.Parse(deviceCurrent) + float.Parse(outletValues[outlet - 1].ToString()) / 100).ToString();
                        }

                    }
                    rows.Add(WindowsFormsApplication2.Properties.Resources.normal, pduadd(".1.3.6.1.2.1.1.1.0", ip), ip, " Normal", deviceCurrent);
                }
                //normal device
                else
                {
                    deviceCurrent = "0";
                    DataGridViewRowCollection rows = dataGridView3.Rows;
                    // The device's single reading is shown as returned, without scaling, and is
                    // not added to label19.
                    deviceCurrent = pduadd(".1.3.6.1.4.1.17420.1.3.7.0", ip);
                    rows.Add(WindowsFormsApplication2.Properties.Resources.normal, pduadd(".1.3.6.1.2.1.1.1.0", ip), ip, " Normal", deviceCurrent);
                }
            }

        }

        /// <summary>
        /// In this group, radioButton5 enables only dateTimePicker7, and radioButton4 enables
        /// dateTimePicker6 and dateTimePicker5 instead.
        /// </summary>
        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePicker7.Enabled = true;
            dateTimePicker6.Enabled = false;
            dateTimePicker5.Enabled = false;
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePicker7.Enabled = false;
            dateTimePicker6.Enabled = true;
            dateTimePicker5.Enabled = true;
        }

        /// <summary>
        /// Enables only dateTimePicker2 of the first four pickers.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePicker1.Enabled = false;
            dateTimePicker2.Enabled = true;
            dateTimePicker3.Enabled = false;
            dateTimePicker4.Enabled = false;
        }

        /// <summary>
        /// Enables dateTimePicker3 and dateTimePicker4 together, as a pair of pickers, and disables
        /// the other two.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePicker1.Enabled = false;
            dateTimePicker2.Enabled = false;
            dateTimePicker3.Enabled = true;
            dateTimePicker4.Enabled = true;
        }
    }
}
