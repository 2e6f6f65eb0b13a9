using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Management;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using SnmpSharpNet;



namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        private Button Device;
        private DataGridView dataGridView4;
        private Label label32;
        private ComboBox comboBox2;
        private Label countoage;
        private Label page;

        private string ip;
        private string groupname;
        private string level;
        private string deviceid;
        private string lv3name;
        void button8_Click(object sender, EventArgs e)
        {

            Cursor.Current = Cursors.WaitCursor;

            if (level == "0")
            {
                if (groupname != "")
                {
                    label32.Text = "Hotname:         " + groupname;
                    OleDbConnection MyConnection;
                    OleDbCommand myCommand;
                    OleDbDataReader table;


                    MyConnection = new OleDbConnection();
                    MyConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + @"C:\pdu.mdb";

                    MyConnection.Open();
                    try
                    {

                        myCommand = new OleDbCommand();
                        myCommand.CommandType = System.Data.CommandType.Text;
                        myCommand.Connection = MyConnection;
                        myCommand.CommandText = "SELECT * FROM databaseinfo ";
                        table = myCommand.ExecuteReader();
                        // Obtain a DataTable that contains schema information.

                        DataTable data = new DataTable();
                        int i = table.FieldCount;

                        for (int col = 0; col < i; col++)
                        {
                            string name = table.GetName(col);
                            data.Columns.Add(name);
                        }
                        while (table.Read())
                        {
                            if (table[5].ToString() == "1")
                            {
                                if (table[0].ToString() == "mysql")
                                {
                                    if (int.Parse(page.Text) < int.Parse(countoage.Text))
                                    {
                                        try
                                        {
                                            string connStr = "server=" + table[1].ToString() + ";uid=" + table[3].ToString() + ";pwd=" + table[4].ToString() + ";database=" + table[2].ToString();
                                            MySql.Data.MySqlClient.MySqlConnection myConn = new MySql.Data.MySqlClient.MySqlConnection(connStr);
                                            MySql.Data.MySqlClient.MySqlCommand myCmd = myConn.CreateCommand();
                                            myConn.Open();

                                            string cmd3 = "";
                                            if (groupname == "All Device")
                                            {

                                                if (page.Text == "1")
                                                {
                                                    cmd3 = "Select  * from groupinfo  LIMIT " + comboBox2.SelectedItem.ToString();
                                                }

                                                else
                                                {
                                                    cmd3 = "Select  * from groupinfo    LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * (int.Parse(page.Text) + 1)).ToString() + "," + comboBox2.SelectedItem.ToString();
                                                }
                                            }
                                            else
                                            {
                                                if (page.Text == "1")
                                                {
                                                    cmd3 = "Select  * from groupinfo  where groupname= @groupname LIMIT " + comboBox2.SelectedItem.ToString();
                                                }

                                                else
                                                {
                                                    cmd3 = "Select  * from groupinfo  where groupname= @groupname LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * (int.Parse(page.Text) + 1)).ToString() + "," + comboBox2.SelectedItem.ToString();
                                                }

                                            }





                                            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySqlDataAdapter(cmd3, myConn);
                                            adapter.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                                            DataTable table1 = new DataTable("log");
                                            adapter.Fill(table1);
                                            dataGridView4.DataSource = table1;
                                            dataGridView4.Columns[0].HeaderText = "Group Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";
                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;
                                            page.Text = (int.Parse(page.Text) + 1).ToString();
                                        }
                                        catch (System.Exception msg)
                                        {
                                            DialogResult result1 = MessageBox.Show(msg.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (result1 == DialogResult.Yes)
                                            {
                                                databassetting form1 = new databassetting();
                                                form1.TopLevel = true;
                                                form1.Show();


                                            }
                                            if (result1 == DialogResult.No)
                                            {
                                                MessageBox.Show("Good bye");


                                                Close();


                                            }
                                        }

                                    }
                                }

                                else if (table[0].ToString() == "mssql")
                                {
                                    if (int.Parse(page.Text) < int.Parse(countoage.Text))
                                    {
                                        try
                                        {
                                            string connStr = "server=" + table[1].ToString() + ";uid=" + table[3].ToString() + ";pwd=" + table[4].ToString() + ";database=" + table[2].ToString();
                                            SqlConnection myConn = new SqlConnection(connStr);
                                            SqlCommand myCmd = myConn.CreateCommand();
                                            myConn.Open();

                                            string cmd3 = "";
                                            if (groupname == "All Device")
                                            {
                                                cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where  [grouptime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo  ORDER BY [grouptime] )";
                                            }
                                            else
                                            {
                                                cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where groupname= @groupname AND  [grouptime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo  ORDER BY [grouptime] )";
                                            }

                                            SqlDataAdapter adapter = new SqlDataAdapter(cmd3, myConn);
                                            adapter.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                                            DataTable table1 = new DataTable("log");
                                            adapter.Fill(table1);
                                            dataGridView4.DataSource = table1;
                                            dataGridView4.Columns[0].HeaderText = "Group Name";
                                            dataGridView4.Columns[1].HeaderText = "Time";
                                            dataGridView4.Columns[2].HeaderText = "Current";

                                            dataGridView4.Columns[0].Width = 293;
                                            dataGridView4.Columns[1].Width = 293;
                                            dataGridView4.Columns[2].Width = 294;
                                            page.Text = (int.Parse(page.Text) + 1).ToString();
                                        }
                                        catch (System.Exception msg)
                                        {
                                            DialogResult result1 = MessageBox.Show(msg.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (result1 == DialogResult.Yes)
                                            {
                                                databassetting form1 = new databassetting();
                                                form1.TopLevel = true;
                                                form1.Show();


                                            }
                                            if (result1 == DialogResult.No)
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
                                if (int.Parse(page.Text) < int.Parse(countoage.Text))
                                {
                                    string cmd3 = "";

                                    string connect = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + @"C:\pdu.mdb";
                                    if (groupname == "All Device")
                                    {

                                        cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where  [grouptime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo  ORDER BY [grouptime] )";
                                    }
                                    else
                                    {

                                        cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where groupname= ? AND  [grouptime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo  ORDER BY [grouptime] )";
                                    }

                                    OleDbConnection conn = new OleDbConnection(connect);
                                    OleDbCommand cmd = new OleDbCommand(cmd3, conn);
                                    if (groupname != "All Device")
                                    {
                                        cmd.Parameters.AddWithValue("?", groupname);
                                    }
                                    conn.Open();
                                    cmd.CommandType = CommandType.Text;

                                    OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                                    DataTable dataTable = new DataTable();

                                    da.Fill(dataTable);

                                    dataGridView4.DataSource = dataTable;
                                    dataGridView4.Columns[0].HeaderText = "Group Name";
                                    dataGridView4.Columns[1].HeaderText = "Time";
                                    dataGridView4.Columns[2].HeaderText = "Current";
                                    dataGridView4.Columns[0].Width = 293;
                                    dataGridView4.Columns[1].Width = 293;
                                    dataGridView4.Columns[2].Width = 294;
                                    page.Text = (int.Parse(page.Text) + 1).ToString();
                                }
                            }
                        }
                    }
                    catch (System.Exception msg)
                    {
                        MessageBox.Show(msg.Message);

                    }



                }
            }





            else if (level == "1" || level == "2")
            {
                if (deviceid != "")
                {
                    label32.Text = "Hotname:         " + deviceid;
                    OleDbConnection MyConnection;
                    OleDbCommand myCommand;
                    OleDbDataReader table;


                    MyConnection = new OleDbConnection();
                    MyConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + @"C:\pdu.mdb";

                    MyConnection.Open();
                    try
                    {

                        myCommand = new OleDbCommand();
                        myCommand.CommandType = System.Data.CommandType.Text;
                        myCommand.Connection = MyConnection;
                        myCommand.CommandText = "SELECT * FROM databaseinfo ";
                        table = myCommand.ExecuteReader();
                        // Obtain a DataTable that contains schema information.

                        DataTable data = new DataTable();
                        int i = table.FieldCount;

                        for (int col = 0; col < i; col++)
                        {
                            string name = table.GetName(col);
                            data.Columns.Add(name);
                        }
                        while (table.Read())
                        {
                            if (table[5].ToString() == "1")
                            {
                                if (table[0].ToString() == "mysql")
                                {
                                    if (int.Parse(page.Text) < int.Parse(countoage.Text))
                                    {
                                        try
                                        {


                                            string connStr = "server=" + table[1].ToString() + ";uid=" + table[3].ToString() + ";pwd=" + table[4].ToString() + ";database=" + table[2].ToString();
                                            MySql.Data.MySqlClient.MySqlConnection myConn = new MySql.Data.MySqlClient.MySqlConnection(connStr);
                                            MySql.Data.MySqlClient.MySqlCommand myCmd = myConn.CreateCommand();
                                            myConn.Open();


                                            string cmd3 = "";

                                            if (page.Text == "1")
                                            {

                                                cmd3 = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @deviceid LIMIT " + comboBox2.SelectedItem.ToString();
                                            }

                                            else
                                            {

                                                cmd3 = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @deviceid LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * (int.Parse(page.Text) + 1)).ToString() + "," + comboBox2.SelectedItem.ToString();
                                            }


                                            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySqlDataAdapter(cmd3, myConn);
                                            adapter.SelectCommand.Parameters.AddWithValue("@deviceid", deviceid);
                                            DataTable table1 = new DataTable("log");
                                            adapter.Fill(table1);
                                            dataGridView4.DataSource = table1;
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
                                            page.Text = (int.Parse(page.Text) + 1).ToString();

                                        }
                                        catch (System.Exception msg)
                                        {
                                            DialogResult result1 = MessageBox.Show(msg.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (result1 == DialogResult.Yes)
                                            {
                                                databassetting form1 = new databassetting();
                                                form1.TopLevel = true;
                                                form1.Show();


                                            }
                                            if (result1 == DialogResult.No)
                                            {
                                                MessageBox.Show("Good bye");


                                                Close();


                                            }
                                        }

                                    }
                                }


                                if (table[0].ToString() == "mssql")
                                {
                                    if (int.Parse(page.Text) < int.Parse(countoage.Text))
                                    {
                                        try
                                        {


                                            string connStr = "server=" + table[1].ToString() + ";uid=" + table[3].ToString() + ";pwd=" + table[4].ToString() + ";database=" + table[2].ToString();
                                            SqlConnection myConn = new SqlConnection(connStr);
                                            SqlCommand myCmd = myConn.CreateCommand();
                                            myConn.Open();
                                            string cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @deviceid AND  [pdudate] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [pdudate] from pduinfo  ORDER BY [pdudate] )";



                                            SqlDataAdapter adapter = new SqlDataAdapter(cmd3, myConn);
                                            adapter.SelectCommand.Parameters.AddWithValue("@deviceid", deviceid);
                                            DataTable table1 = new DataTable("log");
                                            adapter.Fill(table1);
                                            dataGridView4.DataSource = table1;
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
                                            page.Text = (int.Parse(page.Text) + 1).ToString();

                                        }
                                        catch (System.Exception msg)
                                        {
                                            DialogResult result1 = MessageBox.Show(msg.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (result1 == DialogResult.Yes)
                                            {
                                                databassetting form1 = new databassetting();
                                                form1.TopLevel = true;
                                                form1.Show();


                                            }
                                            if (result1 == DialogResult.No)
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
                                if (int.Parse(page.Text) < int.Parse(countoage.Text))
                                {
                                    string cmd3 = "";
                                    string plugreturn;
                                    string connect = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + @"C:\pdu.mdb";
                                    plugreturn = pduadd(".1.3.6.1.4.1.17420.1.2.1.0", deviceid);
                                    if (plugreturn == "3")
                                    {
                                        page.Text = (int.Parse(page.Text) + 1).ToString();
                                        UpdateC600Log(page.Text, comboBox2.SelectedItem.ToString(), deviceid, lv3name);
                                    }
                                    else
                                    {
                                        cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= ? AND  [pdudate] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [pdudate] from pduinfo  ORDER BY [pdudate] )";
                                        OleDbConnection conn = new OleDbConnection(connect);
                                        OleDbCommand cmd = new OleDbCommand(cmd3, conn);
                                        cmd.Parameters.AddWithValue("?", deviceid);
                                        conn.Open();
                                        cmd.CommandType = CommandType.Text;

                                        OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                                        DataTable dataTable = new DataTable();

                                        da.Fill(dataTable);

                                        dataGridView4.DataSource = dataTable;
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
                                        page.Text = (int.Parse(page.Text) + 1).ToString();
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception msg)
                    {
                        MessageBox.Show(msg.Message);

                    }



                }
            }



        }
    }
}
