/*
 * Answers the Query buttons of a data log and an event log, and rebuilds the device tree, using a
 * local Access file at C:\pdu.mdb. Both query handlers read every databaseinfo row of that file.
 * For each row they query MySQL, SQL Server or the same file, and bind the result to dataGridView4
 * or dataGridView5. The data log query reads state set elsewhere: level, groupname, deviceid,
 * lv3name and radioButton5's choice of month or range. The tree rebuild reads userinfo into
 * treeView1, may ask each address for its SNMP name, overwrites the ip, groupname and devicename
 * fields, flips button6's text and then calls Form3_Load.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using SnmpSharpNet;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;

namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The data log's Query: the rows of the selected group (level "0"), device ("1") or outlet
        /// ("2") in the month of dateTimePicker7 (radioButton5) or from dateTimePicker5 to
        /// dateTimePicker6, from the database that databaseinfo selects.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            // Both bounds are filled only in daily mode. In month mode they stay empty and are not
            // read.
            string fromupdateday="";
            // Every daily branch assigns both strings before it builds its text. A value left by
            // an earlier databaseinfo row is therefore always overwritten before the next query
            // reads it. The Access "3" outlet branch never reads or sets them.
            string toupdatday="";
            // level picks the table. "0" reads groupinfo by group name, "1" reads pduinfo by ip,
            // and "2" reads pduinfo2 by ip and lv3name. These are separate ifs, but a single
            // string matches at most one of them.
            if (level == "0")
            {
                // An empty name means nothing is selected, and the click does nothing at this
                // level.
                if (groupname != "")
                {
                    #region open database
                    // conn only reads databaseinfo. Every actual log query runs on a connection of
                    // its own, so conn and its reader stay open for the whole loop while those
                    // other connections open and close.
                    OleDbConnection conn = new OleDbConnection();
                    //這裡是採用 2003的連接方法是用 Microsoft.Jet.OLEDB.4.0
                    //若連接的資料庫是2007須改成 Microsoft.ACE.OLEDB.12.0;
                    conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                    // Open is in the try, so a missing or locked C:\pdu.mdb is shown by the catch
                    // at the end, as at the unit and outlet levels. The inner catches cover only the
                    // MySQL and MS SQL blocks. Anything else thrown here, including every failure in
                    // the Access branch, ends in that catch, which shows its message. The finally
                    // closes conn in every case.
                    try
                    {
                        conn.Open(); //開啟資料庫
                        OleDbCommand command = new OleDbCommand();
                        command.CommandType = CommandType.Text;
                        command.Connection = conn;
                        // SELECT * returns the columns in table order, and the loop reads them by
                        // index 0 to 5. Inserting or reordering columns in databaseinfo therefore
                        // changes which value is taken as engine, server, database, user, password
                        // or flag.
                        command.CommandText = "SELECT * FROM databaseinfo ";
                        // Rows are fetched one at a time as the loop advances. Each server query,
                        // message box and settings window therefore happens while this reader is
                        // still on its row.
                        OleDbDataReader reader = command.ExecuteReader();
                        DataTable t = new DataTable();
                        int fieldcount = reader.FieldCount;

                        for (int i = 0; i < fieldcount; i++)
                        {
                            String columnName = reader.GetName(i);
                            t.Columns.Add(columnName);
                        }
                        // Every databaseinfo row runs its own query and reassigns dataGridView4,
                        // so with several rows the last one decides what is shown. An empty
                        // databaseinfo table leaves the grid as it was.
                        while (reader.Read())
                        {

                            // databaseinfo is read by position: 0 is the engine name, 1 the
                            // server, 2 the database, 3 the user, 4 the password and 5 the flag. A
                            // row whose flag is not "1" uses the local Access file. A flagged row
                            // naming neither "mysql" nor "mssql" does nothing.
                            if (reader[5].ToString() == "1")
                            {
                                // The engine names are compared with ==, which is exact and
                                // case-sensitive. "MySQL" or "mysql" with a trailing space matches
                                // neither branch, so a flagged row written that way runs no query
                                // at all.
                                if (reader[0].ToString() == "mysql")
                                {
                                    #region mysql
                                    try
                                    {
                                        // server, uid, pwd and database are keywords accepted by
                                        // both MySql.Data and SqlClient, which is why the MS SQL
                                        // branch builds the same string from the same columns.
                                        string connectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString()
                                                                                            + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString() + "";
                                        // A new connection is built for each databaseinfo row. Two
                                        // flagged mysql rows therefore contact their two servers
                                        // one after the other, and each one's result replaces the
                                        // other's in the grid.
                                        MySqlConnection serverConnection = new MySqlConnection(connectionString);

                                        // create a DB command
                                        MySqlCommand serverCommand = serverConnection.CreateCommand();
                                        // The connection opens before the query text is chosen. An
                                        // unreachable server or a rejected login throws straight
                                        // into this branch's catch, and no SQL is built for that
                                        // row.
                                        serverConnection.Open();
                                        string sql = "";//query

                                        // "All Device" means no group filter: the query then
                                        // covers every group in groupinfo.
                                        if (groupname == "All Device")
                                        {
                                            // The month pick reads only dateTimePicker7. Daily
                                            // mode uses dateTimePicker5 as the start and
                                            // dateTimePicker6 as the end.
                                            if (radioButton5.Checked)//month
                                            {
                                                // Month mode reads only the month and year of this
                                                // picker. Its day and time of day play no part in
                                                // the filter.
                                                DateTime monthDate = dateTimePicker7.Value;
                                                // "MM" gives a two-digit month such as "03", which
                                                // the SQL reads as the number 3. month() ignores the
                                                // year, so year() narrows it to the picker's year. The
                                                // month pickers below follow the same rule.
                                                var month = monthDate.ToString("MM");
                                                // The month is spliced into the text and the year
                                                // travels as @year. Both come from dateTimePicker7,
                                                // so together they always describe one month of one
                                                // year.
                                                sql = "Select * from groupinfo where month(grouptime) =" + month +" AND year(grouptime) = @year ORDER BY grouptime DESC";
                                            }
                                            else//daily
                                            {
                                                // Only the calendar day of each picker survives the
                                                // yyyy/MM/dd format. Any time-of-day part of Value
                                                // is dropped from the text, so the range always
                                                // starts at the beginning of the picked start day.
                                                DateTime fromDate = dateTimePicker5.Value;// daily select
                                                // The end of the range is widened by a day because
                                                // the bounds are bare dates, which compare as
                                                // midnight, and BETWEEN includes both ends. Picking
                                                // the 10th to the 12th gives bounds on the 10th and
                                                // the 13th, so a reading at 23:59 on the 12th still
                                                // falls inside. The same bounds are repeated in the
                                                // other daily branches below.
                                                // In a .NET custom format the '/' stands for the
                                                // current culture's date separator. The date text
                                                // placed in the SQL therefore follows the machine's
                                                // regional settings and is not always written with a
                                                // slash.
                                                fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                                // A start S and an end E give bounds S to E+1, so an
                                                // end before the start returns nothing.
                                                DateTime toDate = dateTimePicker6.Value;// daily select
                                                DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                                toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");
                                                // This text has no placeholder. There is no group
                                                // filter for "All Device", and the bounds are
                                                // spliced in as quoted strings. The @groupname and
                                                // @year values attached below take no part in this
                                                // query.
                                                sql = "Select * from groupinfo where " +
                                                 " grouptime BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY grouptime DESC";
                                            }
                                        }
                                        else
                                        {                                           
                                            // A named group gets the same month and range choices,
                                            // with groupname= @groupname in front so that only
                                            // that group's groupinfo rows come back.
                                            if (radioButton5.Checked)//month
                                            {
                                                DateTime monthDate = dateTimePicker7.Value;
                                                var month = monthDate.ToString("MM");
                                                sql = "Select * from groupinfo where groupname= @groupname" + " AND month(grouptime) =" + month +" AND year(grouptime) = @year ORDER BY grouptime DESC";
                                            }
                                            else//daily
                                            {
                                                DateTime fromDate = dateTimePicker5.Value;// daily select
                                                fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                                DateTime toDate = dateTimePicker6.Value;// daily select
                                                DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                                toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");
                                                sql = "Select * from groupinfo where groupname= @groupname" +
                                                " AND grouptime BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY grouptime DESC";
                                            }

                                        }
                                        
                                        MySqlDataAdapter serverAdapter = new MySqlDataAdapter(sql, serverConnection);
                                        // Named parameters are matched by name, so @groupname can
                                        // be added even when the "All Device" query has no
                                        // placeholder for it. A null groupname passes the
                                        // emptiness check above and binds as an empty string.
                                        serverAdapter.SelectCommand.Parameters.AddWithValue("@groupname", groupname ?? "");
                                        // @year is attached in daily mode too, where the text has
                                        // no @year. It is always taken from dateTimePicker7, even
                                        // though daily mode reads only dateTimePicker5 and
                                        // dateTimePicker6 for its bounds.
                                        serverAdapter.SelectCommand.Parameters.AddWithValue("@year", dateTimePicker7.Value.Year);

                                        // A fresh table is made for every query, so rows from an
                                        // earlier click or an earlier databaseinfo row are never
                                        // merged into it. The name "log" is not what the grid
                                        // shows as headers.
                                        DataTable logTable = new DataTable("log");
                                        // Fill is given an already open connection, so this
                                        // finally is what closes it, whether Fill succeeds or
                                        // throws. When Fill throws, the exception still reaches
                                        // the catch below after the close.
                                        try { serverAdapter.Fill(logTable); } finally { serverConnection.Close(); }
                                        // At level 0 no header or width is set after binding. The
                                        // grid shows whatever columns groupinfo returns under
                                        // their database names.
                                        dataGridView4.DataSource = logTable;
                                    }
                                    catch (Exception ex)
                                    {
                                        // On any failure in this block the exception text is shown
                                        // and the user chooses. Yes opens databassetting as a
                                        // separate non-modal window, and the loop goes on to the
                                        // next databaseinfo row. No closes the whole form. A YesNo
                                        // box returns only these two results.
                                        DialogResult result;
                                        // ex.ToString() holds the exception type, message and
                                        // stack trace. The question is appended right after it
                                        // with no separator, so it begins on the trace's last
                                        // line.
                                        result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (result == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            // A new settings window is created on every Yes.
                                            // Several failing rows in one click can therefore open
                                            // several windows.
                                            databassetting settingsForm = new databassetting();
                                            settingsForm.TopLevel = true;
                                            // Show is non-modal and returns at once. The loop goes
                                            // on with the next databaseinfo row without waiting
                                            // for the user to change anything in the window.
                                            settingsForm.Show();
                                        }
                                        if (result == System.Windows.Forms.DialogResult.No)
                                        {
                                            // This message box is modal, so the form stays open
                                            // until it is dismissed, and only then does Close run.
                                            MessageBox.Show("Good bye");
                                            // Close runs while the reader over databaseinfo is
                                            // still open. The outer finally still closes conn
                                            // afterwards.
                                            Close();
                                        }
                                    }
                                    #endregion
                                }
                                else if (reader[0].ToString() == "mssql")
                                {
                                    #region mssql
                                    try
                                    {
                                        // This string is built from the same databaseinfo columns
                                        // in the same order as the MySQL one. A row's server,
                                        // database, user and password must therefore suit
                                        // whichever engine its column 0 names.
                                        string connectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString()
                                                                                        + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString() + "";
                                        SqlConnection serverConnection = new SqlConnection(connectionString);
                                        // create a DB command
                                        SqlCommand serverCommand = serverConnection.CreateCommand();
                                        // Any failure from this open through Fill gives the same
                                        // Yes/No prompt as the MySQL branch, including the choice
                                        // that closes the form.
                                        serverConnection.Open();

                                        string sql = "";//query
                                       
                                        if (groupname == "All Device")
                                        {
                                            if (radioButton5.Checked)//month
                                            {
                                                DateTime monthDate = dateTimePicker7.Value;
                                                var month = monthDate.ToString("MM");

                                                // This is the only query in the method without DESC.
                                                // Choosing "All Device" by month on SQL Server
                                                // therefore lists the rows oldest first, while every
                                                // other query sorts newest first.
                                                sql = "Select * from groupinfo where month(grouptime) =" + month +" AND year(grouptime) = @year ORDER BY grouptime ";
                                            }
                                            else//daily
                                            {
                                                DateTime fromDate = dateTimePicker5.Value;// daily select
                                                fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                                DateTime toDate = dateTimePicker6.Value;// daily select
                                                DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                                toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");

                                                // The bounds reach SQL Server as quoted text in the
                                                // culture-formatted yyyy/MM/dd form, and the server
                                                // has to convert them before it can compare them
                                                // with grouptime.
                                                sql = "Select * from groupinfo where " +
                                                 "grouptime BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY grouptime DESC";
                                            }
                                        }
                                        else
                                        {                                           
                                            if (radioButton5.Checked)//month
                                            {
                                                DateTime monthDate = dateTimePicker7.Value;
                                                var month = monthDate.ToString("MM");                                                
                                                sql = "Select * from groupinfo where groupname= @groupname" + " AND month(grouptime) =" + month +" AND year(grouptime) = @year ORDER BY grouptime DESC";
                                            }
                                            else//daily
                                            {
                                                DateTime fromDate = dateTimePicker5.Value;// daily select
                                                fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                                DateTime toDate = dateTimePicker6.Value;// daily select
                                                DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                                toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");
                                                
                                                sql = "Select * from groupinfo where groupname= @groupname" +
                                                " AND grouptime BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY grouptime DESC";
                                                
                                            }

                                        }
                                        
                                        // Both parameters are attached whatever the text is. For
                                        // "All Device", or in daily mode, the server receives
                                        // values that the query does not refer to.
                                        SqlDataAdapter serverAdapter = new SqlDataAdapter(sql, serverConnection);
                                        serverAdapter.SelectCommand.Parameters.AddWithValue("@groupname", groupname ?? "");
                                        serverAdapter.SelectCommand.Parameters.AddWithValue("@year", dateTimePicker7.Value.Year);

                                        DataTable logTable = new DataTable("log");
                                        try { serverAdapter.Fill(logTable); } finally { serverConnection.Close(); }
                                        dataGridView4.DataSource = logTable;
                                    }
                                    catch (Exception ex)
                                    {
                                        DialogResult result;
                                        // This is the same prompt and the same two outcomes as the
                                        // MySQL branch: Yes opens a settings window and No closes
                                        // this form.
                                        result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (result == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            databassetting settingsForm = new databassetting();
                                            settingsForm.TopLevel = true;
                                            settingsForm.Show();
                                        }
                                        if (result == System.Windows.Forms.DialogResult.No)
                                        {
                                            MessageBox.Show("Good bye");
                                            Close();
                                        }
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                #region access
                                // This path is taken when the flag is not "1". It uses the same
                                // fixed file that holds databaseinfo.
                                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "C:\\pdu.mdb";//pdu.mdb放置位置
                                string sql = "";//query
                                
                                 // Two choices give four query shapes: one group or all of them,
                                 // and a month or a range. Only the WHERE clause and the number of
                                 // '?' placeholders change. The columns stay as groupinfo returns
                                 // them.
                                 if (groupname == "All Device")
                                {
                                    if (radioButton5.Checked)//month
                                    {
                                        DateTime monthDate = dateTimePicker7.Value;
                                        var month = monthDate.ToString("MM");                                        
                                        // The year goes through the single '?'. For "All Device"
                                        // in month mode exactly one parameter is added below, and
                                        // it is the year.
                                        sql = "Select * from groupinfo where  month(grouptime) =" + month +" AND year(grouptime) = ? ORDER BY grouptime DESC";
                                    }
                                    else//daily
                                    {
                                        DateTime fromDate = dateTimePicker5.Value;// daily select
                                        fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                        DateTime toDate = dateTimePicker6.Value;// daily select
                                        DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                        toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");                                        
                                        
                                        sql = "Select * from groupinfo where " +
                                         " grouptime BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY grouptime DESC";
                                    }
                                }
                                else
                                {                                           
                                    if (radioButton5.Checked)//month
                                    {
                                        DateTime monthDate = dateTimePicker7.Value;
                                        var month = monthDate.ToString("MM");                                        
                                        // Here there are two '?', the group first and the year
                                        // second. For a group G in month mode, the parameters
                                        // added below are G and then the picker's year, in that
                                        // left-to-right order.
                                        sql = "Select * from groupinfo where groupname= ?" + " AND month(grouptime) =" + month +" AND year(grouptime) = ? ORDER BY grouptime DESC";
                                    }
                                    else//daily
                                    {
                                        DateTime fromDate = dateTimePicker5.Value;// daily select
                                        fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                        DateTime toDate = dateTimePicker6.Value;// daily select
                                        DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                        toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");                                        
                                        
                                        // Only the group uses a '?' here, because the range is
                                        // spliced in as text. Daily mode with a named group
                                        // therefore binds exactly one value.
                                        sql = "Select * from groupinfo where groupname= ?" +
                                        " AND grouptime BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY grouptime DESC";
                                        
                                    }

                                }

                                // This is a second connection to C:\pdu.mdb, opened while conn's
                                // reader over databaseinfo is still open on the same file.
                                OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                // OleDb binds by position, so each parameter is added only when the
                                // query text has its '?': the group's unless "All Device", then the
                                // year's in month mode.
                                if (groupname != "All Device")
                                    accessCommand.Parameters.AddWithValue("?", groupname ?? "");
                                if (radioButton5.Checked)
                                    accessCommand.Parameters.AddWithValue("?", dateTimePicker7.Value.Year);
                                // Fill leaves open a connection that was already open before it
                                // ran. That is why accessConnection is opened here and closed
                                // explicitly once the fill ends, whether it succeeds or fails.
                                accessConnection.Open();
                                accessCommand.CommandType = CommandType.Text;
                                OleDbDataAdapter ad = new OleDbDataAdapter(accessCommand);
                                DataTable logTable = new DataTable();
                                try { ad.Fill(logTable); } finally { accessConnection.Close(); }
                                // For levels 0 and 1 no headers are set, so the grid shows the
                                // database column names as they come back.
                                dataGridView4.DataSource = logTable;
                                #endregion
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        conn.Close();
                    }
                    #endregion
                }
            }

            // This is tested on its own after the level-0 block. Level "1" queries pduinfo by unit
            // address and never reads groupname, so "All Device" has no meaning here.
            if (level == "1")
            {
                // deviceid is bound as the ip value. An empty id skips the query, while a null one
                // passes and binds as an empty string.
                if (deviceid != "")
                {
                    #region open database
                    // The databaseinfo pass is the same as at level 0: one connection and one
                    // reader for that table, and a separate connection for each row's query.
                    OleDbConnection conn = new OleDbConnection();
                    //這裡是採用 2003的連接方法是用 Microsoft.Jet.OLEDB.4.0
                    //若連接的資料庫是2007須改成 Microsoft.ACE.OLEDB.12.0;
                    conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                    try
                    {
                        conn.Open(); //開啟資料庫
                        OleDbCommand command = new OleDbCommand();
                        command.CommandType = CommandType.Text;
                        command.Connection = conn;
                        command.CommandText = "SELECT * FROM databaseinfo ";
                        OleDbDataReader reader = command.ExecuteReader();
                        DataTable t = new DataTable();
                        int fieldcount = reader.FieldCount;

                        for (int i = 0; i < fieldcount; i++)
                        {
                            String columnName = reader.GetName(i);
                            t.Columns.Add(columnName);
                        }
                        while (reader.Read())
                        {

                            if (reader[5].ToString() == "1")
                            {
                                if (reader[0].ToString() == "mysql")
                                {
                                    #region mysql
                                    try
                                    {
                                        string connectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString()
                                                                                            + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString() + "";
                                        MySqlConnection serverConnection = new MySqlConnection(connectionString);

                                        // create a DB command
                                        MySqlCommand serverCommand = serverConnection.CreateCommand();
                                        serverConnection.Open();
                                        string sql = "";//query

                                        // The unit queries name their columns, so the grid shows
                                        // them in this order whatever the table's own column order
                                        // is.
                                        if (radioButton5.Checked)//month
                                        {
                                            DateTime monthDate = dateTimePicker7.Value;
                                            var month = monthDate.ToString("MM");

                                            // These are the pduinfo rows of one unit, filtered on
                                            // ip = deviceid. The seven columns come in this order,
                                            // and since no headers are set the grid titles them
                                            // pdudate through pduhumidity.
                                            sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity  from pduinfo where ip= @ip" +
                                                     " AND month(pdudate) =" + month+ " AND year(pdudate) = @year ORDER BY pdudate DESC";
                                        }
                                        else//daily
                                        {
                                            DateTime fromDate = dateTimePicker5.Value;// daily select
                                            fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                            DateTime toDate = dateTimePicker6.Value;// daily select
                                            DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                            toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");
                                            // Daily mode selects the same seven columns. The range
                                            // runs from the picked start to the day after the
                                            // picked end, as the level-0 queries do.
                                            sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @ip" +
                                             " AND pdudate BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY pdudate DESC";
														 
                                        }

                                        MySqlDataAdapter serverAdapter = new MySqlDataAdapter(sql, serverConnection);
                                        // @ip carries deviceid. An empty deviceid never reaches
                                        // this point, because the outer check skips the whole
                                        // block.
                                        serverAdapter.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                        // @year is attached in both modes, but only the month text
                                        // refers to it.
                                        serverAdapter.SelectCommand.Parameters.AddWithValue("@year", dateTimePicker7.Value.Year);

                                        DataTable logTable = new DataTable("log");
                                        try { serverAdapter.Fill(logTable); } finally { serverConnection.Close(); }
                                        dataGridView4.DataSource = logTable;
                                    }
                                    catch (Exception ex)
                                    {
                                        DialogResult result;
                                        result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (result == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            databassetting settingsForm = new databassetting();
                                            settingsForm.TopLevel = true;
                                            settingsForm.Show();
                                        }
                                        if (result == System.Windows.Forms.DialogResult.No)
                                        {
                                            MessageBox.Show("Good bye");
                                            Close();
                                        }
                                    }
                                    #endregion
                                }
                                else if (reader[0].ToString() == "mssql")
                                {
                                    #region mssql
                                    try
                                    {
                                        string connectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString()
                                                                                        + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString() + "";
                                        SqlConnection serverConnection = new SqlConnection(connectionString);
                                        // create a DB command
                                        SqlCommand serverCommand = serverConnection.CreateCommand();
                                        // Any failure from this open through Fill shows the same
                                        // Yes/No prompt as the MySQL branch above.
                                        serverConnection.Open();

                                        string sql = "";//query
                                        if (radioButton5.Checked)//month
                                        {
                                            DateTime monthDate = dateTimePicker7.Value;
                                            var month = monthDate.ToString("MM");

                                            // Unlike the level-0 SQL Server path, both unit
                                            // queries on SQL Server sort newest first.
                                            sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @ip" +
                                                     " AND month(pdudate) =" + month+ " AND year(pdudate) = @year ORDER BY pdudate DESC";
                                        }
                                        else//daily
                                        {
                                            DateTime fromDate = dateTimePicker5.Value;// daily select
                                            fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                            DateTime toDate = dateTimePicker6.Value;// daily select
                                            DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                            toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");
                                            sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @ip" +
                                             " AND pdudate BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY pdudate DESC";
                                           
                                        }
                                       
                                        SqlDataAdapter serverAdapter = new SqlDataAdapter(sql, serverConnection);
                                        serverAdapter.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                        serverAdapter.SelectCommand.Parameters.AddWithValue("@year", dateTimePicker7.Value.Year);

                                        DataTable logTable = new DataTable("log");
                                        try { serverAdapter.Fill(logTable); } finally { serverConnection.Close(); }
                                        dataGridView4.DataSource = logTable;
                                    }
                                    catch (Exception ex)
                                    {
                                        DialogResult result;
                                        result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (result == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            databassetting settingsForm = new databassetting();
                                            settingsForm.TopLevel = true;
                                            settingsForm.Show();
                                        }
                                        if (result == System.Windows.Forms.DialogResult.No)
                                        {
                                            MessageBox.Show("Good bye");
                                            Close();
                                        }
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                #region access
                                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "C:\\pdu.mdb";//pdu.mdb放置位置
                                string sql = "";//query
                                
                                
                                // The Access unit query uses '?' for the ip and, in month mode,
                                // for the year. The month number and the range bounds still go in
                                // as text.
                                if (radioButton5.Checked)//month
                                {
                                    DateTime monthDate = dateTimePicker7.Value;
                                    var month = monthDate.ToString("MM");

                                    sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= ?" +
                                                     " AND month(pdudate) =" + month + " AND year(pdudate) = ? ORDER BY pdudate DESC";
                                }
                                else//daily
                                {
                                    DateTime fromDate = dateTimePicker5.Value;// daily select
                                    fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                    DateTime toDate = dateTimePicker6.Value;// daily select
                                    DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                    toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");

                                    sql = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= ?" +
                                     " AND pdudate BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY pdudate DESC";

                                }

                                OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                // The ip fills the first '?', and in month mode the year the last.
                                accessCommand.Parameters.AddWithValue("?", deviceid ?? "");
                                // The year is added only in month mode, because the daily text has
                                // only the ip's '?'. Month mode therefore binds two values and
                                // daily mode one.
                                if (radioButton5.Checked)
                                    accessCommand.Parameters.AddWithValue("?", dateTimePicker7.Value.Year);
                                accessConnection.Open();
                                accessCommand.CommandType = CommandType.Text;
                                OleDbDataAdapter ad = new OleDbDataAdapter(accessCommand);
                                DataTable logTable = new DataTable();
                                try { ad.Fill(logTable); } finally { accessConnection.Close(); }
                                dataGridView4.DataSource = logTable;
                                #endregion
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the message text is shown here. The Access path has no inner try,
                        // so its failures never offer the settings window that the server branches
                        // do.
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        conn.Close();
                    }
                    #endregion
                }
            }

            // At level "2" deviceid is the unit address and lv3name is the pduname to match. Both
            // are bound into every pduinfo2 query below.
            if (level == "2")
            {
                if (deviceid != "")
                {
                    // The label is set before any database work, so it shows the new id even when
                    // the query below fails.
                    label32.Text = "Hotname:         " + deviceid;

                    #region open database
                    OleDbConnection conn = new OleDbConnection();
                    //這裡是採用 2003的連接方法是用 Microsoft.Jet.OLEDB.4.0
                    //若連接的資料庫是2007須改成 Microsoft.ACE.OLEDB.12.0;
                    conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
                    try
                    {
                        conn.Open(); //開啟資料庫
                        OleDbCommand command = new OleDbCommand();
                        command.CommandType = CommandType.Text;
                        command.Connection = conn;
                        command.CommandText = "SELECT * FROM databaseinfo ";
                        OleDbDataReader reader = command.ExecuteReader();
                        DataTable t = new DataTable();
                        int fieldcount = reader.FieldCount;

                        for (int i = 0; i < fieldcount; i++)
                        {
                            String columnName = reader.GetName(i);
                            t.Columns.Add(columnName);
                        }
                        while (reader.Read())
                        {

                            // Both server paths at this level choose between two layouts from one
                            // OID. Only the Access path further down also checks another OID for
                            // the eight-column "3" case.
                            if (reader[5].ToString() == "1")
                            {
                                if (reader[0].ToString() == "mysql")
                                {
                                    #region mysql
                                    try
                                    {
                                        string connectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString()
                                                                                            + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString() + "";
                                        MySqlConnection serverConnection = new MySqlConnection(connectionString);

                                        // create a DB command
                                        MySqlCommand serverCommand = serverConnection.CreateCommand();
                                        // The server connection is opened before pduadd is called.
                                        // Any exception from pduadd is therefore caught by this
                                        // branch and shown with the database-settings prompt.
                                        serverConnection.Open();

                                        

                                        #region branch
                                        // pduadd's answer for this OID picks the layout. Anything
                                        // but "N/A" gets the seven-column kW/kWh query, and "N/A"
                                        // gets the three-column current query. Each branch's
                                        // SELECT list must stay in step with its header and width
                                        // code, which addresses columns by index.
                                        if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A")
                                        {                                         
                                            string sql = "";//query   
                                            if (radioButton5.Checked)//month
                                            {
                                                DateTime monthDate = dateTimePicker7.Value;
                                                var month = monthDate.ToString("MM");

                                                // These are the outlet rows that match both ip and
                                                // pduname. The seven columns come in the order that
                                                // the headers and widths set below by index expect.
                                                sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= @ip" +
                                                         " AND pduname=@pduname" +
                                                         " AND month(pdutime) =" + month + " AND year(pdutime) = @year ORDER BY pdutime DESC";
                                            }
                                            else//daily
                                            {
                                                DateTime fromDate = dateTimePicker5.Value;// daily select
                                                fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                                DateTime toDate = dateTimePicker6.Value;// daily select
                                                DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                                toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");
                                                sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= @ip" +
                                                 " AND pduname=@pduname" +
                                                 " AND pdutime BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY pdutime DESC";

                                            }             

                                            MySqlDataAdapter serverAdapter = new MySqlDataAdapter(sql, serverConnection);
                                            serverAdapter.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                            // lv3name narrows the rows to one name under this ip.
                                            // A null value binds as an empty string.
                                            serverAdapter.SelectCommand.Parameters.AddWithValue("@pduname", lv3name ?? "");
                                            serverAdapter.SelectCommand.Parameters.AddWithValue("@year", dateTimePicker7.Value.Year);
                                            DataTable logTable = new DataTable("log");
                                            try { serverAdapter.Fill(logTable); } finally { serverConnection.Close(); }
                                            // Binding a new DataSource regenerates the grid
                                            // columns, so headers and widths must be set after
                                            // this assignment or they are lost.
                                            dataGridView4.DataSource = logTable;

                                            // Headers and widths are set by column index and
                                            // depend on the order of the SELECT list above. If a
                                            // column is dropped there, Columns[6] throws an
                                            // ArgumentOutOfRangeException.
                                            dataGridView4.Columns[0].HeaderText = "Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Kw";
                                            dataGridView4.Columns[3].HeaderText = "Kwh";
                                            dataGridView4.Columns[4].HeaderText = "V";
                                            dataGridView4.Columns[5].HeaderText = "A";
                                            dataGridView4.Columns[6].HeaderText = "PF";

                                            // The seven widths add to 880
                                            // (120+170+150+140+100+100+100). This is the same
                                            // total as the 293+293+294 of the three-column layout,
                                            // so the grid keeps its overall width when the layout
                                            // changes.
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
                                            // The three-column form selects pduname, pdutime and
                                            // curent, which are headed Name, Time and Current
                                            // below.
                                            string sql = "";//query   
                                            if (radioButton5.Checked)//month
                                            {
                                                DateTime monthDate = dateTimePicker7.Value;
                                                var month = monthDate.ToString("MM");

                                                sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @ip" +
                                                         " AND pduname=@pduname" +
                                                         " AND month(pdutime) =" + month + " AND year(pdutime) = @year ORDER BY pdutime DESC";
                                            }
                                            else//daily
                                            {
                                                DateTime fromDate = dateTimePicker5.Value;// daily select                                               
                                                fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                                DateTime toDate = dateTimePicker6.Value;// daily select                                               
                                                // This is the same day-after end bound as elsewhere,
                                                // written inline without the intermediate DateTime.
                                                toupdatday = toDate.AddDays(1d).ToString("yyyy/MM/dd");
                                                sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @ip" +
                                                 " AND pduname=@pduname" +
                                                 " AND pdutime BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY pdutime DESC";

                                            }

                                            MySqlDataAdapter serverAdapter = new MySqlDataAdapter(sql, serverConnection);
                                            serverAdapter.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                            serverAdapter.SelectCommand.Parameters.AddWithValue("@pduname", lv3name ?? "");
                                            serverAdapter.SelectCommand.Parameters.AddWithValue("@year", dateTimePicker7.Value.Year);
                                            DataTable logTable = new DataTable("log");
                                            try { serverAdapter.Fill(logTable); } finally { serverConnection.Close(); }
                                            dataGridView4.DataSource = logTable;

                                            // Only three columns exist in this layout, so using
                                            // Columns[3] or higher here would throw
                                            // ArgumentOutOfRangeException.
                                            dataGridView4.Columns[0].HeaderText = "Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";

                                            // 293+293+294 = 880, matching the seven-column widths,
                                            // with the extra pixel on the last column.
                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;
                                        }
                                        #endregion
                                        
                                    }
                                    catch (Exception ex)
                                    {
                                        DialogResult result;
                                        result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (result == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            databassetting settingsForm = new databassetting();
                                            settingsForm.TopLevel = true;
                                            settingsForm.Show();
                                        }
                                        if (result == System.Windows.Forms.DialogResult.No)
                                        {
                                            MessageBox.Show("Good bye");
                                            Close();
                                        }
                                    }
                                    #endregion
                                }
                                else if (reader[0].ToString() == "mssql")
                                {
                                    #region mssql
                                    try
                                    {
                                        string connectionString = "server=" + reader[1].ToString() + ";uid=" + reader[3].ToString()
                                                                                        + ";pwd=" + reader[4].ToString() + ";database=" + reader[2].ToString() + "";
                                        SqlConnection serverConnection = new SqlConnection(connectionString);
                                        // create a DB command
                                        SqlCommand serverCommand = serverConnection.CreateCommand();
                                        serverConnection.Open();

                                        #region branch

                                        // Same layout choice as in the MySQL path, made per query
                                        // from the same OID.
                                        if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A")
                                        {
                                            string sql = "";//query   
                                            if (radioButton5.Checked)//month
                                            {
                                                DateTime monthDate = dateTimePicker7.Value;
                                                var month = monthDate.ToString("MM");

                                                sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= @ip" +
                                                         " AND pduname=@pduname" +
                                                         " AND month(pdutime) =" + month + " AND year(pdutime) = @year ORDER BY pdutime DESC";
                                            }
                                            else
                                            {
                                                DateTime fromDate = dateTimePicker5.Value;// daily select
                                                fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                                DateTime toDate = dateTimePicker6.Value;// daily select
                                                DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                                toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");
                                                sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= @ip" +
                                                 " AND pduname=@pduname" +
                                                 " AND pdutime BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY pdutime DESC";

                                            }                                       

                                            SqlDataAdapter serverAdapter = new SqlDataAdapter(sql, serverConnection);
                                            serverAdapter.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                            serverAdapter.SelectCommand.Parameters.AddWithValue("@pduname", lv3name ?? "");
                                            serverAdapter.SelectCommand.Parameters.AddWithValue("@year", dateTimePicker7.Value.Year);
                                            DataTable logTable = new DataTable("log");
                                            try { serverAdapter.Fill(logTable); } finally { serverConnection.Close(); }
                                            dataGridView4.DataSource = logTable;


                                            // These are the same headers and widths as the MySQL
                                            // seven-column layout. The two copies are kept
                                            // identical only by hand.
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
                                        }
                                        else
                                        {
                                            string sql = "";//query   
                                            if (radioButton5.Checked)//month
                                            {
                                                DateTime monthDate = dateTimePicker7.Value;
                                                var month = monthDate.ToString("MM");

                                                sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @ip" +
                                                         " AND pduname=@pduname" +
                                                         " AND month(pdutime) =" + month + " AND year(pdutime) = @year ORDER BY pdutime DESC";
                                            }
                                            else//daily
                                            {
                                                DateTime fromDate = dateTimePicker5.Value;// daily select
                                                fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                                DateTime toDate = dateTimePicker6.Value;// daily select
                                                DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                                toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");
                                                sql = "Select pduname,pdutime,curent from pduinfo2 where ip= @ip" +
                                                 " AND pduname=@pduname" +
                                                 " AND pdutime BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY pdutime DESC";

                                            }                                                  

                                            SqlDataAdapter serverAdapter = new SqlDataAdapter(sql, serverConnection);
                                            serverAdapter.SelectCommand.Parameters.AddWithValue("@ip", deviceid ?? "");
                                            serverAdapter.SelectCommand.Parameters.AddWithValue("@pduname", lv3name ?? "");
                                            serverAdapter.SelectCommand.Parameters.AddWithValue("@year", dateTimePicker7.Value.Year);
                                            DataTable logTable = new DataTable("log");
                                            try { serverAdapter.Fill(logTable); } finally { serverConnection.Close(); }
                                            dataGridView4.DataSource = logTable;


                                            dataGridView4.Columns[0].HeaderText = "Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";

                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;
                                        }

                                        #endregion
                                        
                                    }
                                    catch (Exception ex)
                                    {
                                        DialogResult result;
                                        result = MessageBox.Show(ex.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (result == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            databassetting settingsForm = new databassetting();
                                            settingsForm.TopLevel = true;
                                            settingsForm.Show();
                                        }
                                        if (result == System.Windows.Forms.DialogResult.No)
                                        {
                                            MessageBox.Show("Good bye");
                                            Close();
                                        }
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                #region access
                                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "C:\\pdu.mdb";//pdu.mdb放置位置
                                // In the Access path this OID is tested first. A result of "3"
                                // takes precedence, and the "N/A" test below is reached only for
                                // other values.
                                string oida = pduadd(".1.3.6.1.4.1.17420.1.2.1.0", deviceid);
                                #region branch
                                if (oida == "3")
                                {
                                    // The list is cleared first so repeated queries do not stack
                                    // duplicate entries. Its entries follow the same order as
                                    // headers 2 to 7.
                                    comboBox1.Items.Clear();
                                    // There are six entries, one for each measured column from VA
                                    // to PF. Name and time have no entry.
                                    comboBox1.Items.Add("VA");
                                    comboBox1.Items.Add("Kw");
                                    comboBox1.Items.Add("Kwh");
                                    comboBox1.Items.Add("V");
                                    comboBox1.Items.Add("A");
                                    comboBox1.Items.Add("PF");
                                    string sql = "";//query
                                    // The rows of the picked month or range for this ip and name,
                                    // newest first, with the same bounds as the other branches.
                                    // Its curent column is the one headed VA below.
                                    sql = "Select pduname,pdutime,curent,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= ?" + " AND pduname=?" + (radioButton5.Checked ? " AND month(pdutime) = ? AND year(pdutime) = ?" : " AND pdutime BETWEEN ? AND ?") + " ORDER BY pdutime DESC";
                                   


                                    OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                    OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                    // OleDb fills '?' placeholders in the order the parameters are
                                    // added, and the name passed is ignored. The ip must be added
                                    // before the name to match "ip= ? AND pduname=?". Swapping
                                    // these two lines binds each value to the wrong column.
                                    accessCommand.Parameters.AddWithValue("?", deviceid ?? "");
                                    accessCommand.Parameters.AddWithValue("?", lv3name ?? "");
                                    if (radioButton5.Checked)
                                    {
                                        // The month is bound as a number here. No two-digit month
                                        // text is involved, unlike the other month queries, which
                                        // splice "MM" into the text.
                                        accessCommand.Parameters.AddWithValue("?", dateTimePicker7.Value.Month);
                                        accessCommand.Parameters.AddWithValue("?", dateTimePicker7.Value.Year);
                                    }
                                    else
                                    {
                                        // The range bounds travel as parameters. They carry the
                                        // same culture-formatted yyyy/MM/dd text, with the end
                                        // widened by a day, and fromupdateday and toupdatday stay
                                        // untouched.
                                        accessCommand.Parameters.AddWithValue("?", dateTimePicker5.Value.ToString("yyyy/MM/dd"));
                                        accessCommand.Parameters.AddWithValue("?", dateTimePicker6.Value.AddDays(1d).ToString("yyyy/MM/dd"));
                                    }
                                    accessConnection.Open();
                                    accessCommand.CommandType = CommandType.Text;
                                    OleDbDataAdapter ad = new OleDbDataAdapter(accessCommand);
                                    DataTable logTable = new DataTable();
                                    try { ad.Fill(logTable); } finally { accessConnection.Close(); }
                                    // Eight columns come back. Indexes 0 to 7 below exist only for
                                    // this query shape, and any change to its SELECT list has to
                                    // be matched in the headers and widths.
                                    dataGridView4.DataSource = logTable;

                                    dataGridView4.Columns[0].HeaderText = "Name";
                                    dataGridView4.Columns[1].HeaderText = "Time";
                                    dataGridView4.Columns[2].HeaderText = "VA";
                                    dataGridView4.Columns[3].HeaderText = "Kw";
                                    dataGridView4.Columns[4].HeaderText = "Kwh";
                                    dataGridView4.Columns[5].HeaderText = "V";
                                    dataGridView4.Columns[6].HeaderText = "A";
                                    dataGridView4.Columns[7].HeaderText = "PF";


                                    // With the extra VA column the eight widths add to 980
                                    // (120+170+150+140+4×100), which is 100 more than the other
                                    // layouts.
                                    dataGridView4.Columns[0].Width = 120;
                                    dataGridView4.Columns[1].Width = 170;
                                    dataGridView4.Columns[2].Width = 150;
                                    dataGridView4.Columns[3].Width = 140;
                                    dataGridView4.Columns[4].Width = 100;
                                    dataGridView4.Columns[5].Width = 100;
                                    dataGridView4.Columns[6].Width = 100;
                                    dataGridView4.Columns[7].Width = 100;

                                    // Culture names are compared exactly. Only "ru", "zh-TW",
                                    // "zh-Hans" and "ja" switch the headers, and any other name,
                                    // including region-specific ones such as "ru-RU", keeps the
                                    // English set written above. Only this eight-column layout is
                                    // localised.
                                    if (System.Globalization.CultureInfo.CurrentCulture.Name == "ru")
                                    {
                                        dataGridView4.Columns[0].HeaderText = "Имя";
                                        dataGridView4.Columns[1].HeaderText = "Время лога";
                                        // These two headers use full-width Latin letters, unlike
                                        // the plain ASCII ones in the other sets.
                                        dataGridView4.Columns[2].HeaderText = "ＶＡ";
                                        // Columns 3 to 6 get Cyrillic unit text in this set, while
                                        // the Chinese and Japanese sets keep Kw and Kwh in Latin
                                        // letters.
                                        dataGridView4.Columns[3].HeaderText = "кВт";
                                        dataGridView4.Columns[4].HeaderText = "кВт*ч";
                                        dataGridView4.Columns[5].HeaderText = "В";
                                        dataGridView4.Columns[6].HeaderText = "А";
                                        dataGridView4.Columns[7].HeaderText = "ＰＦ";
                                    }
                                    else if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-TW")
                                    {
                                        // Only columns 0, 1, 5 and 6 get Chinese text. The unit
                                        // headers VA, Kw, Kwh and PF stay as in the English set.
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
                                        // This set follows the same pattern as the zh-TW one,
                                        // written in simplified characters. Columns 2, 3, 4 and 7
                                        // keep the English text.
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

                                        // Column 4 here reads "kW*時" with a lower-case k, while
                                        // the English set uses "Kwh".
                                        dataGridView4.Columns[0].HeaderText = "名前";
                                        dataGridView4.Columns[1].HeaderText = "時間";
                                        dataGridView4.Columns[2].HeaderText = "VA";
                                        dataGridView4.Columns[3].HeaderText = "Kw";
                                        // Indexes 2 to 7 follow the same order as the comboBox1
                                        // entries, so the two must change together.
                                        dataGridView4.Columns[4].HeaderText = "kW*時";
                                        dataGridView4.Columns[5].HeaderText = "電圧";
                                        dataGridView4.Columns[6].HeaderText = "電流";
                                        dataGridView4.Columns[7].HeaderText = "PF";
                                    }

                                }
                                else if (pduadd(".1.3.6.1.4.1.17420.2.2.9.1", deviceid) != "N/A")
                                {
                                    string sql = "";//query
                                    if (radioButton5.Checked)//month
                                    {
                                        DateTime monthDate = dateTimePicker7.Value;
                                        var month = monthDate.ToString("MM");

                                        // Placeholder order here is ip, pduname, year, matching the
                                        // order of the parameters added below.
                                        sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= ?" +
                                                 " AND pduname=?" +
                                                 " AND month(pdutime) =" + month + " AND year(pdutime) = ? ORDER BY pdutime DESC";
                                    }
                                    else//daily
                                    {
                                        DateTime fromDate = dateTimePicker5.Value;// daily select
                                        fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                        DateTime toDate = dateTimePicker6.Value;// daily select
                                        DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                        toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");
                                        sql = "Select pduname,pdutime,pdukw,pdukwh,pduv,pdua,pdupf from pduinfo2 where ip= ?" +
                                         " AND pduname=?" +
                                         " AND pdutime BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY pdutime DESC";
                                    }


                                    OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                    OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                    accessCommand.Parameters.AddWithValue("?", deviceid ?? "");
                                    accessCommand.Parameters.AddWithValue("?", lv3name ?? "");
                                    if (radioButton5.Checked)
                                        accessCommand.Parameters.AddWithValue("?", dateTimePicker7.Value.Year);
                                    accessConnection.Open();
                                    accessCommand.CommandType = CommandType.Text;
                                    OleDbDataAdapter ad = new OleDbDataAdapter(accessCommand);
                                    DataTable logTable = new DataTable();
                                    try { ad.Fill(logTable); } finally { accessConnection.Close(); }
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

                                }
                                else
                                {
                                    string sql = "";//query
                                    if (radioButton5.Checked)//month
                                    {
                                        DateTime monthDate = dateTimePicker7.Value;
                                        var month = monthDate.ToString("MM");

                                        // curent is the only measured column in this layout, and
                                        // it is headed Current below.
                                        sql = "Select pduname,pdutime,curent from pduinfo2 where ip= ?" +
                                                 " AND pduname=?" +
                                                 " AND month(pdutime) =" + month + " AND year(pdutime) = ? ORDER BY pdutime DESC";
                                    }                                            
                                    else//daily
                                    {
                                        DateTime fromDate = dateTimePicker5.Value;// daily select
                                        fromupdateday = fromDate.ToString("yyyy/MM/dd");
                                        DateTime toDate = dateTimePicker6.Value;// daily select
                                        DateTime dayAfterToDate = toDate.AddDays(1d);//一天後
                                        toupdatday = dayAfterToDate.ToString("yyyy/MM/dd");
                                        sql = "Select pduname,pdutime,curent from pduinfo2 where ip= ?" +
                                         " AND pduname=?" +
                                         " AND pdutime BETWEEN '" + fromupdateday + "' AND '" + toupdatday + "' ORDER BY pdutime DESC";
                                    }

                                    OleDbConnection accessConnection = new OleDbConnection(connectionString);
                                    OleDbCommand accessCommand = new OleDbCommand(sql, accessConnection);
                                    // Added in placeholder order: the ip first, then the name, then
                                    // in month mode the year.
                                    accessCommand.Parameters.AddWithValue("?", deviceid ?? "");
                                    accessCommand.Parameters.AddWithValue("?", lv3name ?? "");
                                    if (radioButton5.Checked)
                                        accessCommand.Parameters.AddWithValue("?", dateTimePicker7.Value.Year);
                                    accessConnection.Open();
                                    accessCommand.CommandType = CommandType.Text;
                                    OleDbDataAdapter ad = new OleDbDataAdapter(accessCommand);
                                    DataTable logTable = new DataTable();
                                    try { ad.Fill(logTable); } finally { accessConnection.Close(); }
                                    // This layout has only three columns, so the headers and
                                    // widths below use indexes 0 to 2 only.
                                    dataGridView4.DataSource = logTable;
                                    dataGridView4.Columns[0].HeaderText = "Name";
                                    dataGridView4.Columns[1].HeaderText = "Time";
                                    dataGridView4.Columns[2].HeaderText = "Current";

                                    dataGridView4.Columns[0].Width = 293;
                                    dataGridView4.Columns[1].Width = 293;
                                    dataGridView4.Columns[2].Width = 294;

                                }
                                #endregion

                                #endregion
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // As at level 1, failures on the Access path, including any from pduadd
                        // there, are reported by message text only, with no settings prompt.
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        // Close is wrapped here so that an exception while closing cannot escape
                        // the click handler from inside the finally.
                        try
                        {
                            conn.Close();
                        }
                        catch { }
                    }
                    #endregion

                }
            }

        }

        /// <summary>
        /// Rebuilds the device tree from the database. button6.Text acts as a mode flag: "1" asks
        /// each unit for its name, anything else lists plain addresses.
        /// </summary>
        private void changeDeviceNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stops the detail-loading thread before the tree it fills is cleared.
            if (threadpduinfo != null && threadpduinfo.IsAlive)
            {
                threadpduinfo.Abort();
            }
            // Both timers are switched off before the tree is touched. This method never switches
            // them back on itself. Form3_Load runs at the end.
            timer1.Enabled = false;
            timer2.Enabled = false;
            // indexInAll is not reset per group. With two groups of 2 and 3 addresses it runs 0 to
            // 4, while indexInGroup restarts at 0 for each group: 0,1 and then 0,1,2.
            int indexInAll = 0;
            // This is set on every rebuild before the database is opened, so it changes even when
            // the read below fails.
            staracc = "0";
            // It is declared once outside the loops and overwritten by each successful name query.
            // A failed query leaves it holding the previous name but does not read it.
            string sysName = "";
            // Node 0 is always "All Device", so group nodes start at index 1.
            treeView1.Nodes.Clear();
            // This node is added before the database is read, so a failed read leaves the tree
            // holding only this node.
            treeView1.Nodes.Add("All Device");
            OleDbConnection oleDbConnection = new OleDbConnection();
            // The connection opens inside the try, so a missing or locked database is reported
            // by the message box below and the reload still runs.
            oleDbConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            try
            {
                // Opening the file is the first step here that can fail. A failure skips all the
                // group and unit nodes and goes to the catch.
                oleDbConnection.Open();
                // Index of the current group node. It only advances for non-empty group names,
                // matching the nodes actually added.
                int groupNodeIndex = 1;
                OleDbCommand oleDbCommand = new OleDbCommand();
                oleDbCommand.CommandType = CommandType.Text;
                oleDbCommand.Connection = oleDbConnection;
                // Only userinfo rows whose statu is '1' are read. Each row gives a group name in
                // column 0 and a comma-separated list of addresses in column 1.
                oleDbCommand.CommandText = "SELECT groupname,devicename FROM userinfo where statu = '1'  ";
                // The reader stays open while the tree is filled. A unit that does not answer
                // therefore holds it open for the length of that request.
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
                DataTable dataTable = new DataTable();
                int fieldCount = oleDbDataReader.FieldCount;
                for (int i = 0; i < fieldCount; i++)
                {
                    string columnName = oleDbDataReader.GetName(i);
                    dataTable.Columns.Add(columnName);
                }
                while (oleDbDataReader.Read())
                {
                    string[] vals = new string[fieldCount];
                    // These assign the form's own groupname and devicename fields, not locals.
                    // When the loop ends, groupname holds the last row's value, even "". That is
                    // what the level-0 data log query then reads, and an empty value makes it do
                    // nothing.
                    groupname = oleDbDataReader[0].ToString();
                    devicename = oleDbDataReader[1].ToString();
                    // A row with an empty group name adds no node, and its addresses are skipped
                    // entirely.
                    if (groupname != "")
                    {
                        treeView1.Nodes.Add(groupname);
                        // An empty device list still leaves the group node in the tree, with no
                        // children.
                        if (devicename != "")
                        {
                            // Split keeps empty entries and does not trim. "a,,b" gives three
                            // entries, one of them empty, and "a, b" gives " b" with its leading
                            // space.
                            string[] addresses = devicename.Split(new char[]
                            {
                                ','
                            });
                            // indexInGroup counts units within this group, indexInAll counts
                            // units across all groups; pduload receives both.
                            int indexInGroup = 0;
                            // j walks the addresses in list order, so the child nodes appear in
                            // the order they are written in devicename.
                            int j = 0;
                            while (j < addresses.Length)
                            {
                                string address = addresses[j];
                                // button6.Text is read for every address, but this method changes
                                // it only after the loop. Every address in one rebuild therefore
                                // takes the same branch.
                                if (button6.Text == "1")
                                {
                                    // The shared ip field is overwritten for each address. This
                                    // method leaves it holding the last address it processed.
                                    ip = address;
                                    // This is the community string sent with the SNMP v1 request
                                    // below.
                                    OctetString o = new OctetString("public");
                                    AgentParameters agentParameters = new AgentParameters(o);
                                    agentParameters.Version = SnmpVersion.Ver1;
                                    IpAddress ipAddress = new IpAddress(this.ip);
                                    // SNMP port 161, 1000 ms timeout, no retries: an unreachable
                                    // unit delays the loop about one second.
                                    UdpTarget udpTarget = new UdpTarget((IPAddress)ipAddress, 161, 1000, 0);
                                    // The request is a single Get for one variable, so VbList[0]
                                    // in the reply is that variable.
                                    Pdu pdu = new Pdu(PduType.Get);
                                    // sysName.0 from MIB-II, the unit's configured name.
                                    pdu.VbList.Add(".1.3.6.1.2.1.1.5.0");
                                    try
                                    {
                                        // Request returns the reply as a general packet, and the
                                        // cast fits the v1 agent parameters set above. Any
                                        // exception during the request, or from the cast, lands in
                                        // the catch below.
                                        SnmpV1Packet snmpV1Packet = (SnmpV1Packet)udpTarget.Request(pdu, agentParameters);
                                        // The value is converted with ToString and used as the
                                        // node text unchanged, so whatever name the unit reports
                                        // is what the tree shows.
                                        sysName = snmpV1Packet.Pdu.VbList[0].Value.ToString();
                                        // The name is added twice, once under its group and once
                                        // under All Device. The two subtrees therefore hold the
                                        // same units in the same order.
                                        treeView1.Nodes[groupNodeIndex].Nodes.Add(sysName);
                                        treeView1.Nodes[0].Nodes.Add(sysName);
                                        // Details are only loaded when the name query succeeds.
                                        pduload(this.ip, groupNodeIndex, indexInGroup, indexInAll);
                                    }
                                    catch (Exception)
                                    {
                                        // On a failed query the address is shown instead.
                                        // indexInGroup and indexInAll still advance so later
                                        // indices stay aligned with tree positions.
                                        treeView1.Nodes[groupNodeIndex].Nodes.Add(this.ip);
                                        treeView1.Nodes[0].Nodes.Add(this.ip);
                                    }
                                    // The target is disposed on both outcomes, since both the
                                    // success and the failure path fall through to this line.
                                    udpTarget.Dispose();
                                    indexInGroup++;
                                    indexInAll++;
                                }
                                else
                                {
                                    ip = address;
                                    // In address mode no network request is made and pduload runs
                                    // for every address. In name mode it runs only after a
                                    // successful reply.
                                    treeView1.Nodes[0].Nodes.Add(this.ip);
                                    treeView1.Nodes[groupNodeIndex].Nodes.Add(this.ip);
                                    pduload(this.ip, groupNodeIndex, indexInGroup, indexInAll);
                                    indexInGroup++;
                                    indexInAll++;
                                }
                                j++;
                            }
                        }
                        groupNodeIndex++;
                    }
                }
                // The mode flips after each rebuild, so consecutive calls alternate between names
                // and addresses.
                if (button6.Text == "0")
                {
                    button6.Text = "1";
                }
                else
                {
                    button6.Text = "0";
                }
                oleDbDataReader.Close();
                oleDbCommand.Dispose();
                oleDbConnection.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Runs even when the database read failed.
            Form3_Load(sender, e);
        }

        private void changeDeviceNameToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // This is a second menu entry for the same rebuild. Each call flips button6's text, so
            // any of these entries switches the mode for the next rebuild.
            changeDeviceNameToolStripMenuItem_Click(sender, e);
        }

        private void changeDeviceNameToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // This is a third menu entry for the same rebuild, with the same effect on button6.
            changeDeviceNameToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// The event log's Query: every event of the month of dateTimePicker10 (radioButton7) or
        /// from dateTimePicker8 to dateTimePicker9, from the database that databaseinfo selects.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            // This holds the month number as text in month mode, or the start date in range mode.
            // It is reassigned for every databaseinfo row before it is read.
            string fromDateOrMonth = "";
            string toDate = "";
            // Conn only reads databaseinfo. Each enabled row then opens its own connection to
            // MySQL, SQL Server or this same file.
            OleDbConnection Conn = new OleDbConnection();
            Conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "C:\\pdu.mdb";
            try
            {
                // A failure to open the local file goes to the catch at the end of the method,
                // which shows its message only.
                Conn.Open();
                OleDbCommand cmd = new OleDbCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                cmd.CommandText = "SELECT * FROM databaseinfo ";
                OleDbDataReader dr = cmd.ExecuteReader();
                DataTable dt = new DataTable();
                int cols = dr.FieldCount;
                for (int j = 0; j < cols; j++)
                {
                    string colName = dr.GetName(j);
                    dt.Columns.Add(colName);
                }
                while (dr.Read())
                {
                    // Every enabled row runs its own query, and each one replaces the data source
                    // of the same grid.
                    if ((dr[5]).ToString() == "1")
                    {
                        // Engine names are matched exactly and with case. A flagged row that names
                        // anything else runs no query.
                        if ((dr[0]).ToString() == "mysql")
                        {
                            try
                            {
                                // Column order is 1 server, 2 database, 3 user, 4 password.
                                string MyConString = "server=" + (dr[1]).ToString() + ";uid=" + (dr[3]).ToString() + ";pwd=" + (dr[4]).ToString() + ";database=" + (dr[2]).ToString();
                                MySqlConnection connection = new MySqlConnection(MyConString);
                                MySqlCommand command = connection.CreateCommand();
                                // The connection opens before the query text is chosen, so
                                // connection failures reach the prompt in this branch's catch.
                                connection.Open();
                                string sql = "";
                                if (radioButton7.Checked == true)
                                {
                                    // Month mode reads only this picker's month and year. Its day
                                    // and time are ignored.
                                    DateTime time = dateTimePicker10.Value;
                                    // "MM" gives two digits and int.Parse drops the zero, so March
                                    // becomes 3. The year is compared too, so only that month of the
                                    // picker's year is returned.
                                    fromDateOrMonth = (time.ToString("MM"));
                                    // Unlike the data log, the month number is quoted here. For
                                    // March the text reads month(eventtime) ='3', and @year
                                    // supplies the year.
                                    sql = "Select * from events where  month(eventtime) ='" + int.Parse(fromDateOrMonth) + "' AND year(eventtime) = @year ORDER BY eventtime DESC ";
                                }
                                else
                                {
                                    DateTime time = dateTimePicker8.Value;
                                    // The end is widened by a day because the strings carry no
                                    // time and BETWEEN is inclusive. Picking the 10th to the 12th
                                    // queries the 10th to the 13th, so events late on the 12th are
                                    // included.
                                    time = time.Date;
                                    // The "/" in a custom format is replaced by the current
                                    // culture's date separator.
                                    fromDateOrMonth = (time.ToString("yyyy/MM/dd"));
                                    // The end bound comes from dateTimePicker9 and is not passed
                                    // through .Date. The yyyy/MM/dd format prints no time anyway,
                                    // so both bounds end up as bare dates.
                                    time = dateTimePicker9.Value;
                                    time = time.AddDays(1);
                                    toDate = (time.ToString("yyyy/MM/dd"));
                                    sql = "Select * from events where  eventtime BETWEEN '" + fromDateOrMonth + "' AND '" + toDate + "' ORDER BY eventtime DESC";
                                }
                                MySqlDataAdapter dataAdapter = new MySqlDataAdapter(sql, connection);
                                // @year is taken from dateTimePicker10 and is attached in range
                                // mode as well, where the text has no @year.
                                dataAdapter.SelectCommand.Parameters.AddWithValue("@year", dateTimePicker10.Value.Year);
                                DataTable dataTable = new DataTable("log");
                                // The finally closes the open connection whether Fill succeeds or
                                // throws. A thrown exception then still reaches the prompt below.
                                try { dataAdapter.Fill(dataTable); } finally { connection.Close(); }
                                dataGridView5.DataSource = dataTable;  //绑定数据源显示数据
                            }
                            catch (Exception ee)
                            {
                                // Yes opens the database settings form. No closes this whole form,
                                // not just the query.
                                DialogResult result = MessageBox.Show(ee.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result == System.Windows.Forms.DialogResult.Yes)
                                {
                                    databassetting settingsForm = new databassetting();
                                    settingsForm.TopLevel = true;
                                    settingsForm.Show();
                                }
                                if (result == System.Windows.Forms.DialogResult.No)
                                {
                                    MessageBox.Show("Good bye");
                                    // No break follows Close, so the reader loop still moves on to
                                    // the next databaseinfo row afterwards.
                                    this.Close();

                                }
                            }
                        }
                        else if ((dr[0]).ToString() == "mssql")
                        {
                            try
                            {
                                // The connection string uses the same four databaseinfo columns,
                                // here with the keywords that SqlClient accepts.
                                string MyConString = "server=" + (dr[1]).ToString() + ";uid=" + (dr[3]).ToString() + ";pwd=" + (dr[4]).ToString() + ";database=" + (dr[2]).ToString();
                                SqlConnection connection = new SqlConnection(MyConString);
                                SqlCommand command = connection.CreateCommand();
                                connection.Open();
                                string sql = "";
                                if (radioButton7.Checked == true)
                                {
                                    DateTime time = dateTimePicker10.Value;
                                    fromDateOrMonth = (time.ToString("MM"));
                                    // This is the same quoted month number and @year as the MySQL
                                    // branch. The SQL Server text also sorts newest first.
                                    sql = "Select * from events where  month(eventtime) ='" + int.Parse(fromDateOrMonth) + "' AND year(eventtime) = @year ORDER BY eventtime DESC";
                                }
                                else
                                {
                                    DateTime time = dateTimePicker8.Value;
                                    time = time.Date;
                                    fromDateOrMonth = (time.ToString("yyyy/MM/dd"));
                                    time = dateTimePicker9.Value;
                                    time = time.AddDays(1);
                                    toDate = (time.ToString("yyyy/MM/dd"));
                                    sql = "Select * from events where  eventtime BETWEEN '" + fromDateOrMonth + "' AND '" + toDate + "' ORDER BY eventtime DESC";
                                }
                                SqlDataAdapter dataAdapter = new SqlDataAdapter(sql, connection);
                                dataAdapter.SelectCommand.Parameters.AddWithValue("@year", dateTimePicker10.Value.Year);
                                DataTable dataTable = new DataTable("log");
                                try { dataAdapter.Fill(dataTable); } finally { connection.Close(); }
                                dataGridView5.DataSource = dataTable;  //绑定数据源显示数据
                            }
                            catch (Exception ee)
                            {
                                // This is the same prompt as the MySQL branch: Yes opens a
                                // settings window and No closes this form.
                                DialogResult result = MessageBox.Show(ee.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result == System.Windows.Forms.DialogResult.Yes)
                                {
                                    databassetting settingsForm = new databassetting();
                                    settingsForm.TopLevel = true;
                                    settingsForm.Show();
                                }
                                if (result == System.Windows.Forms.DialogResult.No)
                                {
                                    MessageBox.Show("Good bye");
                                    this.Close();

                                }
                            }
                        }

                    }
                    else
                    {
                        // Local results go to dataGridView5, like the server queries above.
                        string ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + "C:\\pdu.mdb";
                        // The Access path has no inner try. Its failures surface through the outer
                        // catch as message text, with no settings prompt.
                        string sql = "";
                        if (radioButton7.Checked == true)
                        {
                            DateTime time = dateTimePicker10.Value;
                            fromDateOrMonth = (time.ToString("MM"));
                            // The only '?' is for the year. The quoted month number stays in the
                            // text.
                            sql = "Select * from events where  month(eventtime) ='" + int.Parse(fromDateOrMonth) + "' AND year(eventtime) = ? ORDER BY eventtime DESC";
                        }
                        else
                        {
                            DateTime time = dateTimePicker8.Value;
                            time = time.Date;
                            fromDateOrMonth = (time.ToString("yyyy/MM/dd"));
                            time = dateTimePicker9.Value;
                            time = time.AddDays(1);
                            toDate = (time.ToString("yyyy/MM/dd"));
                            sql = "Select * from events where eventtime BETWEEN '" + fromDateOrMonth + "' AND '" + toDate + "' ORDER BY eventtime DESC";
                        }
                        OleDbConnection connection = new OleDbConnection(ConnectionString);
                        OleDbCommand command = new OleDbCommand(sql, connection);
                        // The year is added only in month mode, because only that text has a '?'.
                        // In range mode the command runs with no parameters.
                        if (radioButton7.Checked == true)
                            command.Parameters.AddWithValue("?", dateTimePicker10.Value.Year);
                        // The connection is opened before Fill, as in the other Access queries, so
                        // the finally on the Fill line is what closes it.
                        connection.Open();
                        command.CommandType = CommandType.Text;
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter(command);
                        DataTable dataTable = new DataTable();
                        try { dataAdapter.Fill(dataTable); } finally { connection.Close(); }
                        dataGridView5.DataSource = dataTable;  //绑定数据源显示数据
                    }
                }
            }
            catch (Exception e1)
            {
                // This catches everything from the databaseinfo read and from the Access path, so
                // execution always goes on to Conn.Close below.
                MessageBox.Show(e1.Message);
            }
            // This line is outside the try but is always reached, since the catch above handles
            // every exception.
            Conn.Close();
        }

        /// <summary>
        /// Only one date input is editable at a time: dateTimePicker10 alone, or the pair 8 and 9.
        /// </summary>
        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            // The handler does not read radioButton7.Checked. It sets this same state whether the
            // button was checked or unchecked.
            dateTimePicker10.Enabled = true;
            dateTimePicker8.Enabled = false;
            dateTimePicker9.Enabled = false;
        }

        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            // This mirrors radioButton7's handler: the two range pickers become editable and the
            // month picker is locked.
            dateTimePicker10.Enabled = false;
            dateTimePicker8.Enabled = true;
            dateTimePicker9.Enabled = true;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            // Runs Form3_Load alone, without clearing or rebuilding the tree and without flipping
            // button6.
            Form3_Load(sender, e);
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            // Runs the full rebuild, including the timer stop and the button6 flip.
            changeDeviceNameToolStripMenuItem_Click(sender, e);
        }

        private void dToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards to the PDU configuration handler with the same sender and arguments.
            editPDUConfigToolStripMenuItem_Click(sender, e);
        }

        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// It is checked for null and IsAlive before each rebuild. If it is still running, it is
        /// aborted before treeView1 is cleared.
        /// </summary>
        private Thread threadpduinfo;

        private Button Device;

        /// <summary>
        /// The rebuild reads its Text as the name-or-address flag and toggles it after the loop.
        /// With "1" a rebuild queries names and leaves "0", and the next one lists addresses and
        /// leaves "1". Any other starting text lists addresses and leaves "0", so names first
        /// appear on the third rebuild.
        /// </summary>
        private Button button6;

        /// <summary>
        /// Both timers are turned off at the start of each rebuild, and the rebuild method itself
        /// never turns them back on.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// After a rebuild, node 0 is always "All Device" and the group nodes follow from index 1.
        /// Every unit appears both under its group and under node 0.
        /// </summary>
        private TreeView treeView1;

        private System.Windows.Forms.Timer timer2;

        /// <summary>
        /// This is the start of the event-log range. It is read with its time stripped, and the
        /// radio handlers make it editable only together with dateTimePicker9.
        /// </summary>
        private DateTimePicker dateTimePicker8;

        /// <summary>
        /// This is the end of the event-log range. The query adds one day to it before formatting.
        /// </summary>
        private DateTimePicker dateTimePicker9;

        private DateTimePicker dateTimePicker10;

        /// <summary>
        /// This is the address the rebuild is currently handling. It is overwritten for every entry
        /// and ends holding the last one processed.
        /// </summary>
        private string ip;

        /// <summary>
        /// During a rebuild this is the comma-separated address list of the current userinfo row.
        /// Like groupname, it keeps the last row's value afterwards.
        /// </summary>
        private string devicename;

        /// <summary>
        /// This is the group used by the data log's level-0 query, which compares it with "" and
        /// "All Device". The rebuild overwrites it row by row.
        /// </summary>
        private string groupname;

        /// <summary>
        /// This is reset to "0" at the start of every tree rebuild.
        /// </summary>
        private string staracc;
    }
}
