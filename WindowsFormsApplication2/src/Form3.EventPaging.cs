/*
 * Pages through the events log shown in dataGridView5. Picking a page size in comboBox3 reloads
 * the full log to count its rows, resets the page counter page2 to 1, stores the page total in
 * countoage2 and shows the first page. button14 then shows each following page until page2 reaches
 * countoage2. Both handlers read every row of the databaseinfo table in the local Access file to
 * pick the source: a row whose sixth column is "1" names a MySQL or SQL Server host, and any other
 * row sends the query to the events table in that same Access file. page2 and countoage2 are the
 * only state the two handlers share, so the selection handler has to run before button14 can
 * produce correct offsets.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {

        /// <summary>
        /// Recomputes paging state for the chosen page size and fills dataGridView5 with the first
        /// page, or with every event in newest-first order when "ALL" is chosen. Remote failures
        /// get a Yes/No dialog, and local failures only a message.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The page count below divides dataGridView5.RowCount, so it counts the rows the
            // events tab's own load puts in the grid: every event, which is what the pages walk
            // through. This call has to stay ahead of that calculation.
            tabControl1_SelectedIndexChanged(sender, e);
            // page2 counts the pages already on screen, starting at 1 for the first page loaded
            // below, and button14 multiplies it by the page size to get the number of rows to
            // skip.
            page2.Text = "1";

            // Every item other than "ALL" has to parse as an integer, because it is used as the
            // divisor here and pasted into the SQL below.
            if (comboBox3.SelectedItem.ToString() != "ALL")
            {
                // This is ceiling division written out. With 45 rows and a page size of 20, 45 %
                // 20 = 5 > 0, so the total is 45 / 20 + 1 = 3. With 40 rows, 40 % 20 = 0 and the
                // total is 2. With 0 rows the total is 0, so button14's check 1 < 0 never loads a
                // page.
                if (int.Parse(dataGridView5.RowCount.ToString()) % int.Parse(comboBox3.SelectedItem.ToString()) > 0)
                {
                    countoage2.Text = (int.Parse(dataGridView5.RowCount.ToString()) / int.Parse(comboBox3.SelectedItem.ToString()) + 1).ToString();
                }

                else
                {
                    countoage2.Text = (int.Parse(dataGridView5.RowCount.ToString()) / int.Parse(comboBox3.SelectedItem.ToString())).ToString();
                }
            }
            else
            {
                // With one page in total, button14's check page2 < countoage2 becomes 1 < 1 and is
                // false, so "Next" does nothing and never tries to parse "ALL" as a number.
                countoage2.Text = "1";
            }
                
          
            // The two branches below differ only in their SQL: a sized first page in ascending
            // eventtime order, or the whole table in descending order.
            if (comboBox3.SelectedItem.ToString() != "ALL")
            {
                OleDbConnection conn = new OleDbConnection();
                // This local Access file holds both the databaseinfo settings table and the
                // fallback events table.
                conn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";
                // Open runs before the try, so if it fails the exception leaves the handler
                // without reaching the catch or finally below.
                conn.Open();

                try
                {

                    OleDbCommand cmdSelect = new OleDbCommand();
                    cmdSelect.CommandType = CommandType.Text;
                    cmdSelect.Connection = conn;
                    // As the code reads it, column 0 is the engine tag ("mysql" or "mssql"),
                    // column 1 the server, column 2 the database, column 3 the user id, column 4
                    // the password, and column 5 the remote-on flag.
                    cmdSelect.CommandText = "Select * from databaseinfo ";
                    OleDbDataReader myReader = cmdSelect.ExecuteReader();
                    DataTable dt = new DataTable();
                    int colCount = myReader.FieldCount;
                    for (int i = 0; i < colCount; i++)
                    {
                        string colName = myReader.GetName(i);
                        dt.Columns.Add(colName);
                    }
                    // The loop does not stop after the first match. Each matching row rebinds
                    // dataGridView5, so the last row that loads data decides what stays on screen.
                    while (myReader.Read())
                    {

                        // A row flagged "1" whose tag is neither "mysql" nor "mssql" matches
                        // neither inner check and loads nothing. Any other flag value uses the
                        // local Access events table.
                        if (myReader[5].ToString() == "1")
                        {
                            if (myReader[0].ToString() == "mysql")
                            {
                                MySql.Data.MySqlClient.MySqlConnection serverConnection = null;
                                try
                                {
                                    // The fields are joined without quoting, so a value that
                                    // contains ';' changes the meaning of the connection string.
                                    string serverConnectionString = "server=" + myReader[1].ToString() + ";uid=" + myReader[3].ToString() + ";pwd=" + myReader[4].ToString() + ";database=" + myReader[2].ToString();
                                    serverConnection = new MySql.Data.MySqlClient.MySqlConnection(serverConnectionString);
                                    MySql.Data.MySqlClient.MySqlCommand serverCommand = serverConnection.CreateCommand();
                                    serverConnection.Open();
                                    // With no offset, LIMIT n returns the first n rows in
                                    // eventtime order, which is page 1. button14 continues from
                                    // offset n.
                                    string sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime LIMIT " + comboBox3.SelectedItem.ToString();
                                    MySql.Data.MySqlClient.MySqlDataAdapter adp = new MySql.Data.MySqlClient.MySqlDataAdapter(sql, serverConnection);
                                    DataTable logTable = new DataTable("log");
                                    adp.Fill(logTable);



                                    // Rebinding regenerates the grid columns. The SELECT always
                                    // lists eventtime, ip, pdu and event in that order, and the
                                    // header and width settings by index 0 to 3 rely on that
                                    // order.
                                    dataGridView5.DataSource = logTable;

                                    dataGridView5.Columns[0].HeaderText = "Time";
                                    dataGridView5.Columns[1].HeaderText = "IP";
                                    dataGridView5.Columns[2].HeaderText = "PDU";
                                    dataGridView5.Columns[3].HeaderText = "Evevt";
                                    dataGridView5.Columns[0].Width = 220;
                                    dataGridView5.Columns[1].Width = 160;
                                    dataGridView5.Columns[2].Width = 100;
                                    dataGridView5.Columns[3].Width = 430;


                                }

                                catch (Exception ex)
                                {

                                    // Show is non-modal for the settings form. The handler carries
                                    // on with the rest of the databaseinfo rows, so a remote
                                    // failure on one row does not stop the local or remote load
                                    // for the next row.
                                    DialogResult result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                    if (result == DialogResult.Yes)
                                    {
                                        databassetting settingsForm = new databassetting();
                                        settingsForm.TopLevel = true;
                                        settingsForm.Show();


                                    }
                                    // Answering No closes Form3 itself, not only the dialog.
                                    if (result == DialogResult.No)
                                    {
                                        MessageBox.Show("Good bye");
                                        Close();


                                    }


                                }
                                finally
                                {
                                    // serverConnection stays null when building the string or the
                                    // connection throws, so the null check keeps Close from being
                                    // called on nothing.
                                    if (serverConnection != null) serverConnection.Close();
                                }


                            }

                            // This is a separate if, not an else-if. It still matches at most one
                            // branch per row, because a tag cannot equal both strings.
                            if (myReader[0].ToString() == "mssql")
                            {
                                SqlConnection serverConnection = null;
                                try
                                {
                                    string serverConnectionString = "server=" + myReader[1].ToString() + ";uid=" + myReader[3].ToString() + ";pwd=" + myReader[4].ToString() + ";database=" + myReader[2].ToString();
                                    serverConnection = new SqlConnection(serverConnectionString);
                                    SqlCommand serverCommand = serverConnection.CreateCommand();
                                    serverConnection.Open();
                                    // SQL Server has no LIMIT clause, so TOP n returns the same
                                    // first page.
                                    string sql = "Select TOP " + comboBox3.SelectedItem.ToString() + " eventtime,ip,pdu,event from events ORDER BY eventtime";
                                    SqlDataAdapter adp = new SqlDataAdapter(sql, serverConnection);
                                    DataTable logTable = new DataTable("log");
                                    adp.Fill(logTable);



                                    dataGridView5.DataSource = logTable;

                                    dataGridView5.Columns[0].HeaderText = "Time";
                                    dataGridView5.Columns[1].HeaderText = "IP";
                                    dataGridView5.Columns[2].HeaderText = "PDU";
                                    dataGridView5.Columns[3].HeaderText = "Evevt";
                                    dataGridView5.Columns[0].Width = 220;
                                    dataGridView5.Columns[1].Width = 160;
                                    dataGridView5.Columns[2].Width = 100;
                                    dataGridView5.Columns[3].Width = 430;


                                }

                                catch (Exception ex)
                                {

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
                                        Close();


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
                            // This opens a second connection to the same Access file while conn
                            // and myReader are still open on it.
                            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                            string sql = "Select TOP " + comboBox3.SelectedItem.ToString() + " eventtime,ip,pdu,event from events ORDER BY eventtime";
                            OleDbConnection accessConnection = new OleDbConnection(connectionString);
                            OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);


                            accessConnection.Open();

                            accessCommand.CommandType = CommandType.Text;
                            OleDbDataAdapter da = new OleDbDataAdapter(accessCommand);
                            DataTable logTable = new DataTable();

                            // There is no catch here, so a failed Fill closes accessConnection and
                            // then goes to the outer catch, which shows only ex.Message.
                            try { da.Fill(logTable); } finally { accessConnection.Close(); }




                            dataGridView5.DataSource = logTable;

                            dataGridView5.Columns[0].HeaderText = "Time";
                            dataGridView5.Columns[1].HeaderText = "IP";
                            dataGridView5.Columns[2].HeaderText = "PDU";
                            dataGridView5.Columns[3].HeaderText = "Evevt";
                            dataGridView5.Columns[0].Width = 220;
                            dataGridView5.Columns[1].Width = 160;
                            dataGridView5.Columns[2].Width = 100;
                            dataGridView5.Columns[3].Width = 430;

                        }


                    }
                }

                
                        catch (Exception ex)
                {
                    // This catches errors from reading databaseinfo and from the Access branch.
                    // Remote errors are already handled inside, so they never reach here.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // myReader is never closed on its own, and closing the connection ends its
                    // use.
                    conn.Close();
                }


            }

            else
            {
                // This is the "ALL" path: the same source selection, but it loads the full table
                // and applies no page arithmetic.
                OleDbConnection conn = new OleDbConnection();
                conn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";
                conn.Open();

                try
                {

                    OleDbCommand cmdSelect = new OleDbCommand();
                    cmdSelect.CommandType = CommandType.Text;
                    cmdSelect.Connection = conn;
                    cmdSelect.CommandText = "Select * from databaseinfo ";
                    OleDbDataReader myReader = cmdSelect.ExecuteReader();
                    DataTable dt = new DataTable();
                    int colCount = myReader.FieldCount;
                    for (int i = 0; i < colCount; i++)
                    {
                        string colName = myReader.GetName(i);
                        dt.Columns.Add(colName);
                    }
                    while (myReader.Read())
                    {

                        if (myReader[5].ToString() == "1")
                        {
                            if (myReader[0].ToString() == "mysql")
                            {
                                MySql.Data.MySqlClient.MySqlConnection serverConnection = null;
                                try
                                {
                                    string serverConnectionString = "server=" + myReader[1].ToString() + ";uid=" + myReader[3].ToString() + ";pwd=" + myReader[4].ToString() + ";database=" + myReader[2].ToString();
                                    serverConnection = new MySql.Data.MySqlClient.MySqlConnection(serverConnectionString);
                                    MySql.Data.MySqlClient.MySqlCommand serverCommand = serverConnection.CreateCommand();
                                    serverConnection.Open();
                                    // DESC shows the newest events first, the opposite of the
                                    // ascending order used by the paged queries.
                                    string sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime DESC";
                                    MySql.Data.MySqlClient.MySqlDataAdapter adp = new MySql.Data.MySqlClient.MySqlDataAdapter(sql, serverConnection);
                                    DataTable logTable = new DataTable("log");
                                    adp.Fill(logTable);



                                    dataGridView5.DataSource = logTable;

                                    dataGridView5.Columns[0].HeaderText = "Time";
                                    dataGridView5.Columns[1].HeaderText = "IP";
                                    dataGridView5.Columns[2].HeaderText = "PDU";
                                    dataGridView5.Columns[3].HeaderText = "Evevt";
                                    dataGridView5.Columns[0].Width = 220;
                                    dataGridView5.Columns[1].Width = 160;
                                    dataGridView5.Columns[2].Width = 100;
                                    dataGridView5.Columns[3].Width = 430;


                                }

                                catch (Exception ex)
                                {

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
                                        Close();


                                    }


                                }
                                finally
                                {
                                    if (serverConnection != null) serverConnection.Close();
                                }


                            }

                            // As in the paged branch, the tag decides between the MySQL and SQL
                            // Server clients.
                            if (myReader[0].ToString() == "mssql")
                            {
                                SqlConnection serverConnection = null;
                                try
                                {
                                    string serverConnectionString = "server=" + myReader[1].ToString() + ";uid=" + myReader[3].ToString() + ";pwd=" + myReader[4].ToString() + ";database=" + myReader[2].ToString();
                                    serverConnection = new SqlConnection(serverConnectionString);
                                    SqlCommand serverCommand = serverConnection.CreateCommand();
                                    serverConnection.Open();
                                    // The whole table is fetched in one Fill. The grid holds every
                                    // event at once, which matches the single page total set for
                                    // "ALL".
                                    string sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime DESC";
                                    SqlDataAdapter adp = new SqlDataAdapter(sql, serverConnection);
                                    DataTable logTable = new DataTable("log");
                                    adp.Fill(logTable);



                                    dataGridView5.DataSource = logTable;

                                    dataGridView5.Columns[0].HeaderText = "Time";
                                    dataGridView5.Columns[1].HeaderText = "IP";
                                    dataGridView5.Columns[2].HeaderText = "PDU";
                                    dataGridView5.Columns[3].HeaderText = "Evevt";
                                    dataGridView5.Columns[0].Width = 220;
                                    dataGridView5.Columns[1].Width = 160;
                                    dataGridView5.Columns[2].Width = 100;
                                    dataGridView5.Columns[3].Width = 430;


                                }

                                catch (Exception ex)
                                {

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
                                        Close();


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
                            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                            // For the local file, the same unlimited, newest-first query runs
                            // through Jet.
                            string sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime DESC";
                            OleDbConnection accessConnection = new OleDbConnection(connectionString);
                            OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);


                            accessConnection.Open();

                            accessCommand.CommandType = CommandType.Text;
                            OleDbDataAdapter da = new OleDbDataAdapter(accessCommand);
                            DataTable logTable = new DataTable();

                            // As above, a Fill failure still closes accessConnection before the
                            // outer catch reports it.
                            try { da.Fill(logTable); } finally { accessConnection.Close(); }




                            dataGridView5.DataSource = logTable;

                            dataGridView5.Columns[0].HeaderText = "Time";
                            dataGridView5.Columns[1].HeaderText = "IP";
                            dataGridView5.Columns[2].HeaderText = "PDU";
                            dataGridView5.Columns[3].HeaderText = "Evevt";
                            dataGridView5.Columns[0].Width = 220;
                            dataGridView5.Columns[1].Width = 160;
                            dataGridView5.Columns[2].Width = 100;
                            dataGridView5.Columns[3].Width = 430;

                        }


                    }
                }


                catch (Exception ex)
                {
                    // This reports errors from the settings read or the local load in the "ALL"
                    // path.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    conn.Close();
                }


            }





        }

        /// <summary>
        /// Loads the next page after the ones already shown, using page2 as the count of pages
        /// already displayed and comboBox3 as the page size, then advances page2. It does nothing
        /// once page2 has reached countoage2.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            // The wait cursor is set before the database work and is not reset in this handler.
            Cursor.Current = Cursors.WaitCursor;
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\pdu.mdb";
            // As in the selection handler, a failed Open here is not caught by the try below.
            conn.Open();         

            try
            {

                OleDbCommand cmdSelect = new OleDbCommand();
                cmdSelect.CommandType = CommandType.Text;
                cmdSelect.Connection = conn;
                cmdSelect.CommandText = "Select * from databaseinfo ";
                OleDbDataReader myReader = cmdSelect.ExecuteReader();
                DataTable dt = new DataTable();
                int colCount = myReader.FieldCount;
                for (int i = 0; i < colCount; i++)
                {
                    string colName = myReader.GetName(i);
                    dt.Columns.Add(colName);
                }
                while (myReader.Read())
                {

                    // Source selection matches the selection handler, so "Next" pages through the
                    // same store that produced the page total.
                    if (myReader[5].ToString() == "1")
                    {
                        if (myReader[0].ToString() == "mysql")
                        {
                            // Worked case: 45 rows, page size 20, total 3. At page2 = 1 the query
                            // skips 20 rows and shows rows 21 to 40, and page2 becomes 2. At 2 it
                            // skips 40 rows and shows the last 5, and page2 becomes 3. After that
                            // 3 < 3 is false, so the grid keeps the last page.
                            if (int.Parse(page2.Text) < int.Parse(countoage2.Text))
                            {
                                MySql.Data.MySqlClient.MySqlConnection serverConnection = null;
                                try
                                {
                                    string serverConnectionString = "server=" + myReader[1].ToString() + ";uid=" + myReader[3].ToString() + ";pwd=" + myReader[4].ToString() + ";database=" + myReader[2].ToString();
                                    serverConnection = new MySql.Data.MySqlClient.MySqlConnection(serverConnectionString);
                                    MySql.Data.MySqlClient.MySqlCommand serverCommand = serverConnection.CreateCommand();
                                    serverConnection.Open();
                                    // MySQL LIMIT offset,count takes offset = page size × page2.
                                    // For 20 and 1 that gives "LIMIT 20,20", the second page in
                                    // ascending eventtime order.
                                    string sql = "Select  eventtime,ip,pdu,event from events ORDER BY eventtime LIMIT " + (int.Parse(comboBox3.SelectedItem.ToString()) * int.Parse(page2.Text)).ToString() + "," + comboBox3.SelectedItem.ToString();
                                    MySql.Data.MySqlClient.MySqlDataAdapter adp = new MySql.Data.MySqlClient.MySqlDataAdapter(sql, serverConnection);
                                    DataTable logTable = new DataTable("log");
                                    adp.Fill(logTable);



                                    dataGridView5.DataSource = logTable;

                                    dataGridView5.Columns[0].HeaderText = "Time";
                                    dataGridView5.Columns[1].HeaderText = "IP";
                                    dataGridView5.Columns[2].HeaderText = "PDU";
                                    dataGridView5.Columns[3].HeaderText = "Evevt";
                                    dataGridView5.Columns[0].Width = 220;
                                    dataGridView5.Columns[1].Width = 160;
                                    dataGridView5.Columns[2].Width = 100;
                                    dataGridView5.Columns[3].Width = 430;

                                    // The counter moves only after Fill and the grid setup
                                    // succeed, so a failed load leaves page2 unchanged and the
                                    // next click asks for the same page again.
                                    page2.Text = (int.Parse(page2.Text) + 1).ToString();
                                }

                                catch (Exception ex)
                                {

                                    // The failure dialog works as in the selection handler: Yes
                                    // opens the settings form non-modally, No closes Form3.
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
                                        Close();


                                    }


                                }
                                finally
                                {
                                    // The remote connection is closed whether the page loaded or
                                    // not.
                                    if (serverConnection != null) serverConnection.Close();
                                }



                            }


                        }

                        // The page check is repeated in each branch, so a row that matches no
                        // branch never moves page2.
                        if (myReader[0].ToString() == "mssql")
                        {
                            if (int.Parse(page2.Text) < int.Parse(countoage2.Text))
                            {
                                SqlConnection serverConnection = null;
                                try
                                {
                                    string serverConnectionString = "server=" + myReader[1].ToString() + ";uid=" + myReader[3].ToString() + ";pwd=" + myReader[4].ToString() + ";database=" + myReader[2].ToString();
                                    serverConnection = new SqlConnection(serverConnectionString);
                                    SqlCommand serverCommand = serverConnection.CreateCommand();
                                    serverConnection.Open();
                                    // Without LIMIT, the page is the next TOP n rows whose
                                    // eventtime is not among the first n × page2 eventtimes. For
                                    // 20 and 1, the inner query takes the first 20 eventtimes.
                                    // Because rows are excluded by eventtime value, a later row
                                    // whose eventtime equals a skipped one is also left out.
                                    string sql = "Select TOP " + comboBox3.SelectedItem.ToString()
                        + " eventtime,ip,pdu,event from events where [eventtime]NOT IN (Select TOP "
                        + (int.Parse(comboBox3.SelectedItem.ToString()) * int.Parse(page2.Text)).ToString()
                        + " [eventtime] from events  ORDER BY [eventtime] ) ORDER BY [eventtime]";
                                    SqlDataAdapter adp = new SqlDataAdapter(sql, serverConnection);
                                    DataTable logTable = new DataTable("log");
                                    adp.Fill(logTable);



                                    dataGridView5.DataSource = logTable;

                                    dataGridView5.Columns[0].HeaderText = "Time";
                                    dataGridView5.Columns[1].HeaderText = "IP";
                                    dataGridView5.Columns[2].HeaderText = "PDU";
                                    dataGridView5.Columns[3].HeaderText = "Evevt";
                                    dataGridView5.Columns[0].Width = 220;
                                    dataGridView5.Columns[1].Width = 160;
                                    dataGridView5.Columns[2].Width = 100;
                                    dataGridView5.Columns[3].Width = 430;

                                    // When several flagged rows each load a page, page2 advances
                                    // once per row in a single click.
                                    page2.Text = (int.Parse(page2.Text) + 1).ToString();
                                }

                                catch (Exception ex)
                                {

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
                                        Close();


                                    }


                                }
                                finally
                                {
                                    // The SQL Server connection is closed on both success and
                                    // failure, as in the MySQL branch.
                                    if (serverConnection != null) serverConnection.Close();
                                }



                            }

                        }

                    }

                    else
                    {


                        // The local Access path uses the same guard, so reaching the last page or
                        // choosing "ALL" leaves the grid unchanged here too.
                        if (int.Parse(page2.Text) < int.Parse(countoage2.Text))
                        {
                            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                            // Jet supports TOP and subqueries, so this is the same NOT IN paging
                            // text as the SQL Server branch, with the same reliance on eventtime
                            // values.
                            string sql = "Select TOP " + comboBox3.SelectedItem.ToString()
                         + " eventtime,ip,pdu,event from events where [eventtime]NOT IN (Select TOP "
                         + (int.Parse(comboBox3.SelectedItem.ToString()) * int.Parse(page2.Text)).ToString()
                         + " [eventtime] from events  ORDER BY [eventtime] ) ORDER BY [eventtime]";

                            OleDbConnection accessConnection = new OleDbConnection(connectionString);
                            OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);


                            accessConnection.Open();

                            accessCommand.CommandType = CommandType.Text;
                            OleDbDataAdapter da = new OleDbDataAdapter(accessCommand);
                            DataTable logTable = new DataTable();

                            // A failed Fill skips the page2 increment below and goes to the outer
                            // catch after the connection is closed.
                            try { da.Fill(logTable); } finally { accessConnection.Close(); }




                            dataGridView5.DataSource = logTable;

                            dataGridView5.Columns[0].HeaderText = "Time";
                            dataGridView5.Columns[1].HeaderText = "IP";
                            dataGridView5.Columns[2].HeaderText = "PDU";
                            dataGridView5.Columns[3].HeaderText = "Evevt";
                            dataGridView5.Columns[0].Width = 220;
                            dataGridView5.Columns[1].Width = 160;
                            dataGridView5.Columns[2].Width = 100;
                            dataGridView5.Columns[3].Width = 430;

                            // As in the remote branches, page2 advances only after the new page is
                            // bound and formatted.
                            page2.Text = (int.Parse(page2.Text) + 1).ToString();

                        }

                    }
                }
            }

            
                  catch (Exception ex)
            {
                // Only the message is shown for settings-read or local-load errors, and page2
                // keeps the value it had before the failed load.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // This closes the settings connection and with it myReader, including when the
                // guard skipped every branch and nothing was loaded.
                conn.Close();
            }
        }
    }
    
}
