using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Deletes the group current summary (groupinfo) of one group, or of all groups with "All
    /// Device" as the group view names them, of a month or of a range of days, on the database that
    /// databaseinfo selects: MySQL or SQL Server when its statu is "1", otherwise the local file.
    /// </summary>
    public partial class removegcs : Form
    {
        public removegcs()
        {
            InitializeComponent();
        }

        private void removegcs_Load(object sender, EventArgs e)
        {
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                // "All Device" stands for every group, as the tree's first node does.
                groupcomboBox.Items.Add("All Device");
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("SELECT groupname FROM userinfo", conn);
                OleDbDataReader r = cmd.ExecuteReader();
                while (r.Read())
                {
                    if (r[0].ToString() != "" && !groupcomboBox.Items.Contains(r[0].ToString()))
                    {
                        groupcomboBox.Items.Add(r[0].ToString());
                    }
                }
                r.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text);
            }
            finally
            {
                conn.Close();
            }
            groupcomboBox.SelectedIndex = 0;
        }

        private void dailyradioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Daily uses the two range pickers, Monthly the month picker.
            fromdateTimePicker.Enabled = dailyradioButton.Checked;
            todateTimePicker.Enabled = dailyradioButton.Checked;
            monthdateTimePicker.Enabled = !dailyradioButton.Checked;
        }

        /// <summary>
        /// The chosen days as text bounds, from the first day (inclusive) to the day after the last
        /// (exclusive). grouptime is text "yyyy/MM/dd HH:mm:ss", so comparing it with these bounds
        /// takes whole days on every engine. A month runs from its 1st to the 1st of the next.
        /// </summary>
        private void period(out string from, out string to)
        {
            if (monthlyradioButton.Checked)
            {
                DateTime month = new DateTime(monthdateTimePicker.Value.Year, monthdateTimePicker.Value.Month, 1);
                from = month.ToString("yyyy/MM/dd");
                to = month.AddMonths(1).ToString("yyyy/MM/dd");
            }
            else
            {
                from = fromdateTimePicker.Value.ToString("yyyy/MM/dd");
                to = todateTimePicker.Value.AddDays(1).ToString("yyyy/MM/dd");
            }
        }

        private void removebutton_Click(object sender, EventArgs e)
        {
            string group = groupcomboBox.Text;
            // Without a group, the rows of every group are deleted.
            string where = group == "All Device" ? "" : " AND groupname = @groupname";
            string from;
            string to;
            period(out from, out to);
            string chosen = monthlyradioButton.Checked ? monthdateTimePicker.Value.ToString("yyyy/MM") : fromdateTimePicker.Value.ToString("yyyy/MM/dd") + " to " + todateTimePicker.Value.ToString("yyyy/MM/dd");
            DialogResult result = MessageBox.Show("Do you really want to delete the group current summary of " + group + " of " + chosen + "?", "Group Current Summary Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                int count = 0;
                bool failed = false;
                OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                try
                {
                    conn.Open();
                    OleDbCommand command = new OleDbCommand("SELECT * FROM databaseinfo ", conn);
                    OleDbDataReader reader = command.ExecuteReader();
                    // databaseinfo is read by position: 0 engine, 1 server, 2 database, 3 user,
                    // 4 password, 5 statu.
                    while (reader.Read())
                    {
                        if (reader[5].ToString() == "1")
                        {
                            string connectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString()
                                                      + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString();
                            try
                            {
                                if (reader[0].ToString() == "mysql")
                                {
                                    MySqlConnection cj = new MySqlConnection(connectionString);
                                    cj.Open();
                                    MySqlCommand cmd = new MySqlCommand("DELETE FROM groupinfo WHERE grouptime >= @from AND grouptime < @to" + where, cj);
                                    cmd.Parameters.AddWithValue("@from", from);
                                    cmd.Parameters.AddWithValue("@to", to);
                                    cmd.Parameters.AddWithValue("@groupname", group);
                                    count += cmd.ExecuteNonQuery();
                                    cj.Close();
                                }
                                else if (reader[0].ToString() == "mssql")
                                {
                                    SqlConnection cj = new SqlConnection(connectionString);
                                    cj.Open();
                                    SqlCommand cmd = new SqlCommand("DELETE FROM groupinfo WHERE grouptime >= @from AND grouptime < @to" + where, cj);
                                    cmd.Parameters.AddWithValue("@from", from);
                                    cmd.Parameters.AddWithValue("@to", to);
                                    cmd.Parameters.AddWithValue("@groupname", group);
                                    count += cmd.ExecuteNonQuery();
                                    cj.Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                failed = true;
                                // As in the views: Yes opens the database settings, No closes
                                // this window.
                                DialogResult dr1 = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dr1 == DialogResult.Yes)
                                {
                                    databassetting f = new databassetting();
                                    f.TopLevel = true;
                                    f.Show();
                                }
                                if (dr1 == DialogResult.No)
                                {
                                    MessageBox.Show("Good bye");
                                    Close();
                                }
                            }
                        }
                        else
                        {
                            OleDbConnection conn2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                            conn2.Open();
                            // The values are bound to the "?" by position.
                            OleDbCommand cmd = new OleDbCommand("DELETE FROM groupinfo WHERE grouptime >= ? AND grouptime < ?" + where.Replace("@groupname", "?"), conn2);
                            cmd.Parameters.AddWithValue("?", from);
                            cmd.Parameters.AddWithValue("?", to);
                            if (where != "")
                            {
                                cmd.Parameters.AddWithValue("?", group);
                            }
                            count += cmd.ExecuteNonQuery();
                            conn2.Close();
                        }
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    failed = true;
                    MessageBox.Show(ex.Message, Text);
                }
                finally
                {
                    conn.Close();
                }
                if (!failed)
                {
                    MessageBox.Show(count + " group current records removed.", Text);
                }
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
