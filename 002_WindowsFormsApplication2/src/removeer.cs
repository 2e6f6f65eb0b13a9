using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Deletes the event records (events) of a month or of a range of days, on the database that
    /// databaseinfo selects: MySQL or SQL Server when its statu is "1", otherwise the local file.
    /// </summary>
    public partial class removeer : Form
    {
        public removeer()
        {
            InitializeComponent();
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
        /// (exclusive). eventtime is text "yyyy/MM/dd HH:mm:ss", so comparing it with these bounds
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
            string from;
            string to;
            period(out from, out to);
            string chosen = monthlyradioButton.Checked ? monthdateTimePicker.Value.ToString("yyyy/MM") : fromdateTimePicker.Value.ToString("yyyy/MM/dd") + " to " + todateTimePicker.Value.ToString("yyyy/MM/dd");
            DialogResult result = MessageBox.Show("Do you really want to delete the event records of " + chosen + "?", "Event Records Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                                    MySqlCommand cmd = new MySqlCommand("DELETE FROM events WHERE eventtime >= @from AND eventtime < @to", cj);
                                    cmd.Parameters.AddWithValue("@from", from);
                                    cmd.Parameters.AddWithValue("@to", to);
                                    count += cmd.ExecuteNonQuery();
                                    cj.Close();
                                }
                                else if (reader[0].ToString() == "mssql")
                                {
                                    SqlConnection cj = new SqlConnection(connectionString);
                                    cj.Open();
                                    SqlCommand cmd = new SqlCommand("DELETE FROM events WHERE eventtime >= @from AND eventtime < @to", cj);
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
                            OleDbCommand cmd = new OleDbCommand("DELETE FROM events WHERE eventtime >= ? AND eventtime < ?", conn2);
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
                    MessageBox.Show(count + " event records removed.", Text);
                }
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
