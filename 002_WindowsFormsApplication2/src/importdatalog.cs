using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Writes the per outlet data log (pduinfo2) of one outlet of a device, of a month or of a
    /// range of days, to a CSV file with the columns and headers of the outlet's view, read from
    /// the database that databaseinfo selects: MySQL or SQL Server when its statu is "1", otherwise
    /// the local file.
    /// </summary>
    public partial class importdatalog : Form
    {
        public importdatalog()
        {
            InitializeComponent();
        }

        private void importdatalog_Load(object sender, EventArgs e)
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

        private void exportbutton_Click(object sender, EventArgs e)
        {
            string device = devicecomboBox.Text;
            string outlet = outletcomboBox.Text;
            string from;
            string to;
            period(out from, out to);
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DataTable rows = new DataTable();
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
                                    MySqlDataAdapter sda = new MySqlDataAdapter("SELECT pduname,pdutime,curent,pdukw,pdukwh,pduv,pdua,pdupf FROM pduinfo2 WHERE ip = @ip AND pduname = @pduname AND pdutime >= @from AND pdutime < @to ORDER BY pdutime DESC", cj);
                                    sda.SelectCommand.Parameters.AddWithValue("@ip", device);
                                    sda.SelectCommand.Parameters.AddWithValue("@pduname", outlet);
                                    sda.SelectCommand.Parameters.AddWithValue("@from", from);
                                    sda.SelectCommand.Parameters.AddWithValue("@to", to);
                                    sda.Fill(rows);
                                }
                                else if (reader[0].ToString() == "mssql")
                                {
                                    SqlConnection cj = new SqlConnection(connectionString);
                                    SqlDataAdapter sda = new SqlDataAdapter("SELECT pduname,pdutime,curent,pdukw,pdukwh,pduv,pdua,pdupf FROM pduinfo2 WHERE ip = @ip AND pduname = @pduname AND pdutime >= @from AND pdutime < @to ORDER BY pdutime DESC", cj);
                                    sda.SelectCommand.Parameters.AddWithValue("@ip", device);
                                    sda.SelectCommand.Parameters.AddWithValue("@pduname", outlet);
                                    sda.SelectCommand.Parameters.AddWithValue("@from", from);
                                    sda.SelectCommand.Parameters.AddWithValue("@to", to);
                                    sda.Fill(rows);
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
                            OleDbCommand cmd = new OleDbCommand("SELECT pduname,pdutime,curent,pdukw,pdukwh,pduv,pdua,pdupf FROM pduinfo2 WHERE ip = ? AND pduname = ? AND pdutime >= ? AND pdutime < ? ORDER BY pdutime DESC", conn2);
                            cmd.Parameters.AddWithValue("?", device);
                            cmd.Parameters.AddWithValue("?", outlet);
                            cmd.Parameters.AddWithValue("?", from);
                            cmd.Parameters.AddWithValue("?", to);
                            new OleDbDataAdapter(cmd).Fill(rows);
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
                    try
                    {
                        // The headers of the outlet views, in the order of the query's columns.
                        write(saveFileDialog1.FileName, new string[] { "Name", "Time", "Current", "Kw", "Kwh", "V", "A", "PF" }, rows);
                        MessageBox.Show(rows.Rows.Count + " data log records exported to " + saveFileDialog1.FileName + ".", Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Text);
                    }
                }
            }
        }

        /// <summary>
        /// A header line and a line a row, comma separated, in UTF-8 with CR LF line ends. A value
        /// holding a comma, a quote or a line break is quoted, its quotes doubled.
        /// </summary>
        private static void write(string file, string[] headers, DataTable rows)
        {
            using (StreamWriter writer = new StreamWriter(file, false, Encoding.UTF8))
            {
                writer.NewLine = "\r\n";
                writer.WriteLine(string.Join(",", headers));
                foreach (DataRow row in rows.Rows)
                {
                    string[] fields = new string[rows.Columns.Count];
                    for (int i = 0; i < fields.Length; i++)
                    {
                        fields[i] = row[i].ToString();
                        if (fields[i].IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                        {
                            fields[i] = "\"" + fields[i].Replace("\"", "\"\"") + "\"";
                        }
                    }
                    writer.WriteLine(string.Join(",", fields));
                }
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
