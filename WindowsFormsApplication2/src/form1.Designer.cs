using System;
using System.Collections.Generic;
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
        private string devicename;
        private string pduname;
        private string staracc;
        private string mac;
        private string puttext;
        private int normalCount;
        private int unreachableCount;
        private int warningCount;
        private int criticalCount;
        private int indexnum;
        private int indexjj;
        private int alljj;
        private int sccess;
        private int sumstatu;
        private bool frist = true;
        private bool _form_load;
        private bool _runPduinfothread;
        private bool _runmailThread;
        private System.Threading.Thread threadpduinfo;
        private System.Threading.Thread starsendemail;
        Dictionary<string, string> eventtemp = new Dictionary<string, string>();//lower  normal
        Dictionary<string, string> eventtemp2 = new Dictionary<string, string>();
        Dictionary<string, string> eventhumidity = new Dictionary<string, string>();//lower  normal
        Dictionary<string, string> eventhumidity2 = new Dictionary<string, string>();//lower  normal
        Dictionary<string, string> eventcurrent = new Dictionary<string, string>();
        Dictionary<string, string> eventpercurrent = new Dictionary<string, string>();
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

                    try
                    {
                        MyConnection.Open();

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
                                                    cmd3 = "Select  * from groupinfo  ORDER BY grouptime LIMIT " + comboBox2.SelectedItem.ToString() + "," + comboBox2.SelectedItem.ToString();
                                                }

                                                else
                                                {
                                                    cmd3 = "Select  * from groupinfo    ORDER BY grouptime LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + "," + comboBox2.SelectedItem.ToString();
                                                }
                                            }
                                            else
                                            {
                                                if (page.Text == "1")
                                                {
                                                    cmd3 = "Select  * from groupinfo  where groupname= @groupname ORDER BY grouptime LIMIT " + comboBox2.SelectedItem.ToString() + "," + comboBox2.SelectedItem.ToString();
                                                }

                                                else
                                                {
                                                    cmd3 = "Select  * from groupinfo  where groupname= @groupname ORDER BY grouptime LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + "," + comboBox2.SelectedItem.ToString();
                                                }

                                            }





                                            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySqlDataAdapter(cmd3, myConn);
                                            adapter.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                                            DataTable table1 = new DataTable("log");
                                            try { adapter.Fill(table1); } finally { myConn.Close(); }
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
                                                cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where  [grouptime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo  ORDER BY [grouptime] ) ORDER BY [grouptime]";
                                            }
                                            else
                                            {
                                                cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where groupname= @groupname AND  [grouptime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo where groupname= @groupname ORDER BY [grouptime] ) ORDER BY [grouptime]";
                                            }

                                            SqlDataAdapter adapter = new SqlDataAdapter(cmd3, myConn);
                                            adapter.SelectCommand.Parameters.AddWithValue("@groupname", groupname);
                                            DataTable table1 = new DataTable("log");
                                            try { adapter.Fill(table1); } finally { myConn.Close(); }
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

                                        cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where  [grouptime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo  ORDER BY [grouptime] ) ORDER BY [grouptime]";
                                    }
                                    else
                                    {

                                        cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " * from groupinfo where groupname= ? AND  [grouptime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [grouptime] from groupinfo where groupname= ? ORDER BY [grouptime] ) ORDER BY [grouptime]";
                                    }

                                    OleDbConnection conn = new OleDbConnection(connect);
                                    OleDbCommand cmd = new OleDbCommand(cmd3, conn);
                                    if (groupname != "All Device")
                                    {
                                        cmd.Parameters.AddWithValue("?", groupname);
                                        cmd.Parameters.AddWithValue("?", groupname);
                                    }
                                    conn.Open();
                                    cmd.CommandType = CommandType.Text;

                                    OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                                    DataTable dataTable = new DataTable();

                                    try { da.Fill(dataTable); } finally { conn.Close(); }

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
                    finally
                    {
                        MyConnection.Close();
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

                    try
                    {
                        MyConnection.Open();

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

                                                cmd3 = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @deviceid ORDER BY pdudate LIMIT " + comboBox2.SelectedItem.ToString() + "," + comboBox2.SelectedItem.ToString();
                                            }

                                            else
                                            {

                                                cmd3 = "Select pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @deviceid ORDER BY pdudate LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + "," + comboBox2.SelectedItem.ToString();
                                            }
                                            if (level == "2")
                                                cmd3 = "Select pduname,pdutime,curent from pduinfo2 where ip= @deviceid AND pduname= @pduname ORDER BY pdutime LIMIT " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + "," + comboBox2.SelectedItem.ToString();


                                            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySqlDataAdapter(cmd3, myConn);
                                            adapter.SelectCommand.Parameters.AddWithValue("@deviceid", deviceid);
                                            adapter.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                            DataTable table1 = new DataTable("log");
                                            try { adapter.Fill(table1); } finally { myConn.Close(); }
                                            dataGridView4.DataSource = table1;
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
                                            string cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= @deviceid AND  [pdudate] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [pdudate] from pduinfo where ip= @deviceid ORDER BY [pdudate] ) ORDER BY [pdudate]";
                                            if (level == "2")
                                                cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " pduname,pdutime,curent from pduinfo2 where ip= @deviceid AND pduname= @pduname AND  [pdutime] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [pdutime] from pduinfo2 where ip= @deviceid AND pduname= @pduname ORDER BY [pdutime] ) ORDER BY [pdutime]";



                                            SqlDataAdapter adapter = new SqlDataAdapter(cmd3, myConn);
                                            adapter.SelectCommand.Parameters.AddWithValue("@deviceid", deviceid);
                                            adapter.SelectCommand.Parameters.AddWithValue("@pduname", lv3name);
                                            DataTable table1 = new DataTable("log");
                                            try { adapter.Fill(table1); } finally { myConn.Close(); }
                                            dataGridView4.DataSource = table1;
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
                                    if (level == "2" && plugreturn == "3")
                                    {
                                        page.Text = (int.Parse(page.Text) + 1).ToString();
                                        UpdateC600Log(page.Text, comboBox2.SelectedItem.ToString(), deviceid, lv3name);
                                    }
                                    else
                                    {
                                        cmd3 = "Select TOP " + comboBox2.SelectedItem.ToString() + " pdudate,pducurrent, pduv,pdufreq,pdupf,pdutemp,pduhumidity from pduinfo where ip= ? AND  [pdudate] NOT IN (Select TOP " + (int.Parse(comboBox2.SelectedItem.ToString()) * int.Parse(page.Text)).ToString() + " [pdudate] from pduinfo where ip= ? ORDER BY [pdudate] ) ORDER BY [pdudate]";
                                        OleDbConnection conn = new OleDbConnection(connect);
                                        OleDbCommand cmd = new OleDbCommand(cmd3, conn);
                                        cmd.Parameters.AddWithValue("?", deviceid);
                                        cmd.Parameters.AddWithValue("?", deviceid);
                                        conn.Open();
                                        cmd.CommandType = CommandType.Text;

                                        OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                                        DataTable dataTable = new DataTable();

                                        try { da.Fill(dataTable); } finally { conn.Close(); }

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
                    finally
                    {
                        MyConnection.Close();
                    }



                }
            }



        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(form1));
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDeviceGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editPDUConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.removeSelectDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeDeviceGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.updateDeviceInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDeviceNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportDevicePowerInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportPerOutletDataLogToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportEventsToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportGroupCurrentSummaryToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.removeDataLogRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeEventRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeGroupCurrentSummaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removePerOutletDataLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serviceControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanSubnetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generalSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中文ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.日本語ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rUSSIANToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addDeviceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addDeviceGroupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editGroupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.removeSelectDeviceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.removeDeviceGroupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.updateDeviceInformationToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDeviceNameToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.normal = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.warninglable = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.criticallable = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.unreachable = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.servicestatu = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.label9 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.temp1pic = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.temp1 = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.humiditi1pic = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Humidity1 = new System.Windows.Forms.PictureBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.temp2pic = new System.Windows.Forms.PictureBox();
            this.label17 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.temp2 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.humiditi2pic = new System.Windows.Forms.PictureBox();
            this.label18 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.Humidity2 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.phase1 = new System.Windows.Forms.Label();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.TotalCurrent1image = new System.Windows.Forms.PictureBox();
            this.totalCurrent1 = new System.Windows.Forms.Label();
            this.phase2 = new System.Windows.Forms.Label();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.TotalCurrent2image = new System.Windows.Forms.PictureBox();
            this.totalCurrent2 = new System.Windows.Forms.Label();
            this.phase3 = new System.Windows.Forms.Label();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.TotalCurrent3image = new System.Windows.Forms.PictureBox();
            this.totalCurrent3 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.atsinfoname = new System.Windows.Forms.Label();
            this.atsinfo = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.powerinfoname = new System.Windows.Forms.Label();
            this.powerinfo = new System.Windows.Forms.Label();
            this.deviceinfo = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.Device = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.txt_txtmailsend = new System.Windows.Forms.TextBox();
            this.txt_txtpasswordsend = new System.Windows.Forms.TextBox();
            this.Less_mail = new System.Windows.Forms.TextBox();
            this.Better_count = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label28 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label32 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker5 = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.dateTimePicker6 = new System.Windows.Forms.DateTimePicker();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker7 = new System.Windows.Forms.DateTimePicker();
            this.button12 = new System.Windows.Forms.Button();
            this.dataGridView4 = new System.Windows.Forms.DataGridView();
            this.button9 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.page = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.countoage = new System.Windows.Forms.Label();
            this.button8 = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label38 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker8 = new System.Windows.Forms.DateTimePicker();
            this.label24 = new System.Windows.Forms.Label();
            this.dateTimePicker9 = new System.Windows.Forms.DateTimePicker();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker10 = new System.Windows.Forms.DateTimePicker();
            this.button11 = new System.Windows.Forms.Button();
            this.dataGridView5 = new System.Windows.Forms.DataGridView();
            this.button15 = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.page2 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.countoage2 = new System.Windows.Forms.Label();
            this.button14 = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateDeviceIanformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDeviceNameToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.contextMenuStrip4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp1pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.humiditi1pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Humidity1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp2pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.humiditi2pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Humidity2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalCurrent1image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalCurrent2image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalCurrent3image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView5)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceToolStripMenuItem,
            this.logToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.languageToolStripMenuItem1,
            this.viewToolStripMenuItem,
            this.exitToolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1280, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // deviceToolStripMenuItem
            // 
            resources.ApplyResources(this.deviceToolStripMenuItem, "deviceToolStripMenuItem");
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDeviceToolStripMenuItem,
            this.addDeviceGroupToolStripMenuItem,
            this.toolStripSeparator1,
            this.editDeviceToolStripMenuItem,
            this.editGroupToolStripMenuItem,
            this.editPDUConfigToolStripMenuItem,
            this.toolStripSeparator2,
            this.removeSelectDeviceToolStripMenuItem,
            this.removeDeviceGroupToolStripMenuItem,
            this.toolStripSeparator3,
            this.updateDeviceInformationToolStripMenuItem,
            this.changeDeviceNameToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            // 
            // addDeviceToolStripMenuItem
            // 
            resources.ApplyResources(this.addDeviceToolStripMenuItem, "addDeviceToolStripMenuItem");
            this.addDeviceToolStripMenuItem.Name = "addDeviceToolStripMenuItem";
            this.addDeviceToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.addDeviceToolStripMenuItem.Click += new System.EventHandler(this.addDeviceToolStripMenuItem_Click);
            // 
            // addDeviceGroupToolStripMenuItem
            // 
            resources.ApplyResources(this.addDeviceGroupToolStripMenuItem, "addDeviceGroupToolStripMenuItem");
            this.addDeviceGroupToolStripMenuItem.Name = "addDeviceGroupToolStripMenuItem";
            this.addDeviceGroupToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.addDeviceGroupToolStripMenuItem.Click += new System.EventHandler(this.addDeviceGroupToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(212, 6);
            // 
            // editDeviceToolStripMenuItem
            // 
            resources.ApplyResources(this.editDeviceToolStripMenuItem, "editDeviceToolStripMenuItem");
            this.editDeviceToolStripMenuItem.Name = "editDeviceToolStripMenuItem";
            this.editDeviceToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.editDeviceToolStripMenuItem.Click += new System.EventHandler(this.editDeviceToolStripMenuItem_Click);
            // 
            // editGroupToolStripMenuItem
            // 
            resources.ApplyResources(this.editGroupToolStripMenuItem, "editGroupToolStripMenuItem");
            this.editGroupToolStripMenuItem.Name = "editGroupToolStripMenuItem";
            this.editGroupToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.editGroupToolStripMenuItem.Click += new System.EventHandler(this.editGroupToolStripMenuItem_Click);
            // 
            // editPDUConfigToolStripMenuItem
            // 
            resources.ApplyResources(this.editPDUConfigToolStripMenuItem, "editPDUConfigToolStripMenuItem");
            this.editPDUConfigToolStripMenuItem.Name = "editPDUConfigToolStripMenuItem";
            this.editPDUConfigToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.editPDUConfigToolStripMenuItem.Click += new System.EventHandler(this.editPDUConfigToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(212, 6);
            // 
            // removeSelectDeviceToolStripMenuItem
            // 
            resources.ApplyResources(this.removeSelectDeviceToolStripMenuItem, "removeSelectDeviceToolStripMenuItem");
            this.removeSelectDeviceToolStripMenuItem.Name = "removeSelectDeviceToolStripMenuItem";
            this.removeSelectDeviceToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.removeSelectDeviceToolStripMenuItem.Click += new System.EventHandler(this.removeSelectDeviceToolStripMenuItem_Click);
            // 
            // removeDeviceGroupToolStripMenuItem
            // 
            resources.ApplyResources(this.removeDeviceGroupToolStripMenuItem, "removeDeviceGroupToolStripMenuItem");
            this.removeDeviceGroupToolStripMenuItem.Name = "removeDeviceGroupToolStripMenuItem";
            this.removeDeviceGroupToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.removeDeviceGroupToolStripMenuItem.Click += new System.EventHandler(this.removeDeviceGroupToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(212, 6);
            // 
            // updateDeviceInformationToolStripMenuItem
            // 
            resources.ApplyResources(this.updateDeviceInformationToolStripMenuItem, "updateDeviceInformationToolStripMenuItem");
            this.updateDeviceInformationToolStripMenuItem.Name = "updateDeviceInformationToolStripMenuItem";
            this.updateDeviceInformationToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.updateDeviceInformationToolStripMenuItem.Click += new System.EventHandler(this.updateDeviceInformationToolStripMenuItem_Click);
            // 
            // changeDeviceNameToolStripMenuItem
            // 
            resources.ApplyResources(this.changeDeviceNameToolStripMenuItem, "changeDeviceNameToolStripMenuItem");
            this.changeDeviceNameToolStripMenuItem.Name = "changeDeviceNameToolStripMenuItem";
            this.changeDeviceNameToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.changeDeviceNameToolStripMenuItem.Click += new System.EventHandler(this.changeDeviceNameToolStripMenuItem_Click);
            // 
            // logToolStripMenuItem
            // 
            resources.ApplyResources(this.logToolStripMenuItem, "logToolStripMenuItem");
            this.logToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportDevicePowerInfoToolStripMenuItem,
            this.exportPerOutletDataLogToCSVToolStripMenuItem,
            this.exportEventsToCSVToolStripMenuItem,
            this.exportGroupCurrentSummaryToCSVToolStripMenuItem,
            this.toolStripSeparator4,
            this.removeDataLogRecordsToolStripMenuItem,
            this.removeEventRecordsToolStripMenuItem,
            this.removeGroupCurrentSummaryToolStripMenuItem,
            this.removePerOutletDataLogToolStripMenuItem});
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Size = new System.Drawing.Size(33, 20);
            // 
            // exportDevicePowerInfoToolStripMenuItem
            // 
            resources.ApplyResources(this.exportDevicePowerInfoToolStripMenuItem, "exportDevicePowerInfoToolStripMenuItem");
            this.exportDevicePowerInfoToolStripMenuItem.Name = "exportDevicePowerInfoToolStripMenuItem";
            this.exportDevicePowerInfoToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.exportDevicePowerInfoToolStripMenuItem.Click += new System.EventHandler(this.exportDevicePowerInfoToolStripMenuItem_Click);
            // 
            // exportPerOutletDataLogToCSVToolStripMenuItem
            // 
            resources.ApplyResources(this.exportPerOutletDataLogToCSVToolStripMenuItem, "exportPerOutletDataLogToCSVToolStripMenuItem");
            this.exportPerOutletDataLogToCSVToolStripMenuItem.Name = "exportPerOutletDataLogToCSVToolStripMenuItem";
            this.exportPerOutletDataLogToCSVToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.exportPerOutletDataLogToCSVToolStripMenuItem.Click += new System.EventHandler(this.exportPerOutletDataLogToCSVToolStripMenuItem_Click);
            // 
            // exportEventsToCSVToolStripMenuItem
            // 
            resources.ApplyResources(this.exportEventsToCSVToolStripMenuItem, "exportEventsToCSVToolStripMenuItem");
            this.exportEventsToCSVToolStripMenuItem.Name = "exportEventsToCSVToolStripMenuItem";
            this.exportEventsToCSVToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.exportEventsToCSVToolStripMenuItem.Click += new System.EventHandler(this.exportEventsToCSVToolStripMenuItem_Click);
            // 
            // exportGroupCurrentSummaryToCSVToolStripMenuItem
            // 
            resources.ApplyResources(this.exportGroupCurrentSummaryToCSVToolStripMenuItem, "exportGroupCurrentSummaryToCSVToolStripMenuItem");
            this.exportGroupCurrentSummaryToCSVToolStripMenuItem.Name = "exportGroupCurrentSummaryToCSVToolStripMenuItem";
            this.exportGroupCurrentSummaryToCSVToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.exportGroupCurrentSummaryToCSVToolStripMenuItem.Click += new System.EventHandler(this.exportGroupCurrentSummaryToCSVToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(303, 6);
            // 
            // removeDataLogRecordsToolStripMenuItem
            // 
            resources.ApplyResources(this.removeDataLogRecordsToolStripMenuItem, "removeDataLogRecordsToolStripMenuItem");
            this.removeDataLogRecordsToolStripMenuItem.Name = "removeDataLogRecordsToolStripMenuItem";
            this.removeDataLogRecordsToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.removeDataLogRecordsToolStripMenuItem.Click += new System.EventHandler(this.removeDataLogRecordsToolStripMenuItem_Click);
            // 
            // removeEventRecordsToolStripMenuItem
            // 
            resources.ApplyResources(this.removeEventRecordsToolStripMenuItem, "removeEventRecordsToolStripMenuItem");
            this.removeEventRecordsToolStripMenuItem.Name = "removeEventRecordsToolStripMenuItem";
            this.removeEventRecordsToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.removeEventRecordsToolStripMenuItem.Click += new System.EventHandler(this.removeEventRecordsToolStripMenuItem_Click);
            // 
            // removeGroupCurrentSummaryToolStripMenuItem
            // 
            resources.ApplyResources(this.removeGroupCurrentSummaryToolStripMenuItem, "removeGroupCurrentSummaryToolStripMenuItem");
            this.removeGroupCurrentSummaryToolStripMenuItem.Name = "removeGroupCurrentSummaryToolStripMenuItem";
            this.removeGroupCurrentSummaryToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.removeGroupCurrentSummaryToolStripMenuItem.Click += new System.EventHandler(this.removeGroupCurrentSummaryToolStripMenuItem_Click);
            // 
            // removePerOutletDataLogToolStripMenuItem
            // 
            resources.ApplyResources(this.removePerOutletDataLogToolStripMenuItem, "removePerOutletDataLogToolStripMenuItem");
            this.removePerOutletDataLogToolStripMenuItem.Name = "removePerOutletDataLogToolStripMenuItem";
            this.removePerOutletDataLogToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.removePerOutletDataLogToolStripMenuItem.Click += new System.EventHandler(this.removePerOutletDataLogToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userListToolStripMenuItem,
            this.serviceControlToolStripMenuItem,
            this.databaseSettingToolStripMenuItem,
            this.scanSubnetToolStripMenuItem,
            this.generalSettingToolStripMenuItem,
            this.languagesToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            // 
            // userListToolStripMenuItem
            // 
            resources.ApplyResources(this.userListToolStripMenuItem, "userListToolStripMenuItem");
            this.userListToolStripMenuItem.Name = "userListToolStripMenuItem";
            this.userListToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.userListToolStripMenuItem.Click += new System.EventHandler(this.userListToolStripMenuItem_Click);
            // 
            // serviceControlToolStripMenuItem
            // 
            resources.ApplyResources(this.serviceControlToolStripMenuItem, "serviceControlToolStripMenuItem");
            this.serviceControlToolStripMenuItem.Name = "serviceControlToolStripMenuItem";
            this.serviceControlToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.serviceControlToolStripMenuItem.Click += new System.EventHandler(this.serviceControlToolStripMenuItem_Click);
            // 
            // databaseSettingToolStripMenuItem
            // 
            resources.ApplyResources(this.databaseSettingToolStripMenuItem, "databaseSettingToolStripMenuItem");
            this.databaseSettingToolStripMenuItem.Name = "databaseSettingToolStripMenuItem";
            this.databaseSettingToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.databaseSettingToolStripMenuItem.Click += new System.EventHandler(this.databaseSettingToolStripMenuItem_Click);
            // 
            // scanSubnetToolStripMenuItem
            // 
            resources.ApplyResources(this.scanSubnetToolStripMenuItem, "scanSubnetToolStripMenuItem");
            this.scanSubnetToolStripMenuItem.Name = "scanSubnetToolStripMenuItem";
            this.scanSubnetToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.scanSubnetToolStripMenuItem.Click += new System.EventHandler(this.scanSubnetToolStripMenuItem_Click);
            // 
            // generalSettingToolStripMenuItem
            // 
            resources.ApplyResources(this.generalSettingToolStripMenuItem, "generalSettingToolStripMenuItem");
            this.generalSettingToolStripMenuItem.Name = "generalSettingToolStripMenuItem";
            this.generalSettingToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.generalSettingToolStripMenuItem.Click += new System.EventHandler(this.generalSettingToolStripMenuItem_Click);
            // 
            // languagesToolStripMenuItem
            // 
            resources.ApplyResources(this.languagesToolStripMenuItem, "languagesToolStripMenuItem");
            this.languagesToolStripMenuItem.Name = "languagesToolStripMenuItem";
            this.languagesToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.languagesToolStripMenuItem.Click += new System.EventHandler(this.languagesToolStripMenuItem_Click);
            // 
            // languageToolStripMenuItem1
            // 
            resources.ApplyResources(this.languageToolStripMenuItem1, "languageToolStripMenuItem1");
            this.languageToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageToolStripMenuItem,
            this.中文ToolStripMenuItem,
            this.日本語ToolStripMenuItem,
            this.rUSSIANToolStripMenuItem});
            this.languageToolStripMenuItem1.Name = "languageToolStripMenuItem1";
            this.languageToolStripMenuItem1.Size = new System.Drawing.Size(68, 20);
            // 
            // languageToolStripMenuItem
            // 
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Size = new System.Drawing.Size(89, 22);
            this.languageToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // 中文ToolStripMenuItem
            // 
            resources.ApplyResources(this.中文ToolStripMenuItem, "中文ToolStripMenuItem");
            this.中文ToolStripMenuItem.Name = "中文ToolStripMenuItem";
            this.中文ToolStripMenuItem.Size = new System.Drawing.Size(89, 22);
            this.中文ToolStripMenuItem.Click += new System.EventHandler(this.中文ToolStripMenuItem_Click);
            // 
            // 日本語ToolStripMenuItem
            // 
            resources.ApplyResources(this.日本語ToolStripMenuItem, "日本語ToolStripMenuItem");
            this.日本語ToolStripMenuItem.Name = "日本語ToolStripMenuItem";
            this.日本語ToolStripMenuItem.Size = new System.Drawing.Size(89, 22);
            this.日本語ToolStripMenuItem.Click += new System.EventHandler(this.日本語ToolStripMenuItem_Click);
            // 
            // rUSSIANToolStripMenuItem
            // 
            resources.ApplyResources(this.rUSSIANToolStripMenuItem, "rUSSIANToolStripMenuItem");
            this.rUSSIANToolStripMenuItem.Name = "rUSSIANToolStripMenuItem";
            this.rUSSIANToolStripMenuItem.Size = new System.Drawing.Size(89, 22);
            this.rUSSIANToolStripMenuItem.Click += new System.EventHandler(this.rUSSIANToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5,
            this.toolStripMenuItem6});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // exitToolStripMenuItem1
            // 
            resources.ApplyResources(this.exitToolStripMenuItem1, "exitToolStripMenuItem1");
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(40, 20);
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // treeView1
            // 
            this.treeView1.ContextMenuStrip = this.contextMenuStrip2;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 24);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new System.Drawing.Size(250, 736);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDeviceToolStripMenuItem1,
            this.addDeviceGroupToolStripMenuItem1,
            this.toolStripSeparator5,
            this.editToolStripMenuItem,
            this.editGroupToolStripMenuItem1,
            this.dToolStripMenuItem,
            this.toolStripSeparator6,
            this.removeSelectDeviceToolStripMenuItem1,
            this.removeDeviceGroupToolStripMenuItem1,
            this.toolStripSeparator7,
            this.updateDeviceInformationToolStripMenuItem1,
            this.changeDeviceNameToolStripMenuItem1});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(211, 220);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // addDeviceToolStripMenuItem1
            // 
            resources.ApplyResources(this.addDeviceToolStripMenuItem1, "addDeviceToolStripMenuItem1");
            this.addDeviceToolStripMenuItem1.Name = "addDeviceToolStripMenuItem1";
            this.addDeviceToolStripMenuItem1.Size = new System.Drawing.Size(215, 22);
            this.addDeviceToolStripMenuItem1.Click += new System.EventHandler(this.addDeviceToolStripMenuItem1_Click);
            // 
            // addDeviceGroupToolStripMenuItem1
            // 
            resources.ApplyResources(this.addDeviceGroupToolStripMenuItem1, "addDeviceGroupToolStripMenuItem1");
            this.addDeviceGroupToolStripMenuItem1.Name = "addDeviceGroupToolStripMenuItem1";
            this.addDeviceGroupToolStripMenuItem1.Size = new System.Drawing.Size(215, 22);
            this.addDeviceGroupToolStripMenuItem1.Click += new System.EventHandler(this.addDeviceGroupToolStripMenuItem1_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(212, 6);
            // 
            // editToolStripMenuItem
            // 
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // editGroupToolStripMenuItem1
            // 
            resources.ApplyResources(this.editGroupToolStripMenuItem1, "editGroupToolStripMenuItem1");
            this.editGroupToolStripMenuItem1.Name = "editGroupToolStripMenuItem1";
            this.editGroupToolStripMenuItem1.Size = new System.Drawing.Size(215, 22);
            this.editGroupToolStripMenuItem1.Click += new System.EventHandler(this.editGroupToolStripMenuItem1_Click);
            // 
            // dToolStripMenuItem
            // 
            resources.ApplyResources(this.dToolStripMenuItem, "dToolStripMenuItem");
            this.dToolStripMenuItem.Name = "dToolStripMenuItem";
            this.dToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.dToolStripMenuItem.Click += new System.EventHandler(this.dToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(212, 6);
            // 
            // removeSelectDeviceToolStripMenuItem1
            // 
            resources.ApplyResources(this.removeSelectDeviceToolStripMenuItem1, "removeSelectDeviceToolStripMenuItem1");
            this.removeSelectDeviceToolStripMenuItem1.Name = "removeSelectDeviceToolStripMenuItem1";
            this.removeSelectDeviceToolStripMenuItem1.Size = new System.Drawing.Size(215, 22);
            this.removeSelectDeviceToolStripMenuItem1.Click += new System.EventHandler(this.removeSelectDeviceToolStripMenuItem1_Click);
            // 
            // removeDeviceGroupToolStripMenuItem1
            // 
            resources.ApplyResources(this.removeDeviceGroupToolStripMenuItem1, "removeDeviceGroupToolStripMenuItem1");
            this.removeDeviceGroupToolStripMenuItem1.Name = "removeDeviceGroupToolStripMenuItem1";
            this.removeDeviceGroupToolStripMenuItem1.Size = new System.Drawing.Size(215, 22);
            this.removeDeviceGroupToolStripMenuItem1.Click += new System.EventHandler(this.removeDeviceGroupToolStripMenuItem1_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(212, 6);
            // 
            // updateDeviceInformationToolStripMenuItem1
            // 
            resources.ApplyResources(this.updateDeviceInformationToolStripMenuItem1, "updateDeviceInformationToolStripMenuItem1");
            this.updateDeviceInformationToolStripMenuItem1.Name = "updateDeviceInformationToolStripMenuItem1";
            this.updateDeviceInformationToolStripMenuItem1.Size = new System.Drawing.Size(215, 22);
            this.updateDeviceInformationToolStripMenuItem1.Click += new System.EventHandler(this.updateDeviceInformationToolStripMenuItem1_Click);
            // 
            // changeDeviceNameToolStripMenuItem1
            // 
            resources.ApplyResources(this.changeDeviceNameToolStripMenuItem1, "changeDeviceNameToolStripMenuItem1");
            this.changeDeviceNameToolStripMenuItem1.Name = "changeDeviceNameToolStripMenuItem1";
            this.changeDeviceNameToolStripMenuItem1.Size = new System.Drawing.Size(215, 22);
            this.changeDeviceNameToolStripMenuItem1.Click += new System.EventHandler(this.changeDeviceNameToolStripMenuItem1_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.Add("normal", global::WindowsFormsApplication2.Properties.Resources.normal);
            this.imageList1.Images.Add("unreachable", global::WindowsFormsApplication2.Properties.Resources.unreachable);
            this.imageList1.Images.Add("warning", global::WindowsFormsApplication2.Properties.Resources.warning);
            this.imageList1.Images.Add("verload", global::WindowsFormsApplication2.Properties.Resources.verload);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(250, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1030, 736);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.button6);
            this.tabPage1.Controls.Add(this.button7);
            this.tabPage1.Controls.Add(this.button17);
            this.tabPage1.Controls.Add(this.Device);
            this.tabPage1.Controls.Add(this.textBox1);
            this.tabPage1.Controls.Add(this.pictureBox17);
            this.tabPage1.Controls.Add(this.txt_txtmailsend);
            this.tabPage1.Controls.Add(this.txt_txtpasswordsend);
            this.tabPage1.Controls.Add(this.Less_mail);
            this.tabPage1.Controls.Add(this.Better_count);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1022, 710);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.normal);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.warninglable);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.criticallable);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.unreachable);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.servicestatu);
            this.groupBox1.Controls.Add(this.label41);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1010, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 0;
            // 
            // normal
            // 
            this.normal.AutoSize = true;
            this.normal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.normal.ForeColor = System.Drawing.Color.Green;
            this.normal.Location = new System.Drawing.Point(65, 21);
            this.normal.Name = "normal";
            this.normal.Size = new System.Drawing.Size(13, 13);
            this.normal.TabIndex = 1;
            this.normal.Text = "0";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(140, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 2;
            // 
            // warninglable
            // 
            this.warninglable.AutoSize = true;
            this.warninglable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.warninglable.ForeColor = System.Drawing.Color.DarkOrange;
            this.warninglable.Location = new System.Drawing.Point(195, 21);
            this.warninglable.Name = "warninglable";
            this.warninglable.Size = new System.Drawing.Size(13, 13);
            this.warninglable.TabIndex = 3;
            this.warninglable.Text = "0";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(270, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 4;
            // 
            // criticallable
            // 
            this.criticallable.AutoSize = true;
            this.criticallable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.criticallable.ForeColor = System.Drawing.Color.Red;
            this.criticallable.Location = new System.Drawing.Point(320, 21);
            this.criticallable.Name = "criticallable";
            this.criticallable.Size = new System.Drawing.Size(13, 13);
            this.criticallable.TabIndex = 5;
            this.criticallable.Text = "0";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(395, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 6;
            // 
            // unreachable
            // 
            this.unreachable.AutoSize = true;
            this.unreachable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unreachable.ForeColor = System.Drawing.Color.Gray;
            this.unreachable.Location = new System.Drawing.Point(470, 21);
            this.unreachable.Name = "unreachable";
            this.unreachable.Size = new System.Drawing.Size(13, 13);
            this.unreachable.TabIndex = 7;
            this.unreachable.Text = "0";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(560, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 13);
            this.label8.TabIndex = 8;
            // 
            // servicestatu
            // 
            this.servicestatu.AutoSize = true;
            this.servicestatu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.servicestatu.Location = new System.Drawing.Point(610, 22);
            this.servicestatu.Name = "servicestatu";
            this.servicestatu.Size = new System.Drawing.Size(53, 13);
            this.servicestatu.TabIndex = 9;
            this.servicestatu.Text = "Unknown";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(700, 22);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(13, 13);
            this.label41.TabIndex = 10;
            this.label41.Text = "0";
            this.label41.Visible = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(880, 22);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(94, 13);
            this.linkLabel1.TabIndex = 11;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.example.com";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.dataGridView3);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Location = new System.Drawing.Point(6, 62);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(560, 300);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView3.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column14});
            this.dataGridView3.ContextMenuStrip = this.contextMenuStrip4;
            this.dataGridView3.Location = new System.Drawing.Point(10, 20);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.ReadOnly = true;
            this.dataGridView3.RowHeadersVisible = false;
            this.dataGridView3.Size = new System.Drawing.Size(540, 242);
            this.dataGridView3.TabIndex = 0;
            this.dataGridView3.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView3_CellContentClick);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 272);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 13);
            this.label9.TabIndex = 1;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(115, 272);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(13, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "0";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.dataGridView1);
            this.groupBox3.Location = new System.Drawing.Point(6, 368);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(560, 336);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9});
            this.dataGridView1.Location = new System.Drawing.Point(10, 20);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(540, 306);
            this.dataGridView1.TabIndex = 0;
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.temp1pic);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.panel1);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.humiditi1pic);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.panel2);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.temp2pic);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.panel3);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.humiditi2pic);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.panel4);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Location = new System.Drawing.Point(572, 62);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(444, 186);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            // 
            // temp1pic
            // 
            this.temp1pic.BackColor = System.Drawing.Color.Silver;
            this.temp1pic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.temp1pic.Location = new System.Drawing.Point(12, 20);
            this.temp1pic.Name = "temp1pic";
            this.temp1pic.Size = new System.Drawing.Size(14, 14);
            this.temp1pic.TabIndex = 0;
            this.temp1pic.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(32, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 13);
            this.label10.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.temp1);
            this.panel1.BackColor = System.Drawing.Color.OrangeRed;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(12, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(26, 92);
            this.panel1.TabIndex = 2;
            // 
            // temp1
            // 
            this.temp1.BackColor = System.Drawing.Color.White;
            this.temp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.temp1.Location = new System.Drawing.Point(0, 0);
            this.temp1.Name = "temp1";
            this.temp1.Size = new System.Drawing.Size(24, 90);
            this.temp1.TabIndex = 0;
            this.temp1.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(46, 42);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(34, 20);
            this.label13.TabIndex = 3;
            this.label13.Text = "N/A";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 142);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(40, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Temp.1";
            // 
            // humiditi1pic
            // 
            this.humiditi1pic.BackColor = System.Drawing.Color.Silver;
            this.humiditi1pic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.humiditi1pic.Location = new System.Drawing.Point(120, 20);
            this.humiditi1pic.Name = "humiditi1pic";
            this.humiditi1pic.Size = new System.Drawing.Size(14, 14);
            this.humiditi1pic.TabIndex = 5;
            this.humiditi1pic.TabStop = false;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(140, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(64, 13);
            this.label16.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.Humidity1);
            this.panel2.BackColor = System.Drawing.Color.DodgerBlue;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(120, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(26, 92);
            this.panel2.TabIndex = 7;
            // 
            // Humidity1
            // 
            this.Humidity1.BackColor = System.Drawing.Color.White;
            this.Humidity1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Humidity1.Location = new System.Drawing.Point(0, 0);
            this.Humidity1.Name = "Humidity1";
            this.Humidity1.Size = new System.Drawing.Size(24, 90);
            this.Humidity1.TabIndex = 0;
            this.Humidity1.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(154, 42);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(34, 20);
            this.label14.TabIndex = 8;
            this.label14.Text = "N/A";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(120, 142);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 13);
            this.label12.TabIndex = 9;
            this.label12.Text = "Humidity.1";
            // 
            // temp2pic
            // 
            this.temp2pic.BackColor = System.Drawing.Color.Silver;
            this.temp2pic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.temp2pic.Location = new System.Drawing.Point(228, 20);
            this.temp2pic.Name = "temp2pic";
            this.temp2pic.Size = new System.Drawing.Size(14, 14);
            this.temp2pic.TabIndex = 10;
            this.temp2pic.TabStop = false;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(248, 20);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(82, 13);
            this.label17.TabIndex = 11;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.temp2);
            this.panel3.BackColor = System.Drawing.Color.OrangeRed;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(228, 42);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(26, 92);
            this.panel3.TabIndex = 12;
            // 
            // temp2
            // 
            this.temp2.BackColor = System.Drawing.Color.White;
            this.temp2.Dock = System.Windows.Forms.DockStyle.Top;
            this.temp2.Location = new System.Drawing.Point(0, 0);
            this.temp2.Name = "temp2";
            this.temp2.Size = new System.Drawing.Size(24, 90);
            this.temp2.TabIndex = 0;
            this.temp2.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(262, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 20);
            this.label6.TabIndex = 13;
            this.label6.Text = "N/A";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(228, 142);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 13);
            this.label15.TabIndex = 14;
            this.label15.Text = "Temp.2";
            // 
            // humiditi2pic
            // 
            this.humiditi2pic.BackColor = System.Drawing.Color.Silver;
            this.humiditi2pic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.humiditi2pic.Location = new System.Drawing.Point(336, 20);
            this.humiditi2pic.Name = "humiditi2pic";
            this.humiditi2pic.Size = new System.Drawing.Size(14, 14);
            this.humiditi2pic.TabIndex = 15;
            this.humiditi2pic.TabStop = false;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(356, 20);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(64, 13);
            this.label18.TabIndex = 16;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.Humidity2);
            this.panel4.BackColor = System.Drawing.Color.DodgerBlue;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Location = new System.Drawing.Point(336, 42);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(26, 92);
            this.panel4.TabIndex = 17;
            // 
            // Humidity2
            // 
            this.Humidity2.BackColor = System.Drawing.Color.White;
            this.Humidity2.Dock = System.Windows.Forms.DockStyle.Top;
            this.Humidity2.Location = new System.Drawing.Point(0, 0);
            this.Humidity2.Name = "Humidity2";
            this.Humidity2.Size = new System.Drawing.Size(24, 90);
            this.Humidity2.TabIndex = 0;
            this.Humidity2.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(370, 42);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 20);
            this.label7.TabIndex = 18;
            this.label7.Text = "N/A";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(336, 142);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Humidity.2";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.phase1);
            this.groupBox5.Controls.Add(this.pictureBox10);
            this.groupBox5.Controls.Add(this.panel5);
            this.groupBox5.Controls.Add(this.totalCurrent1);
            this.groupBox5.Controls.Add(this.phase2);
            this.groupBox5.Controls.Add(this.pictureBox11);
            this.groupBox5.Controls.Add(this.panel6);
            this.groupBox5.Controls.Add(this.totalCurrent2);
            this.groupBox5.Controls.Add(this.phase3);
            this.groupBox5.Controls.Add(this.pictureBox12);
            this.groupBox5.Controls.Add(this.panel7);
            this.groupBox5.Controls.Add(this.totalCurrent3);
            this.groupBox5.Controls.Add(this.label43);
            this.groupBox5.Controls.Add(this.pictureBox19);
            this.groupBox5.Controls.Add(this.atsinfoname);
            this.groupBox5.Controls.Add(this.atsinfo);
            this.groupBox5.Location = new System.Drawing.Point(572, 254);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(444, 176);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            // 
            // phase1
            // 
            this.phase1.AutoSize = true;
            this.phase1.Location = new System.Drawing.Point(12, 20);
            this.phase1.Name = "phase1";
            this.phase1.Size = new System.Drawing.Size(46, 13);
            this.phase1.TabIndex = 0;
            this.phase1.Text = "Phase 1";
            // 
            // pictureBox10
            // 
            this.pictureBox10.BackColor = System.Drawing.Color.Silver;
            this.pictureBox10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox10.Location = new System.Drawing.Point(12, 42);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(14, 14);
            this.pictureBox10.TabIndex = 1;
            this.pictureBox10.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.TotalCurrent1image);
            this.panel5.BackColor = System.Drawing.Color.SeaGreen;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Location = new System.Drawing.Point(32, 42);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(26, 87);
            this.panel5.TabIndex = 2;
            // 
            // TotalCurrent1image
            // 
            this.TotalCurrent1image.BackColor = System.Drawing.Color.White;
            this.TotalCurrent1image.Dock = System.Windows.Forms.DockStyle.Top;
            this.TotalCurrent1image.Location = new System.Drawing.Point(0, 0);
            this.TotalCurrent1image.Name = "TotalCurrent1image";
            this.TotalCurrent1image.Size = new System.Drawing.Size(24, 85);
            this.TotalCurrent1image.TabIndex = 0;
            this.TotalCurrent1image.TabStop = false;
            // 
            // totalCurrent1
            // 
            this.totalCurrent1.AutoSize = true;
            this.totalCurrent1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalCurrent1.Location = new System.Drawing.Point(66, 42);
            this.totalCurrent1.Name = "totalCurrent1";
            this.totalCurrent1.Size = new System.Drawing.Size(34, 20);
            this.totalCurrent1.TabIndex = 3;
            this.totalCurrent1.Text = "0 A";
            // 
            // phase2
            // 
            this.phase2.AutoSize = true;
            this.phase2.Location = new System.Drawing.Point(120, 20);
            this.phase2.Name = "phase2";
            this.phase2.Size = new System.Drawing.Size(46, 13);
            this.phase2.TabIndex = 4;
            this.phase2.Text = "Phase 2";
            // 
            // pictureBox11
            // 
            this.pictureBox11.BackColor = System.Drawing.Color.Silver;
            this.pictureBox11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox11.Location = new System.Drawing.Point(120, 42);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(14, 14);
            this.pictureBox11.TabIndex = 5;
            this.pictureBox11.TabStop = false;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.TotalCurrent2image);
            this.panel6.BackColor = System.Drawing.Color.SeaGreen;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Location = new System.Drawing.Point(140, 42);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(26, 87);
            this.panel6.TabIndex = 6;
            // 
            // TotalCurrent2image
            // 
            this.TotalCurrent2image.BackColor = System.Drawing.Color.White;
            this.TotalCurrent2image.Dock = System.Windows.Forms.DockStyle.Top;
            this.TotalCurrent2image.Location = new System.Drawing.Point(0, 0);
            this.TotalCurrent2image.Name = "TotalCurrent2image";
            this.TotalCurrent2image.Size = new System.Drawing.Size(24, 85);
            this.TotalCurrent2image.TabIndex = 0;
            this.TotalCurrent2image.TabStop = false;
            // 
            // totalCurrent2
            // 
            this.totalCurrent2.AutoSize = true;
            this.totalCurrent2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalCurrent2.Location = new System.Drawing.Point(174, 42);
            this.totalCurrent2.Name = "totalCurrent2";
            this.totalCurrent2.Size = new System.Drawing.Size(34, 20);
            this.totalCurrent2.TabIndex = 7;
            this.totalCurrent2.Text = "0 A";
            // 
            // phase3
            // 
            this.phase3.AutoSize = true;
            this.phase3.Location = new System.Drawing.Point(228, 20);
            this.phase3.Name = "phase3";
            this.phase3.Size = new System.Drawing.Size(46, 13);
            this.phase3.TabIndex = 8;
            this.phase3.Text = "Phase 3";
            // 
            // pictureBox12
            // 
            this.pictureBox12.BackColor = System.Drawing.Color.Silver;
            this.pictureBox12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox12.Location = new System.Drawing.Point(228, 42);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(14, 14);
            this.pictureBox12.TabIndex = 9;
            this.pictureBox12.TabStop = false;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.TotalCurrent3image);
            this.panel7.BackColor = System.Drawing.Color.SeaGreen;
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Location = new System.Drawing.Point(248, 42);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(26, 87);
            this.panel7.TabIndex = 10;
            // 
            // TotalCurrent3image
            // 
            this.TotalCurrent3image.BackColor = System.Drawing.Color.White;
            this.TotalCurrent3image.Dock = System.Windows.Forms.DockStyle.Top;
            this.TotalCurrent3image.Location = new System.Drawing.Point(0, 0);
            this.TotalCurrent3image.Name = "TotalCurrent3image";
            this.TotalCurrent3image.Size = new System.Drawing.Size(24, 85);
            this.TotalCurrent3image.TabIndex = 0;
            this.TotalCurrent3image.TabStop = false;
            // 
            // totalCurrent3
            // 
            this.totalCurrent3.AutoSize = true;
            this.totalCurrent3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalCurrent3.Location = new System.Drawing.Point(282, 42);
            this.totalCurrent3.Name = "totalCurrent3";
            this.totalCurrent3.Size = new System.Drawing.Size(34, 20);
            this.totalCurrent3.TabIndex = 11;
            this.totalCurrent3.Text = "0 A";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(336, 20);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(25, 13);
            this.label43.TabIndex = 12;
            this.label43.Text = "ATS";
            this.label43.Visible = false;
            // 
            // pictureBox19
            // 
            this.pictureBox19.BackColor = System.Drawing.Color.Silver;
            this.pictureBox19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox19.Location = new System.Drawing.Point(336, 42);
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.Size = new System.Drawing.Size(14, 14);
            this.pictureBox19.TabIndex = 13;
            this.pictureBox19.TabStop = false;
            this.pictureBox19.Visible = false;
            // 
            // atsinfoname
            // 
            resources.ApplyResources(this.atsinfoname, "atsinfoname");
            this.atsinfoname.AutoSize = true;
            this.atsinfoname.Location = new System.Drawing.Point(356, 42);
            this.atsinfoname.Name = "atsinfoname";
            this.atsinfoname.Size = new System.Drawing.Size(40, 13);
            this.atsinfoname.TabIndex = 14;
            this.atsinfoname.Visible = false;
            // 
            // atsinfo
            // 
            this.atsinfo.AutoSize = true;
            this.atsinfo.Location = new System.Drawing.Point(336, 64);
            this.atsinfo.Name = "atsinfo";
            this.atsinfo.Size = new System.Drawing.Size(40, 39);
            this.atsinfo.TabIndex = 15;
            this.atsinfo.Text = " ATS-A\r\n\r\nATS-B";
            this.atsinfo.Visible = false;
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.powerinfoname);
            this.groupBox6.Controls.Add(this.powerinfo);
            this.groupBox6.Controls.Add(this.deviceinfo);
            this.groupBox6.Location = new System.Drawing.Point(572, 436);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(444, 268);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            // 
            // powerinfoname
            // 
            resources.ApplyResources(this.powerinfoname, "powerinfoname");
            this.powerinfoname.AutoSize = true;
            this.powerinfoname.Location = new System.Drawing.Point(12, 22);
            this.powerinfoname.Name = "powerinfoname";
            this.powerinfoname.Size = new System.Drawing.Size(94, 169);
            this.powerinfoname.TabIndex = 0;
            // 
            // powerinfo
            // 
            this.powerinfo.AutoSize = true;
            this.powerinfo.Location = new System.Drawing.Point(110, 22);
            this.powerinfo.Name = "powerinfo";
            this.powerinfo.Size = new System.Drawing.Size(22, 13);
            this.powerinfo.TabIndex = 1;
            this.powerinfo.Text = "N/A";
            // 
            // deviceinfo
            // 
            this.deviceinfo.AutoSize = true;
            this.deviceinfo.Location = new System.Drawing.Point(230, 22);
            this.deviceinfo.Name = "deviceinfo";
            this.deviceinfo.Size = new System.Drawing.Size(22, 13);
            this.deviceinfo.TabIndex = 2;
            this.deviceinfo.Text = "N/A";
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(6, 680);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(40, 23);
            this.button6.TabIndex = 6;
            this.button6.Text = "0";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Visible = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(50, 680);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(40, 23);
            this.button7.TabIndex = 7;
            this.button7.Text = "button7";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Visible = false;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(94, 680);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(40, 23);
            this.button17.TabIndex = 8;
            this.button17.Text = "button17";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Visible = false;
            this.button17.Click += new System.EventHandler(this.button17_Click_1);
            // 
            // Device
            // 
            this.Device.Location = new System.Drawing.Point(138, 680);
            this.Device.Name = "Device";
            this.Device.Size = new System.Drawing.Size(40, 23);
            this.Device.TabIndex = 9;
            this.Device.Text = "Device";
            this.Device.UseVisualStyleBackColor = true;
            this.Device.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(182, 682);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(60, 20);
            this.textBox1.TabIndex = 10;
            this.textBox1.Visible = false;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // pictureBox17
            // 
            this.pictureBox17.Location = new System.Drawing.Point(246, 682);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new System.Drawing.Size(20, 20);
            this.pictureBox17.TabIndex = 11;
            this.pictureBox17.TabStop = false;
            this.pictureBox17.Visible = false;
            this.pictureBox17.Click += new System.EventHandler(this.pictureBox17_Click);
            // 
            // txt_txtmailsend
            // 
            this.txt_txtmailsend.Location = new System.Drawing.Point(270, 682);
            this.txt_txtmailsend.Name = "txt_txtmailsend";
            this.txt_txtmailsend.Size = new System.Drawing.Size(60, 20);
            this.txt_txtmailsend.TabIndex = 12;
            this.txt_txtmailsend.Visible = false;
            // 
            // txt_txtpasswordsend
            // 
            this.txt_txtpasswordsend.Location = new System.Drawing.Point(334, 682);
            this.txt_txtpasswordsend.Name = "txt_txtpasswordsend";
            this.txt_txtpasswordsend.PasswordChar = '*';
            this.txt_txtpasswordsend.Size = new System.Drawing.Size(60, 20);
            this.txt_txtpasswordsend.TabIndex = 13;
            this.txt_txtpasswordsend.Visible = false;
            // 
            // Less_mail
            // 
            this.Less_mail.Location = new System.Drawing.Point(398, 682);
            this.Less_mail.Name = "Less_mail";
            this.Less_mail.Size = new System.Drawing.Size(60, 20);
            this.Less_mail.TabIndex = 14;
            this.Less_mail.Visible = false;
            // 
            // Better_count
            // 
            this.Better_count.AutoSize = true;
            this.Better_count.Location = new System.Drawing.Point(462, 686);
            this.Better_count.Name = "Better_count";
            this.Better_count.Size = new System.Drawing.Size(58, 13);
            this.Better_count.TabIndex = 15;
            this.Better_count.Text = "sendEMail";
            this.Better_count.Visible = false;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.label28);
            this.tabPage2.Controls.Add(this.comboBox1);
            this.tabPage2.Controls.Add(this.chart1);
            this.tabPage2.Controls.Add(this.groupBox9);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1022, 710);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 12);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(58, 13);
            this.label28.TabIndex = 0;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Current",
            "Voltage",
            "Freq",
            "PF",
            "Temperature",
            "Humidity"});
            this.comboBox1.Location = new System.Drawing.Point(62, 8);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(160, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(6, 36);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(1010, 668);
            this.chart1.TabIndex = 2;
            this.chart1.Text = "chart1";
            title1.Name = "Title1";
            title1.Text = "Data Log";
            title2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            title2.Name = "Title2";
            title2.Text = "Current(Amp)";
            this.chart1.Titles.Add(title1);
            this.chart1.Titles.Add(title2);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.radioButton1);
            this.groupBox9.Controls.Add(this.dateTimePicker1);
            this.groupBox9.Controls.Add(this.radioButton2);
            this.groupBox9.Controls.Add(this.dateTimePicker2);
            this.groupBox9.Controls.Add(this.radioButton3);
            this.groupBox9.Controls.Add(this.dateTimePicker3);
            this.groupBox9.Controls.Add(this.dateTimePicker4);
            this.groupBox9.Location = new System.Drawing.Point(240, 0);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(776, 34);
            this.groupBox9.TabIndex = 3;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "";
            this.groupBox9.Visible = false;
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 10);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(38, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(60, 8);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(100, 20);
            this.dateTimePicker1.TabIndex = 1;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(170, 10);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(50, 17);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "yyyy/MM";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Enabled = false;
            this.dateTimePicker2.Location = new System.Drawing.Point(236, 8);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(80, 20);
            this.dateTimePicker2.TabIndex = 3;
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(326, 10);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(50, 17);
            this.radioButton3.TabIndex = 4;
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // dateTimePicker3
            // 
            this.dateTimePicker3.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker3.Enabled = false;
            this.dateTimePicker3.Location = new System.Drawing.Point(392, 8);
            this.dateTimePicker3.Name = "dateTimePicker3";
            this.dateTimePicker3.Size = new System.Drawing.Size(100, 20);
            this.dateTimePicker3.TabIndex = 5;
            // 
            // dateTimePicker4
            // 
            this.dateTimePicker4.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker4.Enabled = false;
            this.dateTimePicker4.Location = new System.Drawing.Point(500, 8);
            this.dateTimePicker4.Name = "dateTimePicker4";
            this.dateTimePicker4.Size = new System.Drawing.Size(100, 20);
            this.dateTimePicker4.TabIndex = 6;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.label32);
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Controls.Add(this.dataGridView4);
            this.tabPage3.Controls.Add(this.button9);
            this.tabPage3.Controls.Add(this.label21);
            this.tabPage3.Controls.Add(this.page);
            this.tabPage3.Controls.Add(this.label22);
            this.tabPage3.Controls.Add(this.countoage);
            this.tabPage3.Controls.Add(this.button8);
            this.tabPage3.Controls.Add(this.label23);
            this.tabPage3.Controls.Add(this.comboBox2);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1022, 710);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Click += new System.EventHandler(this.tabPage3_Click);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(8, 10);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(52, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "Hotname:";
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.radioButton4);
            this.groupBox7.Controls.Add(this.dateTimePicker5);
            this.groupBox7.Controls.Add(this.label20);
            this.groupBox7.Controls.Add(this.dateTimePicker6);
            this.groupBox7.Controls.Add(this.radioButton5);
            this.groupBox7.Controls.Add(this.dateTimePicker7);
            this.groupBox7.Controls.Add(this.button12);
            this.groupBox7.Location = new System.Drawing.Point(6, 30);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(1010, 56);
            this.groupBox7.TabIndex = 1;
            this.groupBox7.TabStop = false;
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.AutoSize = true;
            this.radioButton4.Checked = true;
            this.radioButton4.Location = new System.Drawing.Point(12, 22);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(50, 17);
            this.radioButton4.TabIndex = 0;
            this.radioButton4.TabStop = true;
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // dateTimePicker5
            // 
            this.dateTimePicker5.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker5.Location = new System.Drawing.Point(80, 20);
            this.dateTimePicker5.Name = "dateTimePicker5";
            this.dateTimePicker5.Size = new System.Drawing.Size(110, 20);
            this.dateTimePicker5.TabIndex = 1;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(198, 24);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(16, 13);
            this.label20.TabIndex = 2;
            // 
            // dateTimePicker6
            // 
            this.dateTimePicker6.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker6.Location = new System.Drawing.Point(222, 20);
            this.dateTimePicker6.Name = "dateTimePicker6";
            this.dateTimePicker6.Size = new System.Drawing.Size(110, 20);
            this.dateTimePicker6.TabIndex = 3;
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(360, 22);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(62, 17);
            this.radioButton5.TabIndex = 4;
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // dateTimePicker7
            // 
            this.dateTimePicker7.CustomFormat = "yyyy/MM";
            this.dateTimePicker7.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker7.Enabled = false;
            this.dateTimePicker7.Location = new System.Drawing.Point(440, 20);
            this.dateTimePicker7.Name = "dateTimePicker7";
            this.dateTimePicker7.Size = new System.Drawing.Size(90, 20);
            this.dateTimePicker7.TabIndex = 5;
            // 
            // button12
            // 
            resources.ApplyResources(this.button12, "button12");
            this.button12.Location = new System.Drawing.Point(560, 18);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(90, 25);
            this.button12.TabIndex = 6;
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // dataGridView4
            // 
            this.dataGridView4.AllowUserToAddRows = false;
            this.dataGridView4.AllowUserToDeleteRows = false;
            this.dataGridView4.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView4.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView4.Location = new System.Drawing.Point(6, 92);
            this.dataGridView4.Name = "dataGridView4";
            this.dataGridView4.ReadOnly = true;
            this.dataGridView4.RowHeadersVisible = false;
            this.dataGridView4.Size = new System.Drawing.Size(1010, 578);
            this.dataGridView4.TabIndex = 2;
            // 
            // button9
            // 
            resources.ApplyResources(this.button9, "button9");
            this.button9.Location = new System.Drawing.Point(6, 678);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(80, 25);
            this.button9.TabIndex = 3;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(96, 684);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(28, 13);
            this.label21.TabIndex = 4;
            // 
            // page
            // 
            this.page.AutoSize = true;
            this.page.Location = new System.Drawing.Point(132, 684);
            this.page.Name = "page";
            this.page.Size = new System.Drawing.Size(13, 13);
            this.page.TabIndex = 5;
            this.page.Text = "1";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(150, 684);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(13, 13);
            this.label22.TabIndex = 6;
            this.label22.Text = "/";
            // 
            // countoage
            // 
            this.countoage.AutoSize = true;
            this.countoage.Location = new System.Drawing.Point(162, 684);
            this.countoage.Name = "countoage";
            this.countoage.Size = new System.Drawing.Size(13, 13);
            this.countoage.TabIndex = 7;
            this.countoage.Text = "1";
            // 
            // button8
            // 
            resources.ApplyResources(this.button8, "button8");
            this.button8.Location = new System.Drawing.Point(200, 678);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(80, 25);
            this.button8.TabIndex = 8;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(300, 684);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(88, 13);
            this.label23.TabIndex = 9;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "10",
            "20",
            "50",
            "100",
            "ALL"});
            this.comboBox2.Location = new System.Drawing.Point(385, 680);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(80, 21);
            this.comboBox2.TabIndex = 10;
            this.comboBox2.SelectedIndex = 1;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Controls.Add(this.label38);
            this.tabPage4.Controls.Add(this.groupBox8);
            this.tabPage4.Controls.Add(this.dataGridView5);
            this.tabPage4.Controls.Add(this.button15);
            this.tabPage4.Controls.Add(this.label25);
            this.tabPage4.Controls.Add(this.page2);
            this.tabPage4.Controls.Add(this.label26);
            this.tabPage4.Controls.Add(this.countoage2);
            this.tabPage4.Controls.Add(this.button14);
            this.tabPage4.Controls.Add(this.label27);
            this.tabPage4.Controls.Add(this.comboBox3);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1022, 710);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.Click += new System.EventHandler(this.tabPage4_Click);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(8, 10);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(52, 13);
            this.label38.TabIndex = 0;
            this.label38.Text = "Hotname:";
            // 
            // groupBox8
            // 
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Controls.Add(this.radioButton6);
            this.groupBox8.Controls.Add(this.dateTimePicker8);
            this.groupBox8.Controls.Add(this.label24);
            this.groupBox8.Controls.Add(this.dateTimePicker9);
            this.groupBox8.Controls.Add(this.radioButton7);
            this.groupBox8.Controls.Add(this.dateTimePicker10);
            this.groupBox8.Controls.Add(this.button11);
            this.groupBox8.Location = new System.Drawing.Point(6, 30);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(1010, 56);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.AutoSize = true;
            this.radioButton6.Checked = true;
            this.radioButton6.Location = new System.Drawing.Point(12, 22);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(50, 17);
            this.radioButton6.TabIndex = 0;
            this.radioButton6.TabStop = true;
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            // 
            // dateTimePicker8
            // 
            this.dateTimePicker8.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker8.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker8.Location = new System.Drawing.Point(80, 20);
            this.dateTimePicker8.Name = "dateTimePicker8";
            this.dateTimePicker8.Size = new System.Drawing.Size(110, 20);
            this.dateTimePicker8.TabIndex = 1;
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(198, 24);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(16, 13);
            this.label24.TabIndex = 2;
            // 
            // dateTimePicker9
            // 
            this.dateTimePicker9.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker9.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker9.Location = new System.Drawing.Point(222, 20);
            this.dateTimePicker9.Name = "dateTimePicker9";
            this.dateTimePicker9.Size = new System.Drawing.Size(110, 20);
            this.dateTimePicker9.TabIndex = 3;
            // 
            // radioButton7
            // 
            resources.ApplyResources(this.radioButton7, "radioButton7");
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(360, 22);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(62, 17);
            this.radioButton7.TabIndex = 4;
            this.radioButton7.UseVisualStyleBackColor = true;
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
            // 
            // dateTimePicker10
            // 
            this.dateTimePicker10.CustomFormat = "yyyy/MM";
            this.dateTimePicker10.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker10.Enabled = false;
            this.dateTimePicker10.Location = new System.Drawing.Point(440, 20);
            this.dateTimePicker10.Name = "dateTimePicker10";
            this.dateTimePicker10.Size = new System.Drawing.Size(90, 20);
            this.dateTimePicker10.TabIndex = 5;
            // 
            // button11
            // 
            resources.ApplyResources(this.button11, "button11");
            this.button11.Location = new System.Drawing.Point(560, 18);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(90, 25);
            this.button11.TabIndex = 6;
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // dataGridView5
            // 
            this.dataGridView5.AllowUserToAddRows = false;
            this.dataGridView5.AllowUserToDeleteRows = false;
            this.dataGridView5.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView5.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView5.Location = new System.Drawing.Point(6, 92);
            this.dataGridView5.Name = "dataGridView5";
            this.dataGridView5.ReadOnly = true;
            this.dataGridView5.RowHeadersVisible = false;
            this.dataGridView5.Size = new System.Drawing.Size(1010, 578);
            this.dataGridView5.TabIndex = 2;
            // 
            // button15
            // 
            resources.ApplyResources(this.button15, "button15");
            this.button15.Location = new System.Drawing.Point(6, 678);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(80, 25);
            this.button15.TabIndex = 3;
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(96, 684);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(28, 13);
            this.label25.TabIndex = 4;
            // 
            // page2
            // 
            this.page2.AutoSize = true;
            this.page2.Location = new System.Drawing.Point(132, 684);
            this.page2.Name = "page2";
            this.page2.Size = new System.Drawing.Size(13, 13);
            this.page2.TabIndex = 5;
            this.page2.Text = "1";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(150, 684);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(13, 13);
            this.label26.TabIndex = 6;
            this.label26.Text = "/";
            // 
            // countoage2
            // 
            this.countoage2.AutoSize = true;
            this.countoage2.Location = new System.Drawing.Point(162, 684);
            this.countoage2.Name = "countoage2";
            this.countoage2.Size = new System.Drawing.Size(13, 13);
            this.countoage2.TabIndex = 7;
            this.countoage2.Text = "1";
            // 
            // button14
            // 
            resources.ApplyResources(this.button14, "button14");
            this.button14.Location = new System.Drawing.Point(200, 678);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(80, 25);
            this.button14.TabIndex = 8;
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(300, 684);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(88, 13);
            this.label27.TabIndex = 9;
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
            "10",
            "20",
            "50",
            "100",
            "ALL"});
            this.comboBox3.Location = new System.Drawing.Point(385, 680);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(80, 21);
            this.comboBox3.TabIndex = 10;
            this.comboBox3.SelectedIndex = 1;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // contextMenuStrip4
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.updateDeviceIanformationToolStripMenuItem,
            this.changeDeviceNameToolStripMenuItem2});
            this.contextMenuStrip4.Name = "contextMenuStrip4";
            this.contextMenuStrip4.Size = new System.Drawing.Size(211, 70);
            this.contextMenuStrip4.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip4_Opening);
            // 
            // addToolStripMenuItem
            // 
            resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // updateDeviceIanformationToolStripMenuItem
            // 
            resources.ApplyResources(this.updateDeviceIanformationToolStripMenuItem, "updateDeviceIanformationToolStripMenuItem");
            this.updateDeviceIanformationToolStripMenuItem.Name = "updateDeviceIanformationToolStripMenuItem";
            this.updateDeviceIanformationToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.updateDeviceIanformationToolStripMenuItem.Click += new System.EventHandler(this.updateDeviceIanformationToolStripMenuItem_Click);
            // 
            // changeDeviceNameToolStripMenuItem2
            // 
            resources.ApplyResources(this.changeDeviceNameToolStripMenuItem2, "changeDeviceNameToolStripMenuItem2");
            this.changeDeviceNameToolStripMenuItem2.Name = "changeDeviceNameToolStripMenuItem2";
            this.changeDeviceNameToolStripMenuItem2.Size = new System.Drawing.Size(215, 22);
            this.changeDeviceNameToolStripMenuItem2.Click += new System.EventHandler(this.changeDeviceNameToolStripMenuItem2_Click);
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.FillWeight = 40F;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.FillWeight = 90F;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.FillWeight = 60F;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.FillWeight = 70F;
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.FillWeight = 70F;
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.FillWeight = 75F;
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column7
            // 
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.FillWeight = 90F;
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.FillWeight = 60F;
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column9
            // 
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.FillWeight = 70F;
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.FillWeight = 30F;
            this.Column10.HeaderText = "";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column11
            // 
            resources.ApplyResources(this.Column11, "Column11");
            this.Column11.FillWeight = 130F;
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // Column12
            // 
            resources.ApplyResources(this.Column12, "Column12");
            this.Column12.FillWeight = 110F;
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // Column13
            // 
            resources.ApplyResources(this.Column13, "Column13");
            this.Column13.FillWeight = 90F;
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // Column14
            // 
            resources.ApplyResources(this.Column14, "Column14");
            this.Column14.FillWeight = 90F;
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            // 
            // timer1
            // 
            this.timer1.Interval = 900000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 30000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PDU Monitor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.form1_FormClosed);
            this.Load += new System.EventHandler(this.form1_Load);
            this.Resize += new System.EventHandler(this.form1_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.contextMenuStrip4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp1pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.humiditi1pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Humidity1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp2pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.humiditi2pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Humidity2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalCurrent1image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalCurrent2image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalCurrent3image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDeviceGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem editDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editPDUConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem removeSelectDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeDeviceGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem updateDeviceInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeDeviceNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportDevicePowerInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportPerOutletDataLogToCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportEventsToCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportGroupCurrentSummaryToCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem removeDataLogRecordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeEventRecordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeGroupCurrentSummaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePerOutletDataLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serviceControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scanSubnetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generalSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 中文ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 日本語ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rUSSIANToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem addDeviceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem addDeviceGroupToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editGroupToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem removeSelectDeviceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem removeDeviceGroupToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem updateDeviceInformationToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem changeDeviceNameToolStripMenuItem1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label normal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label warninglable;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label criticallable;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label unreachable;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label servicestatu;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.PictureBox temp1pic;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox temp1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox humiditi1pic;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox Humidity1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox temp2pic;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox temp2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox humiditi2pic;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox Humidity2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label phase1;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PictureBox TotalCurrent1image;
        private System.Windows.Forms.Label totalCurrent1;
        private System.Windows.Forms.Label phase2;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.PictureBox TotalCurrent2image;
        private System.Windows.Forms.Label totalCurrent2;
        private System.Windows.Forms.Label phase3;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.PictureBox TotalCurrent3image;
        private System.Windows.Forms.Label totalCurrent3;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.Label atsinfoname;
        private System.Windows.Forms.Label atsinfo;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label powerinfoname;
        private System.Windows.Forms.Label powerinfo;
        private System.Windows.Forms.Label deviceinfo;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.PictureBox pictureBox17;
        private System.Windows.Forms.TextBox txt_txtmailsend;
        private System.Windows.Forms.TextBox txt_txtpasswordsend;
        private System.Windows.Forms.TextBox Less_mail;
        private System.Windows.Forms.Label Better_count;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.DateTimePicker dateTimePicker3;
        private System.Windows.Forms.DateTimePicker dateTimePicker4;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.DateTimePicker dateTimePicker5;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DateTimePicker dateTimePicker6;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.DateTimePicker dateTimePicker7;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.DateTimePicker dateTimePicker8;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.DateTimePicker dateTimePicker9;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.DateTimePicker dateTimePicker10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.DataGridView dataGridView5;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label page2;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label countoage2;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip4;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateDeviceIanformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeDeviceNameToolStripMenuItem2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewImageColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
    }
}
