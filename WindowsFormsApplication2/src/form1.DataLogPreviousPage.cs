/*
 * Pages dataGridView4 back by one page of logged readings, from MySQL, SQL Server or the local
 * Access file C:\pdu.mdb according to the rows of databaseinfo. button9_Click picks the data set
 * from the form's level, groupname and deviceid fields and lowers the page number held in
 * page.Text. It then builds a query for that page using the page size chosen in comboBox2 and
 * binds the resulting DataTable to the grid. At level "2" on the local file, when pduadd returns
 * "3", the work goes to UpdateC600Log, which runs its own positional-parameter Access query and
 * relabels the grid for the current UI culture. page.Text is the state shared between clicks: each
 * click reads it, lowers it and leaves the new value for the next click.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.AccessControl;
using MySql.Data.MySqlClient;
namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        /// <summary>
        /// Steps dataGridView4 back one page. Level "0" pages group current from groupinfo for
        /// groupname. Levels "1" and "2" page readings for deviceid. Which database to read comes
        /// from the databaseinfo table in the local Access file. Column 0 names the engine, 1 the
        /// server, 2 the database, 3 the user, 4 the password, and 5 marks an entry active with
        /// "1".
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            // Not reset at the end. Cursor.Current returns to the default once the form processes
            // messages again.
            Cursor.Current=Cursors.WaitCursor;
            // Only the group view is handled in this block. Levels "1" and "2" fall through to the
            // device block below. Any other level value makes the click do nothing beyond showing
            // the wait cursor.
            if (level == "0")
            {
            // An empty groupname skips the whole group view, so no query runs and page.Text keeps
            // its value.
            if (groupname != "")
            {
                // The label is set before any database work, so it changes even when the query
                // later fails or page.Text is already 1.
                label32.Text = "Hotname:         " + groupname;

                // This connection only serves the databaseinfo reader. Every branch below opens
                // its own separate connection for the page query while this reader is still open
                // on the current row.
                OleDbConnection conn = new OleDbConnection();
                // The Jet 4.0 OLE DB provider is only available to 32-bit processes, so opening
                // pdu.mdb requires running as x86.
                conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                // int.Parse(page.Text) in the page checks below runs inside this try but outside
                // the inner ones. A non-numeric page number therefore lands in the outer catch and
                // shows only ex.Message.
                try
                {
                    // If the Access file cannot be opened, the exception goes to the outer catch,
                    // which only shows the message and does not offer the settings dialog that the
                    // inner catch blocks offer.
                    conn.Open();
                    OleDbCommand ocmd;
                    ocmd = new OleDbCommand();
                    ocmd.CommandType = CommandType.Text;
                    ocmd.Connection = conn;
                    ocmd.CommandText = "SELECT * FROM databaseinfo ";
                    OleDbDataReader reader;
                    // The reader is advanced one row at a time by the loop below. Its current row
                    // supplies the engine name, the connection parts and the active flag for that
                    // row's query.
                    reader = ocmd.ExecuteReader();

                    DataTable table = new DataTable();
                    int Columncounter = reader.FieldCount;

                    for (int i = 0; i < Columncounter; i++)
                    {
                        string colname = reader.GetName(i);

                        table.Columns.Add(colname);
                    }
                    // Every databaseinfo row is visited. Each active row runs its query and
                    // rebinds the grid, so with several active rows the last one decides what is
                    // shown. Each row not marked "1" runs the local Access query instead.
                    while (reader.Read())
                    {                    
                        // reader[5].ToString() turns a DBNull flag into an empty string, so a row
                        // with no flag counts as inactive and is sent to the local Access branch.
                        if (reader[5].ToString() == "1")
                        {
                            // The engine name is compared case-sensitively with "mysql" and
                            // "mssql". An active row holding any other value matches neither
                            // branch and does nothing for this click.
                            if (reader[0].ToString() == "mysql")
                            {

                                // Page 1 has nothing before it, so nothing happens there.
                                if (int.Parse(page.Text) > 1)
                                {
                                    try
                                    {
                                        
                                        // The keys are written in the order server, uid, pwd,
                                        // database, so they take databaseinfo columns 1, 3, 4 and
                                        // 2 in turn. Each active MySQL row gets a fresh connection
                                        // built only from its own values.
                                        string serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString() + "";

                                        MySqlConnection serverConnection = new MySqlConnection(serverConnectionString);
                                        
                                        MySqlCommand serverCommand = serverConnection.CreateCommand();
                                        // The connection is opened before page.Text is lowered, so
                                        // a failure to connect reaches the catch below with the
                                        // page number unchanged.
                                        serverConnection.Open();
                                        string sql="";
                                       
                                        // page.Text is decremented before the query runs. It
                                        // already names the page being fetched, and it stays
                                        // decremented if the query throws.
                                        page.Text = (int.Parse(page.Text) - 1).ToString();
                                        // "All Device" is a reserved group name that drops the
                                        // groupname filter and pages through every row of
                                        // groupinfo.
                                        if (groupname == "All Device")
                                        {
                                            // page.Text is compared as text, so only exactly "1"
                                            // takes the plain LIMIT form. A null SelectedItem in
                                            // comboBox2 throws here and is caught by the dialog
                                            // catch below.
                                            if (page.Text == "1")
                                            {
                                                // On page 1 a plain LIMIT with the page size is
                                                // enough. With 50 per page this returns the first 50
                                                // groupinfo rows by grouptime.
                                                sql = "Select  * from groupinfo  ORDER BY grouptime LIMIT " + comboBox2.SelectedItem.ToString();
                                            }
                                            else
                                            {
                                                // MySQL LIMIT offset,count. The offset is page size
                                                // × (new page − 1). With 20 per page, going from
                                                // page 3 to 2 gives "LIMIT 20,20", rows 21–40. Page
                                                // 1 needs no offset.
                                                sql = "Select  * from groupinfo  ORDER BY grouptime LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * (int.Parse(page.Text) - 1)).ToString() + "," +comboBox2.SelectedItem.ToString() ;
                                            }
                                        }
                                        else
                                        {
                                            if (page.Text == "1")
                                            {
                                                // Filtered page 1 form. The value for @groupname is
                                                // bound by name on the adapter's command below, not
                                                // pasted into the text.
                                                sql = "Select  * from groupinfo " +
                                                    " where " +
                                 "groupname= @groupname ORDER BY grouptime LIMIT " + comboBox2.SelectedItem.ToString();
                                            }
                                            else
                                            {
                                                // With 50 per page and the new page 4 the offset is
                                                // 50 × 3 = 150, giving "LIMIT 150,50", which is rows
                                                // 151 to 200 of this group in grouptime order.
                                                sql = "Select  * from groupinfo " +
                                                    " where " +
                                    "groupname= @groupname ORDER BY grouptime LIMIT " +
                                   (int.Parse(comboBox2.SelectedItem.ToString()) * (int.Parse(page.Text) - 1)).ToString() + "," +
                                   comboBox2.SelectedItem.ToString();
                                            }
                                           
                                        }
                                        // The adapter runs on the connection opened above. Fill
                                        // leaves an already open connection open, which is why the
                                        // explicit Close in the finally is what releases it.
                                        MySqlDataAdapter adapter = new MySqlDataAdapter(sql, serverConnection);
                                        // Added for both query forms; only the filtered one
                                        // references @groupname.
                                        adapter.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                                        // A fresh table on each click replaces the previous
                                        // binding instead of adding rows to it.
                                        DataTable logTable = new DataTable("log");
                                        try { adapter.Fill(logTable); } finally { serverConnection.Close(); }
                                        dataGridView4.DataSource = logTable;
                                        // Headers and widths are addressed by index, so
                                        // groupinfo's first three columns must be group name, time
                                        // and current. The three widths add up to 880.
                                        dataGridView4.Columns[0].HeaderText = "Group Name";
                                        dataGridView4.Columns[1].HeaderText = "Time";
                                        dataGridView4.Columns[2].HeaderText = "Current";



                                        dataGridView4.Columns[0].Width = 293;
                                        dataGridView4.Columns[1].Width = 293;
                                        dataGridView4.Columns[2].Width = 294;
                                    }
                                    catch (Exception ex)
                                    {

                                        // Yes opens databassetting as a separate top-level window
                                        // and keeps this form open. No closes this form.
                                        DialogResult dlgResult = MessageBox.Show(ex.ToString()+"Do you want to modify database settings?",
                                                              "Open database failed",

                                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        // With YesNo buttons exactly one of the two branches below
                                        // runs.
                                        if (dlgResult == DialogResult.Yes)
                                        {

                                            // A new settings form is created for each failure, so
                                            // repeated failures open separate windows.
                                            databassetting settingsForm = new databassetting();
                                            settingsForm.TopLevel = true;
                                            settingsForm.Show();

                                        }
                                        if (dlgResult == DialogResult.No)
                                        {

                                            // The goodbye box is modal, so Close runs only after
                                            // the user dismisses it.
                                            MessageBox.Show("Good bye");
                                            Close();

                                        }

                                    }
                                }
                            }
                            else if (reader[0].ToString() == "mssql")
                            {
                                // As for MySQL, page 1 has nothing before it.
                                if (int.Parse(page.Text) > 1)
                                {
                                    // The check against an earlier page happens before the try, so
                                    // a non-numeric page.Text goes to the outer catch, as in the
                                    // MySQL branch.
                                    try
                                    {


                                        // Same key layout as the MySQL string. SqlClient accepts
                                        // server, uid, pwd and database as synonyms for its own
                                        // keywords, so one format serves both engines.
                                        string serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString() + "";

                                        SqlConnection serverConnection = new SqlConnection(serverConnectionString);

                                        SqlCommand serverCommand = serverConnection.CreateCommand();
                                        // Opened before page.Text changes, so a connection failure
                                        // leaves the page number as it was.
                                        serverConnection.Open();
                                        string sql="";
                                        if (groupname == "All Device")
                                        {
                                            
                                            // SQL Server has no LIMIT, so a page is built as TOP
                                            // size rows whose grouptime is not among the first
                                            // size × page grouptime values. Here page is still the
                                            // value before the decrement below. With 20 per page
                                            // and page 3, the first 60 grouptime values are
                                            // excluded.
                                            sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where" + 
                                 "  [grouptime] NOT IN " + 
                                 "(Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo " +
                                 " ORDER BY [grouptime] )";
                                        }
                                        else
                                        {                                          
                                            sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where" +
                                 " groupname= @groupname" +
                                 " AND" +
                                 "  [grouptime] NOT IN " +
                                 "(Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo " +
                                 " ORDER BY [grouptime] )";
                                        }
                                      
                                        // The query above was built from the page before this
                                        // decrement. Page 1 is the first size rows, as the page
                                        // size choice shows them.
                                        page.Text = (int.Parse(page.Text) - 1).ToString();
                                       // After the decrement the text decides the form. From page
                                       // 2 the new value "1" takes the TOP-only query, e.g.
                                       // "Select TOP 20 * from groupinfo ORDER BY grouptime " for
                                       // All Device at 20 per page.
                                       if (page.Text == "1")
                                        {
                                            sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo " + (groupname == "All Device" ? "" : "where groupname= @groupname ") + "ORDER BY grouptime ";
                                           
                                        }
                                        else
                                        {
                                            // For "All Device" both conditionals yield empty
                                            // strings and the text reads "where  [grouptime] NOT
                                            // IN", which keeps the WHERE valid without an AND.
                                            // Going to page 3 at 20 per page excludes the first 40
                                            // grouptime values of the same filter. Exclusion is by
                                            // grouptime value, so rows sharing a grouptime with an
                                            // excluded row are skipped too.
                                            sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where" +
                                (groupname == "All Device" ? "" : " groupname= @groupname") +
                                (groupname == "All Device" ? "" : " AND") +
                                "  [grouptime] NOT IN " +
                                "(Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * (int.Parse(page.Text) - 1)).ToString() + " [grouptime] from groupinfo " + (groupname == "All Device" ? "" : "where groupname= @groupname ") +
                                " ORDER BY [grouptime] ) ORDER BY [grouptime]";
                                        }
                                        
                                       
                                        SqlDataAdapter adapter = new SqlDataAdapter(sql, serverConnection);
                                        // SqlClient binds @groupname by name. For "All Device" the
                                        // parameter is supplied but not referenced by the text.
                                        adapter.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                                        DataTable logTable = new DataTable("log");
                                        try { adapter.Fill(logTable); } finally { serverConnection.Close(); }

                                        // A single Fill on a closed-after-use connection. The new
                                        // table replaces the grid's columns, so the header and
                                        // width settings must follow this line.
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

                                        // Any exception inside this try lands here, including a
                                        // null page-size selection or a failed Fill. If it happens
                                        // after the decrement, page.Text stays lowered. The
                                        // question is appended directly to the full exception
                                        // text.
                                        DialogResult dlgResult = MessageBox.Show(ex.ToString()+"Do you want to modify database settings?",
                                                                                 "Open database failed",

                     MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (dlgResult == DialogResult.Yes)
                                        {

                                            databassetting settingsForm = new databassetting();
                                            settingsForm.TopLevel = true;
                                            settingsForm.Show();

                                        }
                                        if (dlgResult == DialogResult.No)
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

                            // Jet SQL has TOP but no LIMIT, so the local file uses the same TOP /
                            // NOT IN scheme as SQL Server.
                            if (int.Parse(page.Text) > 1)
                            {
                                // The local branch has no catch of its own, so errors here go to
                                // the outer catch and show only ex.Message.
                                string sql = "";
                                string connectionstring;
                                // A second connection to the same Access file that conn uses. conn
                                // and its databaseinfo reader stay open while this one runs.
                                connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                

                                if (groupname == "All Device")
                                {
                                    sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where" +
                         "  [grouptime] NOT IN " +
                         "(Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo " +
                         " ORDER BY [grouptime] )";

                                }
                                else
                                {
                                    sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where" +
                                 " groupname= ?" +
                                 " AND" +
                                 "  [grouptime] NOT IN " +
                                 "(Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo " +
                                 " ORDER BY [grouptime] )";
                                }



                                page.Text = (int.Parse(page.Text) - 1).ToString();
                                // From page 2 the decrement gives "1" and the plain TOP form is
                                // used. From page 5 at 25 per page the new page is 4 and the NOT
                                // IN subquery takes TOP 75.
                                if (page.Text == "1")
                                {
                                    // In Jet, TOP also returns rows tied on the last ORDER BY
                                    // value. When grouptime repeats at the page boundary, a page
                                    // can hold more than the page size.
                                    sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo " + (groupname == "All Device" ? "" : "where groupname= ? ") + "ORDER BY grouptime ";

                                }
                                else
                                {
                                    // The filtered later-page form holds two "?" marks, one in the
                                    // outer WHERE and one in the subquery. The counting loop below
                                    // fills both with groupname.
                                    sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where" +
                            (groupname == "All Device" ? "" : " groupname= ?") +
                            (groupname == "All Device" ? "" : " AND") +
                            "  [grouptime] NOT IN " +
                            "(Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * (int.Parse(page.Text) - 1)).ToString() + " [grouptime] from groupinfo " + (groupname == "All Device" ? "" : "where groupname= ? ") +
                            " ORDER BY [grouptime] ) ORDER BY [grouptime]";
                                }


                                // The connection is opened before the parameters are added. The
                                // finally around Fill closes it whether or not Fill throws.
                                OleDbConnection accessConnection = new OleDbConnection(connectionstring);
                                OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                accessConnection.Open();
                                accessCommand.CommandType = CommandType.Text;
                                // OleDb placeholders are positional, and the "All Device" forms
                                // have none, so one value is added for each "?" in the text.
                                for (int mark = sql.IndexOf('?'); mark >= 0; mark = sql.IndexOf('?', mark + 1))
                                {
                                    accessCommand.Parameters.AddWithValue("?", groupname);
                                }
                                OleDbDataAdapter adapter = new OleDbDataAdapter(accessCommand);
                                DataTable logTable = new DataTable();
                                try { adapter.Fill(logTable); } finally { accessConnection.Close(); }

                               // Group view columns again. The first three columns of groupinfo
                               // must be name, time and current, as in the server branches.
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
                }
                catch (Exception ex)
                {

                    // Errors from reading databaseinfo, from int.Parse on page.Text and from the
                    // local branch end up here. None of them offer the settings dialog.
                    MessageBox.Show(ex.Message);

                }
                finally
                {
                    // Runs after the loop completes or after an error, releasing the connection
                    // that served the databaseinfo reader.
                    conn.Close();
                }
            }
            }
            // Device view, the same engine selection as above but on pduinfo filtered by ip.
            if (level == "1" |level=="2")
            {
                // An empty deviceid skips the device view entirely, without touching page.Text or
                // the grid.
                if (deviceid != "")
                {
                    // Set before any query, so the label shows the device even when paging fails
                    // or nothing is earlier.
                    label32.Text = "Hotname:         " + deviceid;

                    OleDbConnection conn = new OleDbConnection();
                    conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                    try
                    {
                        conn.Open();
                        OleDbCommand ocmd;
                        ocmd = new OleDbCommand();
                        ocmd.CommandType = CommandType.Text;
                        ocmd.Connection = conn;
                        ocmd.CommandText = "SELECT * FROM databaseinfo ";
                        OleDbDataReader reader;
                        reader = ocmd.ExecuteReader();

                        DataTable table = new DataTable();
                        int Columncounter = reader.FieldCount;

                        for (int i = 0; i < Columncounter; i++)
                        {
                            string colname = reader.GetName(i);

                            table.Columns.Add(colname);
                        }

                        // Same row loop as the group view. Each active row rebinds the grid, and
                        // each inactive row runs the local path.
                        while (reader.Read())
                        {

                          


                            // As above, a DBNull flag reads as an empty string and counts as
                            // inactive.
                            if (reader[5].ToString() == "1")
                            {
                                if (reader[0].ToString() == "mysql")
                                {
                                    // As for groups, page 1 has nothing before it.
                                    if (int.Parse(page.Text) > 1)
                                    {
                                        try
                                        {


                                            

                                            string serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString() + "";

                                            MySqlConnection serverConnection = new MySqlConnection(serverConnectionString);

                                            MySqlCommand serverCommand = serverConnection.CreateCommand();
                                            // Open comes before the decrement, so a connect error
                                            // leaves page.Text as it was.
                                            serverConnection.Open();


                                            string sql = "";
                                           
                                            // Decremented before the query, so the new value picks
                                            // the LIMIT form below.
                                            page.Text = (int.Parse(page.Text) - 1).ToString();
                                            if (page.Text == "1")
                                            {

                            // Page 1 takes the first size rows. Later pages use offset size ×
                            // (page − 1), e.g. page 2 at 20 per page gives "LIMIT 20,20".
                            sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where " +
                            "ip= @deviceid ORDER BY pdudate LIMIT " + comboBox2.SelectedItem.ToString();



                        }
                                            else
                                            {
                                                // Level "1" later page. Going to page 3 at 30 per
                                                // page gives an offset of 30 × 2 = 60, i.e. "LIMIT
                                                // 60,30".
                                                sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where " +
                                 "ip= @deviceid ORDER BY pdudate LIMIT " +
                                (int.Parse(comboBox2.SelectedItem.ToString()) * (int.Parse(page.Text) - 1)).ToString() + "," +
                                comboBox2.SelectedItem.ToString();
                                            }
                                            // At level "2" this replaces the level "1" text and
                                            // always uses the offset form. On page 1 the offset is
                                            // 0, so at 20 per page "LIMIT 0,20" returns the first
                                            // 20 pduinfo2 rows for this ip and the pduname in
                                            // lv3name.
                                            if (level == "2")
                                                sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @deviceid AND pduname= @pduname ORDER BY pdutime LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * (int.Parse(page.Text) - 1)).ToString() + "," + comboBox2.SelectedItem.ToString();







                                            MySqlDataAdapter adapter = new MySqlDataAdapter(sql, serverConnection);
                                            // The value bound to @deviceid is matched against the
                                            // ip column.
                                            adapter.SelectCommand.Parameters.AddWithValue("@deviceid", deviceid);
                                            // @pduname is bound at both levels, but only the level
                                            // "2" text refers to it.
                                            adapter.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                            DataTable logTable = new DataTable("log");
                                            try { adapter.Fill(logTable); } finally { serverConnection.Close(); }

                                            // At level "2" no headers or widths are set
                                            // afterwards, so the grid keeps the selected pduinfo2
                                            // column names as its headers.
                                            dataGridView4.DataSource = logTable;
                                            if (level == "1")
                                            {
                                            // Seven headers for the seven pduinfo columns, in
                                            // SELECT order. The seven widths below add up to 170 +
                                            // 120 + 150 + 140 + 3 × 100 = 880, the same total as
                                            // the group view.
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

                                            // Same prompt as the group branches. page.Text may
                                            // already be lowered if the failure came after the
                                            // decrement.
                                            DialogResult dlgResult = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?",
                                                                                     "Open database failed",

                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (dlgResult == DialogResult.Yes)
                                            {

                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();

                                            }
                                            if (dlgResult == DialogResult.No)
                                            {

                                                MessageBox.Show("Good bye");
                                                Close();

                                            }

                                        }
                                    }
                                }
                                else if (reader[0].ToString() == "mssql")
                                {
                                    // Only pages back when there is an earlier page.
                                    if (int.Parse(page.Text) > 1)
                                    {
                                        try
                                        {
                                            string serverConnectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString() + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString() + "";

                                            SqlConnection serverConnection = new SqlConnection(serverConnectionString);

                                            SqlCommand serverCommand = serverConnection.CreateCommand();
                                            // Opened before the decrement, as in the MySQL branch.
                                            serverConnection.Open();
                                            // Page 1 form: the earliest size rows for this ip,
                                            // with no NOT IN filter.
                                            string sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where " +
                                          "ip= @deviceid ORDER BY [pdudate]";

                                            // The decrement decides which form stands. For "1" the
                                            // empty branch keeps the TOP-only text above, and any
                                            // other value rebuilds it with NOT IN.
                                            page.Text = (int.Parse(page.Text) - 1).ToString();
                                            if (page.Text == "1")
                                            {
                                                
                                               

                                            }
                                            else
                                            {
                                                // Later pages exclude the first size × (page − 1)
                                                // pdudate values of this ip. At 20 per page, going
                                                // to page 3 excludes 40.
                                                sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where " +
         "ip= @deviceid AND " +
         " [pdudate] NOT IN " +
         "(Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * (int.Parse(page.Text) - 1)).ToString() + " [pdudate] from pduinfo where ip= @deviceid " +
         " ORDER BY [pdudate] ) ORDER BY [pdudate]";
                                            }
                                            // Level "2" replaces both forms with the pduinfo2
                                            // query. On page 1 its subquery is TOP 0, which
                                            // excludes nothing. Going to page 2 at 20 per page
                                            // excludes the first 20 pdutime values for this ip and
                                            // pduname.
                                            if (level == "2")
                                                sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pduname,pdutime,curent from pduinfo2 where ip= @deviceid AND pduname= @pduname AND [pdutime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * (int.Parse(page.Text) - 1)).ToString() + " [pdutime] from pduinfo2 where ip= @deviceid AND pduname= @pduname ORDER BY [pdutime] ) ORDER BY [pdutime]";




                                            SqlDataAdapter adapter = new SqlDataAdapter(sql, serverConnection);
                                            // SqlClient binds by name, so the single @deviceid
                                            // serves either query form.
                                            adapter.SelectCommand.Parameters.AddWithValue("@deviceid", deviceid);
                                            adapter.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                            DataTable logTable = new DataTable("log");
                                            try { adapter.Fill(logTable); } finally { serverConnection.Close(); }
                                            // As in the MySQL branch, headers and widths are only
                                            // set at level "1". At level "2" the pduinfo2 column
                                            // names stay as headers.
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

                                            // Any failure inside this try, including the Fill, is
                                            // reported here with the option to open the settings
                                            // form.
                                            DialogResult dlgResult = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?",
                                                                                     "Open database failed",

                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (dlgResult == DialogResult.Yes)
                                            {

                                                databassetting settingsForm = new databassetting();
                                                settingsForm.TopLevel = true;
                                                settingsForm.Show();

                                            }
                                            if (dlgResult == DialogResult.No)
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

                                // Runs for rows not marked active, with no catch of its own, so
                                // failures reach the outer catch and show only the message.
                                if (int.Parse(page.Text) > 1)
                                {
                                    string connectionstring;
                                    string sql = "";
                                    connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                                    // pduadd is called with an OID string and deviceid. When it
                                    // returns "3" at level "2", the page is read from pduinfo2
                                    // through UpdateC600Log instead of pduinfo.
                                    string PDUdevicename = pduadd(".1.3.6.1.4.1.17420.1.2.1.0", deviceid);
                              
                                   // pduadd is called at level "1" too, but its result matters
                                   // only at level "2". Any value other than "3" takes the pduinfo
                                   // path below, which sets the seven pduinfo headers even at
                                   // level "2".
                                   if (level == "2" && PDUdevicename == "3")
                                    {
                                   
                                      
                                         // Decremented first, so UpdateC600Log receives the page
                                         // to show. lv3name selects the pduname rows.
                                         page.Text = (int.Parse(page.Text) - 1).ToString();
                                      // UpdateC600Log opens its own connection, fills comboBox1
                                      // and sets its own headers. The page number and page size
                                      // are passed as strings and parsed again there.
                                      UpdateC600Log(page.Text, comboBox2.SelectedItem.ToString(), deviceid, lv3name);
                                    }
                                    else
                                    {
                                        // Same paging rule as the SQL Server device branch, with
                                        // "?" placeholders for OleDb.
                                        sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where " +
                                      "ip= ? ORDER BY [pdudate]";




                                        // The decrement comes after the page 1 text is built. From
                                        // page 2 the new value "1" keeps that text, and from any
                                        // higher page the branch below replaces it.
                                        page.Text = (int.Parse(page.Text) - 1).ToString();
                                       // The empty branch keeps the single-"?" text built above.
                                       if (page.Text == "1")
                                        {
                                            
                                          
                                       }
                                        else
                                        {
                                            // Going to page 4 at 10 per page excludes the first 30
                                            // pdudate values of this ip and returns the next 10 in
                                            // pdudate order.
                                            sql = "Select TOP " + comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where " +
     "ip= ? AND " +
     " [pdudate] NOT IN " +
     "(Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * (int.Parse(page.Text) - 1)).ToString() + " [pdudate] from pduinfo where ip= ? " +
     " ORDER BY [pdudate] ) ORDER BY [pdudate]";
                                        }






                                        // The connection is opened before the parameters are added
                                        // and closed by the finally around Fill.
                                        OleDbConnection accessConnection = new OleDbConnection(connectionstring);
                                        OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                        accessConnection.Open();

                                        accessCommand.CommandType = CommandType.Text;
                                        // The later-page form has a second "?" in its NOT IN
                                        // subquery.
                                        accessCommand.Parameters.AddWithValue("?", deviceid);
                                        // page.Text is already lowered here, so this test matches
                                        // the query form chosen above: one "?" on page 1, two on
                                        // later pages.
                                        if (page.Text != "1")
                                            accessCommand.Parameters.AddWithValue("?", deviceid);
                                        OleDbDataAdapter adapter = new OleDbDataAdapter(accessCommand);
                                        DataTable logTable = new DataTable();
                                        try { adapter.Fill(logTable); } finally { accessConnection.Close(); }
                                        // The grid is rebound on every call, and headers and
                                        // widths are set again afterwards because the columns are
                                        // regenerated from the new table.
                                        dataGridView4.DataSource = logTable;
                                        // Headers are set unconditionally in this path, because it
                                        // only ever selects the seven pduinfo columns.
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
                    }
                    catch (Exception ex)
                    {

                        // Errors from the databaseinfo read, from page parsing and from the local
                        // device path all land here with only the message shown.
                        MessageBox.Show(ex.Message);

                    }
                    finally
                    {
                        // Runs whether the loop finished or threw, releasing the connection behind
                        // the databaseinfo reader.
                        conn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Shows one page of pduinfo2 rows for one ip and pduname in dataGridView4. It also
        /// refills comboBox1 with the unit choices. page and
        /// count are numeric strings, and page "1" is the first page. The connection is closed
        /// after the fill.
        /// </summary>
        private void UpdateC600Log(string page,string count,string ip, string name)
        {
            // Only the local Access file is read here. databaseinfo is not consulted, so this path
            // never goes to MySQL or SQL Server.
            string connectionstring;
            connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            // Cleared first so repeated calls don't stack duplicate entries.
            comboBox1.Items.Clear();

            // The six unit entries match, in order, the headers this method gives to grid columns
            // 2 to 7.
            comboBox1.Items.Add("VA");
            comboBox1.Items.Add("Kw");
            comboBox1.Items.Add("Kwh");
            comboBox1.Items.Add("V");
            comboBox1.Items.Add("A");
            comboBox1.Items.Add("PF");

            // First-page form: the first count rows for this ip and pduname, with the ORDER BY
            // appended below. count is pasted into the SQL text, so it
            // must be a number Access accepts after TOP.
            string sql = "                  SELECT    TOP " + count +" pduname,pdutime,curent,pdukw,pdukwh,pduv,pdua,pdupf " +
                          "     FROM     pduinfo2  data" +               
                          "                   WHERE    ip= ? " +
                          "                     AND      pduname=?   ";

            // page is compared as text, so only exactly "1" takes the first-page form. With count
            // "15" and page "3", the later-page form below returns TOP 15 rows whose pdutime is
            // not among the first 30, i.e. rows 31 to 45.
            if (page != "1")
            {
                // For later pages the derived table "data" holds this device's rows ordered by
                // pdutime, and the outer WHERE drops every pdutime returned by the TOP subquery.
                // The subquery is deliberately left open here: its closing parenthesis comes with
                // the ORDER BY further down. With count "20" and page "2" the subquery returns the first 20 pdutime
                // values to exclude.
                sql = "  SELECT TOP " + count + "          data.*" +
                " FROM   (" +

                    "                     SELECT   pduname,pdutime,curent,pdukw,pdukwh,pduv,pdua,pdupf " +
                    "                     FROM     pduinfo2" +
                   "                     WHERE    ip= ? " +
"                     AND      pduname=?" +

                    "                     ORDER BY [pdutime]) data" +



                        "     WHERE  data.[pdutime] NOT IN " +
                        "            (" +

                        "                     SELECT TOP " + (int.Parse(count) * (int.Parse(page) - 1)).ToString() + " [pdutime]" +
                    "    FROM     pduinfo2" +
                "     WHERE    ip= ? " +
"     AND      pduname=?" +
                    "   ";
            }






            // The pages walk the whole log of this ip and pduname, as the first page (the page size
            // choice) and the page count do, so the Query inputs are not applied here. They
            // limited each year, month and day on its own to the pickers' dates, which left the
            // later pages empty unless the pickers spanned the whole log.
            /*
            if (radioButton4.Checked)
            {
                sql += " AND Val(YEAR(pdutime)) >= " +
                        "                  Val('" + dateTimePicker5.Text.Substring(0, 4) + "') ";
                sql += " AND Val(MONTH(pdutime)) >= " +
                             "                  Val('" + dateTimePicker5.Text.Substring(5, 2) + "') ";
                sql += " AND Val(DAY(pdutime)) >= " +
                              "                  Val('" + dateTimePicker5.Text.Substring(8, 2) + "') ";
                sql += " AND Val(YEAR(pdutime)) <= " +
                             "                  Val('" + dateTimePicker6.Text.Substring(0, 4) + "') ";
                sql += " AND Val(MONTH(pdutime)) <= " +
                             "                  Val('" + dateTimePicker6.Text.Substring(5, 2) + "') ";
                sql += " AND Val(DAY(pdutime)) <= " +
                               "                  Val('" + dateTimePicker6.Text.Substring(8, 2) + "') ";
            }
            else
            {

              // Without radioButton4 only a lower bound applies, taken from dateTimePicker7's year
              // and month. The day is not checked.
              sql += " AND Val(YEAR(pdutime)) >= " +
                       "                  Val('" + dateTimePicker7.Text.Substring(0, 4) + "') ";
                sql += " AND Val(MONTH(pdutime)) >= " +
                            "                  Val('" + dateTimePicker7.Text.Substring(5, 2) + "') ";

            }
            */

            // Page 1 only needs its ORDER BY. On later pages this ORDER BY ends the NOT IN
            // subquery with ")", and the page itself is ordered by pdutime after it.
            if (page == "1")
            { sql =sql+ "  ORDER BY [pdutime]  "; 
            }
            else
            { sql = sql + "  ORDER BY [pdutime])  ORDER BY data.[pdutime]  ";
            /*
            if (radioButton4.Checked)
            {
                sql += " AND Val(YEAR(data.pdutime)) >= " +
                        "                  Val('" + dateTimePicker5.Text.Substring(0, 4) + "') ";
                sql += " AND Val(MONTH(data.pdutime)) >= " +
                             "                  Val('" + dateTimePicker5.Text.Substring(5, 2) + "') ";
                sql += " AND Val(DAY(data.pdutime)) >= " +
                              "                  Val('" + dateTimePicker5.Text.Substring(8, 2) + "') ";
                sql += " AND Val(YEAR(data.pdutime)) <= " +
                             "                  Val('" + dateTimePicker6.Text.Substring(0, 4) + "') ";
                sql += " AND Val(MONTH(data.pdutime)) <= " +
                             "                  Val('" + dateTimePicker6.Text.Substring(5, 2) + "') ";
                sql += " AND Val(DAY(data.pdutime)) <= " +
                               "                  Val('" + dateTimePicker6.Text.Substring(8, 2) + "') ";
            }
            else
            {
                sql += " AND Val(YEAR(data.pdutime)) >= " +
                        "                  Val('" + dateTimePicker7.Text.Substring(0, 4) + "') ";
                sql += " AND Val(MONTH(data.pdutime)) >= " +
                             "                  Val('" + dateTimePicker7.Text.Substring(5, 2) + "') ";
            }
            */
            }

            // The SQL is complete at this point. On later pages the ")" appended above closes the
            // NOT IN subquery before the outer ORDER BY.
            OleDbConnection accessConnection = new OleDbConnection(connectionstring);
            OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
            accessConnection.Open();

            accessCommand.CommandType = CommandType.Text;
            // OleDb binds parameters by position and ignores the "?" names, so values must be
            // added in the order the placeholders appear: ip, then pduname.
            accessCommand.Parameters.AddWithValue("?", ip);
            // Page 1 has exactly these two placeholders, in the WHERE on pduinfo2.
            accessCommand.Parameters.AddWithValue("?", name);
            // Later pages carry a second ip/pduname pair inside the NOT IN subquery, four
            // placeholders in all. Page 1 has only two.
            if (page != "1")
            {
                accessCommand.Parameters.AddWithValue("?", ip);
                accessCommand.Parameters.AddWithValue("?", name);
            }
            // Fill runs on the connection opened above, and the finally closes it even if Fill
            // throws.
            OleDbDataAdapter adapter = new OleDbDataAdapter(accessCommand);
            DataTable logTable = new DataTable();
            try { adapter.Fill(logTable); } finally { accessConnection.Close(); }
            // Binding regenerates the grid's columns from the eight selected fields, so every
            // header and width below has to be set after this line.
            dataGridView4.DataSource = logTable;

            // Eight headers for the eight selected columns, in SELECT order. The English set is
            // applied first, so any culture not matched below keeps it.
            dataGridView4.Columns[0].HeaderText = "Name";
            dataGridView4.Columns[1].HeaderText = "Time";
            dataGridView4.Columns[2].HeaderText = "VA";
            dataGridView4.Columns[3].HeaderText = "Kw";
            dataGridView4.Columns[4].HeaderText = "Kwh";
            dataGridView4.Columns[5].HeaderText = "V";
            dataGridView4.Columns[6].HeaderText = "A";
            dataGridView4.Columns[7].HeaderText = "PF";
            // The eight widths add up to 120 + 170 + 150 + 140 + 4 × 100 = 980.
            dataGridView4.Columns[0].Width = 120;
            dataGridView4.Columns[1].Width = 170;
            dataGridView4.Columns[2].Width = 150;
            dataGridView4.Columns[3].Width = 140;
            dataGridView4.Columns[4].Width = 100;
            dataGridView4.Columns[5].Width = 100;
            dataGridView4.Columns[6].Width = 100;
            dataGridView4.Columns[7].Width = 100;

            // CultureInfo.Name must equal these strings exactly. A specific culture such as
            // "ru-RU" keeps the English headers.
            if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
            {
                // Only header text changes for each culture. The widths set above stay as they
                // are.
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
                // Columns 2, 3, 4 and 7 keep the same unit labels as the English set. Only name,
                // time and columns 5 and 6 differ.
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
                // Same layout as the zh-TW set, with simplified forms for name, time and columns 5
                // and 6.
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
                // Unlike the Chinese sets, column 4 is relabelled here as well as name, time and
                // columns 5 and 6.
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


    }
}
