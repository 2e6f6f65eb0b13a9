/*
 * Loads history into the form's grids when the user switches tabs: the log grid on the third tab
 * and the event grid on the fourth. Every load starts by reading databaseinfo from the local
 * Access file, and each row of that table chooses where the rows come from: a MySQL or SQL Server
 * database built from that row's own host, database and login fields, or the same Access file. The
 * form fields level, groupname, deviceid and lv3name, none of which this handler assigns, choose
 * the query, and at level 2 the text pduadd returns for deviceid also chooses the column layout.
 * After each fill, the grid's generated columns get fixed widths and headers picked by the current
 * culture name. A failure in a remote branch offers the database settings form or closes this
 * form, and any other failure shows only the exception message.
 */
using SnmpSharpNet;
using System;
using System.Net.Sockets;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using System.ServiceProcess;


using System.Windows.Forms.DataVisualization.Charting;
using System.Management;



namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        /// <summary>
        /// Runs every time the selected tab changes. It reloads the log grid when tab index 2 is
        /// selected and the event grid when tab index 3 is selected. The log content depends on
        /// level: "0" shows group rows for groupname, "1" shows unit readings for deviceid, and "2"
        /// shows outlet rows for deviceid and lv3name. Each load first reads databaseinfo from the
        /// local Access file, which decides whether rows come from MySQL, SQL Server or that same
        /// Access file.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Both are reset to "1" on every tab switch. This includes switches to tabs that this
            // handler does not load, and it happens before any data is read.
            page.Text = "1";
            countoage.Text = "1";
            // SelectedIndex is compared through its string form, so "2" is the third tab. Tabs
            // other than index 2 and 3 only get the reset above.
            if (tabControl1.SelectedIndex.ToString() == "2")
            {

                // level is a string, and the three level checks are separate ifs rather than an
                // else-if chain. Nothing in this handler changes level, so at most one of them
                // runs per tab switch.
                if (level == "0")
                {
                    // Only the empty string skips the load. A null groupname still goes ahead; the
                    // label concatenation and the "?? \"\"" at each parameter treat it as empty.
                    if (groupname != "")
                    {
                        // This is set before any database work, so the label shows the selection
                        // even when the query below fails.
                        label32.Text = "Hotname:         " + groupname;

                        // Each level block creates its own local conn for databaseinfo, so no
                        // connection outlives a tab switch. When SelectedIndex is 2 but level is
                        // none of "0", "1" or "2", or the name it checks is empty, no connection
                        // is made and dataGridView4 keeps whatever it showed last.
                        OleDbConnection conn = new OleDbConnection();
                        // The path is absolute and fixed, and every local fallback below names the
                        // same file, so databaseinfo and the local groupinfo, pduinfo, pduinfo2
                        // and events tables must all live in this one file. The
                        // Microsoft.Jet.OLEDB.4.0 provider is available only to 32-bit processes,
                        // so in a 64-bit process every open of this file fails and only the
                        // message-only catch is reached.
                        conn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";
                        // The Open call sits in the try, so a failure to open the Access file is
                        // shown by the catch below.

                        try
                        {
                            // A missing, locked or unreadable file throws here. That exception
                            // skips the whole read loop and reaches the message-only catch at the
                            // end of this block, so the offer to change database settings is never
                            // made for a local failure.
                            conn.Open();
                            OleDbCommand command = new OleDbCommand();
                            command.CommandType = CommandType.Text;
                            command.Connection = conn;

                            // Each row of databaseinfo describes one data source. The fields are
                            // read by position below: [0] server type, [1] server, [2] database,
                            // [3] user id, [4] password, [5] remote flag. Reordering the table's
                            // columns changes their meaning here.
                            command.CommandText = "SELECT * FROM databaseinfo  ";

                            // The reader is forward-only, so each databaseinfo row is seen exactly
                            // once, in whatever order Access returns it. The query has no ORDER
                            // BY, so when several rows exist, which one's result stays on the grid
                            // depends on that order.
                            OleDbDataReader reader = command.ExecuteReader();
                            DataTable table = new DataTable();

                            int fieldCount = reader.FieldCount;
                            int i = 0;
                            for (i = 0; i < fieldCount; i++)
                            {
                                string columnName = reader.GetName(i);
                                table.Columns.Add(columnName);
                            }
                           
                            // Every row of databaseinfo is handled in turn, and each one refills
                            // dataGridView4. With several rows, the grid ends up showing the
                            // result of the last row processed. With no rows, nothing is loaded
                            // and the grid keeps its previous contents.
                            while (reader.Read())
                            {
                                // A [5] value of "1" means this row's remote server is used. Any
                                // other value falls back to the local Access file, so a table
                                // whose rows are all non-"1" reads only from Access.
                                if (reader[5].ToString() == "1")
                                { 
                                // The type is compared with ==, which is exact and case-sensitive.
                                // Only "mysql" and "mssql" are recognised. A "1" row with any
                                // other type text loads nothing and raises no message.
                                if (reader[0].ToString() == "mysql")
                                {
                                    // Declared outside the try so the finally can reach it. If the
                                    // constructor below throws on a malformed connection string,
                                    // the variable stays null and the finally skips Close instead
                                    // of throwing a second exception.
                                    MySqlConnection serverConnection = null;
                                    try
                                    {
                                        // The stored values are concatenated verbatim into
                                        // key=value pairs. Whatever text is in the row becomes
                                        // part of the connection string as-is.
                                        string serverConnectionString = "server=" + reader[1].ToString() + ";uid="
                                        + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database="
                                        + reader[2].ToString();

                                        // Example: a row holding mysql, db1, pdu, monitor, pw and
                                        // 1 in fields [0] to [5] gives
                                        // "server=db1;uid=monitor;pwd=pw;database=pdu". A null
                                        // field reads back as empty text, so a missing password
                                        // becomes "pwd=;". The string is parsed here, so a stored
                                        // value with an unknown keyword or a stray '=' fails at
                                        // this point and goes to the catch below.
                                        serverConnection = new MySqlConnection(serverConnectionString);
                                        MySqlCommand serverCommand = serverConnection.CreateCommand();

                                        // Open is where an unreachable host, a wrong port or a
                                        // rejected login shows up. Everything after it needs the
                                        // connection open, so any such failure skips straight to
                                        // the settings prompt.
                                        serverConnection.Open();

                                        // Both branches below assign sql before it is used, so the
                                        // empty start value is never sent to the server.
                                        string sql = "";
                                        // "All Device" is a sentinel group name, not a real group.
                                        // It returns every groupinfo row with no filter and no
                                        // ORDER BY, so row order is whatever the server returns.
                                        // Any other name returns only that group, newest grouptime
                                        // first.
                                        if (groupname == "All Device")
                                        {
                                            // With no WHERE clause this returns every group's rows
                                            // in one result, so the grid can grow as long as the
                                            // whole groupinfo table.
                                            sql = "Select * from groupinfo";
                                        }
                                        else
                                        {

                                            // The group name is passed as a named parameter value
                                            // and is never spliced into the SQL text.
                                            sql = "Select * from groupinfo where groupname= @groupname ORDER BY grouptime DESC";
                                        }

                                        // The adapter is handed the connection that is already
                                        // open. Fill leaves an open connection open, so it stays
                                        // open through the header code and is closed only by the
                                        // finally below.
                                        MySqlDataAdapter da = new MySqlDataAdapter(sql, serverConnection);
                                        // For "All Device" the query has no @groupname, so this
                                        // parameter is bound but never referenced. Parameters here
                                        // are matched by name, so the unused one does not shift
                                        // any other value.
                                        da.SelectCommand.Parameters.AddWithValue("@groupname", groupname ?? "");
                                        // A new table is created on every load. Binding it as
                                        // DataSource replaces the previous rows instead of adding
                                        // to them, so returning to this tab shows a fresh result
                                        // rather than a growing one.
                                        DataTable logTable = new DataTable("log");
                                        // Fill loads every matching row in one call, so the whole
                                        // history of the group is held in logTable and bound at once.
                                        da.Fill(logTable);
                                        // The column indexes below refer to columns the grid
                                        // generates from logTable once DataSource is assigned. Headers
                                        // and widths must therefore come after this line. Because
                                        // the query is "Select *", the indexes follow the column
                                        // order of the groupinfo table itself. The code expects at
                                        // least three columns, with name, time and current first.
                                        dataGridView4.DataSource = logTable;


                                        // English headers are always set first. A culture not
                                        // matched below keeps them.
                                        dataGridView4.Columns[0].HeaderText = "Group Name";
                                        dataGridView4.Columns[1].HeaderText = "Time";
                                        dataGridView4.Columns[2].HeaderText = "Current";


                                        // 293 + 293 + 294 = 880. The seven-column layouts further
                                        // down also total 880, so the grid keeps one overall width
                                        // across levels.
                                        dataGridView4.Columns[0].Width = 293;
                                        dataGridView4.Columns[1].Width = 293;
                                        dataGridView4.Columns[2].Width = 294;


                                        // CurrentCulture.Name is compared with exact string
                                        // equality. A specific name such as "ru-RU" or "zh-CN"
                                        // does not match these neutral names and falls through to
                                        // the English headers.
                                        if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                        {
                                            // Reached only when CurrentCulture.Name is exactly
                                            // "ru". CurrentCulture is tested, not
                                            // CurrentUICulture, so a program that changes only the
                                            // UI culture still gets the English headers here, and
                                            // the widths set above stay the same in every
                                            // language.
                                            dataGridView4.Columns[0].HeaderText = "Группа Имя";
                                            dataGridView4.Columns[1].HeaderText = "Время лога";
                                            dataGridView4.Columns[2].HeaderText = "Ток";

                                        }
                                        else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                        {
                                            // zh-TW is a specific culture name, so only that exact
                                            // culture reaches these Traditional Chinese headers.
                                            // Other Traditional Chinese cultures, such as zh-HK,
                                            // keep the English ones.
                                            dataGridView4.Columns[0].HeaderText = "群組名稱";
                                            dataGridView4.Columns[1].HeaderText = "時間";
                                            dataGridView4.Columns[2].HeaderText = "電流";
                                        }
                                        else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                        {
                                            dataGridView4.Columns[0].HeaderText = "组名";
                                            dataGridView4.Columns[1].HeaderText = "时间";
                                            dataGridView4.Columns[2].HeaderText = "电流";
                                        }
                                        else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                        {
                                            dataGridView4.Columns[0].HeaderText = "グループ名";
                                            dataGridView4.Columns[1].HeaderText = "時間";
                                            dataGridView4.Columns[2].HeaderText = "電流";

                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // This catch covers everything in the try, not just
                                        // opening the connection. A failing query, or a result
                                        // with fewer columns than the header code indexes, also
                                        // lands here and is reported as "Open database failed".
                                        DialogResult dr;
                                        // With MessageBoxButtons.YesNo only Yes or No can come
                                        // back, so exactly one of the two branches below runs.
                                        dr = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        // The prompt places the full exception text, which
                                        // includes the exception type and stack trace, before the
                                        // question, so the box can be tall and the question sits
                                        // at its end.
                                        if (dr == DialogResult.Yes)
                                        {
                                            // Show is non-modal, so this handler and the enclosing
                                            // read loop keep running while the settings form is
                                            // open. The grid is not reloaded here when settings
                                            // change.
                                            databassetting settingsForm = new databassetting();
                                            settingsForm.TopLevel = true;
                                            settingsForm.Show();

                                        }
                                        if (dr == DialogResult.No)
                                        {
                                            // The farewell box is modal, so Close runs only after
                                            // the user dismisses it.
                                            MessageBox.Show("Good bye");
                                            // Close() closes this form after the farewell message,
                                            // once the user declines to change the settings.
                                            Close();
                                        }

                                    }
                                    finally { if (serverConnection != null) serverConnection.Close(); }
                                }

                                else if (reader[0].ToString() == "mssql")
                                {
                                    // As in the MySQL branch, the variable starts as null, so the
                                    // finally closes only a connection that was actually
                                    // constructed.
                                    SqlConnection serverConnection = null;
                                    try
                                    {
                                        // This uses the same field positions as the MySQL branch.
                                        // SqlConnection accepts the server, uid, pwd and database
                                        // keywords, so the same string shape serves both
                                        // providers.
                                        string serverConnectionString = "server=" + reader[1].ToString() + ";uid="
                                        + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database="
                                        + reader[2].ToString();

                                        // SqlConnection parses the string when it is assigned here
                                        // and rejects unknown keywords or malformed pairs, so a
                                        // bad stored value fails before any network traffic and
                                        // reaches the catch below.
                                        serverConnection = new SqlConnection(serverConnectionString);
                                        SqlCommand serverCommand = serverConnection.CreateCommand();

                                        // Example: a row with mssql in [0], sqlhost in [1], pdu in
                                        // [2] and 1 in [5] opens database pdu on sqlhost with SQL
                                        // Server authentication, using [3] as the login and [4] as
                                        // its password. No integrated-security keyword is ever
                                        // added, so Windows authentication is not used by this
                                        // string.
                                        serverConnection.Open();

                                        string sql = "";
                                        // Same sentinel rule as the MySQL branch: "All Device"
                                        // loads every group unordered, and any other name loads
                                        // one group newest first.
                                        if (groupname == "All Device")
                                        {
                                            sql = "Select * from groupinfo";
                                        }
                                        else
                                        {

                                            sql = "Select * from groupinfo where groupname= @groupname ORDER BY grouptime DESC";
                                        }

                                        SqlDataAdapter da = new SqlDataAdapter(sql, serverConnection);
                                        // SqlClient matches parameters by name, so the @groupname
                                        // value added for the "All Device" query, which has no
                                        // placeholder, stays unused.
                                        da.SelectCommand.Parameters.AddWithValue("@groupname", groupname ?? "");
                                        DataTable logTable = new DataTable("log");
                                        // Fill runs the query once and adds every returned row to
                                        // logTable. Even a result with no rows still creates the
                                        // table's columns, so the header and width code below
                                        // finds its indexes and the grid shows just the header
                                        // row.
                                        da.Fill(logTable);
                                        // The header and width indexes below depend on the column
                                        // order of groupinfo, as in the MySQL branch.
                                        dataGridView4.DataSource = logTable;


                                        dataGridView4.Columns[0].HeaderText = "Group Name";
                                        dataGridView4.Columns[1].HeaderText = "Time";
                                        dataGridView4.Columns[2].HeaderText = "Current";


                                        dataGridView4.Columns[0].Width = 293;
                                        dataGridView4.Columns[1].Width = 293;
                                        dataGridView4.Columns[2].Width = 294;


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
                                        else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                        {
                                            dataGridView4.Columns[0].HeaderText = "组名";
                                            dataGridView4.Columns[1].HeaderText = "时间";
                                            dataGridView4.Columns[2].HeaderText = "电流";
                                        }

                                        else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                        {
                                            dataGridView4.Columns[0].HeaderText = "グループ名";
                                            dataGridView4.Columns[1].HeaderText = "時";
                                            dataGridView4.Columns[2].HeaderText = "電流";

                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Same prompt as the MySQL branch. Any exception in the
                                        // try, including one from header indexing, reaches it.
                                        DialogResult dr;
                                        // As in the MySQL branch, the full exception text,
                                        // including the SQL Server error message and stack trace,
                                        // is shown before the question.
                                        dr = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (dr == DialogResult.Yes)
                                        {
                                            databassetting settingsForm = new databassetting();
                                            settingsForm.TopLevel = true;
                                            settingsForm.Show();

                                        }
                                        if (dr == DialogResult.No)
                                        {
                                            MessageBox.Show("Good bye");
                                            // Close is called from inside the databaseinfo read
                                            // loop. After it returns, the finally for
                                            // serverConnection, the rest of the loop and the outer
                                            // finally still run in order.
                                            Close();
                                        }

                                    }
                                    finally { if (serverConnection != null) serverConnection.Close(); }
                                }

                            } 
                                else
                                    {//連資料庫
                                       
                                        // Local Access fallback. This connection is separate from
                                        // conn and opens the same file while reader is
                                        // still reading databaseinfo from it.
                                        string sql = "";
                                        string connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";
                                        if (groupname == "All Device")
                                        {
                                            // This is the same unordered all-groups query as the
                                            // remote branches, run against the groupinfo table in
                                            // the local file.
                                            sql = "Select * from groupinfo";
                                        }
                                        else
                                        {

                                            // OleDb uses positional '?' markers. The name given to
                                            // the parameter below has no effect on binding.
                                            sql = "Select * from groupinfo where groupname= ? ORDER BY grouptime DESC";

                                        }

                                        // The command is built before the connection opens.
                                        // OleDbCommand only needs an open connection when it
                                        // executes, which happens inside Fill.
                                        OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                        OleDbCommand accessCommand = new
                                        OleDbCommand(sql, accessConnection);
                                        // OleDb binds parameters by position, not by name. The
                                        // value is added only when the query holds its '?' marker,
                                        // so the "All Device" query runs with no parameters at
                                        // all.
                                        if (groupname != "All Device")
                                        {
                                            // Example: for groupname "Row1", the single '?' takes
                                            // the text Row1 and only groupinfo rows whose
                                            // groupname is exactly Row1 come back, newest
                                            // grouptime first. The "?" given as the name here is
                                            // only a label.
                                            accessCommand.Parameters.AddWithValue("?", groupname ?? "");
                                        }
                                        // Setting CommandType after Open makes no difference,
                                        // since the command has not run yet. Text is also the
                                        // default value of CommandType.
                                        accessConnection.Open();
                                        accessCommand.CommandType =
                                        CommandType.Text;
                                        // Wrapping accessCommand makes it the adapter's
                                        // SelectCommand, so the parameter added above goes with it
                                        // into Fill.
                                        OleDbDataAdapter adapter = new
                                        OleDbDataAdapter(accessCommand);
                                        DataTable logTable = new DataTable();
                                        // The finally closes accessConnection even when Fill
                                        // throws. The exception then travels up to the outer
                                        // catch, which shows only its message and offers no
                                        // settings form, unlike the remote branches.
                                        try { adapter.Fill(logTable); } finally { accessConnection.Close(); }
                                        // Same three-column layout as the remote branches, 880
                                        // pixels in total.
                                        dataGridView4.DataSource = logTable;

                                        dataGridView4.Columns[0].HeaderText = "Group Name";
                                        dataGridView4.Columns[1].HeaderText = "Time";
                                        dataGridView4.Columns[2].HeaderText = "Current";


                                        dataGridView4.Columns[0].Width = 293;
                                        dataGridView4.Columns[1].Width = 293;
                                        dataGridView4.Columns[2].Width = 294;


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
                                        else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                        {
                                            dataGridView4.Columns[0].HeaderText = "组名";
                                            dataGridView4.Columns[1].HeaderText = "时间";
                                            dataGridView4.Columns[2].HeaderText = "电流";
                                        }

                                        else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                        {
                                            dataGridView4.Columns[0].HeaderText = "グループ名";
                                            dataGridView4.Columns[1].HeaderText = "時";
                                            dataGridView4.Columns[2].HeaderText = "電流";

                                        }
                                        // This is reached only after the headers are set. If the
                                        // fill or header indexing throws, control goes to the
                                        // outer catch instead.
                                        accessConnection.Close();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // This catch receives failures outside the remote branches:
                                // opening the Access file, running the databaseinfo query, a
                                // databaseinfo row with fewer than six fields, and anything thrown
                                // in the local fallback. Only ex.Message is shown, without the
                                // stack trace that the remote prompts include, and the form stays
                                // open.
                                MessageBox.Show(ex.Message);
                            }

                        finally
                        {
                            // conn is closed on every path out of the try, even while
                            // reader is still open. Exceptions that escape the inner
                            // branches, including every failure in the Access branch, are caught
                            // above and their message is shown.
                            conn.Close();
                        }
                    }
                }


                // Level "1" is a single unit. Its readings come from pduinfo, matched on ip.
                if (level == "1")
                {
                    // At levels 1 and 2, deviceid is compared with the ip column, so it must hold
                    // the same text stored there. Only "" skips the load; null proceeds and is
                    // bound as "".
                    if (deviceid != "")
                    {
                        // At levels 1 and 2 the label shows deviceid rather than a group name,
                        // after the same caption prefix used at level 0.
                        label32.Text = "Hotname:         " + deviceid;
                        // The list is cleared before the six quantity names are added, so coming
                        // back to this tab does not repeat them. Their order, Current through
                        // Humidity, follows grid columns 1 to 6 of the pduinfo query below, which
                        // are pducurrent through pduhumidity.
                        comboBox1.Items.Clear();
                        comboBox1.Items.AddRange(new object[] { "Current", "Voltage", "Freq", "PF", "Temperature", "Humidity" });

                        OleDbConnection conn = new OleDbConnection();
                        conn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";
                        // As at level 0, the open happens in the try, so a failure to open the
                        // Access file is shown by this block.

                        try
                        {
                            conn.Open();
                            OleDbCommand command = new OleDbCommand();
                            command.CommandType = CommandType.Text;
                            command.Connection = conn;

                            // Same databaseinfo read as at level 0, so the same six field
                            // positions decide the source for each row.
                            command.CommandText = "SELECT * FROM databaseinfo ";

                            OleDbDataReader reader = command.ExecuteReader();
                            DataTable table = new DataTable();

                            int fieldCount = reader.FieldCount;
                            int i = 0;
                            for (i = 0; i < fieldCount; i++)
                            {
                                string columnName = reader.GetName(i);
                                table.Columns.Add(columnName);
                            }

                            // Same databaseinfo rule as level 0. Field [5] picks remote or local,
                            // field [0] picks the server type, and each row reloads the grid.
                            while (reader.Read())
                            {

                                // Example: with two databaseinfo rows, a mysql row whose [5] is
                                // "1" followed by a row whose [5] is "0", the grid is first filled
                                // from MySQL and then refilled from the Access file, so the local
                                // readings are what stays visible. A null flag reads back as empty
                                // text and counts as not "1".
                                if (reader[5].ToString() == "1")
                                {
                                    if (reader[0].ToString() == "mysql")
                                    {
                                        MySqlConnection serverConnection = null;
                                        try
                                        {
                                            // Same connection string shape as at level 0. Only the
                                            // query below differs, so the stored row must point at
                                            // a database that also holds a pduinfo table.
                                            string serverConnectionString = "server=" + reader[1].ToString() + ";uid="
                                            + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database="
                                            + reader[2].ToString();

                                            serverConnection = new MySqlConnection(serverConnectionString);
                                            MySqlCommand serverCommand = serverConnection.CreateCommand();

                                            serverConnection.Open();

                                            // Naming the columns fixes their order. Columns[0..6]
                                            // map to pdudate, pducurrent, pduv, pdufreq, pdupf,
                                            // pdutemp and pduhumidity, whatever the table's own
                                            // layout. Rows are newest reading first.
                                            string sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @ip ORDER BY pdudate DESC";

                                            MySqlDataAdapter da = new MySqlDataAdapter(sql, serverConnection);
                                            // Only one named parameter, bound to deviceid; a null
                                            // deviceid is passed as "".
                                            da.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                            DataTable logTable = new DataTable("log");
                                            // Every reading stored for this unit is loaded in one
                                            // call, newest first, so the row count grows with the
                                            // history kept in pduinfo.
                                            da.Fill(logTable);
                                            // All seven header and width indexes below rely on the
                                            // seven columns named in the query.
                                            dataGridView4.DataSource = logTable;


                                            // These headers replace the column names pdudate
                                            // through pduhumidity. The values themselves are shown
                                            // as stored, since no column format or unit conversion
                                            // is set here.
                                            dataGridView4.Columns[0].HeaderText = "Date";
                                            dataGridView4.Columns[1].HeaderText = "Current";
                                            dataGridView4.Columns[2].HeaderText = "Voltage";
                                            dataGridView4.Columns[3].HeaderText = "Freq.";
                                            dataGridView4.Columns[4].HeaderText = "PF";
                                            dataGridView4.Columns[5].HeaderText = "Temp.";
                                            dataGridView4.Columns[6].HeaderText = "Humidity";

                                            // 170 + 120 + 150 + 140 + 100 + 100 + 100 = 880, the
                                            // same total as the three-column layout.
                                            dataGridView4.Columns[0].Width = 170;
                                            dataGridView4.Columns[1].Width = 120;
                                            dataGridView4.Columns[2].Width = 150;
                                            dataGridView4.Columns[3].Width = 140;
                                            dataGridView4.Columns[4].Width = 100;
                                            dataGridView4.Columns[5].Width = 100;
                                            dataGridView4.Columns[6].Width = 100;

                                            if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                            {
                                                // The date column keeps the header "Date" in every
                                                // language branch.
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
                                            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                            {
                                                dataGridView4.Columns[0].HeaderText = "Date";
                                                dataGridView4.Columns[1].HeaderText = "电流";
                                                dataGridView4.Columns[2].HeaderText = "电压";
                                                dataGridView4.Columns[3].HeaderText = "频率.";
                                                dataGridView4.Columns[4].HeaderText = "功率因子";
                                                dataGridView4.Columns[5].HeaderText = "温度";
                                                dataGridView4.Columns[6].HeaderText = "湿度";
                                            }

                                            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                            {
                                                dataGridView4.Columns[0].HeaderText = "Date";
                                                dataGridView4.Columns[1].HeaderText = "電流";
                                                dataGridView4.Columns[2].HeaderText = "電圧";
                                                dataGridView4.Columns[3].HeaderText = "周波数.";
                                                dataGridView4.Columns[4].HeaderText = "力率";
                                                dataGridView4.Columns[5].HeaderText = "気温";
                                                dataGridView4.Columns[6].HeaderText = "湿度";
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            // Same prompt as level 0. Yes opens the settings form
                                            // without waiting, and No closes this form.
                                            DialogResult dr;
                                            // Same prompt as the other remote branches, with the
                                            // full exception text first and the question at the
                                            // end.
                                            dr = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (dr == DialogResult.Yes)
                                            {
                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();

                                            }
                                            if (dr == DialogResult.No)
                                            {
                                                MessageBox.Show("Good bye");
                                                Close();
                                            }

                                        }
                                        finally { if (serverConnection != null) serverConnection.Close(); }
                                    }

                                    else if (reader[0].ToString() == "mssql")
                                    {
                                        SqlConnection serverConnection = null;
                                        try
                                        {
                                            string serverConnectionString = "server=" + reader[1].ToString() + ";uid="
                                            + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database="
                                            + reader[2].ToString();

                                            // As at level 0, SqlConnection checks the keywords
                                            // when the string is assigned here, so a bad stored
                                            // value reaches the catch before any connection
                                            // attempt.
                                            serverConnection = new SqlConnection(serverConnectionString);
                                            SqlCommand serverCommand = serverConnection.CreateCommand();

                                            serverConnection.Open();

                                            // Same query and column order as the MySQL branch. The
                                            // seven header and width indexes depend on it.
                                            string sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @ip ORDER BY pdudate DESC";

                                            SqlDataAdapter da = new SqlDataAdapter(sql, serverConnection);
                                            // SqlClient binds @ip by name.
                                            da.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                            DataTable logTable = new DataTable("log");
                                            // Fill on a connection that is already open leaves it
                                            // open, so serverConnection stays open through the
                                            // header code until the finally closes it.
                                            da.Fill(logTable);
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
                                            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                            {
                                                dataGridView4.Columns[0].HeaderText = "Date";
                                                dataGridView4.Columns[1].HeaderText = "电流";
                                                dataGridView4.Columns[2].HeaderText = "电压";
                                                dataGridView4.Columns[3].HeaderText = "频率.";
                                                dataGridView4.Columns[4].HeaderText = "功率因子";
                                                dataGridView4.Columns[5].HeaderText = "温度";
                                                dataGridView4.Columns[6].HeaderText = "湿度";
                                            }

                                            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                            {
                                                dataGridView4.Columns[0].HeaderText = "Date";
                                                dataGridView4.Columns[1].HeaderText = "電流";
                                                dataGridView4.Columns[2].HeaderText = "電圧";
                                                dataGridView4.Columns[3].HeaderText = "周波数.";
                                                dataGridView4.Columns[4].HeaderText = "力率";
                                                dataGridView4.Columns[5].HeaderText = "気温";
                                                dataGridView4.Columns[6].HeaderText = "湿度";
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            // Same prompt and the same two outcomes as the MySQL
                                            // branch.
                                            DialogResult dr;
                                            dr = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (dr == DialogResult.Yes)
                                            {
                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();

                                            }
                                            if (dr == DialogResult.No)
                                            {
                                                MessageBox.Show("Good bye");
                                                Close();
                                            }

                                        }
                                        finally { if (serverConnection != null) serverConnection.Close(); }
                                    }

                                }
                                else//連資料庫
                                {
                                    // Same file as conn. Unlike level 0 there is no sentinel value
                                    // at this level, so every load filters pduinfo by ip.
                                    string connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";

                                    // The single '?' is bound to deviceid by position.
                                    string sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= ? ORDER BY pdudate DESC";

                                    OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                    OleDbCommand accessCommand = new
                                    OleDbCommand(sql, accessConnection);
                                    // Example: with deviceid "D1", the one '?' takes the text D1
                                    // and only pduinfo rows whose ip is exactly D1 come back,
                                    // newest pdudate first.
                                    accessCommand.Parameters.AddWithValue("?", deviceid ?? "");
                                    accessConnection.Open();
                                    accessCommand.CommandType =
                                    CommandType.Text;
                                    OleDbDataAdapter adapter = new
                                    OleDbDataAdapter(accessCommand);
                                    DataTable logTable = new DataTable();
                                    // Fill and Close both finish before the grid is touched, so
                                    // the local connection is already closed when the grid is
                                    // rebound.
                                    try { adapter.Fill(logTable); } finally { accessConnection.Close(); }
                                    // Same seven-column layout as the remote branches. The query
                                    // names its columns, so the indexes do not depend on the
                                    // Access table's layout.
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
                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                    {
                                        dataGridView4.Columns[0].HeaderText = "Date";
                                        dataGridView4.Columns[1].HeaderText = "电流";
                                        dataGridView4.Columns[2].HeaderText = "电压";
                                        dataGridView4.Columns[3].HeaderText = "频率.";
                                        dataGridView4.Columns[4].HeaderText = "功率因子";
                                        dataGridView4.Columns[5].HeaderText = "温度";
                                        dataGridView4.Columns[6].HeaderText = "湿度";
                                    }

                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                    {
                                        dataGridView4.Columns[0].HeaderText = "Date";
                                        dataGridView4.Columns[1].HeaderText = "電流";
                                        dataGridView4.Columns[2].HeaderText = "電圧";
                                        dataGridView4.Columns[3].HeaderText = "周波数.";
                                        dataGridView4.Columns[4].HeaderText = "力率";
                                        dataGridView4.Columns[5].HeaderText = "気温";
                                        dataGridView4.Columns[6].HeaderText = "湿度";
                                    }
                                    // A repeated Close on an already closed OleDbConnection does
                                    // nothing.
                                    accessConnection.Close();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Same message-only handling as at level 0, for failures in the Access
                            // file, in databaseinfo or in the local pduinfo query. The form stays
                            // open and no settings form is offered.
                            MessageBox.Show(ex.Message);
                        }


                        finally
                        {
                            conn.Close();
                        }

                    }

                }


                // Level "2" is one outlet on a unit. Rows come from pduinfo2, matched on both ip
                // and pduname.
                if (level == "2")
                {
                    // groupname is not read at this level. deviceid picks the unit and lv3name
                    // picks the outlet, and the layout also depends on what pduadd returns for
                    // deviceid.
                    if (deviceid != "")
                    {
                        // Only deviceid is checked for empty here. A null or empty lv3name is
                        // bound as "" and then matches only rows whose pduname is empty.
                        label32.Text = "Hotname:         " + deviceid;

                        OleDbConnection conn = new OleDbConnection();
                        conn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";

                        // The open is again in the try, as at levels 0 and 1.

                        try
                        {
                            conn.Open();
                            OleDbCommand command = new OleDbCommand();
                            command.CommandType = CommandType.Text;
                            command.Connection = conn;

                            command.CommandText = "SELECT * FROM databaseinfo ";

                            OleDbDataReader reader = command.ExecuteReader();
                            DataTable table = new DataTable();

                            int fieldCount = reader.FieldCount;
                            int i = 0;
                            for (i = 0; i < fieldCount; i++)
                            {
                                string columnName = reader.GetName(i);
                                table.Columns.Add(columnName);
                            }

                            // Same per-row rule as the other levels. Because the device check sits
                            // inside each row's branch, pduadd runs once or twice for every
                            // databaseinfo row that is processed, not once per tab switch.
                            while (reader.Read())
                            {

                                // Same databaseinfo rule: field [5] picks remote or local, and
                                // each row reloads the grid.
                                if (reader[5].ToString() == "1")
                                {
                                    if (reader[0].ToString() == "mysql")
                                    {

                                        MySqlConnection serverConnection = null;
                                        try
                                        {
                                            string serverConnectionString = "server=" + reader[1].ToString() + ";uid="
                                            + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database="
                                            + reader[2].ToString();

                                            serverConnection = new MySqlConnection(serverConnectionString);
                                            MySqlCommand serverCommand = serverConnection.CreateCommand();

                                            serverConnection.Open();

                                            string sql = "";

                                            // The column layout is chosen from what pduadd returns
                                            // for deviceid. A result of "3" for this OID, or any
                                            // value other than "N/A" for the second OID, selects
                                            // the seven-column query with kW, kWh, V, A and PF.
                                            // Otherwise only the current column is read. The
                                            // second pduadd call runs only when this first result
                                            // is not "3". Both calls happen inside the try, so an
                                            // exception from pduadd reaches the database-failure
                                            // prompt below.
                                            string checkdevice = pduadd(".1.3.6.1.4.1.17420.1.2.1.0", deviceid);
                                            // The comparison is exact string equality, so a result
                                            // such as " 3" or "3.0" does not count as "3" and
                                            // falls through to the second pduadd check.
                                            if (checkdevice == "3")
                                            {
                                                // Both parameters are named, so the order of the
                                                // AddWithValue calls does not matter here, unlike in
                                                // the Access branch.
                                                sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";

                                                // Each of the three layouts builds its own adapter
                                                // and table. A change to the query or the parameter
                                                // names has to be made in every branch that uses it.
                                                MySqlDataAdapter da = new MySqlDataAdapter(sql, serverConnection);
                                                da.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                                da.SelectCommand.Parameters.AddWithValue("@pduname", lv3name ?? "");
                                                DataTable logTable = new DataTable("log");
                                                // Zero matching rows still give logTable its seven
                                                // columns, so the header and width code below runs
                                                // without error and the grid shows only the header
                                                // row.
                                                da.Fill(logTable);
                                                dataGridView4.DataSource = logTable;

                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                dataGridView4.Columns[2].HeaderText = "Kw";
                                                dataGridView4.Columns[3].HeaderText = "Kwh";
                                                dataGridView4.Columns[4].HeaderText = "V";
                                                dataGridView4.Columns[5].HeaderText = "A";
                                                dataGridView4.Columns[6].HeaderText = "PF";

                                                // 120 + 170 + 150 + 140 + 100 + 100 + 100 = 880,
                                                // matching the other seven-column layouts, with the
                                                // name column first and narrower.
                                                dataGridView4.Columns[0].Width = 120;
                                                dataGridView4.Columns[1].Width = 170;
                                                dataGridView4.Columns[2].Width = 150;
                                                dataGridView4.Columns[3].Width = 140;
                                                dataGridView4.Columns[4].Width = 100;
                                                dataGridView4.Columns[5].Width = 100;
                                                dataGridView4.Columns[6].Width = 100;

                                                if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                                {
                                                    // Russian gets Cyrillic labels for kW, kWh, V and A.
                                                    // PF stays in Latin letters in the Russian and
                                                    // Japanese branches, while both Chinese branches
                                                    // translate it.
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
                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "名称";
                                                    dataGridView4.Columns[1].HeaderText = "时间";
                                                    dataGridView4.Columns[2].HeaderText = "Kw";
                                                    dataGridView4.Columns[3].HeaderText = "Kwh";
                                                    dataGridView4.Columns[4].HeaderText = "电压";
                                                    dataGridView4.Columns[5].HeaderText = "电流";
                                                    dataGridView4.Columns[6].HeaderText = "功率因子";
                                                }

                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "名前";
                                                    dataGridView4.Columns[1].HeaderText = "時間";
                                                    dataGridView4.Columns[2].HeaderText = "Kw";
                                                    dataGridView4.Columns[3].HeaderText = "kW*時";
                                                    dataGridView4.Columns[4].HeaderText = "電圧";
                                                    dataGridView4.Columns[5].HeaderText = "電流";
                                                    dataGridView4.Columns[6].HeaderText = "PF";
                                                }
                                            }
                                            else if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A")
                                            {
                                                    // This query and layout are identical to the "3"
                                                    // branch. Either condition leads to the same seven
                                                    // columns.
                                                    sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";

                                                    // Reached only when the first check did not return
                                                    // "3" and pduadd for the second OID returned
                                                    // anything other than the exact text "N/A". An empty
                                                    // string also counts as a match here, so it also
                                                    // selects this seven-column layout.
                                                    MySqlDataAdapter da = new MySqlDataAdapter(sql, serverConnection);
                                                    da.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                                    da.SelectCommand.Parameters.AddWithValue("@pduname", lv3name ?? "");
                                                    DataTable logTable = new DataTable("log");
                                                    da.Fill(logTable);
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
                                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                                    {
                                                        dataGridView4.Columns[0].HeaderText = "名称";
                                                        dataGridView4.Columns[1].HeaderText = "时间";
                                                        dataGridView4.Columns[2].HeaderText = "Kw";
                                                        dataGridView4.Columns[3].HeaderText = "Kwh";
                                                        dataGridView4.Columns[4].HeaderText = "电压";
                                                        dataGridView4.Columns[5].HeaderText = "电流";
                                                        dataGridView4.Columns[6].HeaderText = "功率因子";
                                                    }

                                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                                    {
                                                        dataGridView4.Columns[0].HeaderText = "名前";
                                                        dataGridView4.Columns[1].HeaderText = "時間";
                                                        dataGridView4.Columns[2].HeaderText = "Kw";
                                                        dataGridView4.Columns[3].HeaderText = "kW*時";
                                                        dataGridView4.Columns[4].HeaderText = "電圧";
                                                        dataGridView4.Columns[5].HeaderText = "電流";
                                                        dataGridView4.Columns[6].HeaderText = "PF";
                                                    }
                                                }
                                                else
                                                {
                                                    // Fallback for units where neither check matches:
                                                    // name, time and curent only, laid out with the
                                                    // three-column widths that total 880. curent is the
                                                    // column name used in every pduinfo2 query here.
                                                    sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";

                                                    // Reached when the first result is not "3" and the
                                                    // second is exactly "N/A". Example: results "1" and
                                                    // "N/A" give this name, time and curent layout.
                                                    MySqlDataAdapter da = new MySqlDataAdapter(sql, serverConnection);
                                                    // Same two named parameters as the other level-2
                                                    // queries, ip and then pduname.
                                                    da.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                                    da.SelectCommand.Parameters.AddWithValue("@pduname", lv3name ?? "");
                                                    DataTable logTable = new DataTable("log");
                                                    // Even with no matching rows, Fill gives logTable
                                                    // its three columns, so the indexes 0 to 2 below
                                                    // exist.
                                                    da.Fill(logTable);
                                                    dataGridView4.DataSource = logTable;

                                                    dataGridView4.Columns[0].HeaderText = "Name";
                                                    dataGridView4.Columns[1].HeaderText = "Time";
                                                    dataGridView4.Columns[2].HeaderText = "Current";

                                                    dataGridView4.Columns[0].Width = 293;
                                                    dataGridView4.Columns[1].Width = 293;
                                                    dataGridView4.Columns[2].Width = 294;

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
                                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                                    {
                                                        dataGridView4.Columns[0].HeaderText = "组名";
                                                        dataGridView4.Columns[1].HeaderText = "时间";
                                                        dataGridView4.Columns[2].HeaderText = "电流";
                                                    }

                                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                                    {
                                                        dataGridView4.Columns[0].HeaderText = "グループ名";
                                                        dataGridView4.Columns[1].HeaderText = "時間";
                                                        dataGridView4.Columns[2].HeaderText = "電流";

                                                    }

                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // Same prompt as the other MySQL branches. It is
                                                // also reached when pduadd throws, since that call
                                                // is inside this try.
                                                DialogResult dr;
                                                // As in the other remote branches, the full
                                                // exception text comes first. When pduadd threw,
                                                // that text is its exception, even though the title
                                                // reads "Open database failed".
                                                dr = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                                if (dr == DialogResult.Yes)
                                                {
                                                    databassetting settingsForm = new databassetting();
                                                    settingsForm.TopLevel = true;
                                                    settingsForm.Show();

                                                }
                                                if (dr == DialogResult.No)
                                                {
                                                    MessageBox.Show("Good bye");
                                                    Close();
                                                }

                                            }
                                            finally { if (serverConnection != null) serverConnection.Close(); }
                                        }

                                        else if (reader[0].ToString() == "mssql")
                                        {
                                            SqlConnection serverConnection = null;
                                            try
                                            {
                                                string serverConnectionString = "server=" + reader[1].ToString() + ";uid="
                                                + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database="
                                                + reader[2].ToString();

                                                serverConnection = new SqlConnection(serverConnectionString);
                                                SqlCommand serverCommand = serverConnection.CreateCommand();

                                                serverConnection.Open();

                                                // The SQL Server branch checks only this second OID.
                                                // A result of "3" for the first OID plays no part in
                                                // choosing the layout here.
                                                string checkdevice = pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid);
                                                // Only the exact text "N/A" selects the three-column
                                                // fallback. Any other result, including an empty
                                                // string or "3", gives the seven-column layout.
                                                // Example: if pduadd returns "N/A", the curent query
                                                // below runs.
                                                if (checkdevice != "N/A")
                                                {
                                                    // Same seven named columns as the MySQL branch, so
                                                    // indexes 0 to 6 below line up with pduname through
                                                    // pdupf.
                                                    string sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";
                                                    SqlDataAdapter da = new SqlDataAdapter(sql, serverConnection);
                                                    da.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                                    da.SelectCommand.Parameters.AddWithValue("@pduname", lv3name ?? "");
                                                    DataTable logTable = new DataTable("log");
                                                    // Fill leaves serverConnection open, as in the other
                                                    // remote branches, and the finally for this try
                                                    // closes it.
                                                    da.Fill(logTable);
                                                    dataGridView4.DataSource = logTable;
                                                    dataGridView4.Columns[0].HeaderText = "Name";
                                                    dataGridView4.Columns[1].HeaderText = "Time";
                                                    dataGridView4.Columns[2].HeaderText = "Kw";
                                                    dataGridView4.Columns[3].HeaderText = "Kwh";
                                                    dataGridView4.Columns[4].HeaderText = "V";
                                                    dataGridView4.Columns[5].HeaderText = "A";
                                                    dataGridView4.Columns[6].HeaderText = "PF";

                                                    // The seven widths total 880, as in the MySQL
                                                    // branch.
                                                    dataGridView4.Columns[0].Width = 120;
                                                    dataGridView4.Columns[1].Width = 170;
                                                    dataGridView4.Columns[2].Width = 150;
                                                    dataGridView4.Columns[3].Width = 140;
                                                    dataGridView4.Columns[4].Width = 100;
                                                    dataGridView4.Columns[5].Width = 100;
                                                    dataGridView4.Columns[6].Width = 100;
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
                                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                                    {
                                                        dataGridView4.Columns[0].HeaderText = "名称";
                                                        dataGridView4.Columns[1].HeaderText = "时间";
                                                        dataGridView4.Columns[2].HeaderText = "Kw";
                                                        dataGridView4.Columns[3].HeaderText = "Kwh";
                                                        dataGridView4.Columns[4].HeaderText = "电压";
                                                        dataGridView4.Columns[5].HeaderText = "电流";
                                                        dataGridView4.Columns[6].HeaderText = "功率因子";
                                                    }

                                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                                    {
                                                        dataGridView4.Columns[0].HeaderText = "名前";
                                                        dataGridView4.Columns[1].HeaderText = "時間";
                                                        dataGridView4.Columns[2].HeaderText = "Kw";
                                                        dataGridView4.Columns[3].HeaderText = "kW*時";
                                                        dataGridView4.Columns[4].HeaderText = "電圧";
                                                        dataGridView4.Columns[5].HeaderText = "電流";
                                                        dataGridView4.Columns[6].HeaderText = "PF";
                                                    }
                                                }

                                                else
                                                {
                                                    // Three-column fallback, the same as in the MySQL
                                                    // branch.
                                                    string sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";
                                                    // Reached only when the second OID returned exactly
                                                    // "N/A". The query and the three-column layout match
                                                    // the MySQL fallback.
                                                    SqlDataAdapter da = new SqlDataAdapter(sql, serverConnection);
                                                    da.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                                    da.SelectCommand.Parameters.AddWithValue("@pduname", lv3name ?? "");
                                                    DataTable logTable = new DataTable("log");
                                                    da.Fill(logTable);
                                                    dataGridView4.DataSource = logTable;

                                                    dataGridView4.Columns[0].HeaderText = "Name";
                                                    dataGridView4.Columns[1].HeaderText = "Time";
                                                    dataGridView4.Columns[2].HeaderText = "Current";


                                                    dataGridView4.Columns[0].Width = 293;
                                                    dataGridView4.Columns[1].Width = 293;
                                                    // 293 + 293 + 294 = 880, the same three-column total
                                                    // used at level 0.
                                                    dataGridView4.Columns[2].Width = 294;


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
                                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                                    {
                                                        dataGridView4.Columns[0].HeaderText = "组名";
                                                        dataGridView4.Columns[1].HeaderText = "时间";
                                                        dataGridView4.Columns[2].HeaderText = "电流";
                                                    }

                                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                                    {
                                                        dataGridView4.Columns[0].HeaderText = "グループ名";
                                                        dataGridView4.Columns[1].HeaderText = "時間";
                                                        dataGridView4.Columns[2].HeaderText = "電流";

                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // Same prompt and the same two outcomes as the other
                                                // remote branches.
                                                DialogResult dr;
                                                // Same prompt as the other remote branches. An
                                                // exception from pduadd in this branch also arrives
                                                // here, because that call is inside this try.
                                                dr = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                                if (dr == DialogResult.Yes)
                                                {
                                                    databassetting settingsForm = new databassetting();
                                                    settingsForm.TopLevel = true;
                                                    settingsForm.Show();

                                                }
                                                if (dr == DialogResult.No)
                                                {
                                                    MessageBox.Show("Good bye");
                                                    Close();
                                                }

                                            }
                                            finally { if (serverConnection != null) serverConnection.Close(); }
                                        }
                                    }


                                    else//連資料庫
                                    {
                                        // In the Access branch each layout opens its own
                                        // connection, accessConnection, and closes it only after the
                                        // headers are set.
                                        string connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";
                                        // sql starts empty, and each of the three layouts below
                                        // assigns its own query before building a command from it.
                                        string sql = "";
                                          // Here a result of "3" also rebuilds comboBox1's item
                                          // list, and the query adds curent as an eighth column
                                          // shown under "VA". In the other two layouts the combo
                                          // keeps whatever items it already had.
                                          if (pduadd(".1.3.6.1.4.1.17420.1.2.1.0", deviceid) == "3")
                                            {
                                                // The list is cleared first so that repeated tab
                                                // switches do not append the six items again.
                                                comboBox1.Items.Clear();
                                                // The six names, VA through PF, follow grid columns
                                                // 2 to 7 of the query below in order: curent, pdukw,
                                                // pdukwh, pduv, pdua and pdupf.
                                                comboBox1.Items.Add("VA");
                                                comboBox1.Items.Add("Kw");
                                                comboBox1.Items.Add("Kwh");
                                                comboBox1.Items.Add("V");
                                                comboBox1.Items.Add("A");
                                                comboBox1.Items.Add("PF");
                                                // Eight columns: pduname, pdutime, curent, pdukw,
                                                // pdukwh, pduv, pdua, pdupf. The header indexes 0 to
                                                // 7 below follow this order, so "VA" labels curent.
                                                sql = "Select pduname,pdutime,curent,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= ? AND pduname= ? ORDER BY pdutime DESC";

                                                // Each local layout makes its own accessConnection
                                                // and command, and none of them reuses conn.
                                                OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                                OleDbCommand accessCommand = new
                                                OleDbCommand(sql, accessConnection);
                                                // The two '?' values are bound in the order they are
                                                // added: deviceid first for ip, then lv3name for
                                                // pduname, matching the order of the markers in the
                                                // WHERE clause. Swapping these two lines would
                                                // compare ip against the outlet name.
                                                accessCommand.Parameters.AddWithValue("?", deviceid ?? "");
                                                accessCommand.Parameters.AddWithValue("?", lv3name ?? "");
                                                accessConnection.Open();
                                                accessCommand.CommandType =
                                                CommandType.Text;
                                                OleDbDataAdapter adapter = new
                                                OleDbDataAdapter(accessCommand);
                                                DataTable logTable = new DataTable();
                                                // The finally closes the connection even when Fill
                                                // throws. The exception then reaches the outer
                                                // message-only catch and skips the header code
                                                // below.
                                                try { adapter.Fill(logTable); } finally { accessConnection.Close(); }
                                                // The grid generates its columns from logTable when
                                                // DataSource is set, so header indexing must follow
                                                // this assignment.
                                                dataGridView4.DataSource = logTable;

                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                dataGridView4.Columns[2].HeaderText = "VA";
                                                dataGridView4.Columns[3].HeaderText = "Kw";
                                                dataGridView4.Columns[4].HeaderText = "Kwh";
                                                dataGridView4.Columns[5].HeaderText = "V";
                                                dataGridView4.Columns[6].HeaderText = "A";
                                                dataGridView4.Columns[7].HeaderText = "PF";

                                                // The first seven widths total 880. The extra 100
                                                // for the eighth column brings this layout to 980.
                                                dataGridView4.Columns[0].Width = 120;
                                                dataGridView4.Columns[1].Width = 170;
                                                dataGridView4.Columns[2].Width = 150;
                                                dataGridView4.Columns[3].Width = 140;
                                                dataGridView4.Columns[4].Width = 100;
                                                dataGridView4.Columns[5].Width = 100;
                                                dataGridView4.Columns[6].Width = 100;
                                                dataGridView4.Columns[7].Width = 100;

                                                if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "Имя";
                                                    dataGridView4.Columns[1].HeaderText = "Время лога";
                                                    // The VA and PF headers in this Russian branch are
                                                    // written in full-width Latin characters. They take
                                                    // more horizontal space than the plain "VA" and "PF"
                                                    // used in the other branches, while the column
                                                    // widths stay the same.
                                                    dataGridView4.Columns[2].HeaderText = "ＶＡ";
                                                    dataGridView4.Columns[3].HeaderText = "кВт";
                                                    dataGridView4.Columns[4].HeaderText = "кВт*ч";
                                                    dataGridView4.Columns[5].HeaderText = "В";
                                                    dataGridView4.Columns[6].HeaderText = "А";
                                                    dataGridView4.Columns[7].HeaderText = "ＰＦ";
                                                }
                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "名稱";
                                                    dataGridView4.Columns[1].HeaderText = "時間";
                                                    dataGridView4.Columns[2].HeaderText = "VA";
                                                    dataGridView4.Columns[3].HeaderText = "Kw";
                                                    dataGridView4.Columns[4].HeaderText = "Kwh";
                                                    dataGridView4.Columns[5].HeaderText = "電壓";
                                                    dataGridView4.Columns[6].HeaderText = "電流";
                                                    dataGridView4.Columns[7].HeaderText = "PF";
                                                }
                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "名称";
                                                    dataGridView4.Columns[1].HeaderText = "时间";
                                                    dataGridView4.Columns[2].HeaderText = "VA";
                                                    dataGridView4.Columns[3].HeaderText = "Kw";
                                                    dataGridView4.Columns[4].HeaderText = "Kwh";
                                                    dataGridView4.Columns[5].HeaderText = "电压";
                                                    dataGridView4.Columns[6].HeaderText = "电流";
                                                    dataGridView4.Columns[7].HeaderText = "PF";
                                                }

                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "名前";
                                                    dataGridView4.Columns[1].HeaderText = "時間";
                                                    dataGridView4.Columns[2].HeaderText = "VA";
                                                    dataGridView4.Columns[3].HeaderText = "Kw";
                                                    dataGridView4.Columns[4].HeaderText = "kW*時";
                                                    dataGridView4.Columns[5].HeaderText = "電圧";
                                                    dataGridView4.Columns[6].HeaderText = "電流";
                                                    dataGridView4.Columns[7].HeaderText = "PF";
                                                }

                                                // A repeated Close on an already closed connection
                                                // does nothing.
                                                accessConnection.Close();
                                            }


                                            else if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A")
                                            {
                                                // The same two positional markers apply: deviceid
                                                // binds to ip, then lv3name to pduname, in that
                                                // order.
                                                sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= ? AND pduname= ? ORDER BY pdutime DESC";
                                                // The first OID's result is not stored in the local
                                                // branch, so reaching this layout costs two pduadd
                                                // calls, and reaching the fallback below costs two
                                                // as well.
                                                OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                                OleDbCommand accessCommand = new
                                                OleDbCommand(sql, accessConnection);
                                                accessCommand.Parameters.AddWithValue("?", deviceid ?? "");
                                                accessCommand.Parameters.AddWithValue("?", lv3name ?? "");
                                                accessConnection.Open();
                                                accessCommand.CommandType =
                                                CommandType.Text;
                                                OleDbDataAdapter adapter = new
                                                OleDbDataAdapter(accessCommand);
                                                DataTable logTable = new DataTable();
                                                // As in the other local layouts, the finally around
                                                // Fill closes the connection before the grid is
                                                // rebound.
                                                try { adapter.Fill(logTable); } finally { accessConnection.Close(); }
                                                dataGridView4.DataSource = logTable;

                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                dataGridView4.Columns[2].HeaderText = "Kw";
                                                dataGridView4.Columns[3].HeaderText = "Kwh";
                                                dataGridView4.Columns[4].HeaderText = "V";
                                                dataGridView4.Columns[5].HeaderText = "A";

                                                // The query returns seven columns, so indexes 0 to 6
                                                // all exist for the widths. Their total is 880.
                                                dataGridView4.Columns[0].Width = 120;
                                                dataGridView4.Columns[1].Width = 170;
                                                dataGridView4.Columns[2].Width = 150;
                                                dataGridView4.Columns[3].Width = 140;
                                                dataGridView4.Columns[4].Width = 100;
                                                dataGridView4.Columns[5].Width = 100;
                                                dataGridView4.Columns[6].Width = 100;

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
                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "名称";
                                                    dataGridView4.Columns[1].HeaderText = "时间";
                                                    dataGridView4.Columns[2].HeaderText = "Kw";
                                                    dataGridView4.Columns[3].HeaderText = "Kwh";
                                                    dataGridView4.Columns[4].HeaderText = "电压";
                                                    dataGridView4.Columns[5].HeaderText = "电流";
                                                }

                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "名前";
                                                    dataGridView4.Columns[1].HeaderText = "時間";
                                                    dataGridView4.Columns[2].HeaderText = "Kw";
                                                    dataGridView4.Columns[3].HeaderText = "kW*時";
                                                    dataGridView4.Columns[4].HeaderText = "電圧";
                                                    dataGridView4.Columns[5].HeaderText = "電流";
                                                }
                                                accessConnection.Close();
                                            }
                                            else
                                            {
                                                // Three-column fallback for the Access file, with
                                                // the same positional binding order as above.
                                                sql = "Select pduname,pdutime,curent from pduinfo2 where ip= ? AND pduname= ? ORDER BY pdutime DESC";

                                                // Reached when the first check is not "3" and the
                                                // second returns exactly "N/A". The same positional
                                                // order applies: deviceid first for ip, then lv3name
                                                // for pduname.
                                                OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                                OleDbCommand accessCommand = new
                                                OleDbCommand(sql, accessConnection);
                                                accessCommand.Parameters.AddWithValue("?", deviceid ?? "");
                                                accessCommand.Parameters.AddWithValue("?", lv3name ?? "");
                                                accessConnection.Open();
                                                accessCommand.CommandType =
                                                CommandType.Text;
                                                OleDbDataAdapter adapter = new
                                                OleDbDataAdapter(accessCommand);
                                                DataTable logTable = new DataTable();
                                                // Zero matching rows still create the three columns,
                                                // so the header code below runs and the grid shows
                                                // an empty list.
                                                try { adapter.Fill(logTable); } finally { accessConnection.Close(); }
                                                dataGridView4.DataSource = logTable;

                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                dataGridView4.Columns[2].HeaderText = "Current";


                                                // 293 + 293 + 294 = 880, the same total as the
                                                // level-0 layout.
                                                dataGridView4.Columns[0].Width = 293;
                                                dataGridView4.Columns[1].Width = 293;
                                                dataGridView4.Columns[2].Width = 294;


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
                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "组名";
                                                    dataGridView4.Columns[1].HeaderText = "时间";
                                                    dataGridView4.Columns[2].HeaderText = "电流";
                                                }

                                                else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                                {
                                                    dataGridView4.Columns[0].HeaderText = "グループ名";
                                                    dataGridView4.Columns[1].HeaderText = "時間";
                                                    dataGridView4.Columns[2].HeaderText = "電流";

                                                }

                                                accessConnection.Close();
                                            }
                                        }
                                }
                        }
                        catch (Exception ex)
                        {
                            // This also catches any exception from pduadd in the local branch,
                            // because those calls sit outside any inner try. Only the message is
                            // shown, and the form stays open.
                            MessageBox.Show(ex.Message);
                        }

                        finally
                        {
                            conn.Close();
                        }

                    }
                }
            }

            // The event tab ignores level, groupname and deviceid. It always loads the whole
            // events table, newest first, into dataGridView5, and leaves label32 unchanged.
            if (tabControl1.SelectedIndex.ToString() == "3")
            {
                // As on the log tab, this conn exists only for this load and is closed in the
                // finally below.
                OleDbConnection conn = new OleDbConnection();
                conn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";

                // Same arrangement as the log tab. databaseinfo is read from the local file first,
                // each row decides the source, and the open sits in the try.

                try
                {
                    conn.Open();
                    OleDbCommand command = new OleDbCommand();
                    command.CommandType = CommandType.Text;
                    command.Connection = conn;

                    command.CommandText = "Select * from databaseinfo ";

                    OleDbDataReader reader = command.ExecuteReader();
                    DataTable table = new DataTable();

                    int fieldCount = reader.FieldCount;
                    int i = 0;
                    for (i = 0; i < fieldCount; i++)
                    {
                        string columnName = reader.GetName(i);
                        table.Columns.Add(columnName);
                    }
                    while (reader.Read())
                    {
                        // Field [5] of each databaseinfo row again picks remote or local. With
                        // several rows, dataGridView5 shows the last one processed.
                        if (reader[5].ToString() == "1")
                        {
                            if (reader[0].ToString() == "mysql")
                            {
                                MySqlConnection serverConnection = null;
                                try
                                {
                                    string serverConnectionString = "server=" + reader[1].ToString() + ";uid="
                                    + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database="
                                    + reader[2].ToString();

                                    serverConnection = new MySqlConnection(serverConnectionString);
                                    MySqlCommand serverCommand = serverConnection.CreateCommand();

                                    // Open is where host or login failures show up. They go to the
                                    // settings prompt below and leave dataGridView5 as it was.
                                    serverConnection.Open();

                                    // No filter and no parameters, so every event row is loaded in
                                    // a single fill.
                                    string sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime DESC";

                                    // The query has no parameters, so the adapter sends the SQL
                                    // text exactly as written.
                                    MySqlDataAdapter da = new MySqlDataAdapter(sql, serverConnection);
                                    DataTable logTable = new DataTable("log");
                                    da.Fill(logTable);
                                    // A new table is bound on each visit, so coming back to this
                                    // tab reloads every event rather than adding to the rows
                                    // already shown.
                                    dataGridView5.DataSource = logTable;

                                    // Column indexes follow the four named columns: eventtime, ip,
                                    // pdu, event.
                                    dataGridView5.Columns[0].HeaderText = "Time";
                                    // The IP header keeps the same text in every language branch
                                    // except Japanese.
                                    dataGridView5.Columns[1].HeaderText = "IP";
                                    dataGridView5.Columns[2].HeaderText = "PDU";
                                    dataGridView5.Columns[3].HeaderText = "Evevt";

                                    // 220 + 160 + 100 + 430 = 910. The event text gets the widest
                                    // share.
                                    dataGridView5.Columns[0].Width = 220;
                                    dataGridView5.Columns[1].Width = 160;
                                    dataGridView5.Columns[2].Width = 100;
                                    dataGridView5.Columns[3].Width = 430;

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
                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                    {
                                        dataGridView5.Columns[0].HeaderText = "时间";
                                        dataGridView5.Columns[1].HeaderText = "IP";
                                        dataGridView5.Columns[2].HeaderText = "PDU";
                                        dataGridView5.Columns[3].HeaderText = "事件记录";
                                    }

                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                    {
                                        dataGridView5.Columns[0].HeaderText = "時間";
                                        dataGridView5.Columns[1].HeaderText = "IPアドレス";
                                        dataGridView5.Columns[2].HeaderText = "PDU";
                                        dataGridView5.Columns[3].HeaderText = "イベント記録";

                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Same handling as the log tab. Any failure inside this try,
                                    // including a result with fewer than four columns, shows the
                                    // "Open database failed" prompt.
                                    DialogResult dr;
                                    // As on the log tab, the full exception text, including the
                                    // stack trace, comes before the question.
                                    dr = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (dr == DialogResult.Yes)
                                    {
                                        databassetting settingsForm = new databassetting();
                                        settingsForm.TopLevel = true;
                                        settingsForm.Show();

                                    }
                                    if (dr == DialogResult.No)
                                    {
                                        MessageBox.Show("Good bye");
                                        Close();
                                    }

                                }
                                finally { if (serverConnection != null) serverConnection.Close(); }
                            }

                            else if (reader[0].ToString() == "mssql")
                            {
                                SqlConnection serverConnection = null;
                                try
                                {
                                    string serverConnectionString = "server=" + reader[1].ToString() + ";uid="
                                    + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database="
                                    + reader[2].ToString();

                                    // As on the log tab, a bad keyword in the stored values fails
                                    // here and reaches the catch before any connection attempt.
                                    serverConnection = new SqlConnection(serverConnectionString);
                                    SqlCommand serverCommand = serverConnection.CreateCommand();

                                    serverConnection.Open();

                                    // The same query text is sent to every source, so each source
                                    // must have an events table with these four columns.
                                    string sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime DESC";

                                    SqlDataAdapter da = new SqlDataAdapter(sql, serverConnection);
                                    DataTable logTable = new DataTable("log");
                                    // Fill leaves the already open serverConnection open, and the
                                    // finally of this try closes it.
                                    da.Fill(logTable);
                                    dataGridView5.DataSource = logTable;

                                    dataGridView5.Columns[0].HeaderText = "Time";
                                    dataGridView5.Columns[1].HeaderText = "IP";
                                    dataGridView5.Columns[2].HeaderText = "PDU";
                                    dataGridView5.Columns[3].HeaderText = "Evevt";

                                    dataGridView5.Columns[0].Width = 220;
                                    dataGridView5.Columns[1].Width = 160;
                                    dataGridView5.Columns[2].Width = 100;
                                    dataGridView5.Columns[3].Width = 430;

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
                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                                    {
                                        dataGridView5.Columns[0].HeaderText = "时间";
                                        dataGridView5.Columns[1].HeaderText = "IP";
                                        dataGridView5.Columns[2].HeaderText = "PDU";
                                        dataGridView5.Columns[3].HeaderText = "事件记录";
                                    }

                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                                    {
                                        dataGridView5.Columns[0].HeaderText = "時間";
                                        dataGridView5.Columns[1].HeaderText = "IPアドレス";
                                        dataGridView5.Columns[2].HeaderText = "PDU";
                                        dataGridView5.Columns[3].HeaderText = "イベント記録";

                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Same prompt and the same two outcomes as the MySQL branch.
                                    DialogResult dr;
                                    dr = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (dr == DialogResult.Yes)
                                    {
                                        databassetting settingsForm = new databassetting();
                                        settingsForm.TopLevel = true;
                                        settingsForm.Show();

                                    }
                                    if (dr == DialogResult.No)
                                    {
                                        MessageBox.Show("Good bye");
                                        Close();
                                    }

                                }
                                finally { if (serverConnection != null) serverConnection.Close(); }
                            }
                        }
                        else
                            //連資料庫
                        {
                            // Same connection string as conn, with a separate connection used only
                            // for the events query.
                            string connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";

                            // The Access branch runs the same query as the servers. Failures here
                            // go to the outer catch, which shows their message.
                            string sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime DESC";
                            OleDbConnection accessConnection = new OleDbConnection(connectionString);
                            OleDbCommand accessCommand = new
                            OleDbCommand(sql, accessConnection);
                            // If this Open throws, the try around Fill has not started yet, and
                            // the exception goes straight to the outer catch, which shows only its
                            // message.
                            accessConnection.Open();
                            accessCommand.CommandType =
                            CommandType.Text;
                            OleDbDataAdapter adapter = new
                            OleDbDataAdapter(accessCommand);
                            DataTable logTable = new DataTable();
                            // Fill and Close both finish before dataGridView5 is rebound, so the
                            // grid is updated only after the local connection is closed.
                            try { adapter.Fill(logTable); } finally { accessConnection.Close(); }
                            dataGridView5.DataSource = logTable;

                            dataGridView5.Columns[0].HeaderText = "Time";
                            dataGridView5.Columns[1].HeaderText = "IP";
                            dataGridView5.Columns[2].HeaderText = "PDU";
                            dataGridView5.Columns[3].HeaderText = "Evevt";

                            dataGridView5.Columns[0].Width = 220;
                            dataGridView5.Columns[1].Width = 160;
                            dataGridView5.Columns[2].Width = 100;
                            dataGridView5.Columns[3].Width = 430;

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
                            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-Hans")
                            {
                                dataGridView5.Columns[0].HeaderText = "时间";
                                dataGridView5.Columns[1].HeaderText = "IP";
                                dataGridView5.Columns[2].HeaderText = "PDU";
                                dataGridView5.Columns[3].HeaderText = "事件记录";
                            }

                            else if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja")
                            {
                                dataGridView5.Columns[0].HeaderText = "時間";
                                dataGridView5.Columns[1].HeaderText = "IPアドレス";
                                dataGridView5.Columns[2].HeaderText = "PDU";
                                dataGridView5.Columns[3].HeaderText = "イベント記録";

                            }
                            // A repeated Close on an already closed connection does nothing.
                            accessConnection.Close();

                        }
                    }
                }

                catch (Exception ex)
                {
                    // Reached by failures in the Access file, in the databaseinfo query, in a
                    // databaseinfo row with fewer than six fields, or in the local events query.
                    // Only the message is shown, and the form stays open.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // conn is closed on every path out of the try. Exceptions not handled by the
                    // inner catches are caught above and their message is shown.
                    conn.Close();

                }
            }

        }
    }
    
}
