/*
 * Rebuilds the data log grid, dataGridView4, when a page size is picked in comboBox2. The handler
 * lets the data log tab load the full log, resets the page label to 1 and derives the page count
 * from that row count. It then reads the settings rows of the local Access file and, for each row,
 * queries MySQL, SQL Server or that same file, rebinding the grid and setting its headers and
 * widths. The form's level picks groupinfo, pduinfo or pduinfo2, filtered by groupname, deviceid
 * and lv3name. A numeric size keeps the first n rows in time order; "ALL" keeps every row.
 */
using System;
using System.Data;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using SnmpSharpNet;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        /// <summary>
        /// Reads the form's level, groupname, deviceid and lv3name values and never changes them.
        /// comboBox2 must have a selected item when this runs, because SelectedItem.ToString() is
        /// called on it throughout. A level other than "0", "1" or "2", or an empty groupname or
        /// deviceid for the chosen level, skips every query below. The grid then keeps what the tab
        /// load put there, while the page labels are still updated.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {


            // The data log tab's own load runs first and fills dataGridView4 with the whole log of
            // the selection, which is what the pages below walk through. So the row count read
            // below is the size of that log.
            tabControl1_SelectedIndexChanged(sender, e);

            // Any page size change restarts paging at the first page. The capped queries below
            // load only page one, and "ALL" loads a single page that holds everything, so the grid
            // and this label agree.
            page.Text = "1";



            // Conn points at the local Access file that holds the databaseinfo settings table.
            // Only one of the level blocks below runs in a call, because each block tests a
            // different level value, so Conn is opened at most once and that block's finally
            // closes it.
            OleDbConnection Conn = new OleDbConnection();
            Conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            // These locals are shared by every level block. Each block assigns cmd, rd and tb
            // before using them, and since only one block runs per call, none of them carries a
            // value over from another branch.
            OleDbCommand cmd;
            OleDbDataReader rd;
            DataTable tb;
            int fieldcount;
            int j;
            string columnName;






            // The page count is worked out here, before any block below rebinds the grid. After a
            // capped query the grid would hold at most one page, and the count would come out as 1
            // or 0. Any item other than "ALL" must parse as an int. int.Parse sits outside every
            // try, so a non-numeric item ends the handler with an exception before any query runs.
            if (comboBox2.SelectedItem.ToString() != "ALL")
            {
                // Ceiling division with integers: a nonzero remainder means there is a last,
                // partly filled page. With 25 log rows and a page size of 10, 25 % 10 is 5, which
                // is above zero, so this branch is taken.
                if (int.Parse(dataGridView4.RowCount.ToString()) % int.Parse(comboBox2.SelectedItem.ToString()) > 0)
                {
                    // Continuing the example, 25 / 10 is 2 in integer division, plus 1 for the
                    // partial page, so countoage shows 3.
                    countoage.Text = (int.Parse(dataGridView4.RowCount.ToString()) / int.Parse(comboBox2.SelectedItem.ToString()) + 1).ToString();
                }

                else
                {
                    // Exact multiples need no extra page: 20 rows at size 10 give 20 % 10 = 0 and
                    // a count of 2. An empty log gives 0 % 10 = 0, so the count shown is 0.
                    countoage.Text = (int.Parse(dataGridView4.RowCount.ToString()) / int.Parse(comboBox2.SelectedItem.ToString())).ToString();

                }
            }
            else
            {
                // With "ALL" the whole log goes on one page, so the count is fixed at 1 whatever
                // the row count, including an empty log.
                countoage.Text = "1";
            }


            // Capped branch: every query here returns at most the selected number of rows, oldest
            // first. That is the first page of the log whose page count was computed above.
            if (comboBox2.SelectedItem.ToString() != "ALL")
            {
                // Group view. An empty groupname skips the whole block, leaving the grid as the
                // tab load filled it.
                if (level == "0")   //level1 root
                {
                    if (groupname != "")
                    {
                        // The label shows the selected group name after the "Hotname:" prefix; the
                        // device blocks below show deviceid in the same place.
                        label32.Text = "Hotname:         " + groupname;
                        // Opened in the try, so an exception from opening the local file is
                        // shown by the catch below.

                        try
                        {
                            Conn.Open();


                            cmd = new OleDbCommand();
                            cmd.CommandType = CommandType.Text;
                            cmd.Connection = Conn;

                            // Each databaseinfo row describes one data source. Going by the
                            // connection strings built below, column 1 is the server, 2 the
                            // database, 3 the user id and 4 the password. Column 0 is compared
                            // with "mysql" and "mssql", and column 5 with "1".
                            cmd.CommandText = "SELECT * FROM databaseinfo ";
                            rd = cmd.ExecuteReader();
                            tb = new DataTable();

                            // tb gets one column per databaseinfo field, named as the reader
                            // reports them; no rows are copied into it.
                            fieldcount = rd.FieldCount;
                            for (int i = 0; i < fieldcount; i++)
                            {
                                columnName = rd.GetName(i);
                                tb.Columns.Add(columnName);
                            }
                            // Every row of databaseinfo is handled in turn, and each handled row
                            // rebinds the grid. When several rows lead to a query, the last one
                            // decides what stays on screen. With no rows at all, the grid keeps
                            // the contents from the tab load.
                            while (rd.Read())
                            {
                                // A column 5 value of exactly "1" sends the query to the remote
                                // server named by the row; any other value, including an empty
                                // one, uses the local Access file. A row with "1" whose column 0
                                // is neither "mysql" nor "mssql" matches no branch and does
                                // nothing.
                                if (rd[5].ToString() == "1")
                                {
                                    if (rd[0].ToString() == "mysql")
                                    {
                                        try
                                        {

                                            // Built from the settings row in the order server,
                                            // uid, pwd, database, taking columns 1, 3, 4 and 2.
                                            // The values are joined in as they are read, so a
                                            // value holding a semicolon changes how the string
                                            // splits into keys.
                                            string serverConnectionString = "server=" + rd[1].ToString() + ";uid=" + rd[3].ToString() + ";pwd=" + rd[4].ToString() + ";database=" + rd[2].ToString() + "";
                                            MySqlConnection conn = new MySqlConnection(serverConnectionString);

                                            MySqlCommand command = conn.CreateCommand();

                                            // The remote connection is opened here, before the
                                            // query text is built. The finally around Fill below
                                            // is what closes it on the normal path.
                                            conn.Open();
                                            string sql = "";
                                            // The literal group name "All Device" stands for every
                                            // group. Its query has no where clause, and no
                                            // parameter is added for it below.
                                            if (groupname == "All Device")
                                            {
                                                // MySQL takes the row cap as LIMIT at the end of the
                                                // query. The SQL Server and Access queries put TOP n
                                                // right after SELECT. All take the earliest rows.
                                                sql = "Select * from groupinfo " + "ORDER BY grouptime LIMIT " + comboBox2.SelectedItem.ToString();
                                            }
                                            else
                                            {
                                                // The page size is joined into the SQL text, while
                                                // the group name goes in as the @groupname
                                                // parameter. With size 10 the text ends in "ORDER BY
                                                // grouptime LIMIT 10", so the ten earliest rows of
                                                // that group are returned.
                                                sql = "Select * from groupinfo where groupname= @groupname ORDER BY grouptime LIMIT " + comboBox2.SelectedItem.ToString();
                                            }

                                            // The adapter runs on the connection opened above. A
                                            // DataAdapter leaves an already open connection open
                                            // after Fill, so the explicit close in the finally is
                                            // needed.
                                            MySqlDataAdapter sda = new MySqlDataAdapter(sql, conn);
                                            // The parameter is added only for the named-group
                                            // text, which is the only form that contains
                                            // @groupname.
                                            if (groupname != "All Device")
                                            {
                                                sda.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                                            }


                                            // A new table on each pass, so rows from an earlier
                                            // databaseinfo row are not carried into this one.
                                            DataTable logTable = new DataTable("log");

                                            // The finally closes the remote connection whether or
                                            // not Fill succeeds. A Fill failure then reaches the
                                            // catch below and its settings prompt.
                                            try { sda.Fill(logTable); } finally { conn.Close(); }

                                            // Rebinding regenerates the grid's columns from
                                            // logTable. Because the query is SELECT *, the headers
                                            // set by index below follow groupinfo's own column
                                            // order. groupinfo must have at least three columns,
                                            // or the indexing throws into the catch below.
                                            dataGridView4.DataSource = logTable;


                                            dataGridView4.Columns[0].HeaderText = "Group Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";
                                            // The three widths add up to 293 + 293 + 294 = 880
                                            // pixels, the same total as the seven-column device
                                            // layouts.
                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;
                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;



                                            // The full exception text, stack trace included, is
                                            // shown with the question appended to it directly,
                                            // with no separator between them.
                                            result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                            // Yes opens the settings form without blocking, and
                                            // this handler carries on with the next databaseinfo
                                            // row.
                                            if (result == DialogResult.Yes)
                                            {
                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();
                                            }
                                            // No shows a farewell box and then closes this form.
                                            if (result == DialogResult.No)
                                            {
                                                MessageBox.Show("Good bye");
                                                this.Close();
                                            }
                                        }
                                    }
                                    else if (rd[0].ToString() == "mssql")
                                    {
                                        try
                                        {
                                            string serverConnectionString = "server=" + rd[1].ToString() + ";uid=" + rd[3].ToString() + ";pwd=" + rd[4].ToString() + ";database=" + rd[2].ToString() + "";
                                            SqlConnection conn = new SqlConnection(serverConnectionString);

                                            SqlCommand command = conn.CreateCommand();

                                            conn.Open();

                                            string sql = "";
                                            if (groupname == "All Device")
                                            {
                                                // With size 10 this yields "Select TOP 10 * from
                                                // groupinfo ORDER BY grouptime ", the ten earliest
                                                // rows across all groups.
                                                sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " " + "* from groupinfo " + "ORDER BY grouptime ";
                                            }
                                            else
                                            {
                                                sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " " + "* from groupinfo where groupname= @groupname ORDER BY grouptime ";
                                            }

                                            // SqlClient binds @groupname by name, so the name
                                            // added below must match the placeholder in the text
                                            // exactly.
                                            System.Data.SqlClient.SqlDataAdapter sda =
                      new System.Data.SqlClient.SqlDataAdapter(sql, conn);
                                            if (groupname != "All Device")
                                            {
                                                sda.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                                            }

                                            DataTable logTable = new DataTable("log");

                                            // As in the MySQL path, the finally closes the
                                            // connection that was opened before the adapter was
                                            // built.
                                            try { sda.Fill(logTable); } finally { conn.Close(); }

                                            dataGridView4.DataSource = logTable;


                                            // Same three headers and 880-pixel widths as the MySQL
                                            // group view; they rely on groupinfo's column order.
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



                                            // Same prompt as the MySQL path. Either answer leaves
                                            // the loop running, unless closing the form ends it.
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
                                    }
                                }
                                else
                                {
                                    // Local path: the same capped group queries go to the Access
                                    // file, using TOP n and a ? placeholder.
                                    String sql = "";
                                    // A second connection to the same file Conn points at. Conn is
                                    // still open here with its reader part way through the loop,
                                    // and this connection is opened and closed for each row that
                                    // reaches this path.
                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                    if (groupname == "All Device")
                                    {
                                        sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " " + "* from groupinfo " + "ORDER BY grouptime ";
                                    }
                                    else
                                    {
                                        // OleDb uses positional ? markers, so the value added
                                        // below is bound by its place in the parameter list, not
                                        // by the name given.
                                        sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " " + "* from groupinfo where groupname= ? ORDER BY grouptime ";

                                    }
                                    OleDbConnection conn = new OleDbConnection(connectionString);
                                    OleDbCommand accessCommand = new OleDbCommand(sql, conn);
                                    if (groupname != "All Device")
                                    {
                                        accessCommand.Parameters.AddWithValue("?", groupname);
                                    }
                                    // This path has no inner try. An open or Fill failure goes
                                    // straight to the outer catch, which shows only ex.Message and
                                    // offers no settings prompt. It also ends the loop over the
                                    // remaining databaseinfo rows.
                                    conn.Open();
                                    accessCommand.CommandType = CommandType.Text;
                                    // The adapter wraps accessCommand, so the parameter and open
                                    // connection set up above are the ones Fill uses.
                                    OleDbDataAdapter sda = new OleDbDataAdapter(accessCommand);
                                    //Creating a object to add the data from data adaptor via datatable
                                    DataTable logTable = new DataTable();
                                    //Adding data from the adaptor object to datatable
                                    try { sda.Fill(logTable); } finally { conn.Close(); }
                                    //Displaying the data in the datagridview

                                    dataGridView4.DataSource = logTable;


                                    // Same three headers and 880-pixel layout as the remote paths,
                                    // so the view looks alike whichever source answered.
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
                            // Catches failures from opening Conn, reading databaseinfo and the
                            // local Access path. Remote failures are caught by the inner handlers
                            // and do not reach here.
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            // Runs however the try ends, so Conn is closed before the handler goes
                            // on.
                            Conn.Close();
                        }
                    }

                }

                // In the capped branch, levels "1" and "2" share one block. Level "1" reads pduinfo
                // by ip, level "2" reads pduinfo2 by ip and lv3name.
                if (level == "1" || level == "2")
                {
                    // An empty deviceid skips the block. lv3name is not checked; at level "2" it
                    // is passed to the queries as it stands.
                    if (deviceid != "")
                    {
                        // The label shows the device id rather than a group name.
                        label32.Text = "Hotname:         " + deviceid;
                        // As at the group level, the open sits in the try, so a failure to
                        // open the local file is shown by the catch below.

                        try
                        {
                            Conn.Open();


                            cmd = new OleDbCommand();
                            cmd.CommandType = CommandType.Text;
                            cmd.Connection = Conn;

                            // Same settings read and per-row dispatch as the group view above;
                            // only the queries and grid layouts differ.
                            cmd.CommandText = "SELECT * FROM databaseinfo ";
                            rd = cmd.ExecuteReader();
                            tb = new DataTable();

                            fieldcount = rd.FieldCount;
                            for (int i = 0; i < fieldcount; i++)
                            {
                                columnName = rd.GetName(i);
                                tb.Columns.Add(columnName);
                            }
                            while (rd.Read())
                            {
                                // A value of "1" goes to a remote server, anything else to the
                                // local file, as in the group view.
                                if (rd[5].ToString() == "1")
                                {
                                    if (rd[0].ToString() == "mysql")
                                    {
                                        try
                                        {

                                            string serverConnectionString = "server=" + rd[1].ToString() + ";uid=" + rd[3].ToString() + ";pwd=" + rd[4].ToString() + ";database=" + rd[2].ToString() + "";
                                            MySqlConnection conn = new MySqlConnection(serverConnectionString);

                                            MySqlCommand command = conn.CreateCommand();

                                            conn.Open();


                                            // Level "1" query: the seven pduinfo columns for the
                                            // device's ip, oldest pdudate first. Level "2"
                                            // replaces this text on the next line before the
                                            // adapter is built.
                                            String sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo " + "where ip= @ip ORDER BY pdudate LIMIT " + comboBox2.SelectedItem.ToString();
                                            // Level "2" reads the three pduinfo2 columns for one
                                            // named item of the device, matched on both ip and
                                            // pduname, oldest pdutime first.
                                            if (level == "2")
                                                sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime LIMIT " + comboBox2.SelectedItem.ToString();

                                            MySqlDataAdapter sda = new MySqlDataAdapter(sql, conn);
                                            // deviceid fills @ip and lv3name fills @pduname; the
                                            // adapter binds both by name.
                                            sda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                            sda.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);


                                            DataTable logTable = new DataTable("log");

                                            try { sda.Fill(logTable); } finally { conn.Close(); }

                                            dataGridView4.DataSource = logTable;


                                            // Headers and widths are set only for level "1". At
                                            // level "2" the grid keeps the headers it generates
                                            // from the result's column names, pduname, pdutime and
                                            // curent, and its default widths.
                                            if (level == "1")
                                            {
                                            dataGridView4.Columns[0].HeaderText = "Date";
                                            dataGridView4.Columns[1].HeaderText = "Current";
                                            dataGridView4.Columns[2].HeaderText = "Voltage";
                                            dataGridView4.Columns[3].HeaderText = "Freq.";
                                            dataGridView4.Columns[4].HeaderText = "PF";
                                            dataGridView4.Columns[5].HeaderText = "Temp.";
                                            dataGridView4.Columns[6].HeaderText = "Humidity";


                                            // Widths total 170 + 120 + 150 + 140 + 100 + 100 + 100
                                            // = 880 pixels.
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



                                            // Same settings prompt as in the group view: Yes opens
                                            // databassetting, No closes the form.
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
                                    }
                                    else if (rd[0].ToString() == "mssql")
                                    {
                                        try
                                        {
                                            // SQL Server path for levels "1" and "2", mirroring
                                            // the MySQL one with TOP n after SELECT.
                                            string serverConnectionString = "server=" + rd[1].ToString() + ";uid=" + rd[3].ToString() + ";pwd=" + rd[4].ToString() + ";database=" + rd[2].ToString() + "";
                                            SqlConnection conn = new SqlConnection(serverConnectionString);

                                            SqlCommand command = conn.CreateCommand();

                                            conn.Open();

                                            // With size 20 the level "1" text starts "Select TOP
                                            // 20 pdudate,pducurrent, ..." and keeps the ascending
                                            // pdudate order.
                                            String sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " " + "pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo" + " where ip= @ip ORDER BY pdudate ";
                                            // Level "2" again swaps in the three-column pduinfo2
                                            // query. The swap must stay ahead of the adapter,
                                            // which copies the text when it is built.
                                            if (level == "2")
                                                sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pduname,pdutime,curent from pduinfo2 where ip= @ip AND pduname= @pduname ORDER BY pdutime ";



                                            System.Data.SqlClient.SqlDataAdapter sda =
                      new System.Data.SqlClient.SqlDataAdapter(sql, conn);
                                            // Both values are bound by name, so their order here
                                            // does not matter, unlike the OleDb paths.
                                            sda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                            sda.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);

                                            DataTable logTable = new DataTable("log");

                                            try { sda.Fill(logTable); } finally { conn.Close(); }

                                            dataGridView4.DataSource = logTable;

                                            // As in the MySQL path, level "2" keeps the generated
                                            // headers and default widths.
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
                                    }

                                }
                                else
                                {

                                    // Local Access path for levels "1" and "2". Unlike the remote
                                    // paths, level "2" here can show an eight-column pduinfo2
                                    // view.
                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";

                                    // At level "2" pduadd is called with this OID and deviceid.
                                    // Only a return of exactly "3" selects the eight-column
                                    // pduinfo2 view; level "1" and every other value fall back to
                                    // the seven pduinfo columns.
                                    if (level == "2" && pduadd(".1.3.6.1.4.1.17420.1.2.1.0", deviceid) == "3")
                                    {
                                        // The unit list of comboBox1 is rebuilt from scratch,
                                        // which also drops any earlier selection in it. The six
                                        // entries match the headers of grid columns 2 to 7 set
                                        // below. pduadd runs again for each local databaseinfo
                                        // row, so this list is rebuilt once per such row.
                                        comboBox1.Items.Clear();
                                        comboBox1.Items.Add("VA");
                                        comboBox1.Items.Add("Kw");
                                        comboBox1.Items.Add("Kwh");
                                        comboBox1.Items.Add("V");
                                        comboBox1.Items.Add("A");
                                        comboBox1.Items.Add("PF");
                                        // The column order sets the grid's column indexes.
                                        // pduname, pdutime, curent, pdukw, pdukwh, pduv, pdua and
                                        // pdupf map to Name, Time, VA, Kw, Kwh, V, A and PF. The
                                        // oldest rows come first, as in the pduinfo queries of this
                                        // branch and in the following pages (UpdateC600Log).
                                        String sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " " + "pduname,pdutime,curent,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2" + " where ip= ? AND pduname= ? ORDER BY pdutime";

                                        OleDbConnection conn = new OleDbConnection(connectionString);
                                        OleDbCommand accessCommand = new OleDbCommand(sql, conn);
                                        // Positional binding: deviceid is added first for ip and
                                        // lv3name second for pduname, in the order the ? markers
                                        // appear.
                                        accessCommand.Parameters.AddWithValue("?", deviceid);
                                        accessCommand.Parameters.AddWithValue("?", lv3name);
                                        // Opening before Fill means Fill leaves the connection
                                        // open, so the finally below is what closes it.
                                        conn.Open();
                                        accessCommand.CommandType = CommandType.Text;
                                        OleDbDataAdapter sda = new OleDbDataAdapter(accessCommand);
                                        //Creating a object to add the data from data adaptor via datatable
                                        DataTable logTable = new DataTable();
                                        //Adding data from the adaptor object to datatable
                                        try { sda.Fill(logTable); } finally { conn.Close(); }
                                        //Displaying the data in the datagridview

                                        dataGridView4.DataSource = logTable;


                                        // Eight English headers set by index; they rely on the
                                        // select list order above.
                                        dataGridView4.Columns[0].HeaderText = "Name";
                                        dataGridView4.Columns[1].HeaderText = "Time";
                                        dataGridView4.Columns[2].HeaderText = "VA";
                                        dataGridView4.Columns[3].HeaderText = "Kw";
                                        dataGridView4.Columns[4].HeaderText = "Kwh";
                                        dataGridView4.Columns[5].HeaderText = "V";
                                        dataGridView4.Columns[6].HeaderText = "A";
                                        dataGridView4.Columns[7].HeaderText = "PF";

                                        // Widths total 120 + 170 + 150 + 140 + 4 × 100 = 980
                                        // pixels, wider than the 880 of the seven-column views.
                                        dataGridView4.Columns[0].Width = 120;
                                        dataGridView4.Columns[1].Width = 170;
                                        dataGridView4.Columns[2].Width = 150;
                                        dataGridView4.Columns[3].Width = 140;
                                        dataGridView4.Columns[4].Width = 100;
                                        dataGridView4.Columns[5].Width = 100;
                                        dataGridView4.Columns[6].Width = 100;
                                        dataGridView4.Columns[7].Width = 100;

                                        // English headers are set first and replaced only when the
                                        // culture name matches exactly. Names such as "ru-RU" or
                                        // "zh-CN" match none of these tests and keep the English
                                        // headers.
                                        if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                        {


                                            // Russian headers replace all eight English ones; the
                                            // widths set above stay as they are.
                                            dataGridView4.Columns[0].HeaderText = "Имя";
                                            dataGridView4.Columns[1].HeaderText = "Время лога";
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
                                    }
                                    else
                                    {
                                        // Fallback for level "1", and for level "2" when pduadd
                                        // did not return "3": the seven pduinfo columns for the
                                        // device's ip. lv3name plays no part, so at level "2"
                                        // every item of a device shows the same rows.
                                        String sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " " + "pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo" + " where ip= ? ORDER BY pdudate ";


                                        OleDbConnection conn = new OleDbConnection(connectionString);
                                        OleDbCommand accessCommand = new OleDbCommand(sql, conn);
                                        // Only one ? marker, so only deviceid is added.
                                        accessCommand.Parameters.AddWithValue("?", deviceid);
                                        conn.Open();
                                        accessCommand.CommandType = CommandType.Text;
                                        OleDbDataAdapter sda = new OleDbDataAdapter(accessCommand);
                                        //Creating a object to add the data from data adaptor via datatable
                                        DataTable logTable = new DataTable();
                                        //Adding data from the adaptor object to datatable
                                        try { sda.Fill(logTable); } finally { conn.Close(); }
                                        //Displaying the data in the datagridview

                                        dataGridView4.DataSource = logTable;


                                        // Same seven headers as the remote level "1" views.
                                        dataGridView4.Columns[0].HeaderText = "Date";
                                        dataGridView4.Columns[1].HeaderText = "Current";
                                        dataGridView4.Columns[2].HeaderText = "Voltage";
                                        dataGridView4.Columns[3].HeaderText = "Freq.";
                                        dataGridView4.Columns[4].HeaderText = "PF";
                                        dataGridView4.Columns[5].HeaderText = "Temp.";
                                        dataGridView4.Columns[6].HeaderText = "Humidity";


                                        // Same 880-pixel layout as the remote seven-column views.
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
                            // Failures from pduadd in the local path also land here, because that
                            // call sits outside any inner try.
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            // Closes the settings connection whichever path the try took.
                            Conn.Close();
                        }
                    }




                }


            }
            else
            {

                // Uncapped branch: each query returns every matching row, so the page count above
                // is 1 and the grid holds the whole log.
                if (level == "0")   //level1 root
                {
                    if (groupname != "")
                    {

                        // Group label, as in the capped branch.
                        label32.Text = "Hotname:         " + groupname;

                        try
                        {
                            Conn.Open();


                            cmd = new OleDbCommand();
                            cmd.CommandType = CommandType.Text;
                            cmd.Connection = Conn;

                            // Same settings read as in the capped branch; the extra trailing space
                            // does not change the query.
                            cmd.CommandText = "SELECT * FROM databaseinfo  ";
                            rd = cmd.ExecuteReader();
                            tb = new DataTable();

                            fieldcount = rd.FieldCount;
                            for (int i = 0; i < fieldcount; i++)
                            {
                                columnName = rd.GetName(i);
                                tb.Columns.Add(columnName);
                            }
                            while (rd.Read())
                            {
                                // Remote or local is chosen by column 5, as before.
                                if (rd[5].ToString() == "1")
                                {
                                    if (rd[0].ToString() == "mysql")
                                    {
                                        try
                                        {

                                            string serverConnectionString = "server=" + rd[1].ToString() + ";uid=" + rd[3].ToString() + ";pwd=" + rd[4].ToString() + ";database=" + rd[2].ToString() + "";
                                            MySqlConnection conn = new MySqlConnection(serverConnectionString);

                                            MySqlCommand command = conn.CreateCommand();

                                            conn.Open();
                                            string sql = "";
                                            if (groupname == "All Device")
                                            {
                                                // For "All Device" the query has no ORDER BY, so the
                                                // row order is whatever the server returns. A named
                                                // group comes newest first.
                                                sql = "Select * from groupinfo";
                                            }
                                            else
                                            {
                                                // DESC puts the newest grouptime first, the opposite
                                                // of the capped branch's ascending order.
                                                sql = "Select * from groupinfo where groupname= @groupname ORDER BY grouptime DESC";
                                            }

                                            MySqlDataAdapter sda = new MySqlDataAdapter(sql, conn);
                                            if (groupname != "All Device")
                                            {
                                                sda.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                                            }


                                            DataTable logTable = new DataTable("log");

                                            // The finally closes the MySQL connection even when
                                            // Fill throws.
                                            try { sda.Fill(logTable); } finally { conn.Close(); }

                                            dataGridView4.DataSource = logTable;


                                            // Same three headers and 880-pixel layout as the
                                            // capped group view.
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



                                            // Same prompt: Yes opens the settings form, No closes
                                            // this form.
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
                                    }
                                    else if (rd[0].ToString() == "mssql")
                                    {
                                        try
                                        {
                                            string serverConnectionString = "server=" + rd[1].ToString() + ";uid=" + rd[3].ToString() + ";pwd=" + rd[4].ToString() + ";database=" + rd[2].ToString() + "";
                                            SqlConnection conn = new SqlConnection(serverConnectionString);

                                            SqlCommand command = conn.CreateCommand();

                                            conn.Open();

                                            string sql = "";
                                            if (groupname == "All Device")
                                            {
                                                // No row cap is needed, so the SQL Server text is
                                                // the same as the MySQL text.
                                                sql = "Select * from groupinfo";
                                            }
                                            else
                                            {
                                                sql = "Select * from groupinfo where groupname= @groupname ORDER BY grouptime DESC";
                                            }

                                            System.Data.SqlClient.SqlDataAdapter sda =
                      new System.Data.SqlClient.SqlDataAdapter(sql, conn);
                                            if (groupname != "All Device")
                                            {
                                                // Named binding, added only when the text holds
                                                // @groupname.
                                                sda.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                                            }

                                            DataTable logTable = new DataTable("log");

                                            try { sda.Fill(logTable); } finally { conn.Close(); }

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
                                    }
                                }
                                else
                                {
                                    String sql = "";
                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                    if (groupname == "All Device")
                                    {
                                        // Access gets the same text; only the placeholder differs
                                        // for the named group.
                                        sql = "Select * from groupinfo";
                                    }
                                    else
                                    {
                                        sql = "Select * from groupinfo where groupname= ? ORDER BY grouptime DESC";
                                    }
                                    OleDbConnection conn = new OleDbConnection(connectionString);
                                    OleDbCommand accessCommand = new OleDbCommand(sql, conn);
                                    if (groupname != "All Device")
                                    {
                                        // One positional value for the single ? marker.
                                        accessCommand.Parameters.AddWithValue("?", groupname);
                                    }
                                    // Failures from here on skip the settings prompt and reach the
                                    // outer catch.
                                    conn.Open();
                                    accessCommand.CommandType = CommandType.Text;
                                    OleDbDataAdapter sda = new OleDbDataAdapter(accessCommand);
                                    //Creating a object to add the data from data adaptor via datatable
                                    DataTable logTable = new DataTable();
                                    //Adding data from the adaptor object to datatable
                                    try { sda.Fill(logTable); } finally { conn.Close(); }
                                    //Displaying the data in the datagridview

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
                            // Shows only the message text, unlike the remote handlers.
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            Conn.Close();
                        }
                    }

                }


                // Uncapped device view for level "1". Level "2" has its own block below, unlike
                // the capped branch, where both share one block.
                if (level == "1")
                {
                    if (deviceid != "")
                    {

                        label32.Text = "Hotname:         " + deviceid;

                        try
                        {
                            // Opened inside the try, so a failure to open the local file reaches
                            // the catch of this block.
                            Conn.Open();


                            cmd = new OleDbCommand();
                            cmd.CommandType = CommandType.Text;
                            cmd.Connection = Conn;

                            cmd.CommandText = "SELECT * FROM databaseinfo ";
                            rd = cmd.ExecuteReader();
                            tb = new DataTable();

                            fieldcount = rd.FieldCount;
                            for (int i = 0; i < fieldcount; i++)
                            {
                                columnName = rd.GetName(i);
                                tb.Columns.Add(columnName);
                            }
                            while (rd.Read())
                            {
                                if (rd[5].ToString() == "1")
                                {
                                    if (rd[0].ToString() == "mysql")
                                    {
                                        try
                                        {

                                            string serverConnectionString = "server=" + rd[1].ToString() + ";uid=" + rd[3].ToString() + ";pwd=" + rd[4].ToString() + ";database=" + rd[2].ToString() + "";
                                            MySqlConnection conn = new MySqlConnection(serverConnectionString);

                                            MySqlCommand command = conn.CreateCommand();

                                            conn.Open();


                                            // All pduinfo rows for the ip, newest pdudate first,
                                            // with no row cap.
                                            String sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo " + "where ip= @ip ORDER BY pdudate DESC";

                                            MySqlDataAdapter sda = new MySqlDataAdapter(sql, conn);
                                            // deviceid is the only value bound; no pduname filter
                                            // applies at this level.
                                            sda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);


                                            DataTable logTable = new DataTable("log");

                                            try { sda.Fill(logTable); } finally { conn.Close(); }

                                            dataGridView4.DataSource = logTable;


                                            // Headers follow the seven columns of the select list,
                                            // index for index.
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
                                    }
                                    else if (rd[0].ToString() == "mssql")
                                    {
                                        try
                                        {
                                            string serverConnectionString = "server=" + rd[1].ToString() + ";uid=" + rd[3].ToString() + ";pwd=" + rd[4].ToString() + ";database=" + rd[2].ToString() + "";
                                            SqlConnection conn = new SqlConnection(serverConnectionString);

                                            SqlCommand command = conn.CreateCommand();

                                            conn.Open();

                                            // Same text as the MySQL query; without a cap no
                                            // dialect-specific syntax is needed.
                                            String sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo " + "where ip= @ip ORDER BY pdudate DESC";


                                            System.Data.SqlClient.SqlDataAdapter sda =
                      new System.Data.SqlClient.SqlDataAdapter(sql, conn);
                                            // Bound by name, as in the MySQL path.
                                            sda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);

                                            DataTable logTable = new DataTable("log");

                                            try { sda.Fill(logTable); } finally { conn.Close(); }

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
                                    }

                                }
                                else
                                {


                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";

                                    // Access gets the same text with a ? marker in place of @ip.
                                    String sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo " + "where ip= ? ORDER BY pdudate DESC";




                                    OleDbConnection conn = new OleDbConnection(connectionString);
                                    OleDbCommand accessCommand = new OleDbCommand(sql, conn);
                                    // Single positional value for the single marker.
                                    accessCommand.Parameters.AddWithValue("?", deviceid);
                                    conn.Open();
                                    accessCommand.CommandType = CommandType.Text;
                                    OleDbDataAdapter sda = new OleDbDataAdapter(accessCommand);
                                    //Creating a object to add the data from data adaptor via datatable
                                    DataTable logTable = new DataTable();
                                    //Adding data from the adaptor object to datatable
                                    try { sda.Fill(logTable); } finally { conn.Close(); }
                                    //Displaying the data in the datagridview

                                    dataGridView4.DataSource = logTable;


                                    // Same headers and 880-pixel widths as the remote level "1"
                                    // views.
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
                            // Catches local-path and settings-read failures for level "1".
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            Conn.Close();
                        }
                    }




                }

                // Uncapped level "2" view. Which pduinfo2 columns are read depends on what pduadd
                // returns for the OID below, checked once per databaseinfo row.
                if (level == "2")
                {
                    if (deviceid != "")
                    {

                        // The label shows the device id, as at level "1".
                        label32.Text = "Hotname:         " + deviceid;

                        try
                        {
                            Conn.Open();


                            cmd = new OleDbCommand();
                            cmd.CommandType = CommandType.Text;
                            cmd.Connection = Conn;

                            cmd.CommandText = "SELECT * FROM databaseinfo ";
                            rd = cmd.ExecuteReader();
                            tb = new DataTable();

                            fieldcount = rd.FieldCount;
                            for (int i = 0; i < fieldcount; i++)
                            {
                                columnName = rd.GetName(i);
                                tb.Columns.Add(columnName);
                            }
                            while (rd.Read())
                            {
                                if (rd[5].ToString() == "1")
                                {
                                    if (rd[0].ToString() == "mysql")
                                    {
                                        try
                                        {

                                            string serverConnectionString = "server=" + rd[1].ToString() + ";uid=" + rd[3].ToString() + ";pwd=" + rd[4].ToString() + ";database=" + rd[2].ToString() + "";
                                            MySqlConnection conn = new MySqlConnection(serverConnectionString);

                                            MySqlCommand command = conn.CreateCommand();

                                            conn.Open();
                                            // pduadd is called after the remote connection is
                                            // open, so that connection stays open while the call
                                            // runs. Any result other than exactly "N/A" picks the
                                            // seven-column view. This test and its OID differ from
                                            // the capped local path, which looks for "3".
                                            if ((pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A"))
                                            {


                                                // Seven columns: name, time, kw, kwh, v, a and pf.
                                                // The curent column of the three-column view is not
                                                // among them.
                                                String sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 " + "where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";

                                                MySqlDataAdapter sda = new MySqlDataAdapter(sql, conn);
                                                sda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                                // lv3name picks the item within the device; both
                                                // values are bound by name.
                                                sda.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);


                                                DataTable logTable = new DataTable("log");

                                                try { sda.Fill(logTable); } finally { conn.Close(); }

                                                dataGridView4.DataSource = logTable;


                                                // Headers follow the select list order above, index
                                                // for index.
                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                dataGridView4.Columns[2].HeaderText = "Kw";
                                                dataGridView4.Columns[3].HeaderText = "Kwh";
                                                dataGridView4.Columns[4].HeaderText = "V";
                                                dataGridView4.Columns[5].HeaderText = "A";
                                                dataGridView4.Columns[6].HeaderText = "PF";
                                                // 170 + 120 + 150 + 140 + 3 × 100 = 880 pixels.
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


                                                // Three-column view, used when pduadd returns
                                                // exactly "N/A".
                                                String sql = "Select pduname,pdutime,curent from pduinfo2 " + "where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";

                                                MySqlDataAdapter sda = new MySqlDataAdapter(sql, conn);
                                                sda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                                sda.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);


                                                DataTable logTable = new DataTable("log");

                                                try { sda.Fill(logTable); } finally { conn.Close(); }

                                                dataGridView4.DataSource = logTable;


                                                dataGridView4.Columns[0].HeaderText = "Name";
                                                dataGridView4.Columns[1].HeaderText = "Time";
                                                dataGridView4.Columns[2].HeaderText = "Current";
                                                // Three columns share 880 pixels, as in the group
                                                // view.
                                                dataGridView4.Columns[0].Width = 293;
                                                dataGridView4.Columns[1].Width = 293;
                                                dataGridView4.Columns[2].Width = 294;

                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;



                                            // Same prompt as the other remote paths; a pduadd
                                            // failure in this try lands here too.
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
                                    }
                                    else if (rd[0].ToString() == "mssql")
                                    {
                                        try
                                        {
                                            string serverConnectionString = "server=" + rd[1].ToString() + ";uid=" + rd[3].ToString() + ";pwd=" + rd[4].ToString() + ";database=" + rd[2].ToString() + "";
                                            SqlConnection conn = new SqlConnection(serverConnectionString);

                                            SqlCommand command = conn.CreateCommand();

                                            conn.Open();
                                            // Same pduadd test as the MySQL path, made after the
                                            // SQL Server connection is open.
                                            if ((pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A"))
                                            {


                                                // Same seven-column text as the MySQL path, newest
                                                // first and uncapped.
                                                String sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 " + "where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";


                                                System.Data.SqlClient.SqlDataAdapter sda =
                      new System.Data.SqlClient.SqlDataAdapter(sql, conn);
                                                // Bound by name, so the order of the two adds does
                                                // not matter.
                                                sda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                                sda.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);

                                                DataTable logTable = new DataTable("log");

                                                try { sda.Fill(logTable); } finally { conn.Close(); }

                                                dataGridView4.DataSource = logTable;


                                                // Seven headers matching the select list above.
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


                                                // Three-column fallback for an "N/A" result.
                                                String sql = "Select pduname,pdutime,curent from pduinfo2 " + "where ip= @ip AND pduname= @pduname ORDER BY pdutime DESC";


                                                System.Data.SqlClient.SqlDataAdapter sda =
                      new System.Data.SqlClient.SqlDataAdapter(sql, conn);
                                                sda.SelectCommand.Parameters.AddWithValue("@ip", deviceid);
                                                sda.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);

                                                DataTable logTable = new DataTable("log");

                                                try { sda.Fill(logTable); } finally { conn.Close(); }

                                                dataGridView4.DataSource = logTable;


                                                // Same three headers and 880-pixel layout as the
                                                // MySQL fallback.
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



                                            // Same prompt: Yes opens databassetting, No closes the
                                            // form.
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
                                    }

                                }
                                else
                                {


                                    // Local path for the uncapped level "2" view.
                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                    // Here pduadd runs before any connection for the query is
                                    // opened, while Conn is still open with its reader. A failure
                                    // in the call reaches the outer catch.
                                    if ((pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A"))
                                    {


                                        // Seven-column text with two positional markers, ip first
                                        // and pduname second.
                                        String sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 " + "where ip= ? AND pduname= ? ORDER BY pdutime DESC";




                                        OleDbConnection conn = new OleDbConnection(connectionString);
                                        OleDbCommand accessCommand = new OleDbCommand(sql, conn);
                                        // The order of the adds must match the markers: deviceid
                                        // for ip, then lv3name for pduname.
                                        accessCommand.Parameters.AddWithValue("?", deviceid);
                                        accessCommand.Parameters.AddWithValue("?", lv3name);
                                        // Opened before Fill, so the finally below is what closes
                                        // it.
                                        conn.Open();
                                        accessCommand.CommandType = CommandType.Text;
                                        OleDbDataAdapter sda = new OleDbDataAdapter(accessCommand);
                                        //Creating a object to add the data from data adaptor via datatable
                                        DataTable logTable = new DataTable();
                                        //Adding data from the adaptor object to datatable
                                        try { sda.Fill(logTable); } finally { conn.Close(); }
                                        //Displaying the data in the datagridview

                                        dataGridView4.DataSource = logTable;


                                        // Same seven headers as the remote seven-column views.
                                        dataGridView4.Columns[0].HeaderText = "Name";
                                        dataGridView4.Columns[1].HeaderText = "Time";
                                        dataGridView4.Columns[2].HeaderText = "Kw";
                                        dataGridView4.Columns[3].HeaderText = "Kwh";
                                        dataGridView4.Columns[4].HeaderText = "V";
                                        dataGridView4.Columns[5].HeaderText = "A";
                                        dataGridView4.Columns[6].HeaderText = "PF";
                                        // Column 0 gets 120 and column 1 gets 170 here, the
                                        // reverse of the remote seven-column layouts; the total is
                                        // still 880.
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
                                        // Three-column fallback for an "N/A" result, newest first.
                                        String sql = "Select pduname,pdutime,curent from pduinfo2 " + "where ip= ? AND pduname= ? ORDER BY pdutime DESC";

                                        OleDbConnection conn = new OleDbConnection(connectionString);
                                        OleDbCommand accessCommand = new OleDbCommand(sql, conn);
                                        // Positional values in marker order: deviceid, then
                                        // lv3name.
                                        accessCommand.Parameters.AddWithValue("?", deviceid);
                                        accessCommand.Parameters.AddWithValue("?", lv3name);
                                        conn.Open();
                                        accessCommand.CommandType = CommandType.Text;
                                        OleDbDataAdapter sda = new OleDbDataAdapter(accessCommand);
                                        //Creating a object to add the data from data adaptor via datatable
                                        DataTable logTable = new DataTable();
                                        //Adding data from the adaptor object to datatable
                                        try { sda.Fill(logTable); } finally { conn.Close(); }
                                        //Displaying the data in the datagridview

                                        dataGridView4.DataSource = logTable;


                                        // Same three headers and 880-pixel layout as the remote
                                        // fallbacks.
                                        dataGridView4.Columns[0].HeaderText = "Name";
                                        dataGridView4.Columns[1].HeaderText = "Time";
                                        dataGridView4.Columns[2].HeaderText = "Current";
                                        dataGridView4.Columns[0].Width = 293;
                                        dataGridView4.Columns[1].Width = 293;
                                        dataGridView4.Columns[2].Width = 294;

                                    }
                                }

                            }

                        }
                        catch (Exception ex)
                        {
                            // Also catches failures from pduadd in the local path, because that
                            // call sits outside any inner try.
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            // Closes the settings connection on every exit from this block's try.
                            Conn.Close();
                        }
                    }
                }

            }
        }
    }
}
