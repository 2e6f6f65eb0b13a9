using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Deletes the per outlet data log (pduinfo2, the readings the outlet's view shows) of one outlet
    /// of a device, of a month or of a range of days, on the database that databaseinfo selects:
    /// MySQL or SQL Server when its statu is "1", otherwise the local file.
    /// </summary>
    public partial class removiepo : Form
    {
        public removiepo()
        {
            InitializeComponent();
        }

        private void removiepo_Load(object sender, EventArgs e)
        {
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("SELECT groupname,devicename FROM userinfo", conn);
                OleDbDataReader r = cmd.ExecuteReader();
                // Each group row lists its devices by IP, comma separated, as the tree reads them.
                while (r.Read())
                {
                    if (r[0].ToString() != "")
                    {
                        foreach (string device in r[1].ToString().Split(','))
                        {
                            if (device != "" && !devicecomboBox.Items.Contains(device))
                            {
                                devicecomboBox.Items.Add(device);
                            }
                        }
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
            if (devicecomboBox.Items.Count > 0)
            {
                devicecomboBox.SelectedIndex = 0;
            }
        }

        private void devicecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The outlets offered are the names logged for the device; another name can be typed.
            outletcomboBox.Items.Clear();
            DataTable names = new DataTable();
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                conn.Open();
                OleDbCommand command = new OleDbCommand("SELECT * FROM databaseinfo ", conn);
                OleDbDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    if (reader[5].ToString() == "1")
                    {
                        string connectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString()
                                                  + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString();
                        if (reader[0].ToString() == "mysql")
                        {
                            MySqlConnection cj = new MySqlConnection(connectionString);
                            MySqlDataAdapter sda = new MySqlDataAdapter("SELECT DISTINCT pduname FROM pduinfo2 WHERE ip = @ip ORDER BY pduname", cj);
                            sda.SelectCommand.Parameters.AddWithValue("@ip", devicecomboBox.Text);
                            sda.Fill(names);
                        }
                        else if (reader[0].ToString() == "mssql")
                        {
                            SqlConnection cj = new SqlConnection(connectionString);
                            SqlDataAdapter sda = new SqlDataAdapter("SELECT DISTINCT pduname FROM pduinfo2 WHERE ip = @ip ORDER BY pduname", cj);
                            sda.SelectCommand.Parameters.AddWithValue("@ip", devicecomboBox.Text);
                            sda.Fill(names);
                        }
                    }
                    else
                    {
                        OleDbConnection conn2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                        conn2.Open();
                        OleDbCommand cmd = new OleDbCommand("SELECT DISTINCT pduname FROM pduinfo2 WHERE ip = ? ORDER BY pduname", conn2);
                        cmd.Parameters.AddWithValue("?", devicecomboBox.Text);
                        new OleDbDataAdapter(cmd).Fill(names);
                        conn2.Close();
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text);
            }
            finally
            {
                conn.Close();
            }
            foreach (DataRow row in names.Rows)
            {
                if (!outletcomboBox.Items.Contains(row[0].ToString()))
                {
                    outletcomboBox.Items.Add(row[0].ToString());
                }
            }
            if (outletcomboBox.Items.Count > 0)
            {
                outletcomboBox.SelectedIndex = 0;
            }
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
        /// (exclusive). pdutime is text "yyyy/MM/dd HH:mm:ss", so comparing it with these bounds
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
            string device = devicecomboBox.Text;
            string outlet = outletcomboBox.Text;
            string from;
            string to;
            period(out from, out to);
            string chosen = monthlyradioButton.Checked ? monthdateTimePicker.Value.ToString("yyyy/MM") : fromdateTimePicker.Value.ToString("yyyy/MM/dd") + " to " + todateTimePicker.Value.ToString("yyyy/MM/dd");
            DialogResult result = MessageBox.Show("Do you really want to delete the data log of " + outlet + " on " + device + " of " + chosen + "?", "Per Outlet Data Log Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                                    MySqlCommand cmd = new MySqlCommand("DELETE FROM pduinfo2 WHERE ip = @ip AND pduname = @pduname AND pdutime >= @from AND pdutime < @to", cj);
                                    cmd.Parameters.AddWithValue("@ip", device);
                                    cmd.Parameters.AddWithValue("@pduname", outlet);
                                    cmd.Parameters.AddWithValue("@from", from);
                                    cmd.Parameters.AddWithValue("@to", to);
                                    count += cmd.ExecuteNonQuery();
                                    cj.Close();
                                }
                                else if (reader[0].ToString() == "mssql")
                                {
                                    SqlConnection cj = new SqlConnection(connectionString);
                                    cj.Open();
                                    SqlCommand cmd = new SqlCommand("DELETE FROM pduinfo2 WHERE ip = @ip AND pduname = @pduname AND pdutime >= @from AND pdutime < @to", cj);
                                    cmd.Parameters.AddWithValue("@ip", device);
                                    cmd.Parameters.AddWithValue("@pduname", outlet);
                                    cmd.Parameters.AddWithValue("@from", from);
                                    cmd.Parameters.AddWithValue("@to", to);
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
                            OleDbCommand cmd = new OleDbCommand("DELETE FROM pduinfo2 WHERE ip = ? AND pduname = ? AND pdutime >= ? AND pdutime < ?", conn2);
                            cmd.Parameters.AddWithValue("?", device);
                            cmd.Parameters.AddWithValue("?", outlet);
                            cmd.Parameters.AddWithValue("?", from);
                            cmd.Parameters.AddWithValue("?", to);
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
                    MessageBox.Show(count + " per outlet data log records removed.", Text);
                }
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
