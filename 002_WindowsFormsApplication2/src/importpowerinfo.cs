using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Excel = Microsoft.Office.Interop.Excel;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Writes a device's power readings (pduinfo) of a month or of a range of days to an Excel
    /// workbook through Excel automation, read from the database that databaseinfo selects: MySQL
    /// or SQL Server when its statu is "1", otherwise the local file.
    /// </summary>
    public partial class importpowerinfo : Form
    {
        public importpowerinfo()
        {
            InitializeComponent();
        }

        private void importpowerinfo_Load(object sender, EventArgs e)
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

        private void dailyradioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Daily uses the two range pickers, Monthly the month picker.
            fromdateTimePicker.Enabled = dailyradioButton.Checked;
            todateTimePicker.Enabled = dailyradioButton.Checked;
            monthdateTimePicker.Enabled = !dailyradioButton.Checked;
        }

        /// <summary>
        /// The chosen days as text bounds, from the first day (inclusive) to the day after the last
        /// (exclusive). pdudate is text "yyyy/MM/dd HH:mm:ss", so comparing it with these bounds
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
                                    MySqlDataAdapter sda = new MySqlDataAdapter("SELECT pdudate,pducurrent,pduv,pduva,pdukwh,pdupf,pdufreq,pdutemp,pduhumidity FROM pduinfo WHERE ip = @ip AND pdudate >= @from AND pdudate < @to ORDER BY pdudate DESC", cj);
                                    sda.SelectCommand.Parameters.AddWithValue("@ip", device);
                                    sda.SelectCommand.Parameters.AddWithValue("@from", from);
                                    sda.SelectCommand.Parameters.AddWithValue("@to", to);
                                    sda.Fill(rows);
                                }
                                else if (reader[0].ToString() == "mssql")
                                {
                                    SqlConnection cj = new SqlConnection(connectionString);
                                    SqlDataAdapter sda = new SqlDataAdapter("SELECT pdudate,pducurrent,pduv,pduva,pdukwh,pdupf,pdufreq,pdutemp,pduhumidity FROM pduinfo WHERE ip = @ip AND pdudate >= @from AND pdudate < @to ORDER BY pdudate DESC", cj);
                                    sda.SelectCommand.Parameters.AddWithValue("@ip", device);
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
                            OleDbCommand cmd = new OleDbCommand("SELECT pdudate,pducurrent,pduv,pduva,pdukwh,pdupf,pdufreq,pdutemp,pduhumidity FROM pduinfo WHERE ip = ? AND pdudate >= ? AND pdudate < ? ORDER BY pdudate DESC", conn2);
                            cmd.Parameters.AddWithValue("?", device);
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
                        Excel.Application xlApp = new Excel.Application();
                        Excel.Workbook xlWorkBook = xlApp.Workbooks.Add();
                        Excel.Worksheet xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets[1];
                        // Row 1 holds the headers of the device's Log view (with the VA and kWh
                        // readings beside them), in the order of the query's columns; a row a
                        // reading below it.
                        string[] headers = new string[] { "Date", "Current", "Voltage", "VA", "Kwh", "PF", "Freq.", "Temp.", "Humidity" };
                        for (int j = 0; j < headers.Length; j++)
                        {
                            xlWorkSheet.Cells[1, j + 1] = headers[j];
                        }
                        for (int i = 0; i < rows.Rows.Count; i++)
                        {
                            for (int j = 0; j < rows.Columns.Count; j++)
                            {
                                // The readings go in as numbers, the date and any other text as
                                // it is stored.
                                string value = rows.Rows[i][j].ToString();
                                double number;
                                if (j > 0 && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                                {
                                    xlWorkSheet.Cells[i + 2, j + 1] = number;
                                }
                                else
                                {
                                    xlWorkSheet.Cells[i + 2, j + 1] = value;
                                }
                            }
                        }
                        xlWorkBook.SaveAs(saveFileDialog1.FileName);
                        xlWorkBook.Close();
                        xlApp.Quit();

                        releaseObject(xlWorkSheet);
                        releaseObject(xlWorkBook);
                        releaseObject(xlApp);
                        MessageBox.Show(rows.Rows.Count + " power readings exported to " + saveFileDialog1.FileName + ".", Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Text);
                    }
                }
            }
        }

        /// <summary>
        /// ReleaseComObject throws ArgumentException for an object that is not a COM wrapper, and
        /// that exception is swallowed. A full garbage collection runs in every case.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception)
            {
                obj = null;
            }
            finally
            {
                GC.Collect();
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
