/*
 * Reloads the data log grid, dataGridView4, when the page size in comboBox2 changes, and resets
 * the page number and page count beside it. The tab handler fills the grid first, the page count
 * comes from that fill, and a second query then loads the chosen number of rows, or every row for
 * "ALL". The fields level, groupname, deviceid and lv3name pick the table and filter; each
 * databaseinfo row in the local Access file picks MySQL, SQL Server or Access as source. Each
 * successful query rebinds the grid, then relabels and resizes its columns by index.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;

namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// Handles a change of page size in comboBox2. It resets to page one and recomputes the
        /// page count. It then reloads dataGridView4 for the current group (level "0") or device
        /// (levels "1" and "2") from the source that the databaseinfo table selects. Every item
        /// other than "ALL" must parse as a positive integer. int.Parse throws on any other text, a
        /// size of zero divides by zero, and the same text is placed directly into the LIMIT or TOP
        /// clause. A null SelectedItem throws on ToString before anything else runs.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The data log tab's own load runs first and fills dataGridView4 with the whole log of
            // the selection, which is what the pages below walk through. So RowCount below is the
            // size of that log.
            tabControl1_SelectedIndexChanged(sender, e);
            // A new page size always starts again from the first page.
            page.Text = "1";
            // The test is an exact, case-sensitive match, so only the item text "ALL" avoids the
            // division; any other spelling is treated as a page size.
            if (comboBox2.SelectedItem.ToString() != "ALL")
            {
                // The page count is computed from RowCount before any query below replaces the
                // DataSource. It therefore counts the rows of the whole log loaded above, not the
                // limited result loaded further down. This is ceiling division.
                // For example, 45 rows at 20 per page leave a remainder of 5, so the count is 45 /
                // 20 + 1 = 3 pages. 40 rows divide evenly, so the count is 40 / 20 = 2.
                if (int.Parse(dataGridView4.RowCount.ToString()) % int.Parse(comboBox2.SelectedItem.ToString()) > 0)
                {
                    // RowCount is already an int, so the ToString and int.Parse round trip yields
                    // the same number; integer division truncates, which is why one page is added
                    // when a remainder is left.
                    countoage.Text = (int.Parse(dataGridView4.RowCount.ToString()) / int.Parse(comboBox2.SelectedItem.ToString()) + 1).ToString();
                }
                else
                {
                    // For an empty log, 0 % size is 0, so this branch runs and countoage shows 0 /
                    // size = 0.
                    countoage.Text = (int.Parse(dataGridView4.RowCount.ToString()) / int.Parse(comboBox2.SelectedItem.ToString())).ToString();
                }
            }
            else
            {
                // With "ALL" every row sits on a single page. No division is done, so "ALL" is the
                // one item that need not be a number.
                countoage.Text = "1";
            }

            // The same "ALL" test is repeated here to choose between the limited and unlimited
            // queries, so both tests must change together if that item's text changes.
            if (comboBox2.SelectedItem.ToString() != "ALL")
            {
                // level is kept as a string. "0" shows a group, "1" and "2" show a single device,
                // and any other value reloads nothing.
                if (level == "0")
                {

                    // An empty groupname skips the reload entirely and leaves the label and grid
                    // as they were.
                    if (groupname != "")
                    {
                        // The label is updated before anything is opened, so it already shows the
                        // new group when the queries below fail or find no rows.
                        label32.Text = "Hotname:         " + groupname;

                        // This connection serves only the databaseinfo reader; every history query
                        // below opens its own connection, even when it reads the same Access file.
                        System.Data.OleDb.OleDbConnection ThisConnection = new System.Data.OleDb.OleDbConnection();


                        // This file supplies both the databaseinfo settings and, when no server
                        // row is flagged, the history tables themselves.
                        ThisConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                        // Open is called before the try block, so if the Access file cannot be
                        // opened, the exception propagates out of this handler without the message
                        // box or the finally below.
                        ThisConnection.Open();


                        try
                        {
                            System.Data.OleDb.OleDbCommand ThisCommand = new System.Data.OleDb.OleDbCommand();

                            //Note that we use the Command Type Text
                            ThisCommand.CommandType = System.Data.CommandType.Text;


                            // The command gets its connection here, and that connection is already
                            // open, as ExecuteReader below requires.
                            ThisCommand.Connection = ThisConnection;
                            // Every row of databaseinfo is read; the loop below handles each one.
                            ThisCommand.CommandText = "SELECT * FROM databaseinfo ";

                            // The reader moves forward only, one databaseinfo row per pass of the
                            // while loop, and stays open on ThisConnection while each row's
                            // history query runs.
                            System.Data.OleDb.OleDbDataReader ThisReader = ThisCommand.ExecuteReader();


                            System.Data.DataTable ThisDataTable = new System.Data.DataTable();

                            int nfields = ThisReader.FieldCount;
                            int i;
                            //Adding the columns to data table

                            for (i = 0; i < nfields; i++)
                            {
                                //Add the columns as defined in the Table
                                string columnName = ThisReader.GetName(i);

                                ThisDataTable.Columns.Add(columnName);
                            }


                            while (ThisReader.Read())
                            {
                                // Each databaseinfo row is read by position. Field 0 is the server
                                // kind ("mysql" or "mssql"), 1 the server, 2 the database, 3 the
                                // user, 4 the password, and 5 a flag where "1" selects that
                                // server. Any other flag value sends the row to the Access branch.
                                // Every row is handled in turn, and each one replaces
                                // dataGridView4.DataSource, so with several rows the last one read
                                // decides what stays on screen. A row flagged "1" whose kind
                                // matches neither string loads nothing and leaves the grid as the
                                // previous row left it.
                                if (ThisReader[5].ToString() == "1")
                                {
                                    // The kind comparison is exact and case-sensitive, so "MySQL"
                                    // or "mysql " counts as neither kind.
                                    if (ThisReader[0].ToString() == "mysql")
                                    {

                                        string serverConnectionString;
                                        // conn stays null until the constructor succeeds, which
                                        // lets the finally below skip Close when no connection
                                        // object was ever made.
                                        MySqlConnection conn = null;

                                        // One try spans everything from building the string to
                                        // setting column widths, so a failure at any step,
                                        // including indexing a column the result lacks, shows the
                                        // settings prompt below.
                                        try
                                        {
                                            // The connection string comes from the current
                                            // databaseinfo row. Field order and string order
                                            // differ: the database is field 2 but comes last here,
                                            // after uid and pwd.
                                            serverConnectionString = "server=" + ThisReader[1].ToString() + ";uid=" + ThisReader[3].ToString() + ";pwd=" + ThisReader[4].ToString() + ";database=" + ThisReader[2].ToString();
                                            // ToString on a DBNull field gives an empty string, so
                                            // an empty databaseinfo field becomes an empty value
                                            // in this string rather than an exception at that
                                            // point.
                                            conn = new MySqlConnection(serverConnectionString);

                                            MySqlCommand cmd = conn.CreateCommand();
                                            // Because conn is already open, the adapter's Fill
                                            // leaves it open afterwards, and the finally block is
                                            // what closes it.
                                            conn.Open();

                                            String sql = "";
                                            // Only the exact text "All Device" drops the group
                                            // filter; any other groupname, even one differing only
                                            // in case, is passed as @groupname.
                                            if (groupname == "All Device")
                                            {
                                                // "All Device" is the marker for no group filter.
                                                // MySQL has no TOP, so the page size goes into
                                                // LIMIT, after the same ascending grouptime order
                                                // as the other sources.
                                                sql = "Select * from groupinfo ORDER BY grouptime LIMIT " + comboBox2.SelectedItem.ToString();
                                            }
                                            else
                                            {
                                                // The filtered text differs from the All Device text
                                                // only by the WHERE clause on groupname; both keep
                                                // the same order and limit.
                                                sql = "Select * from groupinfo where groupname= @groupname ORDER BY grouptime LIMIT " + comboBox2.SelectedItem.ToString();
                                            }
                                            // The adapter builds its SelectCommand from sql on
                                            // conn, and the parameter below is attached to that
                                            // command.
                                            MySqlDataAdapter da = new MySqlDataAdapter(sql, conn);
                                            // The parameter is added in both cases. MySQL
                                            // parameters are matched by name, so the All Device
                                            // text simply does not reference it.
                                            da.SelectCommand.Parameters.AddWithValue("@groupname", groupname);

                                            // The name "log" is only the DataTable's TableName;
                                            // the grid binds to the table object and does not look
                                            // the name up.
                                            DataTable logTable = new DataTable("log");
                                            // A fresh DataTable per query keeps rows from earlier
                                            // databaseinfo rows or earlier selections from piling
                                            // up in the grid.
                                            da.Fill(logTable);
                                            // The columns indexed below are the ones this binding
                                            // produces, so the header and width settings must come
                                            // after it, never before.
                                            dataGridView4.DataSource = logTable;

                                            // Headers and widths are set by index, so they depend
                                            // on the column order that Select * returns from
                                            // groupinfo. The table must supply at least three
                                            // columns, or Columns[2] throws. The widths total 293
                                            // + 293 + 294 = 880 pixels. The seven-column device
                                            // layout also totals 880 (170 + 120 + 150 + 140 + 100
                                            // + 100 + 100), so both layouts take the same width.
                                            dataGridView4.Columns[0].HeaderText = "Group Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";

                                            // Only the first three columns are relabelled and
                                            // resized; any further column that Select * returns
                                            // keeps its column name as header and its default
                                            // width.
                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;

                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;

                                            // Any failure from building the connection string
                                            // through binding the grid lands here. Yes opens
                                            // databassetting as a separate, non-modal window, and
                                            // the reader loop then goes on to the next
                                            // databaseinfo row. No closes this form.
                                            result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            // A YesNo box returns only Yes or No, so exactly one
                                            // of the two tests below applies.
                                            if (result == DialogResult.Yes)
                                            {
                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                // TopLevel true makes the settings form a window of
                                                // its own rather than a child control of this form.
                                                settingsForm.Show();

                                            }
                                            if (result == DialogResult.No)
                                            {
                                                // The farewell box is modal, so Close runs only
                                                // after the user dismisses it.
                                                MessageBox.Show("Good bye");
                                                // Close does not leave this handler; control comes
                                                // back here, and the while loop still reads any
                                                // remaining databaseinfo rows.
                                                this.Close();


                                            }
                                        }
                                        finally { if (conn != null) conn.Close(); }
                                    }
                                    else if (ThisReader[0].ToString() == "mssql")
                                    {
                                        string serverConnectionString;
                                        // As in the MySQL branch, conn stays null until
                                        // constructed, so the finally closes only a connection
                                        // that exists.
                                        SqlConnection conn = null;

                                        // As with MySQL, one try spans connecting, querying,
                                        // binding and column layout, so any of them failing leads
                                        // to the same prompt.
                                        try
                                        {
                                            // SqlConnection accepts server, uid, pwd and database
                                            // as synonyms for Data Source, User ID, Password and
                                            // Initial Catalog, so the MySQL string layout is
                                            // reused unchanged.
                                            serverConnectionString = "server=" + ThisReader[1].ToString() + ";uid=" + ThisReader[3].ToString() + ";pwd=" + ThisReader[4].ToString() + ";database=" + ThisReader[2].ToString();
                                            conn = new SqlConnection(serverConnectionString);
                                            SqlCommand cmd = conn.CreateCommand();
                                            // Opened here so that Fill below leaves it open and
                                            // the finally closes it, as in the MySQL branch.
                                            conn.Open();

                                            String sql = "";
                                            if (groupname == "All Device")
                                            {
                                                // SQL Server takes the page size through TOP.
                                                // Sorting by grouptime ascending makes the page hold
                                                // the earliest rows.
                                                sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo ORDER BY grouptime ";
                                            }
                                            else
                                            {
                                                // TOP sits between Select and the column list, so
                                                // the page size is joined in before the star; the
                                                // group filter then goes in the WHERE clause as
                                                // @groupname.
                                                sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where groupname= @groupname ORDER BY grouptime ";
                                            }
                                            // SqlDataAdapter creates its SelectCommand on conn
                                            // from sql; Fill then runs it on the connection opened
                                            // above.
                                            SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                                            // Named parameter; the All Device text does not
                                            // reference it, as in the MySQL branch.
                                            da.SelectCommand.Parameters.AddWithValue("@groupname", groupname);

                                            DataTable logTable = new DataTable("log");
                                            da.Fill(logTable);
                                            dataGridView4.DataSource = logTable;
                                            dataGridView4.Columns[0].HeaderText = "Group Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";

                                            // The same 293, 293, 294 split as the MySQL branch, so
                                            // changing the server kind in databaseinfo leaves the
                                            // layout as it was.
                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;
                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;

                                            // ex.ToString() carries the exception type, message
                                            // and stack trace, and the question is appended right
                                            // after it in the same box.
                                            result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (result == DialogResult.Yes)
                                            {
                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();

                                            }
                                            if (result == DialogResult.No)
                                            {
                                                MessageBox.Show("Good bye");
                                                // As in the MySQL branch, the reader loop continues
                                                // once Close returns.
                                                this.Close();


                                            }
                                        }
                                        finally { if (conn != null) conn.Close(); }

                                    }
                                }
                                else
                                {
                                    // When the flag is not "1", the data is read from the same
                                    // Access file that holds databaseinfo.
                                    string sql = "";
                                    // Microsoft.Jet.OLEDB.4.0 is available only to 32-bit
                                    // processes. Both this connection and the databaseinfo
                                    // connection need the application to run as 32-bit.
                                    String connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                    if (groupname == "All Device")
                                    {
                                        // In Access, TOP does not choose between equal values, so
                                        // every row tied with the last one on grouptime is also
                                        // returned and the grid can hold more rows than the chosen
                                        // size.
                                        sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo ORDER BY grouptime ";
                                    }
                                    else
                                    {
                                        // Same TOP and ascending order as the SQL Server text.
                                        // Access uses a single positional ? in place of
                                        // @groupname.
                                        sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where groupname= ? ORDER BY grouptime ";
                                    }
                                    // This second connection reads the same Access file while
                                    // ThisConnection still holds the databaseinfo reader open.
                                    OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                     OleDbCommand accessCommand =new OleDbCommand(sql,accessConnection);
                                    // OLE DB binds parameters by position, not by name. One value
                                    // is added for each ? in the text. The All Device text has no
                                    // placeholder, so nothing is added for it.
                                    if (groupname != "All Device")
                                    {
                                        accessCommand.Parameters.AddWithValue("?", groupname);
                                    }
                                    // Opened only after the command and its parameter are set up;
                                    // the try and finally around Fill below close it even when
                                    // Fill throws.
                                    accessConnection.Open();

                            // Text is already the default command type. Setting it after Open does
                            // not change how the query runs.
                            accessCommand.CommandType = CommandType.Text;

                            // The adapter takes accessCommand as its SelectCommand, with any ?
                            // value already attached.
                            OleDbDataAdapter da = new OleDbDataAdapter(accessCommand);

                            // Unlike the server branches, this table has no name; nothing here
                            // reads it by name.
                            DataTable logTable = new DataTable();
                            // If Fill throws, the exception leaves this branch after the close and
                            // is handled by the outer catch.
                            try { da.Fill(logTable); } finally { accessConnection.Close(); }
                            dataGridView4.DataSource = logTable;
                            // Same three-column group layout as the server branches, indexed after
                            // the binding above.
                            dataGridView4.Columns[0].HeaderText = "Group Name";
                            dataGridView4.Columns[1].HeaderText = "Time";
                            dataGridView4.Columns[2].HeaderText = "Current";

                            // The widths match the server branches, so the layout does not depend
                            // on which source answered.
                            dataGridView4.Columns[0].Width = 293;
                            dataGridView4.Columns[1].Width = 293;
                            dataGridView4.Columns[2].Width = 294;

                                }
                               

                            }
                        }
                        catch (Exception ex)
                        {
                            // Only failures that escape the inner catch blocks land here, for
                            // example from ExecuteReader, pduadd or the Access branch. Such an
                            // exception ends the while loop, so any databaseinfo rows not yet read
                            // are skipped. Only the message text is shown.
                            MessageBox.Show(ex.Message);
                        }
                        finally { ThisConnection.Close(); }
                    }
                }
                // In paged mode, levels "1" and "2" share this block: level "1" reads pduinfo by ip,
                // level "2" reads pduinfo2 by ip and lv3name. The single | evaluates both string
                // comparisons, which has no side effect here.
                if (level == "1" | level == "2")
                {

                    // An empty deviceid skips the reload and leaves the label and grid unchanged.
                    if (deviceid != "")
                    {
                        // Only deviceid appears in the label, for both levels; the lv3name used by
                        // level "2" is not shown there.
                        label32.Text = "Hotname:         " + deviceid;

                        System.Data.OleDb.OleDbConnection ThisConnection = new System.Data.OleDb.OleDbConnection();


                        ThisConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                        // As in the group block, this Open runs before the try, so its failure is
                        // not reported by the catch below.
                        ThisConnection.Open();


                        try
                        {
                            System.Data.OleDb.OleDbCommand ThisCommand = new System.Data.OleDb.OleDbCommand();

                            //Note that we use the Command Type Text
                            ThisCommand.CommandType = System.Data.CommandType.Text;


                            ThisCommand.Connection = ThisConnection;
                            ThisCommand.CommandText = "SELECT * FROM databaseinfo ";

                            // The reader is walked once; every row with flag "1" and a known kind
                            // gets its own query and rebinding, just as for groups.
                            System.Data.OleDb.OleDbDataReader ThisReader = ThisCommand.ExecuteReader();


                            System.Data.DataTable ThisDataTable = new System.Data.DataTable();

                            int nfields = ThisReader.FieldCount;
                            int i;
                            //Adding the columns to data table

                            for (i = 0; i < nfields; i++)
                            {
                                //Add the columns as defined in the Table
                                string columnName = ThisReader.GetName(i);

                                ThisDataTable.Columns.Add(columnName);
                            }


                            while (ThisReader.Read())
                            {
                                // Same positional layout of databaseinfo as in the group branch
                                // above: kind, server, database, user, password, flag.
                                if (ThisReader[5].ToString() == "1")
                                {
                                    // Level decides the table inside each branch, so the same
                                    // connection handling serves both pduinfo and pduinfo2.
                                    if (ThisReader[0].ToString() == "mysql")
                                    {
                                        string serverConnectionString;
                                        MySqlConnection conn = null;
                                        // As in the group branches, this try covers connecting,
                                        // querying, binding and the column layout.
                                        try
                                        {
                                            serverConnectionString = "server=" + ThisReader[1].ToString() + ";uid=" + ThisReader[3].ToString() + ";pwd=" + ThisReader[4].ToString() + ";database=" + ThisReader[2].ToString();
                                            conn = new MySqlConnection(serverConnectionString);
                                            MySqlCommand cmd = conn.CreateCommand();
                                            conn.Open();


                                            // deviceid is matched against the ip column. The seven
                                            // selected columns map one-to-one onto the headers and
                                            // widths below, so any change to this list must be
                                            // mirrored there. As with the group query, LIMIT comes
                                            // after the ascending time order.
                                            string sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @ip ORDER BY pdudate LIMIT " + comboBox2.SelectedItem.ToString();
                                            // The paged level "2" text always selects the three
                                            // pduinfo2 columns pduname, pdutime and curent; unlike
                                            // the "ALL" path, it never consults pduadd.
                                            if (level == "2")
                                                sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime LIMIT " + comboBox2.SelectedItem.ToString();
                                            MySqlDataAdapter da = new MySqlDataAdapter(sql, conn);
                                            da.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                            // @pduname is added for level "1" as well; that text
                                            // has no such placeholder, so the value plays no part
                                            // in its filter.
                                            da.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                            DataTable logTable = new DataTable("log");
                                            da.Fill(logTable);
                                            // Binding comes first so that the seven generated
                                            // columns exist before they are indexed.
                                            dataGridView4.DataSource = logTable;

                                            // Only level "1" is relabelled and resized; for level
                                            // "2" the grid keeps the column names pduname, pdutime
                                            // and curent as headers, with default widths.
                                            if (level == "1")
                                            {
                                            // Headers follow the select list position by position:
                                            // pdudate is Date, pducurrent is Current, pduv is
                                            // Voltage, pdufreq is Freq., pdupf is PF, pdutemp is
                                            // Temp. and pduhumidity is Humidity.
                                            dataGridView4.Columns[0].HeaderText = "Date";
                                            dataGridView4.Columns[1].HeaderText = "Current";
                                            dataGridView4.Columns[2].HeaderText = "Voltage";
                                            dataGridView4.Columns[3].HeaderText = "Freq.";
                                            dataGridView4.Columns[4].HeaderText = "PF";
                                            dataGridView4.Columns[5].HeaderText = "Temp.";
                                            dataGridView4.Columns[6].HeaderText = "Humidity";

                                            // The first column, the date, is the widest at 170
                                            // pixels.
                                            dataGridView4.Columns[0].Width = 170;
                                            dataGridView4.Columns[1].Width = 120;
                                            dataGridView4.Columns[2].Width = 150;
                                            dataGridView4.Columns[3].Width = 140;
                                            dataGridView4.Columns[4].Width = 100;
                                            dataGridView4.Columns[5].Width = 100;
                                            dataGridView4.Columns[6].Width = 100;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;

                                            // The same prompt as the group branches, with the
                                            // whole exception text and a Yes/No choice.
                                            result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                                        finally { if (conn != null) conn.Close(); }
                                    }
                                    else if (ThisReader[0].ToString() == "mssql")
                                    {
                                        string serverConnectionString;
                                        SqlConnection conn = null;
                                        try
                                        {
                                            // The same string as the MySQL branch, read by
                                            // SqlClient through the synonyms noted in the group
                                            // block.
                                            serverConnectionString = "server=" + ThisReader[1].ToString() + ";uid=" + ThisReader[3].ToString() + ";pwd=" + ThisReader[4].ToString() + ";database=" + ThisReader[2].ToString();
                                            conn = new SqlConnection(serverConnectionString);
                                            SqlCommand cmd = conn.CreateCommand();
                                            conn.Open();

                                            // TOP with ORDER BY pdudate ascending gives the
                                            // earliest readings for this ip.
                                            string sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @ip ORDER BY pdudate ";
                                            // For level "2" the SQL Server text selects the same
                                            // three pduinfo2 columns as MySQL, with TOP before the
                                            // list instead of LIMIT at the end.
                                            if (level == "2")
                                                sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pduname,pdutime,curent from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime ";
                                            SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                                            da.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                            // As in the MySQL branch, the level "1" text has no
                                            // @pduname, so this value only matters for level "2".
                                            da.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                            DataTable logTable = new DataTable("log");
                                            da.Fill(logTable);
                                            dataGridView4.DataSource = logTable;
                                            // Level "2" again keeps the default headers and widths
                                            // of its three columns.
                                            if (level == "1")
                                            {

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
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;

                                            result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                                        finally { if (conn != null) conn.Close(); }


                                    }

                                }
                                else
                                {
                                    String connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                    // Same column list as the server texts, so the same seven
                                    // headers and widths apply. The single ? takes deviceid.
                                    String sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= ? ORDER BY pdudate ";
                                    // Both Access texts use TOP with ascending order, so, as with
                                    // groups, a page holds the earliest readings, and dates tied
                                    // at the cut-off can add rows.
                                    if (level == "2")
                                        sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pduname,pdutime,curent from pduinfo2 where ip= ? AND pduname= ? ORDER BY pdutime ";
                                   
                                                                OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                                                OleDbCommand  accessCommand = new OleDbCommand(sql,accessConnection);
                                    // One positional value for each ? in the text: deviceid, and
                                    // for level "2" the input's name.
                                    accessCommand.Parameters.AddWithValue("?", deviceid);
                                    // Adding lv3name second keeps it bound to pduname, since the
                                    // first ? in the level "2" text stands for ip.
                                    if (level == "2") accessCommand.Parameters.AddWithValue("?", lv3name);
                                    // Opened after the parameters are in place; Fill below runs on
                                    // this open connection.
                                    accessConnection.Open();

                                    accessCommand.CommandType = CommandType.Text;

                                    OleDbDataAdapter da = new OleDbDataAdapter(accessCommand);

                            DataTable logTable = new DataTable();
                            // The finally closes the Access connection whether or not Fill
                            // succeeds.
                            try { da.Fill(logTable); } finally { accessConnection.Close(); }
                           
                            dataGridView4.DataSource = logTable;
                            // As in the server branches, level "2" leaves the three pduinfo2
                            // columns with their own names as headers.
                            if (level == "1")
                            {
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
                            }
                                }
                               

                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the message is shown here, without the settings prompt that the
                            // inner catch blocks offer.
                            MessageBox.Show(ex.Message);
                        }
                        finally { ThisConnection.Close(); }
                    }
                }
            }
            else
            {
                
                // With "ALL", the same sources are queried with no row limit. The filtered queries
                // sort newest first (DESC), the reverse of the paged TOP queries. The unfiltered
                // All Device query has no ORDER BY.
                if (level == "0")
                {

                    // As in the paged path, an empty groupname leaves label32 and the grid
                    // unchanged.
                    if (groupname != "")
                    {
                        label32.Text = "Hotname:         " + groupname;

                        System.Data.OleDb.OleDbConnection ThisConnection = new System.Data.OleDb.OleDbConnection();


                        ThisConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                        // Open again comes before the try, so a failure to open the Access file is
                        // not caught here.
                        ThisConnection.Open();


                        try
                        {
                            System.Data.OleDb.OleDbCommand ThisCommand = new System.Data.OleDb.OleDbCommand();

                            //Note that we use the Command Type Text
                            ThisCommand.CommandType = System.Data.CommandType.Text;


                            ThisCommand.Connection = ThisConnection;
                            // The same databaseinfo read as in the paged path; only the history
                            // queries below differ.
                            ThisCommand.CommandText = "SELECT * FROM databaseinfo  ";

                            System.Data.OleDb.OleDbDataReader ThisReader = ThisCommand.ExecuteReader();


                            System.Data.DataTable ThisDataTable = new System.Data.DataTable();

                            int nfields = ThisReader.FieldCount;
                            int i;
                            //Adding the columns to data table

                            for (i = 0; i < nfields; i++)
                            {
                                //Add the columns as defined in the Table
                                string columnName = ThisReader.GetName(i);

                                ThisDataTable.Columns.Add(columnName);
                            }


                            while (ThisReader.Read())
                            {
                                // The flag is compared as text, so the stored value must render
                                // exactly as "1"; a DBNull flag renders as an empty string and
                                // sends the row to the Access branch.
                                if (ThisReader[5].ToString() == "1")
                                {
                                    if (ThisReader[0].ToString() == "mysql")
                                    {
                                        string serverConnectionString;
                                        MySqlConnection conn = null;

                                        try
                                        {
                                            serverConnectionString = "server=" + ThisReader[1].ToString() + ";uid=" + ThisReader[3].ToString() + ";pwd=" + ThisReader[4].ToString() + ";database=" + ThisReader[2].ToString();
                                            conn = new MySqlConnection(serverConnectionString);

                                            MySqlCommand cmd = conn.CreateCommand();
                                            conn.Open();
                                            String sql = "";
                                            if (groupname == "All Device")
                                            {
                                                // No filter and no limit: the whole groupinfo table
                                                // is loaded, in whatever order the server returns
                                                // it.
                                                sql = "Select * from groupinfo";
                                            }
                                            else
                                            {
                                                // Newest first, the reverse of the paged group
                                                // queries.
                                                sql = "Select * from groupinfo where groupname= @groupname ORDER BY grouptime DESC";
                                            }
                                            MySqlDataAdapter da = new MySqlDataAdapter(sql, conn);
                                            // Not referenced by the All Device text; matched by
                                            // name otherwise.
                                            da.SelectCommand.Parameters.AddWithValue("@groupname", groupname);

                                            // With no limit, Fill loads every matching row into
                                            // the DataTable before the grid shows any of them.
                                            DataTable logTable = new DataTable("log");
                                            da.Fill(logTable);
                                            dataGridView4.DataSource = logTable;

                                            // The same three-column labels as the paged group
                                            // view, so switching to "ALL" changes only the rows
                                            // and their order.
                                            dataGridView4.Columns[0].HeaderText = "Group Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";

                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;

                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;

                                            result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                                        finally { if (conn != null) conn.Close(); }
                                    }
                                    else if (ThisReader[0].ToString() == "mssql")
                                    {
                                        string serverConnectionString;
                                        SqlConnection conn = null;

                                        try
                                        {
                                            serverConnectionString = "server=" + ThisReader[1].ToString() + ";uid=" + ThisReader[3].ToString() + ";pwd=" + ThisReader[4].ToString() + ";database=" + ThisReader[2].ToString();
                                            conn = new SqlConnection(serverConnectionString);
                                            SqlCommand cmd = conn.CreateCommand();
                                            conn.Open();

                                            String sql = "";
                                            if (groupname == "All Device")
                                            {
                                                // Without TOP the SQL Server text is identical to
                                                // the MySQL one, since neither row limit syntax is
                                                // needed.
                                                sql = "Select * from groupinfo";
                                            }
                                            else
                                            {
                                                sql = "Select * from groupinfo where groupname= @groupname ORDER BY grouptime DESC";
                                            }

                                            SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                                            da.SelectCommand.Parameters.AddWithValue("@groupname", groupname);

                                            DataTable logTable = new DataTable("log");
                                            da.Fill(logTable);
                                            dataGridView4.DataSource = logTable;
                                            dataGridView4.Columns[0].HeaderText = "Group Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";

                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;
                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;

                                            result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                                        finally { if (conn != null) conn.Close(); }

                                    }
                                }
                                else
                                {
                                    String sql = "";
                                    String connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                    if (groupname == "All Device")
                                    {
                                        // Same unfiltered, unordered load as the server branches.
                                        sql = "Select * from groupinfo";
                                    }
                                    else
                                    {
                                        // With no TOP, the Access text is the same as the server
                                        // texts apart from the ? marker, so its row order matches
                                        // theirs.
                                        sql = "Select * from groupinfo where groupname= ? ORDER BY grouptime DESC";
                                    }
                                   
                                    OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                                                OleDbCommand  accessCommand = new OleDbCommand(sql,accessConnection);
                                    // No ? in the All Device text, so no positional value is added
                                    // for it.
                                    if (groupname != "All Device")
                                    {
                                        accessCommand.Parameters.AddWithValue("?", groupname);
                                    }
                                    accessConnection.Open();

                                    accessCommand.CommandType = CommandType.Text;

                                    OleDbDataAdapter da = new OleDbDataAdapter(accessCommand);

                            DataTable logTable = new DataTable();
                            try { da.Fill(logTable); } finally { accessConnection.Close(); }
                            // Rebinding comes before relabelling again, since the three columns
                            // exist only once the table is bound.
                            dataGridView4.DataSource = logTable;
                            dataGridView4.Columns[0].HeaderText = "Group Name";
                            dataGridView4.Columns[1].HeaderText = "Time";
                            dataGridView4.Columns[2].HeaderText = "Current";

                            dataGridView4.Columns[0].Width = 293;
                            dataGridView4.Columns[1].Width = 293;
                            dataGridView4.Columns[2].Width = 294;
                                }
                               

                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        finally { ThisConnection.Close(); }
                    }
                }
                // Under "ALL", levels "1" and "2" take separate paths. Level "2" below reads
                // pduinfo2 instead of pduinfo.
                if (level == "1")
                {

                    // Level "1" under "ALL" reads only pduinfo; lv3name plays no part in this
                    // block.
                    if (deviceid != "")
                    {
                        label32.Text = "Hotname:         " + deviceid;

                        System.Data.OleDb.OleDbConnection ThisConnection = new System.Data.OleDb.OleDbConnection();


                        ThisConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                        ThisConnection.Open();


                        try
                        {
                            System.Data.OleDb.OleDbCommand ThisCommand = new System.Data.OleDb.OleDbCommand();

                            //Note that we use the Command Type Text
                            ThisCommand.CommandType = System.Data.CommandType.Text;


                            ThisCommand.Connection = ThisConnection;
                            ThisCommand.CommandText = "SELECT * FROM databaseinfo ";

                            System.Data.OleDb.OleDbDataReader ThisReader = ThisCommand.ExecuteReader();


                            System.Data.DataTable ThisDataTable = new System.Data.DataTable();

                            int nfields = ThisReader.FieldCount;
                            int i;
                            //Adding the columns to data table

                            for (i = 0; i < nfields; i++)
                            {
                                //Add the columns as defined in the Table
                                string columnName = ThisReader.GetName(i);

                                ThisDataTable.Columns.Add(columnName);
                            }


                            while (ThisReader.Read())
                            {
                                if (ThisReader[5].ToString() == "1")
                                {
                                    if (ThisReader[0].ToString() == "mysql")
                                    {
                                        string serverConnectionString;
                                        MySqlConnection conn = null;
                                        try
                                        {
                                            serverConnectionString = "server=" + ThisReader[1].ToString() + ";uid=" + ThisReader[3].ToString() + ";pwd=" + ThisReader[4].ToString() + ";database=" + ThisReader[2].ToString();
                                            conn = new MySqlConnection(serverConnectionString);

                                            MySqlCommand cmd = conn.CreateCommand();
                                            conn.Open();

                                            // All rows for this ip, newest first, with the same
                                            // seven columns as the paged device query.
                                            string sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @ip ORDER BY pdudate DESC";
                                            // Only @ip is added here, the single placeholder in
                                            // the text.
                                            MySqlDataAdapter da = new MySqlDataAdapter(sql, conn);
                                            da.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                            DataTable logTable = new DataTable("log");
                                            da.Fill(logTable);
                                            dataGridView4.DataSource = logTable;
                                            // The same seven labels as the paged device view, in
                                            // the same select order.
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
                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;

                                            result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                                        finally { if (conn != null) conn.Close(); }
                                    }
                                    else if (ThisReader[0].ToString() == "mssql")
                                    {
                                        string serverConnectionString;
                                        SqlConnection conn = null;
                                        try
                                        {
                                            serverConnectionString = "server=" + ThisReader[1].ToString() + ";uid=" + ThisReader[3].ToString() + ";pwd=" + ThisReader[4].ToString() + ";database=" + ThisReader[2].ToString();
                                            conn = new SqlConnection(serverConnectionString);
                                            SqlCommand cmd = conn.CreateCommand();
                                            conn.Open();

                                            // With no row limit, the SQL Server text is the same
                                            // as the MySQL one, character for character.
                                            string sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @ip ORDER BY pdudate DESC";
                                            SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                                            da.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                            DataTable logTable = new DataTable("log");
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
                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;

                                            result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                                        finally { if (conn != null) conn.Close(); }


                                    }

                                }
                                else
                                {
                                    String connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";

                                    // Same text as the server branches with a positional ? for
                                    // deviceid.
                                    String sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= ? ORDER BY pdudate DESC";
                                                   OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                                     OleDbCommand  accessCommand = new OleDbCommand(sql,accessConnection);
                                    accessCommand.Parameters.AddWithValue("?", deviceid);
                                    // Opened after the parameter is added; the finally around Fill
                                    // below closes it.
                                    accessConnection.Open();

                                    accessCommand.CommandType = CommandType.Text;

                                    OleDbDataAdapter da = new OleDbDataAdapter(accessCommand);

                            DataTable logTable = new DataTable();
                            try { da.Fill(logTable); } finally { accessConnection.Close(); }
                           
                            // The same seven-column labels and widths as the server branches
                            // follow the binding.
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
                                }
                               

                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        finally { ThisConnection.Close(); }
                    }
                }
                // Under "ALL", level "2" shows one named entry of a device from pduinfo2, filtered
                // by deviceid and lv3name.
                if (level == "2")
                {
                    // An empty deviceid skips this block, even when lv3name is set.
                    if (deviceid != "")
                    {
                        // As for level "1", the label shows deviceid only.
                        label32.Text = "Hotname:         " + deviceid;

                        System.Data.OleDb.OleDbConnection ThisConnection = new System.Data.OleDb.OleDbConnection();


                        ThisConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                        ThisConnection.Open();


                        try
                        {
                            System.Data.OleDb.OleDbCommand ThisCommand = new System.Data.OleDb.OleDbCommand();

                            //Note that we use the Command Type Text
                            ThisCommand.CommandType = System.Data.CommandType.Text;


                            ThisCommand.Connection = ThisConnection;
                            ThisCommand.CommandText = "SELECT * FROM databaseinfo ";

                            System.Data.OleDb.OleDbDataReader ThisReader = ThisCommand.ExecuteReader();


                            System.Data.DataTable ThisDataTable = new System.Data.DataTable();

                            int nfields = ThisReader.FieldCount;
                            int i;
                            //Adding the columns to data table

                            for (i = 0; i < nfields; i++)
                            {
                                //Add the columns as defined in the Table
                                string columnName = ThisReader.GetName(i);

                                ThisDataTable.Columns.Add(columnName);
                            }


                            while (ThisReader.Read())
                            {
                                if (ThisReader[5].ToString() == "1")
                                {
                                    if (ThisReader[0].ToString() == "mysql")
                                    {
                                        string serverConnectionString;
                                        MySqlConnection conn = null;
                                        // This try also covers the pduadd call below, so an
                                        // exception from it is answered with the settings prompt
                                        // like a database failure.
                                        try
                                        {
                                            serverConnectionString = "server=" + ThisReader[1].ToString() + ";uid=" + ThisReader[3].ToString() + ";pwd=" + ThisReader[4].ToString() + ";database=" + ThisReader[2].ToString();
                                            conn = new MySqlConnection(serverConnectionString);

                                            MySqlCommand cmd = conn.CreateCommand();
                                            conn.Open();

                                            

                                            // pduadd is called with deviceid for each databaseinfo
                                            // row reaching this branch, while that row's
                                            // connection is already open. Any result other than
                                            // "N/A" selects the seven-column view from pduinfo2.
                                            // "N/A" selects the three-column current view. Both
                                            // views filter on the same ip and pduname.
                                            if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A")
                                            {
                                                // Seven columns filtered by ip and pduname, newest
                                                // first. The header and width indexes below follow
                                                // this column order.
                                                string sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= @ip AND pduname=@pduname ORDER BY pdutime DESC";
                                                MySqlDataAdapter da = new MySqlDataAdapter(sql, conn);
                                                da.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                                // lv3name is bound to @pduname; the filter uses both
                                                // values together.
                                                da.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                                DataTable logTable = new DataTable("log");
                                                da.Fill(logTable);
                                                dataGridView4.DataSource = logTable;
                                                // Headers follow the select list: pduname is Name,
                                                // pdutime is Time, pdukw is Kw, pdukwh is Kwh, pduv
                                                // is V, pdua is A and pdupf is PF.
                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                dataGridView4.Columns[2].HeaderText = "Kw";
                                                dataGridView4.Columns[3].HeaderText = "Kwh";
                                                dataGridView4.Columns[4].HeaderText = "V";
                                                dataGridView4.Columns[5].HeaderText = "A";
                                                dataGridView4.Columns[6].HeaderText = "PF";

                                                // The same 170, 120, 150, 140, 100, 100, 100 widths
                                                // as the pduinfo view, so Name gets the widest
                                                // column here.
                                                dataGridView4.Columns[0].Width = 170;
                                                dataGridView4.Columns[1].Width = 120;
                                                dataGridView4.Columns[2].Width = 150;
                                                dataGridView4.Columns[3].Width = 140;
                                                dataGridView4.Columns[4].Width = 100;
                                                dataGridView4.Columns[5].Width = 100;
                                                dataGridView4.Columns[6].Width = 100;
                                            }
                                            else
                                            {
                                                // Three-column view for the "N/A" case, selecting
                                                // the column curent as spelled in the table.
                                                string sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @ip AND pduname=@pduname ORDER BY pdutime DESC";
                                                // Both pduinfo2 texts share the WHERE clause and
                                                // ORDER BY, so only the column list and the layout
                                                // change with the pduadd result.
                                                MySqlDataAdapter da = new MySqlDataAdapter(sql, conn);
                                                da.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                                da.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                                DataTable logTable = new DataTable("log");
                                                da.Fill(logTable);
                                                dataGridView4.DataSource = logTable;
                                                // Only three headers are set, one per selected
                                                // column.
                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                dataGridView4.Columns[2].HeaderText = "Current";
                                                // The three-column widths again total 880 pixels,
                                                // matching the seven-column layout.
                                                dataGridView4.Columns[0].Width = 293;
                                                dataGridView4.Columns[1].Width = 293;
                                                dataGridView4.Columns[2].Width = 294;

                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;

                                            result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                                        finally { if (conn != null) conn.Close(); }
                                    }
                                    else if (ThisReader[0].ToString() == "mssql")
                                    {
                                        string serverConnectionString;
                                        SqlConnection conn = null;
                                        // As in the MySQL branch, the pduadd call falls inside
                                        // this try, so its exceptions reach the settings prompt.
                                        try
                                        {
                                            serverConnectionString = "server=" + ThisReader[1].ToString() + ";uid=" + ThisReader[3].ToString() + ";pwd=" + ThisReader[4].ToString() + ";database=" + ThisReader[2].ToString();
                                            conn = new SqlConnection(serverConnectionString);
                                            SqlCommand cmd = conn.CreateCommand();
                                            conn.Open();



                                            // Same pduadd check as the MySQL branch, repeated for
                                            // each databaseinfo row that reaches here.
                                            if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A")
                                            {
                                                // The same text as the MySQL branch; with no row
                                                // limit, the two dialects need no difference.
                                                string sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= @ip AND pduname=@pduname ORDER BY pdutime DESC";
                                                SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                                                da.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                                da.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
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

                                                dataGridView4.Columns[0].Width = 170;
                                                dataGridView4.Columns[1].Width = 120;
                                                dataGridView4.Columns[2].Width = 150;
                                                dataGridView4.Columns[3].Width = 140;
                                                dataGridView4.Columns[4].Width = 100;
                                                dataGridView4.Columns[5].Width = 100;
                                                dataGridView4.Columns[6].Width = 100;
                                            }
                                            else
                                            {
                                                string sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @ip AND pduname=@pduname ORDER BY pdutime DESC";
                                                SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                                                da.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                                da.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                                DataTable logTable = new DataTable("log");
                                                da.Fill(logTable);
                                                dataGridView4.DataSource = logTable;
                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                dataGridView4.Columns[2].HeaderText = "Current";
                                                dataGridView4.Columns[0].Width = 293;
                                                dataGridView4.Columns[1].Width = 293;
                                                dataGridView4.Columns[2].Width = 294;

                                            }


                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;

                                            result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                                        finally { if (conn != null) conn.Close(); }


                                    }

                                }
                                else
                                {
                                    // No connection is open yet when pduadd is called here; the
                                    // Access connection is created only after its result picks a
                                    // query.
                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                    // The Access branch makes the same pduadd check once, before
                                    // choosing which pduinfo2 query to run.
                                    if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A")
                                    {
                                        // Two positional ? marks. deviceid must be added before
                                        // lv3name so that they bind to ip and pduname in that
                                        // order.
                                        string sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= ? AND pduname=? ORDER BY pdutime DESC";
                                        OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                     OleDbCommand  accessCommand = new OleDbCommand(sql,accessConnection);
                                    accessCommand.Parameters.AddWithValue("?", deviceid);
                                    accessCommand.Parameters.AddWithValue("?", lv3name);
                                    // Opened after both values are added; the finally around Fill
                                    // below closes it even when Fill throws.
                                    accessConnection.Open();

                                    accessCommand.CommandType = CommandType.Text;

                                    OleDbDataAdapter da = new OleDbDataAdapter(accessCommand);

                                 DataTable logTable = new DataTable();
                            try { da.Fill(logTable); } finally { accessConnection.Close(); }
                                        // Binding comes before the seven labels, as in the server
                                        // branches.
                                        dataGridView4.DataSource = logTable;
                                        dataGridView4.Columns[0].HeaderText = "Name";
                                        dataGridView4.Columns[1].HeaderText = "Time";
                                        dataGridView4.Columns[2].HeaderText = "Kw";
                                        dataGridView4.Columns[3].HeaderText = "Kwh";
                                        dataGridView4.Columns[4].HeaderText = "V";
                                        dataGridView4.Columns[5].HeaderText = "A";
                                        dataGridView4.Columns[6].HeaderText = "PF";

                                        // Name gets 120 and Time 170 here; the total is still 880
                                        // pixels.
                                        dataGridView4.Columns[0].Width = 120;
                                        dataGridView4.Columns[1].Width = 170;
                                        dataGridView4.Columns[2].Width = 150;
                                        dataGridView4.Columns[3].Width = 140;
                                        dataGridView4.Columns[4].Width = 100;
                                        dataGridView4.Columns[5].Width = 100;
                                        dataGridView4.Columns[6].Width = 100;
                                    }
                                    else
                                    {
                                        // The same WHERE clause and order as the seven-column
                                        // text, with the three-column list.
                                        String sql = "Select pduname,pdutime,curent from pduinfo2 where ip= ? AND pduname=? ORDER BY pdutime DESC";
                                        OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                     OleDbCommand  accessCommand = new OleDbCommand(sql,accessConnection);
                                    // Same positional order as above: ip first, then pduname.
                                    accessCommand.Parameters.AddWithValue("?", deviceid);
                                    accessCommand.Parameters.AddWithValue("?", lv3name);
                                    accessConnection.Open();

                                    accessCommand.CommandType = CommandType.Text;

                                    OleDbDataAdapter da = new OleDbDataAdapter(accessCommand);

                            DataTable logTable = new DataTable();
                            try { da.Fill(logTable); } finally { accessConnection.Close(); }
                                        dataGridView4.DataSource = logTable;
                                        dataGridView4.Columns[0].HeaderText = "Name";
                                        dataGridView4.Columns[1].HeaderText = "Time";
                                        dataGridView4.Columns[2].HeaderText = "Current";
                                        // The three-column split of 293, 293 and 294 is the same
                                        // one the server branches use for the "N/A" case.
                                        dataGridView4.Columns[0].Width = 293;
                                        dataGridView4.Columns[1].Width = 293;
                                        dataGridView4.Columns[2].Width = 294;

                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // As in the other outer catch blocks, an exception here ends the loop
                            // over databaseinfo rows, and only its message is shown.
                            MessageBox.Show(ex.Message);
                        }
                        finally { ThisConnection.Close(); }
                    }
                }
            }

        }
    }
}
