/*
 * Moves the log grid one page forward, showing either group records or device readings from the
 * database that the local settings table selects. The handler reads every row of the Access table
 * databaseinfo in C:\pdu.mdb. A row flagged "1" sends the query to the MySQL or SQL Server server
 * that row describes, and any other row queries the same Access file. The form fields level,
 * groupname, deviceid and lv3name choose the table and filter, comboBox2 gives the page size, and
 * page and countoage hold the current page number and the bound it must stay below. Each
 * successful fetch rebinds dataGridView4 and adds one to page, so the next click carries on from
 * the new value.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using System.Data.OleDb;

using MySql;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;


namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// Runs on the UI thread, so every open, query and fill below blocks the form until it
        /// returns. The two top-level ifs test level on their own: "0" pages groupinfo by group,
        /// "1" pages pduinfo by device, "2" pages pduinfo2 by device and input name, and any other
        /// value does nothing.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            // Shows the wait cursor while the blocking database calls run; nothing in this handler
            // sets it back.
            Cursor.Current = Cursors.WaitCursor;
            // Shared by both level blocks: cnn and dr read the settings table, and dr stays open
            // for the whole loop while each row may open a second connection.
            OleDbConnection cnn;
            OleDbCommand cmd;
            OleDbDataReader dr;


            DataTable dt;
            int columns;
            int i;
            string columnName;

            // level is a string, so only the exact text "0" selects the group view; an empty or
            // unexpected level skips this block.
            if (level == "0")
            {

                // With no group chosen, nothing is queried and the label keeps its old text.
                if (groupname != "")
                {
                   

                    // The label changes before any query runs, so it names the new group even when
                    // the fetch below fails.
                    label32.Text = "Hotname:         " + groupname;

                    // This connection only reads databaseinfo; the Access branch further down
                    // opens its own connection to the same file for the log query.
                    cnn = new OleDbConnection();
                    /// 將資料庫的連接字串塞入(建立連線)
                    cnn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "C:\\pdu.mdb";
                    // Opened before the try, so the finally below only ever closes a connection
                    // that opened; an exception from Open itself is not handled by the catch
                    // below.
                    cnn.Open();

                    try
                    {
                        // The command is bound to cnn, the settings connection, not to any log
                        // database.
                        cmd = new OleDbCommand();
                        /// 設定執行方式text
                        cmd.CommandType = CommandType.Text;
                        /// 連接此conn物件，建立連線
                        cmd.Connection = cnn;

                        // databaseinfo is read by position: column 0 is compared with "mysql" and
                        // "mssql", columns 1 to 4 fill the server, database, uid and pwd parts,
                        // and column 5 is tested for "1".
                        cmd.CommandText = "SELECT * FROM databaseinfo ";

                        // The reader is never closed directly; it lives until cnn is closed in the
                        // finally.
                        dr = cmd.ExecuteReader();


                        dt = new DataTable();
                        columns = dr.FieldCount;// 獲取列數
                        for (i = 0; i < columns; i++)
                        {
                            columnName = dr.GetName(i);
                            dt.Columns.Add(columnName);
                        }
                        // Every row of databaseinfo is handled in turn, not just the first.
                        // page.Text is read again for each row, so a later row sees the page
                        // number an earlier row has already advanced.
                        while (dr.Read())
                        {


                            // Any value other than "1" in column 5, an empty one included, sends
                            // the row to the local Access branch.
                            if (dr[5].ToString() == "1")
                            {

                                // The test is exact and case-sensitive; a flagged row that names
                                // neither "mysql" nor "mssql" runs no query at all.
                                if (dr[0].ToString() == "mysql")
                                {


                                    // Keeps the page below countoage: with page "3" and countoage
                                    // "3" nothing is fetched and no message appears. Non-numeric
                                    // text in either box throws here, outside the inner try, so
                                    // the outer catch shows only the message and the loop ends.
                                    if (int.Parse(page.Text) < int.Parse(countoage.Text))
                                    {
                                        try
                                        {

                                            // Columns 1 to 4 are placed as server, uid, pwd,
                                            // database in that order, so the settings row must
                                            // keep the database name in column 2 and the user in
                                            // column 3.
                                            string serverConnectionString = "server=" + dr[1].ToString() + ";uid=" + dr[3].ToString() + ";pwd=" + dr[4].ToString() + ";database=" + dr[2].ToString();
                                            string sql;
                                            MySqlConnection serverConnection = new MySqlConnection(serverConnectionString);
                                            MySqlCommand serverCommand = serverConnection.CreateCommand();
                                            // If Open throws, the catch below shows the error and
                                            // offers the settings form instead of the grid.
                                            serverConnection.Open();
                                            sql = "";
                                            // The literal "All Device" stands for every group, so
                                            // that query has no groupname filter.
                                            if (groupname == "All Device")
                                            {
                                                // The page "1" branch gives the same LIMIT as the
                                                // general formula below, since size times 1 is the
                                                // size itself.
                                                if (page.Text == "1")
                                                {
                                                    // comboBox2 holds the page size. If nothing is
                                                    // selected, SelectedItem is null and ToString
                                                    // throws, and the catch below reports it as a
                                                    // database failure. Page 2 skips page 1's rows.
                                                    sql = "Select  * from groupinfo  ORDER BY grouptime LIMIT " + comboBox2.SelectedItem.ToString() + "," + comboBox2.SelectedItem.ToString();
                                                }
                                                else
                                                {
                                                    // This is MySQL LIMIT offset,count. For page size 10
                                                    // and page "2" it builds LIMIT 20,10: skip the 20
                                                    // rows of pages 1 and 2, return 10.
                                                    sql = "Select  * from groupinfo    ORDER BY grouptime LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + "," + comboBox2.SelectedItem.ToString();
                                                }

                                            }
                                            else
                                            {
                                                // Per-group variant: the where clause filters before
                                                // LIMIT, so the offset counts only this group's
                                                // rows.
                                                if (page.Text == "1")
                                                {
                                                    sql = "Select  * from groupinfo  where groupname= @groupname ORDER BY grouptime LIMIT " + comboBox2.SelectedItem.ToString() + "," + comboBox2.SelectedItem.ToString();
                                                }
                                                else
                                                {
                                                    // For size 20 and page "4" this gives LIMIT 80,20,
                                                    // rows 81 to 100 of the group in grouptime order.
                                                    sql = "Select  * from groupinfo  where groupname= @groupname ORDER BY grouptime LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + "," + comboBox2.SelectedItem.ToString();

                                                }

                                            }

                                            // The text holds only the numeric size and offset
                                            // built from the combo box and page box; the group
                                            // name goes in as a parameter.
                                            serverCommand.CommandText = sql;
                                            // MySQL binds by name, so this value fills @groupname
                                            // wherever it appears, unlike the positional OleDb
                                            // branch.
                                            serverCommand.Parameters.AddWithValue("@groupname", groupname);
                                            // The adapter uses the connection opened above, and
                                            // the finally on the next line closes it whether or
                                            // not the fill succeeds.
                                            MySqlDataAdapter da = new MySqlDataAdapter(serverCommand);

                                            DataTable logTable = new DataTable("log");
                                            // An exception from Fill still reaches the catch below
                                            // after the close.
                                            try { da.Fill(logTable); } finally { serverConnection.Close(); }
                                            // The new table replaces whatever page the grid showed
                                            // before.
                                            dataGridView4.DataSource = logTable;

                                            // Headers are set by index, so the query must yield at
                                            // least three columns with group name, time and
                                            // current first; with fewer, Columns[2] throws and the
                                            // catch reports it as a failed database open.
                                            dataGridView4.Columns[0].HeaderText = "Group Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";
                                            // 293, 293 and 294 add up to 880 pixels, the same
                                            // total as the seven device columns further down.
                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;
                                            // Advanced only after the grid is filled and
                                            // formatted, so a failed fetch leaves page unchanged
                                            // and the next click asks for the same page again.
                                            page.Text = (int.Parse(page.Text) + 1).ToString();

                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;
                                            // The full exception text, stack trace included, comes
                                            // before the question; the box offers only Yes and No,
                                            // so exactly one of the two branches below runs.
                                            result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                            if (result == DialogResult.Yes)
                                            {
                                                // The settings form opens modeless, so this handler
                                                // goes on to the next settings row while it is
                                                // shown.
                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();
                                            }
                                            if (result == DialogResult.No)
                                            {
                                                MessageBox.Show("Good bye");
                                                // Closes this form from inside the handler, after
                                                // the farewell box is dismissed.
                                                Close();
                                            }
                                        }
                                    }
                                }

                                else if (dr[0].ToString() == "mssql")
                                {
                                    // Same last-page guard as the MySQL branch.
                                    if (int.Parse(page.Text) < int.Parse(countoage.Text))
                                    {
                                        try
                                        {

                                            // SqlClient accepts the same server, uid, pwd and
                                            // database keywords, so the string has the same form
                                            // as the MySQL one.
                                            string serverConnectionString = "server=" + dr[1].ToString() + ";uid=" + dr[3].ToString() + ";pwd=" + dr[4].ToString() + ";database=" + dr[2].ToString();
                                            string sql;
                                            SqlConnection serverConnection = new SqlConnection(serverConnectionString);
                                            SqlCommand serverCommand = serverConnection.CreateCommand();
                                            // Any failure from here on, the fill and grid
                                            // formatting included, goes to the catch below with
                                            // its recovery prompt.
                                            serverConnection.Open();
                                            sql = "";
                                            // No LIMIT here: a page is the first size rows whose
                                            // grouptime lies outside the first size times page
                                            // grouptimes in ascending order.
                                            if (groupname == "All Device")
                                            {
                                                // For size 10 and page "2" the sub-select collects
                                                // 20 times and the outer TOP 10 returns rows 21 to
                                                // 30; a row whose grouptime matches a skipped one is
                                                // skipped with it.
                                                sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where  [grouptime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo  ORDER BY [grouptime] ) ORDER BY [grouptime]";
                                            }
                                            else
                                            {
                                                // Both the outer query and the sub-select filter on
                                                // the group, so the skipped rows are counted within
                                                // that group only.
                                                sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where groupname= @groupname AND  [grouptime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo where groupname= @groupname ORDER BY [grouptime] ) ORDER BY [grouptime]";
                                            }
                                            serverCommand.CommandText = sql;
                                            // SqlClient binds by name, so this one value fills
                                            // both @groupname marks.
                                            serverCommand.Parameters.AddWithValue("@groupname", groupname);
                                            SqlDataAdapter da = new SqlDataAdapter(serverCommand);
                                            DataTable logTable = new DataTable("log");
                                            // Closes the server connection even when the fill
                                            // throws; the exception then reaches the catch below.
                                            try { da.Fill(logTable); } finally { serverConnection.Close(); }
                                            dataGridView4.DataSource = logTable;
                                            // Same header layout and widths as the MySQL branch,
                                            // so groupinfo needs the same first three columns on
                                            // SQL Server.
                                            dataGridView4.Columns[0].HeaderText = "Group Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";
                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;
                                            // Advanced only after a successful fetch, as in the
                                            // MySQL branch.
                                            page.Text = (int.Parse(page.Text) + 1).ToString();

                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;
                                            // Same Yes or No recovery prompt as the MySQL branch.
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
                                                Close();
                                            }
                                        }
                                    }
                                }
                           
                            
                                  }
                            else
                            {

                                /// 將所有要用到的sql指令，放在CommandText內

                                if (int.Parse(page.Text) < int.Parse(countoage.Text))
                                {



                                    // This branch has no inner try, so any failure in it goes to
                                    // the outer catch, which shows only the message and ends the
                                    // loop over databaseinfo.
                                    string sql = "";


                                    // The same Access file the settings come from, opened a second
                                    // time just for the log query.
                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "C:\\pdu.mdb";

                                    // Jet SQL pages with the same TOP and NOT IN pattern as the
                                    // SQL Server branch.
                                    if (groupname == "All Device")
                                    {
                                        sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where  [grouptime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo  ORDER BY [grouptime] ) ORDER BY [grouptime]";
                                    }

                                    else
                                    {
                                        // Two "?" marks, one in the outer query and one in the
                                        // sub-select, both filled with the group name.
                                        sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where groupname= ? AND  [grouptime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo where groupname= ? ORDER BY [grouptime] ) ORDER BY [grouptime]";
                                    }



                                    OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                    // The command is built from the finished text, so sql must be
                                    // set before this line.
                                    OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                    // One value per placeholder (the group and its sub-select),
                                    // added only when the query contains them, because OleDb binds
                                    // strictly by position.
                                    if (groupname != "All Device")
                                    {
                                        accessCommand.Parameters.AddWithValue("@groupname", groupname);
                                        accessCommand.Parameters.AddWithValue("@groupname", groupname);
                                    }
                                    // Opened only after both parameters are in place; the finally
                                    // around Fill closes it again.
                                    accessConnection.Open();
                                    /// 設定執行方式text
                                    accessCommand.CommandType = CommandType.Text;

                                    // 建立 OleDbAdapter
                                    OleDbDataAdapter da = new OleDbDataAdapter(accessCommand);
                                    // 建立 Table
                                    DataTable logTable = new DataTable();

                                    // Table(dt) 跟 Adapter(da) 綁定在一起
                                    try { da.Fill(logTable); } finally { accessConnection.Close(); }    // 將資料表填入Table

                                    // Same three-column header layout as the server branches.
                                    dataGridView4.DataSource = logTable;

                                    dataGridView4.Columns[0].HeaderText = "Group Name";
                                    dataGridView4.Columns[1].HeaderText = "Time";

                                    dataGridView4.Columns[2].HeaderText = "Current";

                                    // Same 880-pixel total width as the other group branches.
                                    dataGridView4.Columns[0].Width = 293;
                                    dataGridView4.Columns[1].Width = 293;
                                    dataGridView4.Columns[2].Width = 294;
                                    // Moves to the next page only after the Access fill succeeded.
                                    page.Text = (int.Parse(page.Text) + 1).ToString();
                                }



                            }
                        }





                    }
                    catch (Exception ex)
                    {

                        // Shows only the message, not the settings prompt the server branches
                        // give.
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        // Closes the settings connection after the loop ends or after a caught
                        // failure.
                        cnn.Close();
                    }


                   




                   
                }
            }
            // The single | evaluates both tests but gives the same result as ||; "1" shows a
            // device's readings, "2" one named input of that device.
            if (level == "1" | level == "2")
            {

                // With no device chosen, nothing is queried and the label keeps its old text.
                if (deviceid != "")
                {
                    // The same label shows the device id here instead of a group.
                    label32.Text = "Hotname:         " + deviceid;

                    // Same settings read as in the group block, against the same Access file.
                    cnn = new OleDbConnection();
                    /// 將資料庫的連接字串塞入(建立連線)
                    cnn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "C:\\pdu.mdb";
                    // Opened before the try, as in the group block, so an open failure is not
                    // caught below.
                    cnn.Open();

                    try
                    {
                        cmd = new OleDbCommand();
                        /// 設定執行方式text
                        cmd.CommandType = CommandType.Text;
                        /// 連接此conn物件，建立連線
                        cmd.Connection = cnn;

                        // Same positional columns of databaseinfo as in the group block.
                        cmd.CommandText = "SELECT * FROM databaseinfo ";

                        dr = cmd.ExecuteReader();


                        dt = new DataTable();
                        columns = dr.FieldCount;// 獲取列數
                        for (i = 0; i < columns; i++)
                        {
                            columnName = dr.GetName(i);
                            dt.Columns.Add(columnName);
                        }
                        // Each settings row is routed as in the group block, and a later row sees
                        // the page number an earlier row left behind.
                        while (dr.Read())
                        {
                           

                            // Column 5 other than "1" sends the row to the local Access query.
                            if (dr[5].ToString() == "1")
                            {

                                // A flagged row naming neither "mysql" nor "mssql" runs no query.
                                if (dr[0].ToString() == "mysql")
                                {


                                    // Same last-page guard; unparsable page text throws to the
                                    // outer catch.
                                    if (int.Parse(page.Text) < int.Parse(countoage.Text))
                                    {
                                        try
                                        {

                                            // Same column order as the group branch: server, uid,
                                            // pwd, database from columns 1, 3, 4 and 2.
                                            string serverConnectionString = "server=" + dr[1].ToString() + ";uid=" + dr[3].ToString() + ";pwd=" + dr[4].ToString() + ";database=" + dr[2].ToString();
                                            string sql;
                                            MySqlConnection serverConnection = new MySqlConnection(serverConnectionString);
                                            MySqlCommand serverCommand = serverConnection.CreateCommand();
                                            // Open failures land in the catch below with its
                                            // settings prompt.
                                            serverConnection.Open();
                                            sql = "";
                                            // Level "1" text; for level "2" it is replaced below,
                                            // so only the pduinfo2 query is sent.
                                            if (page.Text == "1")
                                            {
                                                // The seven columns are named explicitly, so header
                                                // indices 0 to 6 below line up with them whatever
                                                // else pduinfo holds. Page 2 skips page 1's rows.
                                                sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @deviceid ORDER BY pdudate LIMIT " + comboBox2.SelectedItem.ToString() + "," + comboBox2.SelectedItem.ToString();
                                            }
                                            else
                                            {
                                                // For page size 10 and page "3" this builds LIMIT
                                                // 30,10: skip 30 rows, return 10.
                                                sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @deviceid ORDER BY pdudate LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + "," + comboBox2.SelectedItem.ToString();

                                            }
                                            // Level "2" pages the input's rows of pduinfo2 with the
                                            // same offset.
                                            if (level == "2")
                                                sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @deviceid AND pduname= @pduname ORDER BY pdutime LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + "," + comboBox2.SelectedItem.ToString();

                                            // Whichever text was chosen last is the one run.
                                            serverCommand.CommandText = sql;
                                            serverCommand.Parameters.AddWithValue("@deviceid", deviceid);
                                            // Both parameters are always added, though the level
                                            // "1" text names only @deviceid; for level "2" lv3name
                                            // gives the input name.
                                            serverCommand.Parameters.AddWithValue("@pduname", lv3name);
                                            MySqlDataAdapter da = new MySqlDataAdapter(serverCommand);

                                            DataTable logTable = new DataTable("log");
                                            // Closes the server connection whether or not the fill
                                            // succeeds.
                                            try { da.Fill(logTable); } finally { serverConnection.Close(); }
                                            // For level "2" no headers or widths are set, so the
                                            // grid keeps the column names pduname, pdutime and
                                            // curent.
                                            dataGridView4.DataSource = logTable;

                                            if (level == "1")
                                            {
                                            dataGridView4.Columns[0].HeaderText = "Date";
                                            dataGridView4.Columns[1].HeaderText = "Current";
                                            dataGridView4.Columns[2].HeaderText = "Voltage";
                                            dataGridView4.Columns[3].HeaderText = "Freq.";
                                            dataGridView4.Columns[4].HeaderText = "PF";
                                            dataGridView4.Columns[5].HeaderText = "Temp.";
                                            dataGridView4.Columns[6].HeaderText = "Humidity";
                                            // 170, 120, 150, 140 and three times 100 add up to 880
                                            // pixels, the same total as the group view.
                                            dataGridView4.Columns[0].Width = 170;
                                            dataGridView4.Columns[1].Width = 120;
                                            dataGridView4.Columns[2].Width = 150;
                                            dataGridView4.Columns[3].Width = 140;
                                            dataGridView4.Columns[4].Width = 100;
                                            dataGridView4.Columns[5].Width = 100;
                                            dataGridView4.Columns[6].Width = 100;
                                            }
                                            // Advanced only once the grid holds the new page.
                                            page.Text = (int.Parse(page.Text) + 1).ToString();

                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;
                                            // Same Yes or No recovery prompt as the group
                                            // branches.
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
                                                Close();
                                            }
                                        }
                                    }
                                }

                                else if (dr[0].ToString() == "mssql")
                                {
                                    // Same last-page guard as the MySQL branch.
                                    if (int.Parse(page.Text) < int.Parse(countoage.Text))
                                    {
                                        try
                                        {

                                            // Same keyword string as the group SQL Server branch.
                                            string serverConnectionString = "server=" + dr[1].ToString() + ";uid=" + dr[3].ToString() + ";pwd=" + dr[4].ToString() + ";database=" + dr[2].ToString();
                                            string sql;
                                            SqlConnection serverConnection = new SqlConnection(serverConnectionString);
                                            SqlCommand serverCommand = serverConnection.CreateCommand();
                                            // Open failures go to the catch below.
                                            serverConnection.Open();

                                            // This uses the same TOP and NOT IN paging, keyed on
                                            // pdudate. For page size 10 and page "1", the device's
                                            // first 10 dates in ascending order are skipped. Rows
                                            // that share a skipped date are all left out.
                                            sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @deviceid AND  [pdudate] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [pdudate] from pduinfo where ip= @deviceid ORDER BY [pdudate] ) ORDER BY [pdudate]";
                                            // Level "2" pages the input's rows of pduinfo2 the same
                                            // way.
                                            if (level == "2")
                                                sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pduname,pdutime,curent from pduinfo2 where ip= @deviceid AND pduname= @pduname AND  [pdutime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [pdutime] from pduinfo2 where ip= @deviceid AND pduname= @pduname ORDER BY [pdutime] ) ORDER BY [pdutime]";

                                            // The level "2" text, if chosen, is the one run.
                                            serverCommand.CommandText = sql;
                                            // SqlClient binds by name, so @deviceid and @pduname
                                            // each fill both the outer query and the sub-select
                                            // with one value.
                                            serverCommand.Parameters.AddWithValue("@deviceid", deviceid);
                                            serverCommand.Parameters.AddWithValue("@pduname", lv3name);
                                            SqlDataAdapter da = new SqlDataAdapter(serverCommand);
                                            DataTable logTable = new DataTable("log");
                                            // Closes the server connection even if the fill
                                            // throws.
                                            try { da.Fill(logTable); } finally { serverConnection.Close(); }
                                            dataGridView4.DataSource = logTable;
                                            // Level "2" keeps the database column names, as in the
                                            // MySQL branch.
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
                                            // Advanced only after a successful fetch.
                                            page.Text = (int.Parse(page.Text) + 1).ToString();

                                        }
                                        catch (Exception ex)
                                        {
                                            DialogResult result;
                                            // Same recovery prompt as the other server branches.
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
                                                Close();
                                            }
                                        }
                                    }
                                }

                   
                            }
                            else
                            {

                                /// 將所有要用到的sql指令，放在CommandText內

                                if (int.Parse(page.Text) < int.Parse(countoage.Text))
                                {

                                    // Separate connection to the same Access file that holds the
                                    // settings.
                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "C:\\pdu.mdb";



                                    // The "?" marks are positional, and the parameters added below
                                    // fill them whatever their names: the device, then the device
                                    // of the sub-select.
                                    string sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= ? AND  [pdudate] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [pdudate] from pduinfo where ip= ? ORDER BY [pdudate] ) ORDER BY [pdudate]";
                                    // Level "2" pages the input's rows of pduinfo2 (ip and name,
                                    // in both the query and its sub-select).
                                    if (level == "2")
                                        sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pduname,pdutime,curent from pduinfo2 where ip= ? AND pduname= ? AND  [pdutime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [pdutime] from pduinfo2 where ip= ? AND pduname= ? ORDER BY [pdutime] ) ORDER BY [pdutime]";


                                    // There is no inner try, so a failure here goes to the outer
                                    // catch and ends the loop.
                                    OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                    OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                    // Values go in the order of the "?" marks: deviceid, lv3name,
                                    // deviceid, lv3name for level "2", matching ip and pduname in
                                    // the outer query and again in the sub-select; level "1" gets
                                    // only the two deviceid values.
                                    accessCommand.Parameters.AddWithValue("@deviceid", deviceid);
                                    if (level == "2") accessCommand.Parameters.AddWithValue("@pduname", lv3name);
                                    accessCommand.Parameters.AddWithValue("@deviceid", deviceid);
                                    if (level == "2") accessCommand.Parameters.AddWithValue("@pduname", lv3name);
                                    // Opened only after every positional value is in place.
                                    accessConnection.Open();
                                    /// 設定執行方式text
                                    accessCommand.CommandType = CommandType.Text;

                                    // 建立 OleDbAdapter
                                    OleDbDataAdapter da = new OleDbDataAdapter(accessCommand);
                                    // 建立 Table
                                    DataTable logTable = new DataTable();

                                    // Table(dt) 跟 Adapter(da) 綁定在一起
                                    try { da.Fill(logTable); } finally { accessConnection.Close(); }    // 將資料表填入Table

                                    dataGridView4.DataSource = logTable;
                                    // Only level "1" gets headers and widths; level "2" keeps the
                                    // pduinfo2 column names.
                                    if (level == "1")
                                    {

                                    dataGridView4.Columns[0].HeaderText = "Date";

                                    dataGridView4.Columns[1].HeaderText = "Current";
                                    dataGridView4.Columns[2].HeaderText = "Voltage";
                                    dataGridView4.Columns[3].HeaderText = "Freq.";
                                    dataGridView4.Columns[4].HeaderText = "PF";
                                    dataGridView4.Columns[5].HeaderText = "Temp.";
                                    dataGridView4.Columns[6].HeaderText = "Humidity";

                                    // Same 880-pixel total as the server branches.
                                    dataGridView4.Columns[0].Width = 170;
                                    dataGridView4.Columns[1].Width = 120;
                                    dataGridView4.Columns[2].Width = 150;
                                    dataGridView4.Columns[3].Width = 140;
                                    dataGridView4.Columns[4].Width = 100;
                                    dataGridView4.Columns[5].Width = 100;
                                    dataGridView4.Columns[6].Width = 100;
                                    }
                                    // Advanced only after the Access fill succeeded.
                                    page.Text = (int.Parse(page.Text) + 1).ToString();
                                }



                            }
                        }
                    }
                    catch (Exception ex)
                    {

                        // Catches what the server branches do not: parse errors, Access query
                        // failures and settings rows that cannot be read; only the message is
                        // shown and the loop ends.
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        // Closes the settings connection after the loop ends or after a caught
                        // failure.
                        cnn.Close();
                    }


                }
            }
        }
    }
}
