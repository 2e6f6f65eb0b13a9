/*
 * Context-menu handlers for the group/device/PDU tree, the groupload routine that fills
 * dataGridView3 with one status row per address, and radio buttons that switch which date pickers
 * are active. `this.level` selects the kind of node: "0" is a group, "1" a device and "2" a PDU.
 * Each edit or delete first aborts threadpduinfo if it is alive and turns timer1 and timer2 off.
 * The tree is then rebuilt through form1_Load, either right after a database change or when an
 * opened editor form closes. Deletes work on the userinfo table of the Access file at C:\pdu.mdb
 * through OleDb with positional parameters.
 */
namespace WindowsFormsApplication2
{
    using Properties;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows.Forms;

    public partial class form1 : Form
    {
        /// <summary>
        /// Opens the device editor for a level "1" node, passing the device name and its parent
        /// group's name. For device "d1" in group "Lab" the editor gets "d1,Lab".
        /// </summary>
        private void editDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, the abort runs before the level check, so clicking a
            // non-device node still stops threadpduinfo while the timers stay on.
            if ((this.threadpduinfo != null) && this.threadpduinfo.IsAlive)
            {
                this.threadpduinfo.Abort();
            }
            if (this.level == "1")
            {
                this.timer1.Enabled = false;
                this.timer2.Enabled = false;
                deviceeditdevice g = new deviceeditdevice { TopLevel = true, TextBoxMsg = this.treeView1.SelectedNode.Text.ToString() + "," + this.treeView1.SelectedNode.Parent.Text.ToString() };
                g.Show();
                // form1_Load's (object, EventArgs) signature fits FormClosedEventHandler because
                // FormClosedEventArgs derives from EventArgs. The editor is non-modal, so the tree
                // is only rebuilt once the editor closes.
                g.FormClosed += new FormClosedEventHandler(this.form1_Load);
            }
            else
            {
                MessageBox.Show("Selection is not a Device");
            }
        }

        /// <summary>
        /// Removes the selected device from its group. It reads the devicename lists of every row
        /// of the parent group, rebuilds one list without that device, and writes it back to all of
        /// that group's rows.
        /// </summary>
        private void removeSelectDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.level == "1")
            {
                DialogResult result = MessageBox.Show("Do you really wnat to delete :" + this.treeView1.SelectedNode.Text.ToString(), "Device Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // On No nothing is touched: the thread keeps running and the timers stay on.
                if (result == DialogResult.Yes)
                {
                    if ((this.threadpduinfo != null) && this.threadpduinfo.IsAlive)
                    {
                        this.threadpduinfo.Abort();
                    }
                    this.timer1.Enabled = false;
                    this.timer2.Enabled = false;
                    // Collects the surviving entries; it stays empty if no row has any other
                    // device.
                    string str = "";
                    OleDbConnection connection = new OleDbConnection
                    {
                        ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb"
                    };
                    connection.Open();
                    try
                    {
                        OleDbCommand command = new OleDbCommand
                        {
                            CommandType = CommandType.Text,
                            Connection = connection,
                            CommandText = "SELECT devicename FROM userinfo where  groupname= ?"
                        };
                        // OleDb binds "?" placeholders by position, not by name, so only the order
                        // of the AddWithValue calls matters.
                        command.Parameters.AddWithValue("?", this.treeView1.SelectedNode.Parent.Text.ToString());
                        OleDbDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            // The entries of every row of the group are gathered, each once, so
                            // the update below writes one list that keeps the devices of all rows.
                            if (reader[0].ToString() != "")
                            {
                                // devicename holds a comma-joined list. Every entry equal to the
                                // selected name, or to the address pduload puts in its ToolTipText
                                // (in name mode the name is the sysName), is dropped: removing "b"
                                // from "a,b,c" gives "a,c".
                                // If it was the only entry, an empty string is written.
                                foreach (string str2 in reader[0].ToString().Split(new char[] { ',' }))
                                {
                                    // Wrapping both strings in commas keeps the duplicate check to
                                    // whole entries. With str "ab,c", ",ab,c," does not contain
                                    // ",a,", so "a" is still added.
                                    if (str2 != this.treeView1.SelectedNode.Text.ToString() && str2 != this.treeView1.SelectedNode.ToolTipText && !("," + str + ",").Contains("," + str2 + ","))
                                    {
                                        // The first kept entry gets no leading comma, so the list
                                        // never starts with a separator.
                                        if (str == "")
                                        {
                                            str = str2;
                                        }
                                        else
                                        {
                                            str = str + "," + str2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Without the list nothing is written: the group keeps its devices.
                        MessageBox.Show(exception.Message);
                        // The reload still runs so the tree is rebuilt, and the return skips the
                        // update entirely.
                        this.form1_Load(sender, e);
                        return;
                    }
                    finally
                    {
                        connection.Close();
                    }
                    OleDbConnection connection2 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb");
                    // Every row with this groupname receives the same rebuilt list, whatever each
                    // row held before.
                    string cmdText = "update userinfo set devicename=?  where groupname=?";
                    try
                    {
                        connection2.Open();
                        OleDbCommand command2 = new OleDbCommand(cmdText, connection2);
                        // Parameter order must follow the placeholders: the new list first, then
                        // the group name from the parent node.
                        command2.Parameters.AddWithValue("?", str);
                        command2.Parameters.AddWithValue("?", this.treeView1.SelectedNode.Parent.Text.ToString());
                        // A failure here is swallowed. The finally block still closes the
                        // connection and reloads, so the tree just shows the data as stored.
                        command2.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        connection2.Close();
                        this.form1_Load(sender, e);
                    }
                }
            }
            else
            {
                MessageBox.Show("Selection is not a Device");
            }
        }

        /// <summary>
        /// Opens the PDU editor for a level "2" node. It passes the parent device's name and the
        /// node's 1-based position among its siblings, so the third PDU under a device gives "3".
        /// </summary>
        private void editPDUConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.level == "2")
            {
                if ((this.threadpduinfo != null) && this.threadpduinfo.IsAlive)
                {
                    this.threadpduinfo.Abort();
                }
                this.timer1.Enabled = false;
                this.timer2.Enabled = false;
                deviceeditpdu f = new deviceeditpdu { TextBoxMsg = this.treeView1.SelectedNode.Parent.Text.ToString(), TextBoxMsg2 = (this.treeView1.SelectedNode.Index + 1).ToString(), TopLevel = true };
                f.Show();
                f.FormClosed += new FormClosedEventHandler(this.form1_Load);
            }
            else
            {
                MessageBox.Show("Selection is not a PDU");
            }
        }

        /// <summary>
        /// Opens the group editor for a level "0" node other than the "All Device" group.
        /// </summary>
        private void editGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.level == "0")
            {
                if ((this.threadpduinfo != null) && this.threadpduinfo.IsAlive)
                {
                    this.threadpduinfo.Abort();
                }
                // The timers are turned off before the "All Device" check, so a refused edit also
                // leaves them off.
                this.timer1.Enabled = false;
                this.timer2.Enabled = false;
                if (this.treeView1.SelectedNode.Text.ToString() != "All Device")
                {
                    deviceeditgroup d = new deviceeditgroup { TopLevel = true, TextBoxMsg = this.treeView1.SelectedNode.Text.ToString() };
                    d.Show();
                    d.FormClosed += new FormClosedEventHandler(this.form1_Load);
                }
                else
                {
                    MessageBox.Show("All device can not edit");
                }
            }
            else
            {
                MessageBox.Show("Selection is not a Group");
            }
        }

        /// <summary>
        /// After confirmation, deletes every userinfo row whose groupname equals the selected
        /// group's text, then rebuilds the tree in the finally block. Errors from the delete are
        /// swallowed.
        /// </summary>
        private void removeDeviceGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.level == "0")
            {
                DialogResult result = MessageBox.Show("Do you really want to delet “Group” including all PDU " + this.treeView1.SelectedNode.Text.ToString(), " Group Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    if ((this.threadpduinfo != null) && this.threadpduinfo.IsAlive)
                    {
                        this.threadpduinfo.Abort();
                    }
                    this.timer1.Enabled = false;
                    this.timer2.Enabled = false;
                    OleDbConnection connection = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb");
                    // The trailing "?" is bound to the selected node's text; a row-count of zero
                    // raises nothing and still reloads.
                    string cmdText = "DELETE FROM  userinfo where groupname=? ";
                    try
                    {
                        connection.Open();
                        OleDbCommand command = new OleDbCommand(cmdText, connection);
                        command.Parameters.AddWithValue("?", this.treeView1.SelectedNode.Text.ToString());
                        command.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        connection.Close();
                        this.form1_Load(sender, e);
                    }
                }
            }
            else
            {
                MessageBox.Show("Selection is not a Group");
            }
        }

        /// <summary>
        /// These forwarding handlers let a second menu entry reuse the main handler, including its
        /// level check and confirmation.
        /// </summary>
        private void addDeviceGroupToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.addDeviceGroupToolStripMenuItem_Click(sender, e);
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.addDeviceToolStripMenuItem_Click(sender, e);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.editDeviceToolStripMenuItem_Click(sender, e);
        }

        private void removeSelectDeviceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.removeSelectDeviceToolStripMenuItem_Click(sender, e);
        }

        private void editGroupToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.editGroupToolStripMenuItem_Click(sender, e);
        }

        private void removeDeviceGroupToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.removeDeviceGroupToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Refreshing is just a full rerun of form1_Load; both refresh menu entries do the same.
        /// </summary>
        private void updateDeviceInformationToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.form1_Load(sender, e);
        }

        private void updateDeviceIanformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.form1_Load(sender, e);
        }

        private void addDeviceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.addDeviceToolStripMenuItem_Click(sender, e);
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enables only dateTimePicker1. This handler does not test Checked, so it also runs when
        /// the button becomes unchecked.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            this.dateTimePicker1.Enabled = true;
            this.dateTimePicker2.Enabled = false;
            this.dateTimePicker3.Enabled = false;
            this.dateTimePicker4.Enabled = false;
        }

        /// <summary>
        /// Queries the device at ip through pduadd2 and pduadd and appends one row to
        /// dataGridView3: icon, the pduadd reply for .1.3.6.1.2.1.1.1.0, the address, a status and
        /// the current. A reachable device's current is also added to the running total in label19.
        /// The first reply decides reachability ("iperror" means unreachable). Two further replies
        /// choose one of three ways to read the current.
        /// </summary>
        private void groupload(string ip)
        {
            // Stays "0" for a device with no outlets, so its row still shows a number.
            string deviceCurrent = "0";
            string outletCountText = pduadd2(".1.3.6.1.4.1.17420.1.2.5.0", ip);
            if (outletCountText != "iperror")
            {
                // With the non-short-circuit & both queries are always sent. When this test fails,
                // the else-if sends the .1.3.6.1.4.1.17420.2.2.9.1 query twice more.
                if ((pduadd2(".1.3.6.1.4.1.17420.1.2.10.7.0", ip) == "N/A") & (pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) == "N/A"))
                {
                    int outlet;
                    char[] chArray = new char[] { ',' };
                    string[] outletCountFields = outletCountText.Split(chArray);
                    // The first field of the reply is the outlet count, none when it reads "N/A". A
                    // reading the list below lacks, or one that reads "N/A" or "iperror", counts as 0.
                    int outletCount = outletCountFields[0] == "N/A" ? 0 : int.Parse(outletCountFields[0]);
                    char[] chArray2 = new char[] { ',' };
                    // One comma-separated reply holds all outlet readings in order; field i
                    // belongs to outlet i+1. Fewer fields than outlets leaves the rest at 0.
                    string[] outletCurrents = pduadd2(".1.3.6.1.4.1.17420.1.2.6.0", ip).Split(chArray2);
                    // Sized by the reported count; a count of 0 skips both loops and adds a row
                    // with current "0".
                    string[] outletValues = new string[outletCount];
                    for (outlet = 0; outlet <= (outletCount - 1); outlet++)
                    {
                        // Both comparisons use !=, so any other reading is copied as it stands;
                        // values not above zero are dropped later by the > 0 test.
                        if (outlet < outletCurrents.Length && outletCurrents[outlet] != "N/A" && outletCurrents[outlet] != "iperror" && ((outletCurrents[outlet] != "-2") || (outletCurrents[outlet] != "-0.2")))
                        {
                            outletValues[outlet] = outletCurrents[outlet];
                        }
                        else
                        {
                            outletValues[outlet] = "0";
                        }
                    }
                    DataGridViewRowCollection rows = this.dataGridView3.Rows;
                    deviceCurrent = "0";
                    for (outlet = 1; outlet <= outletCount; outlet++)
                    {
                        // Readings in this branch are tenths: "35" adds 3.5 to the device total
                        // and to label19. label19.Text must already hold a parseable number, or
                        // float.Parse throws.
                        if ((float.Parse(outletValues[outlet - 1]) / 10f) > 0f)
                        {
                            this.label19.Text = (float.Parse(this.label19.Text) + (float.Parse(outletValues[outlet - 1]) / 10f)).ToString();
                            deviceCurrent = (float.Parse(deviceCurrent) + (float.Parse(outletValues[outlet - 1]) / 10f)).ToString();
                        }
                    }
                    // deviceCurrent is stored as the float's ToString form, so a total of 3.5
                    // shows as "3.5".
                    rows.Add(new object[] { Resources.normal, pduadd(".1.3.6.1.2.1.1.1.0", ip), ip, " Normal", deviceCurrent });
                }
                else if ((pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) != "N/A") & (pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) != "iperror"))
                {
                    // Used when .1.3.6.1.4.1.17420.2.2.9.1 gives a real answer: each outlet is
                    // queried separately instead of being read from one list.
                    int outlet;
                    char[] chArray3 = new char[] { ',' };
                    string[] outletCountFields = outletCountText.Split(chArray3);
                    int outletCount = outletCountFields[0] == "N/A" ? 0 : int.Parse(outletCountFields[0]);
                    string[] outletValues = new string[outletCount];
                    for (outlet = 1; outlet <= outletCount; outlet++)
                    {
                        string reply;
                        string outletValue = "0";
                        // Per-outlet OIDs are built from a 1-based index: outlet 3 reads
                        // .1.3.6.1.4.1.17420.2.3.3.2. "N/A" and "iperror" count as 0.
                        if ((reply = pduadd2(".1.3.6.1.4.1.17420.2.3." + outlet + ".2", ip)) != "N/A" && reply != "iperror")
                        {
                            outletValue = reply;
                        }
                        outletValues[outlet - 1] = outletValue;
                    }
                    DataGridViewRowCollection rows2 = this.dataGridView3.Rows;
                    deviceCurrent = "0";
                    // These readings are hundredths: "250" adds 2.5.
                    for (outlet = 1; outlet <= outletCount; outlet++)
                    {
                        if ((float.Parse(outletValues[outlet - 1].ToString()) / 100f) > 0f)
                        {
                            this.label19.Text = (float.Parse(this.label19.Text) + (float.Parse(outletValues[outlet - 1].ToString()) / 100f)).ToString();
                            deviceCurrent = (float.Parse(deviceCurrent) + (float.Parse(outletValues[outlet - 1].ToString()) / 100f)).ToString();
                        }
                    }
                    rows2.Add(new object[] { Resources.normal, pduadd(".1.3.6.1.2.1.1.1.0", ip), ip, " Normal", deviceCurrent });
                }
                else
                {
                    deviceCurrent = "0";
                    DataGridViewRowCollection rows3 = this.dataGridView3.Rows;
                    // This reply is a single total already in hundredths, so "N/A" and "iperror"
                    // become 0 before parsing.
                    deviceCurrent = pduadd(".1.3.6.1.4.1.17420.1.3.7.0", ip);
                    if (deviceCurrent == "N/A" || deviceCurrent == "iperror")
                    {
                        deviceCurrent = "0";
                    }
                    // deviceCurrent keeps the raw reply; dividing only at display and total time
                    // turns "1234" into 12.34 in both places.
                    rows3.Add(new object[] { Resources.normal, pduadd(".1.3.6.1.2.1.1.1.0", ip), ip, " Normal", (float.Parse(deviceCurrent) / 100f).ToString() });
                    this.label19.Text = (float.Parse(this.label19.Text) + (float.Parse(deviceCurrent) / 100f)).ToString();
                }
            }
            else
            {
                DataGridViewRowCollection rows4 = this.dataGridView3.Rows;
                // An unreachable device adds "Null" cells and leaves label19 unchanged.
                rows4.Add(new object[] { Resources.unreachable, "Null", ip, " Unreachable", "Null" });
            }
        }

        /// <summary>
        /// Acts only for the button being checked, enabling the single picker and disabling the
        /// pair.
        /// </summary>
        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton5.Checked)
            {
                this.dateTimePicker7.Enabled = true;
                this.dateTimePicker6.Enabled = false;
                this.dateTimePicker5.Enabled = false;
            }
        }

        /// <summary>
        /// Enables the picker pair and disables the single picker, so only one of the two modes is
        /// editable at a time.
        /// </summary>
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton4.Checked)
            {
                this.dateTimePicker7.Enabled = false;
                this.dateTimePicker6.Enabled = true;
                this.dateTimePicker5.Enabled = true;
            }
        }

        /// <summary>
        /// Like radioButton1, this runs on both check and uncheck and always leaves only
        /// dateTimePicker2 enabled.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            this.dateTimePicker1.Enabled = false;
            this.dateTimePicker2.Enabled = true;
            this.dateTimePicker3.Enabled = false;
            this.dateTimePicker4.Enabled = false;
        }

        /// <summary>
        /// Enables the pair dateTimePicker3 and dateTimePicker4 and disables the single pickers 1
        /// and 2.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            this.dateTimePicker1.Enabled = false;
            this.dateTimePicker2.Enabled = false;
            this.dateTimePicker3.Enabled = true;
            this.dateTimePicker4.Enabled = true;
        }

        private void tabPage3_Click(object sender, EventArgs e)
        {
        }
    }
}
