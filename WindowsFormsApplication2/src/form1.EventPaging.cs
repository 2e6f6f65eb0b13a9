/*
 * Pages the event log shown in dataGridView5. Each handler first reads the databaseinfo table from
 * the local C:\pdu.mdb file and, for every row marked with "1" in column 5, loads events from
 * MySQL, SQL Server or that same Access file, chosen by column 0. The page size comes from
 * comboBox3, the current 1-based page from page2 and the page count from countoage2. Changing the
 * size resets page2 to 1, recomputes countoage2 and loads the first slice; the next and previous
 * buttons then compare page2 with these values, move it by one and fetch the matching slice in
 * ascending eventtime order. Choosing "ALL" shows every event as a single page, and a failure to
 * reach a MySQL or SQL Server source asks whether to open the databassetting window or close this
 * form.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Net.Sockets;
using SnmpSharpNet;
using System.Windows.Forms.DataVisualization.Charting;
using System.Management;



namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        /// <summary>
        /// Runs whenever the page size changes: the paging state goes back to the first page,
        /// countoage2 is recomputed, and the grid is reloaded with either the first page from the
        /// active events source or, for "ALL", every event.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
              // Order matters: the events tab's own load runs first and fills dataGridView5 with
              // every event, which is what the pages walk through, and the page count below reads
              // dataGridView5.RowCount after it returns, before this handler reloads the grid.
              tabControl1_SelectedIndexChanged(sender, e);
              // page2 holds the 1-based page now shown, so every size change starts over at the
              // first page.
              page2.Text = "1";
               // countoage2 is the row count divided by the page size, rounded up. With 45 rows
               // and size 20, 45 % 20 = 5, so the count is 45 / 20 + 1 = 3. With 40 rows it is
               // exactly 2. With no rows it is 0, and the next-page check 1 < 0 then never
               // fetches.
               if(comboBox3.SelectedItem.ToString()!="ALL")
              {
              if(int.Parse(dataGridView5.RowCount.ToString())%int.Parse(comboBox3.SelectedItem.ToString())>0)
              {
              countoage2.Text =(int.Parse(dataGridView5.RowCount.ToString())/int.Parse(comboBox3.SelectedItem.ToString())+1).ToString();
              }
              else
              {
               countoage2.Text =(int.Parse(dataGridView5.RowCount.ToString())/int.Parse(comboBox3.SelectedItem.ToString())).ToString();
              }
              }
              else
              {
              // With "ALL" the whole list is one page, so page2 and countoage2 both read 1; the
              // next check 1 < 1 and the previous check 1 > 1 both fail, and neither button moves.
              countoage2.Text = "1";
              }
          if(comboBox3.SelectedItem.ToString()!="ALL")
          {
            var settingsConnection = new System.Data.OleDb.OleDbConnection();
            settingsConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
               + "Data Source=C:\\pdu.mdb";
            // The settings file is opened in the try, so a failure to open C:\pdu.mdb is shown by
            // the catch below.
      
            try
             {      
                settingsConnection.Open();
                System.Data.OleDb.OleDbCommand cmdSelect = new System.Data.OleDb.OleDbCommand();
                cmdSelect.CommandType = System.Data.CommandType.Text;
                cmdSelect.Connection = settingsConnection;
                // Only the row values are used. Column 0 names the source kind, 1 is the server, 2
                // the database, 3 the user and 4 the password, and only rows whose column 5 is "1"
                // are acted on.
                cmdSelect.CommandText = "Select * from databaseinfo ";
                System.Data.OleDb.OleDbDataReader myReader = cmdSelect.ExecuteReader();
                System.Data.DataTable newTable = new System.Data.DataTable();
                int fieldCount = myReader.FieldCount;
                for (int k = 0; k < fieldCount; k++)
                {
                   String sName = myReader.GetName(k);
                   newTable.Columns.Add(sName);
                }

                // Every row whose column 5 is "1" runs its branch in turn and replaces the grid's
                // data source. With several such rows, the last one decides what stays shown.
                while (myReader.Read())
                {
                    //Pull back configuration and then establish connection to the events server
                    if (myReader[5].ToString() == "1")
                    {
            // "mysql" and "mssql" connect to the server described by this row; any other value in
            // column 0 falls through to the local Access file.
            if(myReader[0].ToString() == "mysql"){		
   
            MySqlConnection serverConnection = null;
            try
            {	
            // The stored values are joined into the connection string as they are, taking server
            // from column 1, uid from column 3, pwd from column 4 and database from column 2.
            string serverConnectionString = @"server="+ myReader[1].ToString() + ";uid="+myReader[3].ToString()+";pwd="+myReader[4].ToString()+";database="+myReader[2].ToString();
            serverConnection = new MySqlConnection(serverConnectionString);
            MySqlCommand serverCommand = serverConnection.CreateCommand();
            serverConnection.Open();

			//select data 
            string sql;
            // The first MySQL page takes the n earliest events with LIMIT n, in the time order the
            // next and previous pages skip by. The "ALL" view below sorts newest first.
            sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime LIMIT "+comboBox3.SelectedItem.ToString();
            // The connection is already open, so Fill leaves it open after loading every returned
            // row into logTable; the finally block below is what closes it.
            MySqlDataAdapter adp = new MySqlDataAdapter(sql,serverConnection);
            DataTable logTable = new DataTable("log");
			adp.Fill(logTable);
			dataGridView5.DataSource = logTable;

			// Headers and widths are set again after each bind. Indexes 0 to 3 follow the select
			// list order eventtime, ip, pdu, event.
			dataGridView5.Columns[0].HeaderText  = "Time";
			dataGridView5.Columns[1].HeaderText  = "IP";
			dataGridView5.Columns[2].HeaderText  = "PDU";
			dataGridView5.Columns[3].HeaderText  = "Evevt";
			dataGridView5.Columns[0].Width = 220;
			dataGridView5.Columns[1].Width = 160;
			dataGridView5.Columns[2].Width = 100;
			dataGridView5.Columns[3].Width = 430;



 	    }
        catch (Exception ex)
        {
     	// The dialog shows the full exception text. Yes opens the settings window and leaves the
     	// grid as it was; No shows a farewell box and closes this form.
     	DialogResult result = MessageBox.Show(ex.ToString()+"Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

        if (result == DialogResult.Yes) 
		{
		databassetting settingsForm = new databassetting();
		// Show returns at once, so the finally still closes the server connection and the reader
		// loop goes on to any further settings row while the settings window is open.
		settingsForm.TopLevel = true;
		settingsForm.Show(); 
		}
		if (result == DialogResult.No) 
		{
		MessageBox.Show("Good bye");
		// Close does not end this method: the finally below still runs and closes the server
		// connection.
		this.Close();
		}
        }
        finally { if (serverConnection != null) serverConnection.Close(); }
		}
		else if(myReader[0].ToString() == "mssql")
		{
		SqlConnection serverConnection = null;
		try
			{		
            // Same settings columns and order as the MySQL branch, handed to SqlConnection.
            string serverConnectionString = @"server="+ myReader[1].ToString() + ";uid="+myReader[3].ToString()+";pwd="+myReader[4].ToString()+";database="+myReader[2].ToString();
			//连接
            serverConnection = new SqlConnection(serverConnectionString);


			SqlCommand serverCommand = serverConnection.CreateCommand();
            serverConnection.Open();

			//select data 
            string sql;
            // TOP n in eventtime order gives SQL Server the same first page that MySQL gets with
            // LIMIT n.
            sql = "Select TOP "+ comboBox3.SelectedItem.ToString() +" eventtime,ip,pdu,event from events ORDER BY [eventtime]";
            SqlDataAdapter adp = new SqlDataAdapter(sql,serverConnection);
            DataTable logTable = new DataTable("log");
			adp.Fill(logTable);
			dataGridView5.DataSource = logTable;

			dataGridView5.Columns[0].HeaderText  = "Time";
			dataGridView5.Columns[1].HeaderText  = "IP";
			dataGridView5.Columns[2].HeaderText  = "PDU";
			dataGridView5.Columns[3].HeaderText  = "Evevt";
			dataGridView5.Columns[0].Width = 220;
			dataGridView5.Columns[1].Width = 160;
			dataGridView5.Columns[2].Width = 100;
			dataGridView5.Columns[3].Width = 430;



 	    }
        catch (Exception ex)
        {
     DialogResult result = MessageBox.Show(ex.ToString()+"Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
        finally { if (serverConnection != null) serverConnection.Close(); }
		}
		}
		else
		{
		// For any other source kind the events come from C:\pdu.mdb itself. Ordering by eventtime,
		// then ip, then pdu matches the order updateEventPage uses for later pages.
		string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
        string sql = "Select TOP "+ comboBox3.SelectedItem.ToString() +" eventtime,ip,pdu,event from events ORDER BY [eventtime],ip,pdu";
        System.Data.OleDb.OleDbConnection accessConnection = new System.Data.OleDb.OleDbConnection(connectionString);
        System.Data.OleDb.OleDbCommand accessCommand = new System.Data.OleDb.OleDbCommand(sql, accessConnection);
        accessConnection.Open();
        accessCommand.CommandType = CommandType.Text;
        System.Data.OleDb.OleDbDataAdapter adp = new System.Data.OleDb.OleDbDataAdapter(accessCommand);
        System.Data.DataTable logTable = new System.Data.DataTable();
        // The finally closes the Access connection even when the query fails. The exception then
        // reaches the outer catch, which only shows its message.
        try { adp.Fill(logTable); } finally { accessConnection.Close(); }
        dataGridView5.DataSource = logTable;

        dataGridView5.Columns[0].HeaderText  = "Time";
        dataGridView5.Columns[1].HeaderText  = "IP";
		dataGridView5.Columns[2].HeaderText  = "PDU";
		dataGridView5.Columns[3].HeaderText  = "Evevt";
		dataGridView5.Columns[0].Width = 220;
		dataGridView5.Columns[1].Width = 160;
		dataGridView5.Columns[2].Width = 100;
		dataGridView5.Columns[3].Width = 430;
		accessConnection.Close();
		}
      }
      }
      catch(Exception ex)
      {
      // A missing settings file, a failed settings query or an Access query error ends up here. It
      // only shows the message, with no offer to edit settings.
      MessageBox.Show(ex.Message);
      }
      finally { settingsConnection.Close(); }
           }
		   else
		   {
            // Same settings lookup and source choice as the paged branch, but each query loads
            // every event with no row limit.
            var settingsConnection = new System.Data.OleDb.OleDbConnection();
            settingsConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
             + "Data Source=C:\\pdu.mdb";
      
            try
             {      
                settingsConnection.Open();
                System.Data.OleDb.OleDbCommand cmdSelect = new System.Data.OleDb.OleDbCommand();
                cmdSelect.CommandType = System.Data.CommandType.Text;
                cmdSelect.Connection = settingsConnection;
                cmdSelect.CommandText = "Select * from databaseinfo ";
                System.Data.OleDb.OleDbDataReader myReader = cmdSelect.ExecuteReader();
                System.Data.DataTable newTable = new System.Data.DataTable();
                int fieldCount = myReader.FieldCount;
                for (int k = 0; k < fieldCount; k++)
                {
                   String sName = myReader.GetName(k);
                   newTable.Columns.Add(sName);
                }

                while (myReader.Read())
                {
                    //Pull back configuration and then establish connection to the events server
                    if (myReader[5].ToString() == "1")
                    {
            if(myReader[0].ToString() == "mysql"){		
   
            MySqlConnection serverConnection = null;
            try
            {	
            string serverConnectionString = @"server="+ myReader[1].ToString() + ";uid="+myReader[3].ToString()+";pwd="+myReader[4].ToString()+";database="+myReader[2].ToString();
            serverConnection = new MySqlConnection(serverConnectionString);
            MySqlCommand serverCommand = serverConnection.CreateCommand();
            serverConnection.Open();

			//select data 
            string sql;
            sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime DESC";
            MySqlDataAdapter adp = new MySqlDataAdapter(sql,serverConnection);
            DataTable logTable = new DataTable("log");
			adp.Fill(logTable);
			dataGridView5.DataSource = logTable;

			 dataGridView5.Columns[0].HeaderText  = "Time";
			 dataGridView5.Columns[1].HeaderText  = "IP";
			 dataGridView5.Columns[2].HeaderText  = "PDU";
			dataGridView5.Columns[3].HeaderText  = "Evevt";
			dataGridView5.Columns[0].Width = 220;
			dataGridView5.Columns[1].Width = 160;
			dataGridView5.Columns[2].Width = 100;
			dataGridView5.Columns[3].Width = 430;



 	    }
        catch (Exception ex)
        {
     	DialogResult result = MessageBox.Show(ex.ToString()+"Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
        finally { if (serverConnection != null) serverConnection.Close(); }
		}
		else if(myReader[0].ToString() == "mssql")
		{
		SqlConnection serverConnection = null;
		try
			{		
            string serverConnectionString = @"server="+ myReader[1].ToString() + ";uid="+myReader[3].ToString()+";pwd="+myReader[4].ToString()+";database="+myReader[2].ToString();
			//连接
            serverConnection = new SqlConnection(serverConnectionString);


			SqlCommand serverCommand = serverConnection.CreateCommand();
            serverConnection.Open();

			//select data 
            string sql;
            sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime DESC";
            SqlDataAdapter adp = new SqlDataAdapter(sql,serverConnection);
            DataTable logTable = new DataTable("log");
			adp.Fill(logTable);
			dataGridView5.DataSource = logTable;

			dataGridView5.Columns[0].HeaderText  = "Time";
			dataGridView5.Columns[1].HeaderText  = "IP";
			dataGridView5.Columns[2].HeaderText  = "PDU";
			dataGridView5.Columns[3].HeaderText  = "Evevt";
			dataGridView5.Columns[0].Width = 220;
			dataGridView5.Columns[1].Width = 160;
			dataGridView5.Columns[2].Width = 100;
			dataGridView5.Columns[3].Width = 430;



 	    }
        catch (Exception ex)
        {
     DialogResult result = MessageBox.Show(ex.ToString()+"Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
        finally { if (serverConnection != null) serverConnection.Close(); }
		}
		}
		else
		{
		string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
        // Unlike the paged Access queries, this one orders by eventtime alone.
        string sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime DESC";
        System.Data.OleDb.OleDbConnection accessConnection = new System.Data.OleDb.OleDbConnection(connectionString);
        System.Data.OleDb.OleDbCommand accessCommand = new System.Data.OleDb.OleDbCommand(sql, accessConnection);
        accessConnection.Open();
        accessCommand.CommandType = CommandType.Text;
        System.Data.OleDb.OleDbDataAdapter adp = new System.Data.OleDb.OleDbDataAdapter(accessCommand);
        System.Data.DataTable logTable = new System.Data.DataTable();
        try { adp.Fill(logTable); } finally { accessConnection.Close(); }
        dataGridView5.DataSource = logTable;

        dataGridView5.Columns[0].HeaderText  = "Time";
        dataGridView5.Columns[1].HeaderText  = "IP";
		dataGridView5.Columns[2].HeaderText  = "PDU";
		dataGridView5.Columns[3].HeaderText  = "Evevt";
		dataGridView5.Columns[0].Width = 220;
		dataGridView5.Columns[1].Width = 160;
		dataGridView5.Columns[2].Width = 100;
		dataGridView5.Columns[3].Width = 430;
		accessConnection.Close();
		}
      }
      }
      catch(Exception ex)
      {
      MessageBox.Show(ex.Message);
      }
      finally { settingsConnection.Close(); }
        }
        }

        
        /// <summary>
        /// Moves one page forward. Each source first checks page2 &lt; countoage2, so on the last
        /// page, in the "ALL" view or with a page count of 0 the click fetches nothing and page2
        /// stays as it is.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)//Next Page
        {
		// Shows a wait cursor while the settings and event queries run.
		System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            var settingsConnection = new System.Data.OleDb.OleDbConnection();
            settingsConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
               + "Data Source=C:\\pdu.mdb";
      
            try
             {      
                settingsConnection.Open();
                System.Data.OleDb.OleDbCommand cmdSelect = new System.Data.OleDb.OleDbCommand();
                cmdSelect.CommandType = System.Data.CommandType.Text;
                cmdSelect.Connection = settingsConnection;
                cmdSelect.CommandText = "Select * from databaseinfo ";
                System.Data.OleDb.OleDbDataReader myReader = cmdSelect.ExecuteReader();
                System.Data.DataTable newTable = new System.Data.DataTable();
                int fieldCount = myReader.FieldCount;
                for (int k = 0; k < fieldCount; k++)
                {
                   String sName = myReader.GetName(k);
                   newTable.Columns.Add(sName);
                }

                while (myReader.Read())
                {
                    //Pull back configuration and then establish connection to the events server
                    if (myReader[5].ToString() == "1")
                    {
             if(myReader[0].ToString() == "mysql"){
              
            // page2 is still the page now shown, and the offset uses it before it is raised. From
            // page 1 with size 20 the query is LIMIT 20,20, which returns events 21 to 40, and
            // page2 then becomes 2.
            if(int.Parse(page2.Text)<int.Parse(countoage2.Text)){			
   
            MySqlConnection serverConnection = null;
            try
            {	
            string serverConnectionString = @"server="+ myReader[1].ToString() + ";uid="+myReader[3].ToString()+";pwd="+myReader[4].ToString()+";database="+myReader[2].ToString();
            serverConnection = new MySqlConnection(serverConnectionString);
            MySqlCommand serverCommand = serverConnection.CreateCommand();
            serverConnection.Open();

			//select data 
            string sql;
            sql = "Select  eventtime,ip,pdu,event from events ORDER BY eventtime LIMIT "+(int.Parse(comboBox3.SelectedItem.ToString())*int.Parse(page2.Text)).ToString()+","+comboBox3.SelectedItem.ToString();
            MySqlDataAdapter adp = new MySqlDataAdapter(sql,serverConnection);
            DataTable logTable = new DataTable("log");
			adp.Fill(logTable);
			dataGridView5.DataSource = logTable;

			dataGridView5.Columns[0].HeaderText  = "Time";
			dataGridView5.Columns[1].HeaderText  = "IP";
			dataGridView5.Columns[2].HeaderText  = "PDU";
			dataGridView5.Columns[3].HeaderText  = "Evevt";
			dataGridView5.Columns[0].Width = 220;
			dataGridView5.Columns[1].Width = 160;
			dataGridView5.Columns[2].Width = 100;
			dataGridView5.Columns[3].Width = 430;

            // page2 moves up only after the grid is bound, so a failed query leaves the page
            // number matching the rows still shown.
            page2.Text = (int.Parse(page2.Text)+1).ToString();
 	    }
        catch (Exception ex)
        {
     	DialogResult result = MessageBox.Show(ex.ToString()+"Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
        finally { if (serverConnection != null) serverConnection.Close(); }
		}
		}
		else if(myReader[0].ToString() == "mssql")
		{
		
		if(int.Parse(page2.Text)<int.Parse(countoage2.Text)){		
		SqlConnection serverConnection = null;
		try
			{		
            string serverConnectionString = @"server="+ myReader[1].ToString() + ";uid="+myReader[3].ToString()+";pwd="+myReader[4].ToString()+";database="+myReader[2].ToString();
			//连接
            serverConnection = new SqlConnection(serverConnectionString);


			SqlCommand serverCommand = serverConnection.CreateCommand();
            serverConnection.Open();

			//select data 
            string sql;
            // This query has no offset, so it skips by value. It takes the first n events whose
            // eventtime is not among the first n*page eventtime values. From page 2 with size 20,
            // it leaves out the first 40 times and returns the next 20 events.
            sql = "Select TOP "+ comboBox3.SelectedItem.ToString() +" eventtime,ip,pdu,event from events where [eventtime]NOT IN (Select TOP "+(int.Parse(comboBox3.SelectedItem.ToString())*int.Parse(page2.Text)).ToString()+" [eventtime] from events  ORDER BY [eventtime] ) ORDER BY [eventtime]";
            SqlDataAdapter adp = new SqlDataAdapter(sql,serverConnection);
            DataTable logTable = new DataTable("log");
			adp.Fill(logTable);
			dataGridView5.DataSource = logTable;

			dataGridView5.Columns[0].HeaderText  = "Time";
			dataGridView5.Columns[1].HeaderText  = "IP";
			dataGridView5.Columns[2].HeaderText  = "PDU";
			dataGridView5.Columns[3].HeaderText  = "Evevt";
			dataGridView5.Columns[0].Width = 220;
			dataGridView5.Columns[1].Width = 160;
			dataGridView5.Columns[2].Width = 100;
			dataGridView5.Columns[3].Width = 430;
			
            // As in the MySQL branch, page2 is raised only after a successful load.
            page2.Text = (int.Parse(page2.Text)+1).ToString();


 	    }
        catch (Exception ex)
        {
     DialogResult result = MessageBox.Show(ex.ToString()+"Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
        finally { if (serverConnection != null) serverConnection.Close(); }
		}
		}
		}
		else
		{
		// For Access the page is raised first and then passed to updateEventPage, which skips
		// size*(page-1) rows. From page 1 with size 20 that means page 2 and a skip of 20, the
		// same slice the MySQL offset of size*page gives before raising.
		if(int.Parse(page2.Text)<int.Parse(countoage2.Text)){			
        page2.Text = (int.Parse(page2.Text)+1).ToString(); 
        updateEventPage(page2.Text,comboBox3.SelectedItem.ToString());
		}
		}
		}
      }
      catch(Exception ex)
      {
      // This catch also receives any exception from updateEventPage, including a failed Access
      // open, and only shows its message.
      MessageBox.Show(ex.Message);
      }
      finally { settingsConnection.Close(); }
			
        }		

	   /// <summary>
	   /// Loads one page of events from the local Access file into the grid. page is 1-based and
	   /// count is the page size, both as decimal text that is placed straight into the SQL;
	   /// callers set page2 before calling.
	   /// </summary>
	   private void updateEventPage(string page,string count)
	   {
	   string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
        string sql = "Select TOP "+ count +" eventtime,ip,pdu,event from events where [eventtime] ORDER BY [eventtime]";
		// The test compares text, so only the exact string "1" selects the first-page query.
		if(page != "1")
		{
		// Later pages skip rows by a key made of eventtime, ip and pdu joined together, taken in
		// the same order as the outer query. For page "3" and count "20" the inner TOP is 20*(3-1)
		// = 40, so rows 41 to 60 come back.
		sql = "Select TOP "+ count +" eventtime,ip,pdu,event from events where [eventtime] + ip + pdu NOT IN (Select TOP "+(int.Parse(count)*(int.Parse(page)-1)).ToString()+" [eventtime] + ip + pdu from events  ORDER BY [eventtime],ip,pdu ) ORDER BY [eventtime],ip,pdu";
		}
        System.Data.OleDb.OleDbConnection accessConnection = new System.Data.OleDb.OleDbConnection(connectionString);
        System.Data.OleDb.OleDbCommand accessCommand = new System.Data.OleDb.OleDbCommand(sql, accessConnection);
        accessConnection.Open();
        accessCommand.CommandType = CommandType.Text;
        System.Data.OleDb.OleDbDataAdapter adp = new System.Data.OleDb.OleDbDataAdapter(accessCommand);
        System.Data.DataTable logTable = new System.Data.DataTable();
        // The finally closes the connection even if Fill throws. The exception then goes to the
        // calling button handler's catch, and the grid keeps its earlier rows.
        try { adp.Fill(logTable); } finally { accessConnection.Close(); }
        dataGridView5.DataSource = logTable;

        dataGridView5.Columns[0].HeaderText  = "Time";
        dataGridView5.Columns[1].HeaderText  = "IP";
		dataGridView5.Columns[2].HeaderText  = "PDU";
		dataGridView5.Columns[3].HeaderText  = "Evevt";
		dataGridView5.Columns[0].Width = 220;
		dataGridView5.Columns[1].Width = 160;
		dataGridView5.Columns[2].Width = 100;
		dataGridView5.Columns[3].Width = 430;
		accessConnection.Close();
	   }
		

        /// <summary>
        /// Shows the page before the current one. It first shows deviceid in label38.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)//上一页
        {
		System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
		// Unlike the next-page handler, nothing happens at all until a page size has been chosen.
		if(comboBox3.SelectedItem != null)
		{
		label38.Text = "Hotname:         " + deviceid;
            var settingsConnection = new System.Data.OleDb.OleDbConnection();
            settingsConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
               + "Data Source=C:\\pdu.mdb";
      
            try
             {      
                settingsConnection.Open();
                System.Data.OleDb.OleDbCommand cmdSelect = new System.Data.OleDb.OleDbCommand();
                cmdSelect.CommandType = System.Data.CommandType.Text;
                cmdSelect.Connection = settingsConnection;
                cmdSelect.CommandText = "Select * from databaseinfo ";
                System.Data.OleDb.OleDbDataReader myReader = cmdSelect.ExecuteReader();
                System.Data.DataTable newTable = new System.Data.DataTable();
                int fieldCount = myReader.FieldCount;
                for (int k = 0; k < fieldCount; k++)
                {
                   String sName = myReader.GetName(k);
                   newTable.Columns.Add(sName);
                }

                while (myReader.Read())
                {
                    //Pull back configuration and then establish connection to the events server
                    if (myReader[5].ToString() == "1")
                    {
             if(myReader[0].ToString() == "mysql"){
              
            // Only moves when past page 1. The first-page query is built up front and kept when
            // page2 drops to 1, so returning to page 1 runs a plain LIMIT n with no offset.
            if(int.Parse(page2.Text)>1){
            string sql = "Select eventtime,ip,pdu,event from events ORDER BY eventtime LIMIT "+comboBox3.SelectedItem.ToString();
            page2.Text = (int.Parse(page2.Text)-1).ToString();
			if(page2.Text == "1"){
			}else{			
            // The page is decremented before this offset is built. Going back from page 3 with
            // size 20, page2 becomes 2 and the offset is 20*(2-1) = 20.
            sql = "Select  eventtime,ip,pdu,event from events ORDER BY eventtime LIMIT "+(int.Parse(comboBox3.SelectedItem.ToString())*(int.Parse(page2.Text)-1)).ToString()+","+comboBox3.SelectedItem.ToString();
            }
			MySqlConnection serverConnection = null;
			try
            {	
            string serverConnectionString = @"server="+ myReader[1].ToString() + ";uid="+myReader[3].ToString()+";pwd="+myReader[4].ToString()+";database="+myReader[2].ToString();
            serverConnection = new MySqlConnection(serverConnectionString);
            MySqlCommand serverCommand = serverConnection.CreateCommand();
            serverConnection.Open();

            // The query text was fixed before the connection opened, so this adapter only runs it.
            MySqlDataAdapter adp = new MySqlDataAdapter(sql,serverConnection);
            DataTable logTable = new DataTable("log");
			adp.Fill(logTable);
			dataGridView5.DataSource = logTable;

			dataGridView5.Columns[0].HeaderText  = "Time";
			dataGridView5.Columns[1].HeaderText  = "IP";
			dataGridView5.Columns[2].HeaderText  = "PDU";
			dataGridView5.Columns[3].HeaderText  = "Evevt";
			dataGridView5.Columns[0].Width = 220;
			dataGridView5.Columns[1].Width = 160;
			dataGridView5.Columns[2].Width = 100;
			dataGridView5.Columns[3].Width = 430;
 	    }
        catch (Exception ex)
        {
     	DialogResult result = MessageBox.Show(ex.ToString()+"Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
        finally { if (serverConnection != null) serverConnection.Close(); }
		}
		}
		else if(myReader[0].ToString() == "mssql")
		{
		// Same pattern as the MySQL branch: the plain TOP n query built first is kept when page2
		// reaches 1.
		if(int.Parse(page2.Text)>1){
               string sql = "Select TOP "+ comboBox3.SelectedItem.ToString() +" eventtime,ip,pdu,event from events ORDER BY [eventtime]";
               page2.Text = (int.Parse(page2.Text)-1).ToString();
               if(page2.Text == "1"){
			       }else
			      {
			         // Same skip-by-eventtime form as the next-page query, with size*(page-1) as the
			         // skip count. Back from page 3 with size 20, this gives TOP 20.
			         sql = "Select TOP "+ comboBox3.SelectedItem.ToString() +" eventtime,ip,pdu,event from events  where [eventtime]NOT IN (Select TOP "+(int.Parse(comboBox3.SelectedItem.ToString())*(int.Parse(page2.Text)-1)).ToString()+" [eventtime] from events  ORDER BY [eventtime] ) ORDER BY [eventtime]";
			      }
			SqlConnection serverConnection = null;
			try
			{		
            string serverConnectionString = @"server="+ myReader[1].ToString() + ";uid="+myReader[3].ToString()+";pwd="+myReader[4].ToString()+";database="+myReader[2].ToString();
			//连接
            serverConnection = new SqlConnection(serverConnectionString);


			SqlCommand serverCommand = serverConnection.CreateCommand();
            serverConnection.Open();

            SqlDataAdapter adp = new SqlDataAdapter(sql,serverConnection);
            DataTable logTable = new DataTable("log");
			adp.Fill(logTable);
			dataGridView5.DataSource = logTable;

			dataGridView5.Columns[0].HeaderText  = "Time";
			dataGridView5.Columns[1].HeaderText  = "IP";
			dataGridView5.Columns[2].HeaderText  = "PDU";
			dataGridView5.Columns[3].HeaderText  = "Evevt";
			dataGridView5.Columns[0].Width = 220;
			dataGridView5.Columns[1].Width = 160;
			dataGridView5.Columns[2].Width = 100;
			dataGridView5.Columns[3].Width = 430;


 	    }
        catch (Exception ex)
        {
     DialogResult result = MessageBox.Show(ex.ToString()+"Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
        finally { if (serverConnection != null) serverConnection.Close(); }
		}
		}
		}
		else
		{
		// Access goes back by lowering page2 and reloading through updateEventPage. From page 3
		// with size 20 that is page 2 with a skip of 20, which returns rows 21 to 40.
		if(int.Parse(page2.Text)>1){
               page2.Text = (int.Parse(page2.Text)-1).ToString();
			   updateEventPage(page2.Text,comboBox3.SelectedItem.ToString());
		}
		}
		
		}
      }
      catch(Exception ex)
      {
      MessageBox.Show(ex.Message);
      }
      finally { settingsConnection.Close(); }
           }
        }

       
        /// <summary>
        /// Application.Exit closes every open form, including any settings window opened from an
        /// error dialog, and ends the application's message loops.
        /// </summary>
        private void form1_FormClosed(object sender, FormClosedEventArgs e)
        {
		Application.Exit();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel1.LinkVisited = true;
            System.Diagnostics.Process.Start("http://" + linkLabel1.Text);
        }



    }


}
