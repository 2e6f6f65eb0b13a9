using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// What the remove and export dialogs of the logs share: their device, group and outlet lists,
    /// the chosen days, and their statements, run on the database that databaseinfo selects: MySQL
    /// or SQL Server when its statu is "1", otherwise the local file.
    /// </summary>
    internal static class logdatabase
    {
        /// <summary>
        /// Runs sql once for each databaseinfo row and returns the rows it changed or, with rows
        /// given, the rows it read into rows; -1 when a step failed. sql names its values
        /// (@name); on the local file they are bound to "?" by position, in the order their names
        /// stand in sql. When the external database fails, the user is asked, as in the views,
        /// whether to modify the database settings (Yes opens them, No closes the dialog); with
        /// ask false, the failure is only shown.
        /// </summary>
        internal static int run(Form dialog, string sql, Dictionary<string, string> values, DataTable rows, bool ask = true)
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
                            DbConnection serverConnection = null;
                            DbDataAdapter adapter = null;
                            if (reader[0].ToString() == "mysql")
                            {
                                serverConnection = new MySqlConnection(connectionString);
                                adapter = new MySqlDataAdapter();
                            }
                            else if (reader[0].ToString() == "mssql")
                            {
                                serverConnection = new SqlConnection(connectionString);
                                adapter = new SqlDataAdapter();
                            }
                            if (serverConnection != null)
                            {
                                DbCommand cmd = serverConnection.CreateCommand();
                                cmd.CommandText = sql;
                                foreach (KeyValuePair<string, string> value in values)
                                {
                                    DbParameter parameter = cmd.CreateParameter();
                                    parameter.ParameterName = value.Key;
                                    parameter.Value = value.Value;
                                    cmd.Parameters.Add(parameter);
                                }
                                if (rows == null)
                                {
                                    serverConnection.Open();
                                    count += cmd.ExecuteNonQuery();
                                    serverConnection.Close();
                                }
                                else
                                {
                                    ((IDbDataAdapter)adapter).SelectCommand = cmd;
                                    count += adapter.Fill(rows);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (!ask)
                            {
                                throw;
                            }
                            failed = true;
                            DialogResult result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                databassetting settingsForm = new databassetting();
                                settingsForm.TopLevel = true;
                                settingsForm.Show();
                            }
                            if (result == DialogResult.No)
                            {
                                MessageBox.Show("Good bye");
                                dialog.Close();
                            }
                        }
                    }
                    else
                    {
                        OleDbConnection accessConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                        accessConnection.Open();
                        OleDbCommand cmd = new OleDbCommand(Regex.Replace(sql, "@\\w+", "?"), accessConnection);
                        foreach (Match name in Regex.Matches(sql, "@\\w+"))
                        {
                            cmd.Parameters.AddWithValue("?", values[name.Value]);
                        }
                        count += rows == null ? cmd.ExecuteNonQuery() : new OleDbDataAdapter(cmd).Fill(rows);
                        accessConnection.Close();
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                failed = true;
                MessageBox.Show(ex.Message, dialog.Text);
            }
            finally
            {
                conn.Close();
            }
            return failed ? -1 : count;
        }

        /// <summary>
        /// Fills box with the devices of every group (each group row lists its devices by IP,
        /// comma separated, as the tree reads them) and selects the first.
        /// </summary>
        internal static void devices(Form dialog, ComboBox box)
        {
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("SELECT groupname,devicename FROM userinfo", conn);
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    if (reader[0].ToString() != "")
                    {
                        foreach (string device in reader[1].ToString().Split(','))
                        {
                            if (device != "" && !box.Items.Contains(device))
                            {
                                box.Items.Add(device);
                            }
                        }
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, dialog.Text);
            }
            finally
            {
                conn.Close();
            }
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills box with "All Device", which stands for every group as the tree's first node
        /// does, and the groups, and selects the first.
        /// </summary>
        internal static void groups(Form dialog, ComboBox box)
        {
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                box.Items.Add("All Device");
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("SELECT groupname FROM userinfo", conn);
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    if (reader[0].ToString() != "" && !box.Items.Contains(reader[0].ToString()))
                    {
                        box.Items.Add(reader[0].ToString());
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, dialog.Text);
            }
            finally
            {
                conn.Close();
            }
            box.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills box with the outlet names logged for device (another name can be typed) and
        /// selects the first.
        /// </summary>
        internal static void outlets(Form dialog, string device, ComboBox box)
        {
            box.Items.Clear();
            DataTable names = new DataTable();
            run(dialog, "SELECT DISTINCT pduname FROM pduinfo2 WHERE ip = @ip ORDER BY pduname", new Dictionary<string, string> { { "@ip", device } }, names, false);
            foreach (DataRow row in names.Rows)
            {
                if (!box.Items.Contains(row[0].ToString()))
                {
                    box.Items.Add(row[0].ToString());
                }
            }
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The chosen days as text bounds, from the first day (inclusive) to the day after the last
        /// (exclusive). The logs' times are text "yyyy/MM/dd HH:mm:ss", so comparing them with
        /// these bounds takes whole days on every engine. A month runs from its 1st to the 1st of
        /// the next.
        /// </summary>
        internal static void period(RadioButton monthly, DateTimePicker month, DateTimePicker first, DateTimePicker last, out string from, out string to)
        {
            if (monthly.Checked)
            {
                DateTime day = new DateTime(month.Value.Year, month.Value.Month, 1);
                from = day.ToString("yyyy/MM/dd");
                to = day.AddMonths(1).ToString("yyyy/MM/dd");
            }
            else
            {
                from = first.Value.ToString("yyyy/MM/dd");
                to = last.Value.AddDays(1).ToString("yyyy/MM/dd");
            }
        }

        /// <summary>
        /// A header line and a line a row, comma separated, in UTF-8 with CR LF line ends. A value
        /// holding a comma, a quote or a line break is quoted, its quotes doubled.
        /// </summary>
        internal static void write(string file, string[] headers, DataTable rows)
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
    }
}
