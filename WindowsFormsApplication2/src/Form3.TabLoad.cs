/*
 * Refreshes Form3's history grid and event grid whenever the user switches tabs, taking rows from
 * whichever database the local settings table points at. The handler first reads databaseinfo from
 * the local file. For each row it either opens a MySQL or SQL Server connection built from that
 * row's columns, or opens a second connection to the same local file. Which query runs depends on
 * fields of the partial class: level, groupname, deviceid and lv3name, and, at the third level,
 * the answer pduadd gives. Every branch binds a new DataTable to the grid first and only then sets
 * headers and widths by column index, overriding the headers for two culture names at the end.
 * Because each databaseinfo row rebinds the grid, the order of those rows decides the final
 * contents.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using SnmpSharpNet;
using System.Data.OleDb;
using System.Data;
using MySql.Data.MySqlClient;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Media;
namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// Reloads a log grid when the selected tab changes. Tab 2 shows history for the current
        /// level: level "0" uses groupname, level "1" uses deviceid, and level "2" uses deviceid
        /// plus lv3name. Tab 3 shows the event log whatever the level is. On any other tab, only
        /// the paging fields change.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both paging fields go back to 1 on every tab change, including tabs that this
            // handler does not load.
            page.Text = "1";
            countoage.Text = "1";
            // The index is compared as a string, so "2" matches only the tab at index 2.
            if (tabControl1.SelectedIndex.ToString() == "2")
            {
                // The level checks are separate ifs, but "0", "1" and "2" cannot match together,
                // so at most one history query runs.
                if (level == "0")
                {
                    // An empty groupname loads nothing and leaves the label and the grid as they
                    // were.
                    if (groupname != "")
                    {
                        // The label changes before any connection is made. It names the new group
                        // even when the open or the query fails and dataGridView4 still holds the
                        // rows of the previous selection.
                        label32.Text = "Hotname:         " + groupname;
                        OleDbConnection conn = new OleDbConnection();
                        // The Microsoft.Jet.OLEDB.4.0 provider has no 64-bit build, so this
                        // connection opens only in a 32-bit process.
                        conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                        // The open comes before the try, so an exception from it is not handled by
                        // the catch at the end of this block.
                        conn.Open();
                        // This try covers the databaseinfo read, the loop and the local-file
                        // queries, and its catch shows only a message. The server branches inside
                        // have tries of their own, so their failures are answered by the settings
                        // prompt instead.
                        try
                        {
                            OleDbCommand command = new OleDbCommand();
                            command.CommandType = CommandType.Text;
                            command.Connection = conn;
                            // databaseinfo is read by ordinal. Column 0 is the server type, 1 the
                            // server, 2 the database, 3 the user, 4 the password, and 5 the flag.
                            // A flag of "1" selects that server; any other value reads the local
                            // file instead.
                            command.CommandText = "SELECT * FROM databaseinfo  ";
                            // The reader holds conn until the loop below ends, and an OLE DB
                            // connection cannot run a second command while a reader on it is open.
                            OleDbDataReader reader = command.ExecuteReader();
                            DataTable table = new DataTable();
                            int fieldCount = reader.FieldCount;
                            for (int i = 0; i < fieldCount; i++)
                            {
                                string columnName = reader.GetName(i);
                                table.Columns.Add(columnName);
                            }
                            // Each databaseinfo row is handled in turn, and each one rebinds
                            // dataGridView4. With several rows, the last one read decides what
                            // stays on screen. With no rows, the grid keeps what it showed before.
                            while (reader.Read())
                            {
                                // For example, a row whose column 0 is "mysql" and column 5 is "1"
                                // takes the MySQL branch. The same row with column 5 set to "0"
                                // reads the local file. Because column 5 goes through ToString, a
                                // DBNull flag becomes an empty string and also takes the local
                                // branch.
                                if (reader[5].ToString() == "1")
                                {
                                    // Only the exact lowercase strings "mysql" and "mssql" are
                                    // recognised. A row flagged "1" with any other type loads
                                    // nothing.
                                    if (reader[0].ToString() == "mysql")
                                    {
                                        // It is declared before the try so the finally can reach
                                        // it. If the constructor throws, it stays null, and the
                                        // null test in the finally skips the close.
                                        MySqlConnection serverConnection = null;
                                        try
                                        {
                                            // The connection keys are filled from databaseinfo
                                            // columns 1, 3, 4 and 2, in that order.
                                            String serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString();
                                            // With a row whose columns 1 to 4 hold H, D, U and P,
                                            // the string reads server=H;uid=U;pwd=P;database=D.
                                            // Each value goes through ToString, so a DBNull cell
                                            // gives an empty value rather than an exception here.
                                            // Any exception from this constructor or from Open
                                            // comes to the catch of this try.
                                            serverConnection = new MySqlConnection(serverConnectionString);
                                            MySqlCommand serverCommand = serverConnection.CreateCommand();
                                            // Open is called before the adapter is made, so Fill
                                            // finds the connection open and leaves it open. The
                                            // finally is what closes it, whether Fill succeeds or
                                            // throws.
                                            serverConnection.Open();
                                            string sql = "";
                                            // "All Device" drops both the filter and the ORDER BY,
                                            // so rows for every group come back in whatever order
                                            // the server returns them.
                                            if (groupname == "All Device")
                                            {
                                                sql = "Select * from groupinfo";
                                            }
                                            else
                                            {
                                                // groupname is passed as a parameter rather than
                                                // joined into the text, so a name with a quote in it
                                                // is still compared as it stands. grouptime DESC
                                                // puts the latest entries at the top of the grid.
                                                sql = "Select * from groupinfo where groupname= @groupname ORDER BY grouptime DESC";
                                            }
                                            // The adapter builds its own SelectCommand on
                                            // serverConnection from sql. The parameter below is
                                            // added to that command, so it has to be in place
                                            // before Fill runs.
                                            MySqlDataAdapter myda = new MySqlDataAdapter(sql, serverConnection);
                                            // This test must stay in step with the one that built
                                            // sql, so the parameter exists only when the
                                            // query contains @groupname.
                                            if (groupname != "All Device")
                                            {
                                                myda.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                                            }
                                            // A new table is made on every load, so rows from an
                                            // earlier selection are never merged with these. The
                                            // name "log" plays no part in the binding.
                                            DataTable logTable = new DataTable("log");
                                            // Fill loads every matching row at once. Under "All
                                            // Device" that is the whole groupinfo table, read
                                            // again on every switch to this tab.
                                            myda.Fill(logTable);
                                            // With the grid's automatic columns, setting
                                            // DataSource generates the columns again from logTable
                                            // and drops any header text or width set on an earlier
                                            // load. That is why every branch sets headers and
                                            // widths again right after binding, and why those
                                            // lines must come after this one.
                                            dataGridView4.DataSource = logTable;
                                            // The query uses "*", so these indexes follow the
                                            // column order of groupinfo. The table needs at least
                                            // three columns, or the Columns indexer throws.
                                            dataGridView4.Columns[0].HeaderText = "Group Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";
                                            // The widths add up to 293 + 293 + 294 = 880, the same
                                            // total as the seven-column device layout.
                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;

                                            //select culture.. setting up your form language
                                            if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                            {
                                                // The English headers above are set first and only
                                                // replaced here. The culture name is compared
                                                // exactly, so a specific culture such as "ru-RU"
                                                // keeps the English text.
                                                dataGridView4.Columns[0].HeaderText = "Группа Имя";
                                                dataGridView4.Columns[1].HeaderText = "Время лога";
                                                dataGridView4.Columns[2].HeaderText = "Ток";

                                            }
                                            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                            {
                                                // Only the name "zh-TW" matches; other Chinese
                                                // culture names keep the English headers.
                                                dataGridView4.Columns[0].HeaderText = "群組名稱";
                                                dataGridView4.Columns[1].HeaderText = "時間";
                                                dataGridView4.Columns[2].HeaderText = "電流";
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            // Connection and query failures for the configured
                                            // server land here. Yes opens the settings form and
                                            // the loop goes on to the next databaseinfo row. No
                                            // shows a farewell box and closes this form.
                                            DialogResult result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            // ex.ToString() carries the exception type, message
                                            // and stack trace, and the question is joined to it
                                            // with no separator, so it starts right after the last
                                            // trace line. The two tests below handle the two
                                            // buttons that YesNo offers.
                                            if (result == DialogResult.Yes)
                                            {
                                                // The settings form is shown with Show, not
                                                // ShowDialog, so this handler does not wait for new
                                                // settings. The grid reloads only on a later tab
                                                // change.
                                                databassetting settingsForm = new databassetting();
                                                // With TopLevel true the settings form opens as its
                                                // own window, not as a control hosted inside this
                                                // form.
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();

                                            }
                                            if (result == DialogResult.No)
                                            {

                                                // This box is modal, so the form closes only after
                                                // the user dismisses it.
                                                MessageBox.Show("Good bye");
                                                // Closing the form does not end the reader loop; any
                                                // remaining databaseinfo rows are still processed.
                                                this.Close();
                                            }

                                        }
                                        finally
                                        {
                                            // Close is allowed on a connection that never opened,
                                            // so a failure in Open needs no separate path here.
                                            if (serverConnection != null) serverConnection.Close();
                                        }

                                    }
                                    else if (reader[0].ToString() == "mssql")
                                    {
                                        // This follows the same flow as the MySQL branch, using
                                        // SqlClient. SqlConnection accepts uid and pwd as synonyms
                                        // for the user and password keys.
                                        System.Data.SqlClient.SqlConnection serverConnection = null;
                                        try
                                        {
                                            // SqlConnection reads server as the data source and
                                            // database as the initial catalog, so the same key
                                            // string serves both clients.
                                            String serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString();
                                            serverConnection = new System.Data.SqlClient.SqlConnection(serverConnectionString);
                                            System.Data.SqlClient.SqlCommand serverCommand = serverConnection.CreateCommand();
                                            // A refused login or an unreachable server throws
                                            // here, before any query text is chosen, and goes to
                                            // the settings prompt below.
                                            serverConnection.Open();
                                            string sql = "";
                                            // This is the ordinal, case-sensitive string
                                            // comparison of C#. A group stored as "all device" is
                                            // therefore queried with the filter like any other
                                            // name.
                                            if (groupname == "All Device")
                                            {
                                                sql = "Select * from groupinfo";
                                            }
                                            else
                                            {
                                                sql = "Select * from groupinfo where groupname= @groupname ORDER BY grouptime DESC";
                                            }
                                            // As in the MySQL branch, the connection is already
                                            // open when Fill runs, so it stays open until the
                                            // finally closes it.
                                            System.Data.SqlClient.SqlDataAdapter myda = new System.Data.SqlClient.SqlDataAdapter(sql, serverConnection);
                                            if (groupname != "All Device")
                                            {
                                                // SqlClient, like MySql.Data, binds this value by
                                                // the name @groupname.
                                                myda.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                                            }
                                            DataTable logTable = new DataTable("log");
                                            myda.Fill(logTable);
                                            dataGridView4.DataSource = logTable;
                                            dataGridView4.Columns[0].HeaderText = "Group Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";
                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;
                                            //select culture.. setting up your form language
                                            if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                            {
                                                dataGridView4.Columns[0].HeaderText = "Группа Имя";
                                                dataGridView4.Columns[1].HeaderText = "Время лога";
                                                dataGridView4.Columns[2].HeaderText = "Ток";
                                            }
                                            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                            {
                                                dataGridView4.Columns[0].HeaderText = "群組名稱";
                                                dataGridView4.Columns[1].HeaderText = "時間";
                                                dataGridView4.Columns[2].HeaderText = "電流";
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure in the mssql branch gets the same prompt
                                            // as the MySQL branch, with the SqlClient exception
                                            // text at its head.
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
                                                this.Close();
                                            }

                                        }
                                        finally
                                        {
                                            if (serverConnection != null) serverConnection.Close();
                                        }

                                    }

                                }
                                else
                                {
                                    // A flag other than "1" reads the same groupinfo table from
                                    // the local file.
                                    string sql = "";
                                    // The local query names the same file as conn. It cannot run
                                    // on conn while the databaseinfo reader is open there, so it
                                    // gets the separate accessConnection below.
                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                    if (groupname == "All Device")
                                    {
                                        sql = "Select * from groupinfo";
                                    }
                                    else
                                    {
                                        // Jet binds "?" placeholders by position. The name passed
                                        // to AddWithValue is ignored, and only the order of adding
                                        // counts.
                                        sql = "Select * from groupinfo where groupname= ? ORDER BY grouptime DESC";
                                    }

                                    // One connection and one command are created for each
                                    // unflagged databaseinfo row. Two such rows run this same
                                    // query twice, and the second result replaces the first in the
                                    // grid.
                                    OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                    OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                    if (groupname != "All Device")
                                    {
                                        accessCommand.Parameters.AddWithValue("@groupname", groupname);
                                    }
                                    // If this Open throws, the try on the Fill line is never
                                    // entered. The exception leaves the loop, and the outer catch
                                    // shows only its message.
                                    accessConnection.Open();
                                    // Text is already the default CommandType of a new
                                    // OleDbCommand, so setting it after Open changes nothing in
                                    // the order of steps.
                                    accessCommand.CommandType = CommandType.Text;

                                    // The adapter takes accessCommand, together with its
                                    // parameter, as its SelectCommand.
                                    OleDbDataAdapter myda = new OleDbDataAdapter(accessCommand);
                                    DataTable logTable = new DataTable();
                                    // The finally closes accessConnection even when Fill throws.
                                    // The exception still travels on to the outer catch, the grid
                                    // lines below never run, and the previous contents stay on
                                    // screen.
                                    try { myda.Fill(logTable); } finally { accessConnection.Close(); }
                                    // The local branch uses the same headers and widths as the
                                    // server branches, so every source renders alike.
                                    dataGridView4.DataSource = logTable;
                                    dataGridView4.Columns[0].HeaderText = "Group Name";
                                    dataGridView4.Columns[1].HeaderText = "Time";
                                    dataGridView4.Columns[2].HeaderText = "Current";
                                    dataGridView4.Columns[0].Width = 293;
                                    dataGridView4.Columns[1].Width = 293;
                                    dataGridView4.Columns[2].Width = 294;
                                    ////select culture.. setting up your form language
                                    if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                    {
                                        dataGridView4.Columns[0].HeaderText = "Группа Имя";
                                        dataGridView4.Columns[1].HeaderText = "Время лога";
                                        dataGridView4.Columns[2].HeaderText = "Ток";

                                    }
                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                    {
                                        dataGridView4.Columns[0].HeaderText = "群組名稱";
                                        dataGridView4.Columns[1].HeaderText = "時間";
                                        dataGridView4.Columns[2].HeaderText = "電流";
                                    }
                                }


                            }



                        }
                        catch (Exception ex)
                        {
                            // Only the message is shown here, with no offer to change settings.
                            // This catch also receives failures from reading databaseinfo and from
                            // the local-file branch.
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            // conn is closed here whether the loop ran to its end or an exception
                            // left it early. The server and local connections opened inside the
                            // loop have closes of their own.
                            conn.Close();
                        }


                    }
                }
                // Level "1" is a device view. deviceid is matched against the ip column of
                // pduinfo, and an empty deviceid loads nothing.
                if (level == "1")
                {

                    // Only the empty string is excluded, so a null deviceid passes this test and
                    // reaches the label and the queries.
                    if (deviceid != "")
                    {
                        // The label shows deviceid, the same value the query below matches against
                        // the ip column, and it changes before anything is loaded.
                        label32.Text = "Hotname:         " + deviceid;
                        OleDbConnection conn = new OleDbConnection();
                        conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                        // The same 32-bit Jet provider is needed here as for the group view. The
                        // open again sits before the try.
                        conn.Open();
                        try
                        {
                            OleDbCommand command = new OleDbCommand();
                            command.CommandType = CommandType.Text;
                            command.Connection = conn;
                            command.CommandText = "SELECT * FROM databaseinfo ";
                            OleDbDataReader reader = command.ExecuteReader();
                            DataTable table = new DataTable();
                            int fieldCount = reader.FieldCount;
                            for (int i = 0; i < fieldCount; i++)
                            {
                                string columnName = reader.GetName(i);
                                table.Columns.Add(columnName);
                            }
                            // Columns 0 to 5 of databaseinfo are read by index, so the table needs
                            // at least six columns. With fewer, reader[5] throws on the first row
                            // and the outer catch shows only the message.
                            while (reader.Read())
                            {
                                // A flag of "1" with a type other than "mysql" or "mssql" loads
                                // nothing for this row.
                                if (reader[5].ToString() == "1")
                                {
                                    if (reader[0].ToString() == "mysql")
                                    {
                                        MySqlConnection serverConnection = null;
                                        try
                                        {


                                            // The string is rebuilt from the current databaseinfo
                                            // row on each pass. Two rows flagged "1" therefore
                                            // query two servers in turn, and the grid ends up with
                                            // the second server's rows.
                                            String serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString();
                                            serverConnection = new MySqlConnection(serverConnectionString);
                                            MySqlCommand serverCommand = serverConnection.CreateCommand();
                                            serverConnection.Open();
             
                                                // An explicit column list fixes the order that the
                                                // header indexes rely on: date, current, voltage,
                                                // frequency, PF, temperature and humidity. The
                                                // newest rows come first.
                                                String sql =  "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @ip ORDER BY pdudate DESC";
                                             
                                            // MySql.Data binds @ip by name to the parameter added
                                            // on the next line.
                                            MySqlDataAdapter myda = new MySqlDataAdapter(sql, serverConnection);
                                            // deviceid must hold the value stored in the ip column
                                            // for the filter to match.
                                            myda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                            DataTable logTable = new DataTable("log");
                                            // There is no row limit, so the whole stored history
                                            // of the device is loaded, newest pdudate first.
                                            myda.Fill(logTable);
                                            dataGridView4.DataSource = logTable;
                                            dataGridView4.Columns[0].HeaderText = "Date";
                                            dataGridView4.Columns[1].HeaderText = "Current";
                                            dataGridView4.Columns[2].HeaderText = "Voltage";
                                            dataGridView4.Columns[3].HeaderText = "Freq.";
                                            dataGridView4.Columns[4].HeaderText = "PF";
                                            dataGridView4.Columns[5].HeaderText = "Temp.";
                                            dataGridView4.Columns[6].HeaderText = "Humidity";
                                            // The widths add up to 170 + 120 + 150 + 140 + 100 +
                                            // 100 + 100 = 880.
                                            dataGridView4.Columns[0].Width = 170;
                                            dataGridView4.Columns[1].Width = 120;
                                            dataGridView4.Columns[2].Width = 150;
                                            dataGridView4.Columns[3].Width = 140;
                                            dataGridView4.Columns[4].Width = 100;
                                            dataGridView4.Columns[5].Width = 100;
                                            dataGridView4.Columns[6].Width = 100;
                                            //select culture.. setting up your form language
                                            if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                            {
                                                // The date header keeps its English text in the
                                                // Russian layout as well.
                                                dataGridView4.Columns[0].HeaderText = "Date";
                                                // From index 1 on, each Russian text replaces the
                                                // English one at the same index, so the order
                                                // current, voltage, frequency, PF, temperature,
                                                // humidity is kept.
                                                dataGridView4.Columns[1].HeaderText = "Ток";
                                                dataGridView4.Columns[2].HeaderText = "Напряжение";
                                                dataGridView4.Columns[3].HeaderText = "Частота.";
                                                dataGridView4.Columns[4].HeaderText = "Формат питания";
                                                dataGridView4.Columns[5].HeaderText = "Температура.";
                                                dataGridView4.Columns[6].HeaderText = "Влажность";

                                            }
                                            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                            {
                                                // The date header also keeps its English text in the
                                                // Traditional Chinese layout.
                                                dataGridView4.Columns[0].HeaderText = "Date";
                                                dataGridView4.Columns[1].HeaderText = "電流";
                                                dataGridView4.Columns[2].HeaderText = "電壓";
                                                dataGridView4.Columns[3].HeaderText = "頻率.";
                                                dataGridView4.Columns[4].HeaderText = "功率因子";
                                                dataGridView4.Columns[5].HeaderText = "溫度";
                                                dataGridView4.Columns[6].HeaderText = "溼度";
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // As in the group view, Yes opens the settings form
                                            // and No closes this form, and neither choice ends the
                                            // reader loop.
                                            DialogResult result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            // The prompt comes up once for each failing row. With
                                            // several rows flagged "1" that all fail, the user
                                            // answers it several times in a single tab change.
                                            if (result == DialogResult.Yes)
                                            {
                                                // A new settings form is created on every Yes, so
                                                // repeated failures can leave several of them open
                                                // together.
                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();

                                            }
                                            if (result == DialogResult.No)
                                            {

                                                MessageBox.Show("Good bye");
                                                this.Close();
                                            }

                                        }
                                        finally
                                        {
                                            if (serverConnection != null) serverConnection.Close();
                                        }

                                    }
                                    else if (reader[0].ToString() == "mssql")
                                    {
                                        // This is the same device query through SqlClient, with
                                        // @ip bound by name.
                                        System.Data.SqlClient.SqlConnection serverConnection = null;
                                        try
                                        {
                                            // Each databaseinfo cell goes through ToString, so an
                                            // empty user or password cell gives an empty value in
                                            // the string rather than an exception.
                                            String serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString();
                                            serverConnection = new System.Data.SqlClient.SqlConnection(serverConnectionString);
                                            System.Data.SqlClient.SqlCommand serverCommand = serverConnection.CreateCommand();
                                            serverConnection.Open();
                                                // The column order must match the MySQL branch,
                                                // because the header indexes below are shared.
                                                String sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @ip ORDER BY pdudate DESC";
                                           
                                            System.Data.SqlClient.SqlDataAdapter myda = new System.Data.SqlClient.SqlDataAdapter(sql, serverConnection);
                                            myda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                            DataTable logTable = new DataTable("log");
                                            // An unknown ip gives an empty table that still has
                                            // the seven selected columns, so the header and width
                                            // lines below still find every index from 0 to 6.
                                            myda.Fill(logTable);
                                            dataGridView4.DataSource = logTable;
                                            dataGridView4.Columns[0].HeaderText = "Date";
                                            dataGridView4.Columns[1].HeaderText = "Current";
                                            dataGridView4.Columns[2].HeaderText = "Voltage";
                                            dataGridView4.Columns[3].HeaderText = "Freq.";
                                            dataGridView4.Columns[4].HeaderText = "PF";
                                            dataGridView4.Columns[5].HeaderText = "Temp.";
                                            dataGridView4.Columns[6].HeaderText = "Humidity";
                                            dataGridView4.Columns[0].Width = 170;
                                            dataGridView4.Columns[1].Width = 120;
                                            dataGridView4.Columns[2].Width = 150;
                                            dataGridView4.Columns[3].Width = 140;
                                            dataGridView4.Columns[4].Width = 100;
                                            dataGridView4.Columns[5].Width = 100;
                                            dataGridView4.Columns[6].Width = 100;
                                            //select culture.. setting up your form language
                                            if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                            {
                                                dataGridView4.Columns[0].HeaderText = "Date";
                                                dataGridView4.Columns[1].HeaderText = "Ток";
                                                dataGridView4.Columns[2].HeaderText = "Напряжение";
                                                dataGridView4.Columns[3].HeaderText = "Частота.";
                                                dataGridView4.Columns[4].HeaderText = "Формат питания";
                                                dataGridView4.Columns[5].HeaderText = "Температура.";
                                                dataGridView4.Columns[6].HeaderText = "Влажность";

                                            }
                                            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                            {
                                                dataGridView4.Columns[0].HeaderText = "Date";
                                                dataGridView4.Columns[1].HeaderText = "電流";
                                                dataGridView4.Columns[2].HeaderText = "電壓";
                                                dataGridView4.Columns[3].HeaderText = "頻率.";
                                                dataGridView4.Columns[4].HeaderText = "功率因子";
                                                dataGridView4.Columns[5].HeaderText = "溫度";
                                                dataGridView4.Columns[6].HeaderText = "溼度";
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // The failure handling is the same as in the MySQL
                                            // branch above.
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
                                                this.Close();
                                            }

                                        }
                                        finally
                                        {
                                            if (serverConnection != null) serverConnection.Close();
                                        }

                                    }

                                }

                                else
                                {

                                    // A flag other than "1" reads pduinfo from the local file.
                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                        // The single "?" is bound by position to the first
                                        // parameter added, which is deviceid.
                                        String sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= ? ORDER BY pdudate DESC";
                                  
                                    // This connection lives only for the Fill below. It is
                                    // created, opened and closed within one pass of the loop.
                                    OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                    OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                    accessCommand.Parameters.AddWithValue("@ip", deviceid);
                                    // The connection is opened before Fill, and an adapter leaves
                                    // an already open connection open.
                                    accessConnection.Open();
                                    accessCommand.CommandType = CommandType.Text;

                                    OleDbDataAdapter myda = new OleDbDataAdapter(accessCommand);
                                    DataTable logTable = new DataTable();
                                    // The grid is rebound only after Fill and Close have both
                                    // finished, so a partly filled table is never shown. A Fill
                                    // failure leaves the earlier rows in place.
                                    try { myda.Fill(logTable); } finally { accessConnection.Close(); }
                                    // The headers and widths match the server branches, so the
                                    // view looks the same whichever source is used.
                                    dataGridView4.DataSource = logTable;
                                    dataGridView4.Columns[0].HeaderText = "Date";
                                    dataGridView4.Columns[1].HeaderText = "Current";
                                    dataGridView4.Columns[2].HeaderText = "Voltage";
                                    dataGridView4.Columns[3].HeaderText = "Freq.";
                                    dataGridView4.Columns[4].HeaderText = "PF";
                                    dataGridView4.Columns[5].HeaderText = "Temp.";
                                    dataGridView4.Columns[6].HeaderText = "Humidity";
                                    dataGridView4.Columns[0].Width = 170;
                                    dataGridView4.Columns[1].Width = 120;
                                    dataGridView4.Columns[2].Width = 150;
                                    dataGridView4.Columns[3].Width = 140;
                                    dataGridView4.Columns[4].Width = 100;
                                    dataGridView4.Columns[5].Width = 100;
                                    dataGridView4.Columns[6].Width = 100;
                                    ////select culture.. setting up your form language
                                    if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                    {
                                        dataGridView4.Columns[0].HeaderText = "Date";
                                        dataGridView4.Columns[1].HeaderText = "Ток";
                                        dataGridView4.Columns[2].HeaderText = "Напряжение";
                                        dataGridView4.Columns[3].HeaderText = "Частота.";
                                        dataGridView4.Columns[4].HeaderText = "Формат питания";
                                        dataGridView4.Columns[5].HeaderText = "Температура.";
                                        dataGridView4.Columns[6].HeaderText = "Влажность";

                                    }
                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                    {
                                        dataGridView4.Columns[0].HeaderText = "Date";
                                        dataGridView4.Columns[1].HeaderText = "電流";
                                        dataGridView4.Columns[2].HeaderText = "電壓";
                                        dataGridView4.Columns[3].HeaderText = "頻率.";
                                        dataGridView4.Columns[4].HeaderText = "功率因子";
                                        dataGridView4.Columns[5].HeaderText = "溫度";
                                        dataGridView4.Columns[6].HeaderText = "溼度";
                                    }
                                }

                            }



                        }
                        catch (Exception ex)
                        {
                            // Only the message is shown. Failures in the local-file branch end up
                            // here as well.
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            conn.Close();
                        }


                    }

                }
                // Level "2" narrows the device view to one pduname, given by lv3name, in pduinfo2.
                if (level == "2")
                {

                    // Level "2" checks only deviceid before loading. lv3name is not tested and
                    // goes to the queries as it is.
                    if (deviceid != "")
                    {
                        // The label names the device, not lv3name, even though the rows below are
                        // filtered by both.
                        label32.Text = "Hotname:         " + deviceid;
                        OleDbConnection conn = new OleDbConnection();
                        conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                        // The open sits before the try, as in the other levels.
                        conn.Open();
                        try
                        {
                            OleDbCommand command = new OleDbCommand();
                            command.CommandType = CommandType.Text;
                            command.Connection = conn;
                            command.CommandText = "SELECT * FROM databaseinfo ";
                            OleDbDataReader reader = command.ExecuteReader();
                            DataTable table = new DataTable();
                            int fieldCount = reader.FieldCount;
                            for (int i = 0; i < fieldCount; i++)
                            {
                                string columnName = reader.GetName(i);
                                table.Columns.Add(columnName);
                            }
                            while (reader.Read())
                            {
                                // Each databaseinfo row repeats the pduadd call below in whichever
                                // branch it reaches.
                                if (reader[5].ToString() == "1")
                                {
                                    if (reader[0].ToString() == "mysql")
                                    {
                                        MySqlConnection serverConnection = null;
                                        try
                                        {
                                            String serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString();
                                            serverConnection = new MySqlConnection(serverConnectionString);
                                            MySqlCommand serverCommand = serverConnection.CreateCommand();
                                            // pduadd is called only after this Open succeeds. An
                                            // exception from it is caught by this branch's catch
                                            // and brings up the settings prompt rather than the
                                            // plain message.
                                            serverConnection.Open();
                                            // The result of pduadd for this OID and deviceid picks
                                            // the layout. Any value other than "N/A" reads the
                                            // seven power columns; "N/A" reads only name, time and
                                            // curent.
                                            if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1",deviceid) != "N/A")
                                            {
                                                // The column order name, time, kW, kWh, V, A, PF
                                                // matches header indexes 0 to 6.
                                                String sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";

                                                // The seven-column query binds deviceid to ip and
                                                // lv3name to pduname. Both values are read from the
                                                // form's fields at the moment of the tab change.
                                                MySqlDataAdapter myda = new MySqlDataAdapter(sql, serverConnection);
                                                myda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                                // Both filters must match. A device with no row for
                                                // lv3name gives an empty grid that still has its
                                                // headers.
                                                myda.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                                DataTable logTable = new DataTable("log");
                                                myda.Fill(logTable);
                                                dataGridView4.DataSource = logTable;
                                                
                                                // Index 0 is pduname here, unlike the device view
                                                // where it is the date, so the name header comes
                                                // first and the time second.
                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                dataGridView4.Columns[2].HeaderText = "Kw";
                                                dataGridView4.Columns[3].HeaderText = "Kwh";
                                                dataGridView4.Columns[4].HeaderText = "V";
                                                dataGridView4.Columns[5].HeaderText = "A";
                                                dataGridView4.Columns[6].HeaderText = "PF";
                                                // The widths add up to 120 + 170 + 150 + 140 + 100 +
                                                // 100 + 100 = 880.
                                                dataGridView4.Columns[0].Width = 120;
                                                dataGridView4.Columns[1].Width = 170;
                                                dataGridView4.Columns[2].Width = 150;
                                                dataGridView4.Columns[3].Width = 140;
                                                dataGridView4.Columns[4].Width = 100;
                                                dataGridView4.Columns[5].Width = 100;
                                                dataGridView4.Columns[6].Width = 100;
                                                //select culture.. setting up your form language
                                                if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                                {
                                                    // PF stays in Latin letters in the Russian layout
                                                    // here, while the device view gives its PF column a
                                                    // Russian text.
                                                    dataGridView4.Columns[0].HeaderText = "Имя";
                                                    dataGridView4.Columns[1].HeaderText = "Время лога";
                                                    dataGridView4.Columns[2].HeaderText = "кВт";
                                                    dataGridView4.Columns[3].HeaderText = "кВт*ч";
                                                    dataGridView4.Columns[4].HeaderText = "В";
                                                    dataGridView4.Columns[5].HeaderText = "А";
                                                    dataGridView4.Columns[6].HeaderText = "PF";

                                                }
                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "名稱";
                                                    dataGridView4.Columns[1].HeaderText = "時間";
                                                    // The kilowatt headers keep their Latin texts in
                                                    // zh-TW; only ru has its own unit texts for them.
                                                    dataGridView4.Columns[2].HeaderText = "Kw";
                                                    dataGridView4.Columns[3].HeaderText = "Kwh";
                                                    dataGridView4.Columns[4].HeaderText = "電壓";
                                                    dataGridView4.Columns[5].HeaderText = "電流";
                                                    dataGridView4.Columns[6].HeaderText = "功率因子";
                                                }

                                            }
                                            else
                                            {
                                                // curent is the column name as queried. The
                                                // three-column layout reuses the group view's widths
                                                // of 293 + 293 + 294 = 880.
                                                String sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";

                                                // The three-column query binds the same two values
                                                // as the seven-column one, so the pduadd test
                                                // changes only which columns come back.
                                                MySqlDataAdapter myda = new MySqlDataAdapter(sql, serverConnection);
                                                myda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                                myda.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                                DataTable logTable = new DataTable("log");
                                                myda.Fill(logTable);
                                                dataGridView4.DataSource = logTable;
                                             
                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                // Column 2 holds curent and gets the same header
                                                // text as the group view's current column.
                                                dataGridView4.Columns[2].HeaderText = "Current";
                                                dataGridView4.Columns[0].Width = 293;
                                                dataGridView4.Columns[1].Width = 293;
                                                dataGridView4.Columns[2].Width = 294;

                                                //select culture.. setting up your form language
                                                if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                                {
                                                    // The ru and zh-TW texts here are the same ones the
                                                    // group view uses for its three columns.
                                                    dataGridView4.Columns[0].HeaderText = "Группа Имя";
                                                    dataGridView4.Columns[1].HeaderText = "Время лога";
                                                    dataGridView4.Columns[2].HeaderText = "Ток";

                                                }
                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "群組名稱";
                                                    dataGridView4.Columns[1].HeaderText = "時間";
                                                    dataGridView4.Columns[2].HeaderText = "電流";
                                                }
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            // Yes opens the settings form without waiting, and No
                                            // closes this form. Either way the loop continues.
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
                                                this.Close();
                                            }

                                        }
                                        finally
                                        {
                                            if (serverConnection != null) serverConnection.Close();
                                        }

                                    }
                                    else if (reader[0].ToString() == "mssql")
                                    {
                                        System.Data.SqlClient.SqlConnection serverConnection = null;
                                        try
                                        {
                                            String serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString();
                                            serverConnection = new System.Data.SqlClient.SqlConnection(serverConnectionString);
                                            System.Data.SqlClient.SqlCommand serverCommand = serverConnection.CreateCommand();
                                            // A refused login throws here, before the pduadd test,
                                            // so pduadd is never called for a server that cannot
                                            // be reached.
                                            serverConnection.Open();
                                            // The same pduadd test as in the MySQL branch chooses
                                            // between the seven-column and three-column queries.
                                            if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A")
                                            {

                                                // Named parameters mean the two AddWithValue calls
                                                // below can come in either order.
                                                String sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";

                                                System.Data.SqlClient.SqlDataAdapter myda = new System.Data.SqlClient.SqlDataAdapter(sql, serverConnection);
                                                myda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                                myda.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                                DataTable logTable = new DataTable("log");
                                                myda.Fill(logTable);
                                                dataGridView4.DataSource = logTable;
                                           
                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                dataGridView4.Columns[2].HeaderText = "Kw";
                                                dataGridView4.Columns[3].HeaderText = "Kwh";
                                                dataGridView4.Columns[4].HeaderText = "V";
                                                dataGridView4.Columns[5].HeaderText = "A";
                                                dataGridView4.Columns[6].HeaderText = "PF";
                                                dataGridView4.Columns[0].Width = 120;
                                                dataGridView4.Columns[1].Width = 170;
                                                dataGridView4.Columns[2].Width = 150;
                                                dataGridView4.Columns[3].Width = 140;
                                                dataGridView4.Columns[4].Width = 100;
                                                dataGridView4.Columns[5].Width = 100;
                                                dataGridView4.Columns[6].Width = 100;
                                                //select culture.. setting up your form language
                                                if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "Имя";
                                                    dataGridView4.Columns[1].HeaderText = "Время лога";
                                                    dataGridView4.Columns[2].HeaderText = "кВт";
                                                    dataGridView4.Columns[3].HeaderText = "кВт*ч";
                                                    dataGridView4.Columns[4].HeaderText = "В";
                                                    dataGridView4.Columns[5].HeaderText = "А";
                                                    dataGridView4.Columns[6].HeaderText = "PF";

                                                }
                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "名稱";
                                                    dataGridView4.Columns[1].HeaderText = "時間";
                                                    dataGridView4.Columns[2].HeaderText = "Kw";
                                                    dataGridView4.Columns[3].HeaderText = "Kwh";
                                                    dataGridView4.Columns[4].HeaderText = "電壓";
                                                    dataGridView4.Columns[5].HeaderText = "電流";
                                                    dataGridView4.Columns[6].HeaderText = "功率因子";
                                                }
                                            }
                                            else
                                            {

                                                // The three-column query is used whenever pduadd
                                                // returns "N/A".
                                                String sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";

                                                System.Data.SqlClient.SqlDataAdapter myda = new System.Data.SqlClient.SqlDataAdapter(sql, serverConnection);
                                                myda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                                myda.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                                DataTable logTable = new DataTable("log");
                                                myda.Fill(logTable);
                                                dataGridView4.DataSource = logTable;
                                              
                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                dataGridView4.Columns[2].HeaderText = "Current";
                                                dataGridView4.Columns[0].Width = 293;
                                                dataGridView4.Columns[1].Width = 293;
                                                dataGridView4.Columns[2].Width = 294;
                                                //select culture.. setting up your form language
                                                if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "Группа Имя";
                                                    dataGridView4.Columns[1].HeaderText = "Время лога";
                                                    dataGridView4.Columns[2].HeaderText = "Ток";

                                                }
                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "群組名稱";
                                                    dataGridView4.Columns[1].HeaderText = "時間";
                                                    dataGridView4.Columns[2].HeaderText = "電流";
                                                }
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            // The failure handling is the same as in the MySQL
                                            // branch above.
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
                                                this.Close();
                                            }

                                        }
                                        finally
                                        {
                                            if (serverConnection != null) serverConnection.Close();
                                        }

                                    }

                                }
                                else
                                {

                                    // A flag other than "1" reads pduinfo2 from the local file,
                                    // and the same pduadd test picks the layout.
                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                    // pduadd runs once for each unflagged row, before any local
                                    // connection for that row is made. Its answer is not kept, so
                                    // every row calls it again. For example, with one row flagged
                                    // "0" and pduadd returning "N/A", the three-column query below
                                    // runs and the grid shows name, time and current.
                                    if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1",deviceid) != "N/A")
                                    {
                                            // The two placeholders are bound in the order added,
                                            // deviceid first and then lv3name. Swapping the
                                            // AddWithValue lines would swap the values.
                                            String sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= ? AND pduname= ? ORDER BY pdutime DESC";

                                        // Only one of the two local queries runs for a row, since
                                        // each sits in its own branch of the pduadd test.
                                        OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                        OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                        accessCommand.Parameters.AddWithValue("@ip", deviceid);
                                        accessCommand.Parameters.AddWithValue("@pduname", lv3name);
                                        // Open follows the two AddWithValue calls. The parameters
                                        // belong to accessCommand and are sent when Fill runs, so
                                        // their order relative to Open does not matter.
                                        accessConnection.Open();
                                        accessCommand.CommandType = CommandType.Text;

                                        OleDbDataAdapter myda = new OleDbDataAdapter(accessCommand);
                                        DataTable logTable = new DataTable();
                                        try { myda.Fill(logTable); } finally { accessConnection.Close(); }
                                        // The grid receives the pduinfo2 rows for this device and
                                        // name, newest pdutime first.
                                        dataGridView4.DataSource = logTable;
                                        dataGridView4.Columns[0].HeaderText = "Name";
                                        dataGridView4.Columns[1].HeaderText = "Time";
                                        dataGridView4.Columns[2].HeaderText = "Kw";
                                        dataGridView4.Columns[3].HeaderText = "Kwh";
                                        dataGridView4.Columns[4].HeaderText = "V";
                                        dataGridView4.Columns[5].HeaderText = "A";
                                        // The widths cover all seven columns that the query
                                        // returns.
                                        dataGridView4.Columns[0].Width = 120;
                                        dataGridView4.Columns[1].Width = 170;
                                        dataGridView4.Columns[2].Width = 150;
                                        dataGridView4.Columns[3].Width = 140;
                                        dataGridView4.Columns[4].Width = 100;
                                        dataGridView4.Columns[5].Width = 100;
                                        dataGridView4.Columns[6].Width = 100;
                                        ////select culture.. setting up your form language
                                        if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                        {
                                            dataGridView4.Columns[0].HeaderText = "Имя";
                                            dataGridView4.Columns[1].HeaderText = "Время лога";
                                            dataGridView4.Columns[2].HeaderText = "кВт";
                                            dataGridView4.Columns[3].HeaderText = "кВт*ч";
                                            dataGridView4.Columns[4].HeaderText = "В";
                                            dataGridView4.Columns[5].HeaderText = "А";

                                        }
                                        else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                        {
                                            dataGridView4.Columns[0].HeaderText = "名稱";
                                            dataGridView4.Columns[1].HeaderText = "時間";
                                            dataGridView4.Columns[2].HeaderText = "Kw";
                                            dataGridView4.Columns[3].HeaderText = "Kwh";
                                            dataGridView4.Columns[4].HeaderText = "電壓";
                                            dataGridView4.Columns[5].HeaderText = "電流";
                                        }

                                    }
                                    else
                                    {
                                        // The positional binding is the same: ip first, then
                                        // pduname.
                                        String sql = "Select pduname,pdutime,curent from pduinfo2 where ip= ? AND pduname= ? ORDER BY pdutime DESC";

                                        OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                        OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                        accessCommand.Parameters.AddWithValue("@ip", deviceid);
                                        accessCommand.Parameters.AddWithValue("@pduname", lv3name);
                                        // If Open fails, neither the Fill try nor the grid lines
                                        // run. The outer catch shows the message, and the grid
                                        // keeps what it had.
                                        accessConnection.Open();
                                        accessCommand.CommandType = CommandType.Text;

                                        OleDbDataAdapter myda = new OleDbDataAdapter(accessCommand);
                                        DataTable logTable = new DataTable();
                                        try { myda.Fill(logTable); } finally { accessConnection.Close(); }
                                        dataGridView4.DataSource = logTable;
                                        dataGridView4.Columns[0].HeaderText = "Name";
                                        dataGridView4.Columns[1].HeaderText = "Time";
                                        dataGridView4.Columns[2].HeaderText = "Current";
                                        // The widths add up to 293 + 293 + 294 = 880, matching the
                                        // three-column server layout.
                                        dataGridView4.Columns[0].Width = 293;
                                        dataGridView4.Columns[1].Width = 293;
                                        dataGridView4.Columns[2].Width = 294;
                                        ////select culture.. setting up your form language
                                        if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                        {
                                            dataGridView4.Columns[0].HeaderText = "Группа Имя";
                                            dataGridView4.Columns[1].HeaderText = "Время лога";
                                            dataGridView4.Columns[2].HeaderText = "Ток";

                                        }
                                        else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                        {
                                            dataGridView4.Columns[0].HeaderText = "群組名稱";
                                            dataGridView4.Columns[1].HeaderText = "時間";
                                            dataGridView4.Columns[2].HeaderText = "電流";
                                        }
                                    }
                                }

                            }



                        }
                        catch (Exception ex)
                        {
                            // Only the message is shown. This also covers failures in the
                            // local-file branches and in pduadd.
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            conn.Close();
                        }


                    }

                }

            }
            // Index 3 is the event log. It loads into dataGridView5 the same way whatever the
            // level and selection are.
            if (tabControl1.SelectedIndex.ToString() == "3")
            {
                // sql is shared by all branches of the event tab and is assigned in each one just
                // before use, so a value left from an earlier databaseinfo row is overwritten
                // before it runs.
                string sql = "";

                OleDbConnection conn = new OleDbConnection();
                conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                // The open comes before the try, so its failure is not handled by the catch at the
                // end of this block.
                conn.Open();
                try
                {
                    OleDbCommand command = new OleDbCommand();
                    command.CommandType = CommandType.Text;
                    command.Connection = conn;
                    // databaseinfo is read again on each switch to this tab, so a settings change
                    // saved in between takes effect the next time the tab is chosen.
                    command.CommandText = "Select * from databaseinfo ";
                    OleDbDataReader reader = command.ExecuteReader();
                    DataTable table = new DataTable();
                    int fieldCount = reader.FieldCount;
                    for (int i = 0; i < fieldCount; i++)
                    {
                        string columnName = reader.GetName(i);
                        table.Columns.Add(columnName);
                    }
                    while (reader.Read())
                    {
                        // Each databaseinfo row rebinds dataGridView5, so the last row read
                        // decides the events shown.
                        if (reader[5].ToString() == "1")
                        {
                            // For example, take two databaseinfo rows: one flagged "1" with type
                            // mysql, then one flagged "0". The server events load first and are
                            // then replaced by the local ones.
                            if (reader[0].ToString() == "mysql")
                            {
                                MySqlConnection serverConnection = null;
                                try
                                {
                                    // There is no filter, so the whole events table is loaded on
                                    // every switch to this tab. The newest events come first.
                                    sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime DESC";


                                    // The key string is built exactly as in the history tab, so
                                    // one databaseinfo row serves both tabs.
                                    String serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString();
                                    serverConnection = new MySqlConnection(serverConnectionString);
                                    MySqlCommand serverCommand = serverConnection.CreateCommand();
                                    serverConnection.Open();
                                    // The query has no placeholders, so no parameters are added to
                                    // the adapter's command.
                                    MySqlDataAdapter myda = new MySqlDataAdapter(sql, serverConnection);
                                    DataTable logTable = new DataTable("log");
                                    // The four selected columns give dataGridView5 four generated
                                    // columns, which indexes 0 to 3 below rely on.
                                    myda.Fill(logTable);
                                    dataGridView5.DataSource = logTable;
                                    dataGridView5.Columns[0].HeaderText = "Time";
                                    dataGridView5.Columns[1].HeaderText = "IP";
                                    dataGridView5.Columns[2].HeaderText = "PDU";
                                    dataGridView5.Columns[3].HeaderText = "Evevt";
                                    // The widths add up to 220 + 160 + 100 + 430 = 910, wider than
                                    // the 880 used by the history layouts.
                                    dataGridView5.Columns[0].Width = 220;
                                    dataGridView5.Columns[1].Width = 160;
                                    dataGridView5.Columns[2].Width = 100;
                                    dataGridView5.Columns[3].Width = 430;
                                    //select culture.. setting up your form language
                                    if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                    {
                                        // The culture is matched exactly, as in the history views;
                                        // a name such as "ru-RU" keeps the English headers.
                                        dataGridView5.Columns[0].HeaderText = "Время лога";
                                        // IP and PDU get the same texts in every culture; only
                                        // columns 0 and 3 differ in ru and zh-TW.
                                        dataGridView5.Columns[1].HeaderText = "IP";
                                        dataGridView5.Columns[2].HeaderText = "PDU";
                                        dataGridView5.Columns[3].HeaderText = "событий";
                                    }
                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                    {
                                        dataGridView5.Columns[0].HeaderText = "時間";
                                        dataGridView5.Columns[1].HeaderText = "IP";
                                        dataGridView5.Columns[2].HeaderText = "PDU";
                                        dataGridView5.Columns[3].HeaderText = "事件記錄";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Yes opens the settings form without waiting, and No closes
                                    // this form. Both are handled inside the reader loop.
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
                                        this.Close();
                                    }

                                }
                                finally
                                {
                                    if (serverConnection != null) serverConnection.Close();
                                }

                            }
                            else if (reader[0].ToString() == "mssql")
                            {
                                System.Data.SqlClient.SqlConnection serverConnection = null;
                                try
                                {
                                    // This is the same query text as the MySQL branch, so the
                                    // column order, and the header indexes that depend on it,
                                    // match across sources.
                                    sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime DESC";


                                    String serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString();
                                    serverConnection = new System.Data.SqlClient.SqlConnection(serverConnectionString);
                                    System.Data.SqlClient.SqlCommand serverCommand = serverConnection.CreateCommand();

                                    // An unreachable server throws here, and the prompt below asks
                                    // whether to change the settings.
                                    serverConnection.Open();
                                    System.Data.SqlClient.SqlDataAdapter myda = new System.Data.SqlClient.SqlDataAdapter(sql, serverConnection);
                                    DataTable logTable = new DataTable("log");
                                    myda.Fill(logTable);
                                    dataGridView5.DataSource = logTable;
                                    dataGridView5.Columns[0].HeaderText = "Time";
                                    dataGridView5.Columns[1].HeaderText = "IP";
                                    dataGridView5.Columns[2].HeaderText = "PDU";
                                    dataGridView5.Columns[3].HeaderText = "Evevt";
                                    dataGridView5.Columns[0].Width = 220;
                                    dataGridView5.Columns[1].Width = 160;
                                    dataGridView5.Columns[2].Width = 100;
                                    dataGridView5.Columns[3].Width = 430;
                                    //select culture.. setting up your form language
                                    if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                    {
                                        dataGridView5.Columns[0].HeaderText = "Время лога";
                                        dataGridView5.Columns[1].HeaderText = "IP";
                                        dataGridView5.Columns[2].HeaderText = "PDU";
                                        dataGridView5.Columns[3].HeaderText = "событий";
                                    }
                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                    {
                                        dataGridView5.Columns[0].HeaderText = "時間";
                                        dataGridView5.Columns[1].HeaderText = "IP";
                                        dataGridView5.Columns[2].HeaderText = "PDU";
                                        dataGridView5.Columns[3].HeaderText = "事件記錄";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The failure handling is the same as in the MySQL branch
                                    // above.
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
                                        this.Close();
                                    }

                                }
                                finally
                                {
                                    if (serverConnection != null) serverConnection.Close();
                                }

                            }

                        }
                        else
                        {
                            // The fallback names the same file as conn, so the settings table and
                            // the local events come from one database.
                            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                            // The local fallback reads the same events table, with no parameters
                            // to bind.
                            sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime DESC";

                            OleDbConnection accessConnection = new OleDbConnection(connectionString);
                            // The command carries no parameters; it runs the fixed events query
                            // against the local file.
                            OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                            // If Open fails, the exception leaves the loop for the outer catch,
                            // and dataGridView5 keeps its earlier rows.
                            accessConnection.Open();
                            accessCommand.CommandType = CommandType.Text;


                            OleDbDataAdapter myda = new OleDbDataAdapter(accessCommand);
                            DataTable logTable = new DataTable();
                            try { myda.Fill(logTable); } finally { accessConnection.Close(); }
                            // Binding generates four columns again from this table, so headers and
                            // widths are set again after it on every load.
                            dataGridView5.DataSource = logTable;
                            dataGridView5.Columns[0].HeaderText = "Time";
                            dataGridView5.Columns[1].HeaderText = "IP";
                            dataGridView5.Columns[2].HeaderText = "PDU";
                            dataGridView5.Columns[3].HeaderText = "Evevt";
                            // The widths match the server branches, at 910 in total.
                            dataGridView5.Columns[0].Width = 220;
                            dataGridView5.Columns[1].Width = 160;
                            dataGridView5.Columns[2].Width = 100;
                            dataGridView5.Columns[3].Width = 430;
                            //select culture.. setting up your form language
                            if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                            {
                                dataGridView5.Columns[0].HeaderText = "Время лога";
                                dataGridView5.Columns[1].HeaderText = "IP";
                                dataGridView5.Columns[2].HeaderText = "PDU";
                                dataGridView5.Columns[3].HeaderText = "событий";
                            }
                            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                            {
                                dataGridView5.Columns[0].HeaderText = "時間";
                                dataGridView5.Columns[1].HeaderText = "IP";
                                dataGridView5.Columns[2].HeaderText = "PDU";
                                dataGridView5.Columns[3].HeaderText = "事件記錄";
                            }
                        }

                    }



                }
                catch (Exception ex)
                {
                    // Only the message is shown. Failures in the local-file branch and in reading
                    // databaseinfo arrive here too.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // conn is closed whether the loop finished or an exception cut it short. The
                    // connections opened inside the loop close on their own paths.
                    conn.Close();
                }

            }

        }

    }
}
