/*
 * Moves the data-log grid dataGridView4 back one page when button9 is clicked, reading the current
 * page number from the page text box and the page size from comboBox2. Level "0" pages the
 * groupinfo rows of groupname; level "1" pages a device's pduinfo readings; level "2" pages the
 * pduinfo2 rows of one input, matched by deviceid and lv3name. Connection settings come from the
 * databaseinfo table of the local Access file. A row flagged "1" sends the query to a MySQL or SQL
 * Server database, and any other row queries the Access file itself. In every branch the page
 * number is lowered before the query for the new page is built, and the grid's headers and widths
 * are set only after the new table is bound.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Data.OleDb;
using SnmpSharpNet;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Windows.Forms.DataVisualization.Charting;
using MySql.Data.MySqlClient;



namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// At page 1, or with an empty groupname or deviceid, the grid and page number stay as they
        /// are. Any level other than "0", "1" or "2" also leaves them unchanged. Otherwise the grid
        /// is refilled with the page before the current one.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            // Cursor.Current only lasts until Windows Forms next processes messages, so the wait
            // cursor shows while this handler blocks on the queries and then reverts on its own.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            OleDbConnection connection;
            // The level "0" block and the level "1"/"2" block are separate ifs rather than
            // else-if, but one level value can match only one of them.
            if(this.level=="0")
            {
                // An empty groupname skips the whole branch, so no database is opened and the grid
                // keeps its rows.
                if(this.groupname!="")
                {
                    // The label shows which group the grid is paging.
                    this.label32.Text = "Hotname:         " + groupname;
                    connection = new OleDbConnection();
                    connection.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";
                    // The Access file is opened before the try, so a failure to open it is not
                    // handled by this block's catch or finally.
                    connection.Open();
                    try
                    {

                        OleDbCommand cmd;
                        cmd = new OleDbCommand();
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = connection;
                        // databaseinfo supplies the target database, read by position further
                        // down: 0 kind, 1 server, 2 database, 3 user, 4 password, 5 flag.
                        cmd.CommandText = "SELECT * FROM databaseinfo ";
                        OleDbDataReader reader = cmd.ExecuteReader();
                        // dtSchema only receives databaseinfo's column names. The branches below
                        // index the reader's fields by number instead.
                        DataTable dtSchema = new DataTable();
                        int count = reader.FieldCount;
                        for (int i = 0; i < count; i++)
                        {
                            string colname;
                            colname = reader.GetName(i);
                            dtSchema.Columns.Add(colname);
                        }
                        
                        // Every databaseinfo row runs through this loop. Each row that reaches a
                        // query lowers the page again and rebinds the grid, so the grid ends with
                        // the last such row's result.
                        while (reader.Read())
                        {
                            // A flag of "1" sends the query to the server named in the row. Any
                            // other flag value falls to the local Access branch below.
                            if (reader[5].ToString() == "1")
                            {
                                // Only "mysql" and "mssql" are handled here. A flagged row with
                                // any other kind is skipped without changing the page.
                                if (reader[0].ToString() == "mysql")
                                {
                                    // A page text that is not a number makes Convert.ToInt32 throw
                                    // FormatException, which the outer catch reports with its
                                    // message.
                                    if (Convert.ToInt32(this.page.Text) > 1)
                                    {
                                        MySqlConnection serverConnection = null;
                                        try
                                        {

                                            // The connection string is joined from the row's
                                            // fields. A row with server db1, database logs, user u
                                            // and password p gives
                                            // "server=db1;uid=u;pwd=p;database=logs".
                                            string serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database="+reader[2].ToString();
                                            serverConnection = new MySqlConnection(serverConnectionString);
                                            MySqlCommand serverCommand = serverConnection.CreateCommand();

                                            // Open sits inside the try, so an unreachable server
                                            // ends in the settings dialog below rather than the
                                            // outer catch.
                                            serverConnection.Open();
                                            string sql = "";
                                        
                                            // Lowering the page before the query is built makes
                                            // the offset below describe the page being moved to,
                                            // not the one being left.
                                            this.page.Text = (Convert.ToInt32(this.page.Text) - 1).ToString();
                                            
                                            // "All Device" pages every group's rows. Any other
                                            // name filters on the @groupname parameter added
                                            // further down.
                                            if (this.groupname == "All Device")
                                            {

                                                if (page.Text == "1")
                                                {
                                                    // Page 1 takes the first size rows with no offset;
                                                    // the page size is concatenated from comboBox2's
                                                    // selected item.
                                                    sql = "Select  * from groupinfo " + " ORDER BY grouptime LIMIT " + (this.comboBox2.SelectedItem) + ""; 

                                                }
                                                else
                                                {
                                                    // MySQL's "LIMIT offset,count" skips size * (page -
                                                    // 1) rows. With size 25 and page 4 lowered to 3,
                                                    // this gives LIMIT 50,25, which is rows 51 to 75 in
                                                    // grouptime order.
                                                    sql = "Select  * from groupinfo " + " ORDER BY grouptime LIMIT " + Convert.ToInt32(this.comboBox2.SelectedItem) * (Convert.ToInt32(page.Text) - 1) + "," + this.comboBox2.SelectedItem + "";
                                                }

                                            }
                                            else
                                            {
                                                if (page.Text == "1")
                                                {
                                                    sql = "Select  * from groupinfo " + " where groupname= @groupname ORDER BY grouptime LIMIT " + this.comboBox2.SelectedItem + "";

                                                }
                                                else
                                                {
                                                    sql = "Select  * from groupinfo " + " where groupname= @groupname ORDER BY grouptime LIMIT " + Convert.ToInt32(this.comboBox2.SelectedItem) * (Convert.ToInt32(page.Text) - 1) + "," + this.comboBox2.SelectedItem + "";
                                                }
                                            }

                                            // The @groupname value is added for both query forms,
                                            // including "All Device", whose text has no
                                            // @groupname.
                                            MySqlDataAdapter da = new MySqlDataAdapter(sql, serverConnection);
                                            da.SelectCommand.Parameters.AddWithValue("@groupname", this.groupname);

                                            DataTable logTable = new DataTable("log");
                                            // Rows come back in ascending grouptime order, so page
                                            // 1 holds the oldest entries. Each click binds a new
                                            // DataTable rather than changing the old one.
                                            da.Fill(logTable);
                                            dataGridView4.DataSource = logTable;


                                            // The headers assume groupinfo's first three columns
                                            // are group, time and current. The widths 293 + 293 +
                                            // 294 add up to 880.
                                            this.dataGridView4.Columns[0].HeaderText = "Group Name";
                                            this.dataGridView4.Columns[1].HeaderText = "Time";
                                            this.dataGridView4.Columns[2].HeaderText = "Current";
                                            this.dataGridView4.Columns[0].Width = 293;
                                            this.dataGridView4.Columns[1].Width = 293;
                                            this.dataGridView4.Columns[2].Width = 294;
                                        }
                                        catch (Exception e2)
                                        {
                                            // e2.ToString() puts the exception's type, message and
                                            // stack trace into the dialog. Yes opens the settings
                                            // form without waiting on it, and this handler carries
                                            // on. No shows a farewell message and closes this
                                            // form.
                                            DialogResult dialogresult = MessageBox.Show(e2.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (dialogresult == DialogResult.Yes)
                                            {
                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();
                                            }
                                            if (dialogresult == DialogResult.No)
                                            {
                                                MessageBox.Show("Good bye");
                                                this.Close();
                                            }
                                        }
                                        finally { if (serverConnection != null) serverConnection.Close(); }
                                    }

                                }
                                else if (reader[0].ToString() == "mssql")
                                {
                                    // As in the other branches, page 1 has nothing before it.
                                    if (Convert.ToInt32(this.page.Text) > 1)
                                    { 
                                        // SQL Server is paged with TOP and a NOT IN sub-select,
                                        // because this branch has no LIMIT clause to use.
                                        SqlConnection serverConnection = null;
                                        try
                                        {

                                            string serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database="+reader[2].ToString();
                                            serverConnection = new SqlConnection(serverConnectionString);
                                            SqlCommand serverCommand = serverConnection.CreateCommand();

                                            serverConnection.Open();
                                            string sql = "";
                                            if (this.groupname == "All Device")
                                            {
                                                sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " * from groupinfo" + " where  [grouptime] NOT IN (Select TOP " + Convert.ToInt32(Convert.ToInt32(this.comboBox2.SelectedItem.ToString()) * Convert.ToInt32(this.page.Text)) + " [grouptime] from groupinfo " + " ORDER BY [grouptime] )";

                                            }
                                            else
                                            {
                                                sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " * from groupinfo" + " where groupname= @groupname AND  [grouptime] NOT IN (Select TOP " + Convert.ToInt32(Convert.ToInt32(this.comboBox2.SelectedItem.ToString()) * Convert.ToInt32(this.page.Text)) + " [grouptime] from groupinfo " + " ORDER BY [grouptime] )";
                                               
                                            }
                                            // The page is lowered only after the query above was
                                            // built, so it is replaced here: page 1 is the first
                                            // size rows, and a later page skips the size * (page -
                                            // 1) grouptime values of the selection before it. With
                                            // size 10 and page 3 lowered to 2, the inner TOP takes
                                            // 10 grouptime values.
                                            this.page.Text = (Convert.ToInt32(this.page.Text) - 1).ToString();
                                            // Page 1 needs no sub-select: the first size rows in
                                            // grouptime order are the page. The "where" clause is
                                            // added only for a named group.
                                            if (page.Text == "1")
                                            {
                                                sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " * from groupinfo " + (this.groupname == "All Device" ? "" : "where groupname= @groupname ") + "ORDER BY grouptime ";
                                            }
                                            else
                                            {
                                                // The sub-select filters on the group too, so the
                                                // rows skipped are counted within that group.
                                                // grouptime acts as the row key: a skipped time
                                                // value excludes every row that shares it.
                                                sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " * from groupinfo" + " where" + (this.groupname == "All Device" ? "" : " groupname= @groupname AND") + "  [grouptime] NOT IN (Select TOP " + Convert.ToInt32(Convert.ToInt32(this.comboBox2.SelectedItem.ToString()) * (Convert.ToInt32(this.page.Text) - 1)) + " [grouptime] from groupinfo " + (this.groupname == "All Device" ? "" : "where groupname= @groupname ") + " ORDER BY [grouptime] ) ORDER BY [grouptime]";
                                            }

                                            SqlDataAdapter da = new SqlDataAdapter(sql, serverConnection);
                                            // When @groupname appears twice in the later-page
                                            // text, this single SqlParameter fills both places,
                                            // because SqlClient binds parameters by name.
                                            da.SelectCommand.Parameters.AddWithValue("@groupname", this.groupname);

                                            DataTable logTable = new DataTable("log");
                                            da.Fill(logTable);
                                            dataGridView4.DataSource = logTable;


                                            // These are the same three headers and the same 880
                                            // total width as in the MySQL branch, so the grid
                                            // looks the same whichever database served the page.
                                            this.dataGridView4.Columns[0].HeaderText = "Group Name";
                                            this.dataGridView4.Columns[1].HeaderText = "Time";
                                            this.dataGridView4.Columns[2].HeaderText = "Current";
                                            this.dataGridView4.Columns[0].Width = 293;
                                            this.dataGridView4.Columns[1].Width = 293;
                                            this.dataGridView4.Columns[2].Width = 294;
                                        }
                                        catch (Exception e1)
                                        {
                                            // This behaves as in the MySQL branch: Yes opens the
                                            // settings form without blocking, and No closes this
                                            // form.
                                            DialogResult dialogresult = MessageBox.Show(e1.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (dialogresult == DialogResult.Yes)
                                            {
                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();
                                            }
                                            if (dialogresult == DialogResult.No)
                                            {
                                                MessageBox.Show("Good bye");
                                                this.Close();
                                            }
                                        }
                                        finally { if (serverConnection != null) serverConnection.Close(); }

                                    }
                                }


                            }
                            else
                            {

                                // This branch queries the local pdu.mdb, not the database named in
                                // the row. The other fields of the row are not used here.
                                if (Convert.ToInt32(this.page.Text) > 1)
                                {    
                                    string sql = "";
                                    // This names the same file as the settings connection. A
                                    // second connection is opened below while the settings reader
                                    // is still open on the first.
                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                    if (this.groupname == "All Device")
                                    {
                                        // This text is built with the page not yet lowered and is
                                        // always replaced below, once the page has been lowered.
                                        sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " * from groupinfo" + " where  [grouptime] NOT IN (Select TOP " + Convert.ToInt32(Convert.ToInt32(this.comboBox2.SelectedItem.ToString()) * Convert.ToInt32(this.page.Text)) + " [grouptime] from groupinfo " + " ORDER BY [grouptime] )";
              
                                    }
                                    else
                                    {
                                        sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " * from groupinfo" + " where groupname= ? AND  [grouptime] NOT IN (Select TOP " + Convert.ToInt32(Convert.ToInt32(this.comboBox2.SelectedItem.ToString()) * Convert.ToInt32(this.page.Text)) + " [grouptime] from groupinfo " + " ORDER BY [grouptime] )";
                                    }
                                    // After this step, page holds the target page number that both
                                    // replacement queries below use.
                                    this.page.Text = (Convert.ToInt32(this.page.Text) - 1).ToString();
                                    if (page.Text == "1")
                                    {
                                        // Page 1 holds no "?" for "All Device" and one "?" for a
                                        // named group.
                                        sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " * from groupinfo " + (this.groupname == "All Device" ? "" : "where groupname= ? ") + "ORDER BY grouptime ";
                                    }
                                    else
                                    {
                                        // A later page holds no "?" for "All Device" and two "?"
                                        // for a named group: one in the outer where and one in the
                                        // sub-select. With size 10 and the target page 3, the
                                        // sub-select skips the first 20 grouptime values.
                                        sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " * from groupinfo" + " where" + (this.groupname == "All Device" ? "" : " groupname= ? AND") + "  [grouptime] NOT IN (Select TOP " + Convert.ToInt32(Convert.ToInt32(this.comboBox2.SelectedItem.ToString()) * (Convert.ToInt32(this.page.Text) - 1)) + " [grouptime] from groupinfo " + (this.groupname == "All Device" ? "" : "where groupname= ? ") + " ORDER BY [grouptime] ) ORDER BY [grouptime]";
                                    }
                                    // The command text is fixed before the loop below counts its
                                    // "?" marks, so the number of parameters always matches the
                                    // text.
                                    OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                    OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                    // OleDb binds placeholders by position, not by name. The "All
                                    // Device" queries have no "?", so one value is added for each
                                    // "?" the text holds.
                                    for (int mark = sql.IndexOf('?'); mark >= 0; mark = sql.IndexOf('?', mark + 1))
                                    {
                                        accessCommand.Parameters.AddWithValue("?", this.groupname);
                                    }
                                    // The connection is opened only after the command and its
                                    // parameters are complete.
                                    accessConnection.Open();
                                    accessCommand.CommandType = CommandType.Text;

                                    OleDbDataAdapter adp = new OleDbDataAdapter(accessCommand);

                                    DataTable logTable = new DataTable();
                                    // The finally closes accessConnection even if Fill throws. The
                                    // exception then reaches the outer catch, which shows its
                                    // message.
                                    try { adp.Fill(logTable); } finally { accessConnection.Close(); }
                                    dataGridView4.DataSource = logTable;
                                    // The headers and widths match the two server branches; the
                                    // widths total 880.
                                    this.dataGridView4.Columns[0].HeaderText = "Group Name";
                                    this.dataGridView4.Columns[1].HeaderText = "Time";
                                    this.dataGridView4.Columns[2].HeaderText = "Current";
                                    this.dataGridView4.Columns[0].Width = 293;
                                    this.dataGridView4.Columns[1].Width = 293;
                                    this.dataGridView4.Columns[2].Width = 294;
                                }

                            }

                        }
                    }
                    catch (Exception ex) { MessageBox.Show(ex.Message); }
                    finally { connection.Close(); }
                }
                    
            }

            // Levels "1" and "2" page readings of the device in deviceid, and level "2" narrows
            // them to the input in lv3name.
            if (this.level == "1"||this.level=="2")
            {
                // An empty deviceid skips the branch entirely, leaving the grid and page
                // untouched.
                if(this.deviceid!="")
                {
                    // The label shows the device whose readings are paged.
                    this.label32.Text = "Hotname:         " + deviceid;
                    connection = new OleDbConnection();
                    connection.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";
                    // As in the level "0" branch, this Open comes before the try, so the catch and
                    // finally below do not cover it.
                    connection.Open();
                    try
                    {

                        OleDbCommand cmd;
                        cmd = new OleDbCommand();
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = connection;
                        cmd.CommandText = "SELECT * FROM databaseinfo ";
                        // The databaseinfo fields are read by the same positions as in the level
                        // "0" branch.
                        OleDbDataReader reader = cmd.ExecuteReader();
                        DataTable dtSchema = new DataTable();
                        int count = reader.FieldCount;
                        for (int i = 0; i < count; i++)
                        {
                            string colname;
                            colname = reader.GetName(i);
                            dtSchema.Columns.Add(colname);
                        }
                        
                        while (reader.Read())
                        {
                            // A flag of "1" selects a server. Any other flag uses the local Access
                            // file.
                            if (reader[5].ToString() == "1")
                            {
                                if (reader[0].ToString() == "mysql")
                                {
                                    // Page 1 is the lowest, so nothing changes there.
                                    if (Convert.ToInt32(this.page.Text) > 1)
                                    {
                                        MySqlConnection serverConnection = null;
                                        try
                                        {

                                            // The connection string is built from the row fields
                                            // in the same way as in the level "0" branch.
                                            string serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database="+reader[2].ToString();
                                            serverConnection = new MySqlConnection(serverConnectionString);
                                            MySqlCommand serverCommand = serverConnection.CreateCommand();

                                            serverConnection.Open();
                                            string sql = "";
                                        
                                            // The lowered page drives both the level "1" offset
                                            // and the level "2" offset below.
                                            this.page.Text = (Convert.ToInt32(this.page.Text) - 1).ToString();
                                            
                                            if (page.Text == "1")
                                            {
                                                // Level "1" takes seven reading columns from pduinfo
                                                // for the device, oldest pdudate first.
                                                sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo" + " where ip= @deviceid" + " ORDER BY pdudate LIMIT " + (this.comboBox2.SelectedItem) + "";

                                            }
                                            else
                                            {
                                                // With size 20 and page 3 lowered to 2, this gives
                                                // LIMIT 20,20, which is the device's readings 21 to
                                                // 40.
                                                sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo" + " where ip= @deviceid" + " ORDER BY pdudate LIMIT " + Convert.ToInt32(this.comboBox2.SelectedItem) * (Convert.ToInt32(page.Text) - 1) + "," + this.comboBox2.SelectedItem + "";
                                            }
                                            // Level "2" pages the input's rows of pduinfo2 with the
                                            // same offset (0 on page 1).
                                            if (this.level == "2")
                                                sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @deviceid AND pduname= @pduname ORDER BY pdutime LIMIT " + Convert.ToInt32(this.comboBox2.SelectedItem) * (Convert.ToInt32(page.Text) - 1) + "," + this.comboBox2.SelectedItem + "";
                                                

                                            // @deviceid and @pduname are added at every level,
                                            // though only the level "2" text uses @pduname.
                                            MySqlDataAdapter da = new MySqlDataAdapter(sql, serverConnection);
                                            da.SelectCommand.Parameters.AddWithValue("@deviceid", this.deviceid);
                                            da.SelectCommand.Parameters.AddWithValue("@pduname", this.lv3name);

                                            DataTable logTable = new DataTable("log");
                                            // The grid's columns follow the selected columns:
                                            // seven for level "1", three for level "2".
                                            da.Fill(logTable);
                                            dataGridView4.DataSource = logTable;


                                            // Only level "1" gets renamed headers. Level "2" keeps
                                            // the grid's generated headers pduname, pdutime and
                                            // curent. The widths 170 + 120 + 150 + 140 + 100 + 100
                                            // + 100 add up to 880.
                                            if (this.level == "1")
                                            {
                                            this.dataGridView4.Columns[0].HeaderText = "Date";
                                            this.dataGridView4.Columns[1].HeaderText = "Current";
                                            this.dataGridView4.Columns[2].HeaderText = "Voltage";
                                            this.dataGridView4.Columns[3].HeaderText = "Freq.";
                                            this.dataGridView4.Columns[4].HeaderText = "PF";
                                            this.dataGridView4.Columns[5].HeaderText = "Temp.";
                                            this.dataGridView4.Columns[6].HeaderText = "Humidity";
                                            this.dataGridView4.Columns[0].Width = 170;
                                            this.dataGridView4.Columns[1].Width = 120;
                                            this.dataGridView4.Columns[2].Width = 150;
                                            this.dataGridView4.Columns[3].Width = 140;
                                            this.dataGridView4.Columns[4].Width = 100;
                                            this.dataGridView4.Columns[5].Width = 100;
                                            this.dataGridView4.Columns[6].Width = 100;
                                            }
                                        }
                                        catch (Exception e2)
                                        {
                                            // The same settings dialog as in the other server
                                            // branches: Yes opens the settings form, and No closes
                                            // this form.
                                            DialogResult dialogresult = MessageBox.Show(e2.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (dialogresult == DialogResult.Yes)
                                            {
                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();
                                            }
                                            if (dialogresult == DialogResult.No)
                                            {
                                                MessageBox.Show("Good bye");
                                                this.Close();
                                            }
                                        }
                                        finally { if (serverConnection != null) serverConnection.Close(); }
                                    }

                                }
                                else if (reader[0].ToString() == "mssql")
                                {
                                    // Nothing happens on page 1; otherwise the SQL Server query is
                                    // built below.
                                    if (Convert.ToInt32(this.page.Text) > 1)
                                    {
                                        SqlConnection serverConnection = null;
                                        try
                                        {

                                            // The connection string is built in the same way as in
                                            // the MySQL branch.
                                            string serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database="+reader[2].ToString();
                                            serverConnection = new SqlConnection(serverConnectionString);
                                            SqlCommand serverCommand = serverConnection.CreateCommand();

                                            serverConnection.Open();
                                            string sql = "";
                                           
                                            // This text is what page 1 runs at level "1": the
                                            // empty if-block below keeps it unchanged.
                                            sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo" + " where ip= @deviceid ORDER BY pdudate" ;
                                    
                                            // The page is lowered here, and the replacement query
                                            // below reads the lowered value.
                                            this.page.Text = (Convert.ToInt32(this.page.Text) - 1).ToString();
                                            // On page 1 the first size readings are the page, so
                                            // no skip query is needed.
                                            if (page.Text == "1")
                                            {
                                              
                                            }
                                            else
                                            {
                                                // Skips the device's first size * (page - 1) pdudate
                                                // values using the page number already lowered. With
                                                // size 10 and page 3 lowered to 2, it skips 10 and
                                                // shows the next 10.
                                                sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo" + " where ip= @deviceid AND  [pdudate] NOT IN (Select TOP " + Convert.ToInt32(Convert.ToInt32(this.comboBox2.SelectedItem.ToString()) * (Convert.ToInt32(this.page.Text) - 1)) + " [pdudate] from pduinfo where ip= @deviceid " + " ORDER BY [pdudate] ) ORDER BY [pdudate]";

                                            }
                                            // Level "2" pages the input's rows of pduinfo2; on page 1
                                            // the sub-select skips nothing.
                                            if (this.level == "2")
                                                sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " pduname,pdutime,curent from pduinfo2 where ip= @deviceid AND pduname= @pduname AND  [pdutime] NOT IN (Select TOP " + Convert.ToInt32(Convert.ToInt32(this.comboBox2.SelectedItem.ToString()) * (Convert.ToInt32(this.page.Text) - 1)) + " [pdutime] from pduinfo2 where ip= @deviceid AND pduname= @pduname ORDER BY [pdutime] ) ORDER BY [pdutime]";

                                            // Both queries filter on the device. @pduname is added
                                            // here as well, though only the level "2" text
                                            // contains it.
                                            SqlDataAdapter da = new SqlDataAdapter(sql, serverConnection);
                                            da.SelectCommand.Parameters.AddWithValue("@deviceid", this.deviceid);
                                            da.SelectCommand.Parameters.AddWithValue("@pduname", this.lv3name);

                                            DataTable logTable = new DataTable("log");
                                            // Fill runs on the connection opened above, which the
                                            // finally closes.
                                            da.Fill(logTable);
                                            dataGridView4.DataSource = logTable;
                                            // Level "2" keeps the generated pduinfo2 headers. Only
                                            // the seven level "1" columns get renamed and resized.
                                            if (this.level == "1")
                                            {


                                            this.dataGridView4.Columns[0].HeaderText = "Date";
                                            this.dataGridView4.Columns[1].HeaderText = "Current";
                                            this.dataGridView4.Columns[2].HeaderText = "Voltage";
                                            this.dataGridView4.Columns[3].HeaderText = "Freq.";
                                            this.dataGridView4.Columns[4].HeaderText = "PF";
                                            this.dataGridView4.Columns[5].HeaderText = "Temp.";
                                            this.dataGridView4.Columns[6].HeaderText = "Humidity";
                                            this.dataGridView4.Columns[0].Width = 170;
                                            this.dataGridView4.Columns[1].Width = 120;
                                            this.dataGridView4.Columns[2].Width = 150;
                                            this.dataGridView4.Columns[3].Width = 140;
                                            this.dataGridView4.Columns[4].Width = 100;
                                            this.dataGridView4.Columns[5].Width = 100;
                                            this.dataGridView4.Columns[6].Width = 100;
                                            }
                                        }
                                        catch (Exception e1)
                                        {
                                            // On Yes the settings form opens without blocking. On
                                            // No this form closes.
                                            DialogResult dialogresult = MessageBox.Show(e1.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (dialogresult == DialogResult.Yes)
                                            {
                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();
                                            }
                                            if (dialogresult == DialogResult.No)
                                            {
                                                MessageBox.Show("Good bye");
                                                this.Close();
                                            }
                                        }
                                        finally { if (serverConnection != null) serverConnection.Close(); }

                                    }
                                }


                            }
                            else
                            {

                                // The local Access file is queried here; as above, page 1 changes
                                // nothing.
                                if (Convert.ToInt32(this.page.Text) > 1)
                                {
                                    
                                    // This is the same pdu.mdb file that the databaseinfo settings
                                    // were read from.
                                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                    string sql = "";
                                    // The first-page query holds one "?", the later pages' two.
                                    sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo" + " where ip= ? ORDER BY pdudate" ;
                                        
                                    // The lowered page decides below whether a skip sub-select is
                                    // needed.
                                    this.page.Text = (Convert.ToInt32(this.page.Text) - 1).ToString();
                                    // On page 1 the query above, with its single "?", stands.
                                    if (page.Text == "1")
                                    {
                                  
                                    }
                                    else
                                    {
                                        // The device's "?" appears twice, once in the outer where
                                        // and once in the sub-select. With size 15 and the target
                                        // page 2, the sub-select skips 15 pdudate values.
                                        sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo" + " where ip= ? AND  [pdudate] NOT IN (Select TOP " + Convert.ToInt32(Convert.ToInt32(this.comboBox2.SelectedItem.ToString()) * (Convert.ToInt32(this.page.Text) - 1)) + " [pdudate] from pduinfo where ip= ? " + " ORDER BY [pdudate] ) ORDER BY [pdudate]";

                                    }
                                    // Level "2" pages the input's rows of pduinfo2; on page 1 the
                                    // sub-select skips nothing.
                                    if (this.level == "2")
                                        sql = "Select TOP " + this.comboBox2.SelectedItem.ToString() + " pduname,pdutime,curent from pduinfo2 where ip= ? AND pduname= ? AND  [pdutime] NOT IN (Select TOP " + Convert.ToInt32(Convert.ToInt32(this.comboBox2.SelectedItem.ToString()) * (Convert.ToInt32(this.page.Text) - 1)) + " [pdutime] from pduinfo2 where ip= ? AND pduname= ? ORDER BY [pdutime] ) ORDER BY [pdutime]";
                                    // The command wraps whichever text was chosen last, the level
                                    // "2" text included.
                                    OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                    OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                    // OleDb ignores the "?" name given here; only the order of
                                    // parameters matters. The later pages' sub-select takes the
                                    // device (and input) again.
                                    accessCommand.Parameters.AddWithValue("?", this.deviceid);
                                    if (this.level == "2") accessCommand.Parameters.AddWithValue("?", this.lv3name);
                                    // "NOT IN" appears in level "1" later pages and in every level
                                    // "2" query. So the counts are one value for level "1" page 1,
                                    // two for level "1" later pages, and four for level "2":
                                    // deviceid, lv3name, deviceid, lv3name.
                                    if (sql.Contains("NOT IN")) accessCommand.Parameters.AddWithValue("?", this.deviceid);
                                    if (this.level == "2") accessCommand.Parameters.AddWithValue("?", this.lv3name);
                                    // The connection opens after the parameters are attached.
                                    accessConnection.Open();
                                    accessCommand.CommandType = CommandType.Text;

                                    OleDbDataAdapter adp = new OleDbDataAdapter(accessCommand);

                                    DataTable logTable = new DataTable();
                                    // The finally closes accessConnection whether or not Fill
                                    // succeeds. A failure then reaches the outer catch.
                                    try { adp.Fill(logTable); } finally { accessConnection.Close(); }
                                    dataGridView4.DataSource = logTable;
                                    // Level "2" keeps the generated headers from pduinfo2's three
                                    // columns, so only level "1" is renamed and resized here.
                                    if (this.level == "1")
                                    {
                                    this.dataGridView4.Columns[0].HeaderText = "Date";
                                    this.dataGridView4.Columns[1].HeaderText = "Current";
                                    this.dataGridView4.Columns[2].HeaderText = "Voltage";
                                    this.dataGridView4.Columns[3].HeaderText = "Freq.";
                                    this.dataGridView4.Columns[4].HeaderText = "PF";
                                    this.dataGridView4.Columns[5].HeaderText = "Temp.";
                                    this.dataGridView4.Columns[6].HeaderText = "Humidity";
                                    this.dataGridView4.Columns[0].Width = 170;
                                    this.dataGridView4.Columns[1].Width = 120;
                                    this.dataGridView4.Columns[2].Width = 150;
                                    this.dataGridView4.Columns[3].Width = 140;
                                    this.dataGridView4.Columns[4].Width = 100;
                                    this.dataGridView4.Columns[5].Width = 100;
                                    this.dataGridView4.Columns[6].Width = 100;
                                    }
                                }
                            }

                        }
                    }
                    catch (Exception ex) { MessageBox.Show(ex.Message); }
                    finally { connection.Close(); }
                }
                    
            }
           

            
        }
    }
}
