namespace WindowsFormsApplication2
{
    using Properties;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows.Forms;

    public partial class form1 : Form
    {
        private void editDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The poll thread is aborted before the level check, so it stops whatever kind of node
            // is selected.
            if ((this.threadpduinfo != null) && this.threadpduinfo.IsAlive)
            {
                this.threadpduinfo.Abort();
            }
            // Level "1" is a device node, "2" a unit under a device, and "0" a group, as the
            // messages below show.
            if (this.level == "1")
            {
                this.timer1.Enabled = false;
                this.timer2.Enabled = false;
                // The dialog gets device and group as one string, "device,group". The device
                // node's parent is its group.
                deviceeditdevice g = new deviceeditdevice { TopLevel = true, TextBoxMsg = this.treeView1.SelectedNode.Text.ToString() + "," + this.treeView1.SelectedNode.Parent.Text.ToString() };
                g.Show();
                // form1_Load runs when the dialog closes, so the tree and grid reload after the
                // edit.
                g.FormClosed += new FormClosedEventHandler(this.form1_Load);
            }
            else
            {
                MessageBox.Show("Selection is not a Device");
            }
        }

        private void removeSelectDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.level == "1")
            {
                DialogResult result = MessageBox.Show("Do you really wnat to delete :" + this.treeView1.SelectedNode.Text.ToString(), "Device Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    if ((this.threadpduinfo != null) && this.threadpduinfo.IsAlive)
                    {
                        this.threadpduinfo.Abort();
                    }
                    this.timer1.Enabled = false;
                    this.timer2.Enabled = false;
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
                                    if (str2 != this.treeView1.SelectedNode.Text.ToString() && str2 != this.treeView1.SelectedNode.ToolTipText && !("," + str + ",").Contains("," + str2 + ","))
                                    {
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
                        this.form1_Load(sender, e);
                        return;
                    }
                    finally
                    {
                        connection.Close();
                    }
                    OleDbConnection connection2 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb");
                    string cmdText = "update userinfo set devicename=?  where groupname=?";
                    try
                    {
                        connection2.Open();
                        OleDbCommand command2 = new OleDbCommand(cmdText, connection2);
                        // OleDb binds "?" placeholders by position, so the new list must be added
                        // before the group name.
                        command2.Parameters.AddWithValue("?", str);
                        command2.Parameters.AddWithValue("?", this.treeView1.SelectedNode.Parent.Text.ToString());
                        command2.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        connection2.Close();
                        // The view is reloaded in finally, so it refreshes even when the update
                        // fails.
                        this.form1_Load(sender, e);
                    }
                }
            }
            else
            {
                MessageBox.Show("Selection is not a Device");
            }
        }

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
                // Node Index is 0-based. The dialog gets the 1-based position: the third unit is
                // sent as "3".
                deviceeditpdu f = new deviceeditpdu { TextBoxMsg = this.treeView1.SelectedNode.Parent.Text.ToString(), TextBoxMsg2 = (this.treeView1.SelectedNode.Index + 1).ToString(), TopLevel = true };
                f.Show();
                f.FormClosed += new FormClosedEventHandler(this.form1_Load);
            }
            else
            {
                MessageBox.Show("Selection is not a PDU");
            }
        }

        private void editGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.level == "0")
            {
                if ((this.threadpduinfo != null) && this.threadpduinfo.IsAlive)
                {
                    this.threadpduinfo.Abort();
                }
                this.timer1.Enabled = false;
                this.timer2.Enabled = false;
                // The "All Device" node is a group-level node that cannot be edited.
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
                    string cmdText = "DELETE FROM  userinfo where groupname=? ";
                    try
                    {
                        connection.Open();
                        OleDbCommand command = new OleDbCommand(cmdText, connection);
                        // Every userinfo row for this group is deleted, with all of its device
                        // lists.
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
        /// These handlers only forward to the main handlers, so both menus act the same.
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
        /// Each radio button enables only its own date pickers and disables the rest.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            this.dateTimePicker1.Enabled = true;
            this.dateTimePicker2.Enabled = false;
            this.dateTimePicker3.Enabled = false;
            this.dateTimePicker4.Enabled = false;
        }

        /// <summary>
        /// Polls one unit at ip and adds one row to dataGridView3, adding its current into the
        /// running total in label19. label19 is never reset here, so it must hold a number before
        /// the first call, and calls for several units add up. "iperror" from the first poll marks
        /// the unit as unreachable.
        /// </summary>
        private void groupload(string ip)
        {
            string str5 = "0";
            string strOid = pduadd2(".1.3.6.1.4.1.17420.1.2.5.0", ip);
            if (strOid != "iperror")
            {
                // Each pduadd2 call is a separate request, so the OID polled here and again in the
                // else-if can give different answers between calls. The else branch runs when that
                // OID is "iperror", or when it is "N/A" but the other OID is not.
                if ((pduadd2(".1.3.6.1.4.1.17420.1.2.10.7.0", ip) == "N/A") & (pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) == "N/A"))
                {
                    int num;
                    char[] chArray = new char[] { ',' };
                    string[] strArray = strOid.Split(chArray);
                    // The first field of the reply is the outlet count, none when it reads "N/A". A
                    // reading the list below lacks, or one that reads "N/A" or "iperror", counts as 0.
                    int num3 = strArray[0] == "N/A" ? 0 : int.Parse(strArray[0]);
                    char[] chArray2 = new char[] { ',' };
                    string[] strArray2 = pduadd2(".1.3.6.1.4.1.17420.1.2.6.0", ip).Split(chArray2);
                    string[] strArray3 = new string[num3];
                    for (num = 0; num <= (num3 - 1); num++)
                    {
                        // Both comparisons use !=, so any other reading is copied as it stands;
                        // values not above zero are dropped later by the > 0 test.
                        if (num < strArray2.Length && strArray2[num] != "N/A" && strArray2[num] != "iperror" && ((strArray2[num] != "-2") || (strArray2[num] != "-0.2")))
                        {
                            strArray3[num] = strArray2[num];
                        }
                        else
                        {
                            strArray3[num] = "0";
                        }
                    }
                    DataGridViewRowCollection rows = this.dataGridView3.Rows;
                    str5 = "0";
                    for (num = 1; num <= num3; num++)
                    {
                        // Readings in this branch are tenths: "125" adds 12.5. Values of zero or
                        // below are left out of both the row and the running total.
                        if ((float.Parse(strArray3[num - 1]) / 10f) > 0f)
                        {
                            this.label19.Text = (float.Parse(this.label19.Text) + (float.Parse(strArray3[num - 1]) / 10f)).ToString();
                            str5 = (float.Parse(str5) + (float.Parse(strArray3[num - 1]) / 10f)).ToString();
                        }
                    }
                    // .1.3.6.1.2.1.1.1.0 is the standard sysDescr, shown as the unit name.
                    rows.Add(new object[] { Resources.normal, pduadd(".1.3.6.1.2.1.1.1.0", ip), ip, " Normal", str5 });
                }
                else if ((pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) != "N/A") & (pduadd2(".1.3.6.1.4.1.17420.2.2.9.1", ip) != "iperror"))
                {
                    int num4;
                    char[] chArray3 = new char[] { ',' };
                    string[] strArray4 = strOid.Split(chArray3);
                    int num6 = strArray4[0] == "N/A" ? 0 : int.Parse(strArray4[0]);
                    string[] strArray5 = new string[num6];
                    for (num4 = 1; num4 <= num6; num4++)
                    {
                        string str;
                        string str3 = "0";
                        // Per-outlet OIDs are built from a 1-based index: outlet 3 reads
                        // .1.3.6.1.4.1.17420.2.3.3.2. "N/A" and "iperror" count as 0.
                        if ((str = pduadd2(".1.3.6.1.4.1.17420.2.3." + num4 + ".2", ip)) != "N/A" && str != "iperror")
                        {
                            str3 = str;
                        }
                        strArray5[num4 - 1] = str3;
                    }
                    DataGridViewRowCollection rows2 = this.dataGridView3.Rows;
                    str5 = "0";
                    for (num4 = 1; num4 <= num6; num4++)
                    {
                        // This branch scales by hundredths, so "125" adds 1.25.
                        if ((float.Parse(strArray5[num4 - 1].ToString()) / 100f) > 0f)
                        {
                            this.label19.Text = (float.Parse(this.label19.Text) + (float.Parse(strArray5[num4 - 1].ToString()) / 100f)).ToString();
                            str5 = (float.Parse(str5) + (float.Parse(strArray5[num4 - 1].ToString()) / 100f)).ToString();
                        }
                    }
                    rows2.Add(new object[] { Resources.normal, pduadd(".1.3.6.1.2.1.1.1.0", ip), ip, " Normal", str5 });
                }
                else
                {
                    str5 = "0";
                    DataGridViewRowCollection rows3 = this.dataGridView3.Rows;
                    // This reply is a single total already in hundredths, so "N/A" and "iperror"
                    // become 0 before parsing.
                    str5 = pduadd(".1.3.6.1.4.1.17420.1.3.7.0", ip);
                    if (str5 == "N/A" || str5 == "iperror")
                    {
                        str5 = "0";
                    }
                    rows3.Add(new object[] { Resources.normal, pduadd(".1.3.6.1.2.1.1.1.0", ip), ip, " Normal", (float.Parse(str5) / 100f).ToString() });
                    this.label19.Text = (float.Parse(this.label19.Text) + (float.Parse(str5) / 100f)).ToString();
                }
            }
            else
            {
                DataGridViewRowCollection rows4 = this.dataGridView3.Rows;
                rows4.Add(new object[] { Resources.unreachable, "Null", ip, " Unreachable", "Null" });
            }
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton5.Checked)
            {
                this.dateTimePicker7.Enabled = true;
                this.dateTimePicker6.Enabled = false;
                this.dateTimePicker5.Enabled = false;
            }
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton4.Checked)
            {
                this.dateTimePicker7.Enabled = false;
                this.dateTimePicker6.Enabled = true;
                this.dateTimePicker5.Enabled = true;
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            this.dateTimePicker1.Enabled = false;
            this.dateTimePicker2.Enabled = true;
            this.dateTimePicker3.Enabled = false;
            this.dateTimePicker4.Enabled = false;
        }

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
