using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using System.Net.Sockets;
using System.IO.Ports;
using System.Management;
using System.Diagnostics;
using System.Linq.Expressions;
using Microsoft.Win32;
using SnmpSharpNet;
using System.Data.SqlClient;


namespace WindowsFormsApplication2
{
    public partial class login : Form
    {
        public login()
        {
            InitializeComponent();
        }
        public login(string txtValue)
        {
            InitializeComponent();
            textBox1.Text = txtValue;
        }

        private void login_Load(object sender, EventArgs e)
        {
            string name = "pdu";
            string value = Application.ExecutablePath + " -S";
            try
            {
                RegistryKey rsg = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
                if (rsg.GetValue(name) == null)
                {
                }
                else
                {
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("登錄檔寫入失敗:" + exp.Message);
            }
            try
            {
                ServiceController sc = new ServiceController("newPDUservice");
                TimeSpan timeout = TimeSpan.FromMilliseconds(10000);
                //停止
                sc.Stop();
                sc.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
            }
            catch
            {
                Process proc = null;
                try
                {
                    string targetDir = string.Format(Environment.CurrentDirectory);
                    proc = new Process();
                    proc.StartInfo.WorkingDirectory = targetDir;
                    proc.StartInfo.FileName = "InstallService.bat";
                    proc.StartInfo.CreateNoWindow = false;
                    proc.Start();
                    proc.WaitForExit();
                }
                catch (Exception ee)
                {
                }
            }
            try
            {
                ServiceController sc = new ServiceController("newPDUservice");
                TimeSpan timeout = TimeSpan.FromMilliseconds(10000);
                //啟動
                sc.Start();
                sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch
            {
            }
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            ADOX.Catalog cat = new ADOX.Catalog();
            try
            {
                cat.Create(connectionString);
            }
            catch (Exception exp)
            {
            }
            ADODB.Connection c = new ADODB.Connection();
            c.Open(connectionString, null, null, -1);
            cat.ActiveConnection = c;

            ADOX.Table tbl = new ADOX.Table();
            ADOX.Table tbl2 = new ADOX.Table();
            ADOX.Table tbl3 = new ADOX.Table();
            ADOX.Table tbl4 = new ADOX.Table();
            ADOX.Table tbl5 = new ADOX.Table();
            ADOX.Table tbl6 = new ADOX.Table();
            ADOX.Table tbl7 = new ADOX.Table();
            ADOX.Table tbl8 = new ADOX.Table();

            tbl.Name = "pduinfo";
            tbl2.Name = "userinfo";
            tbl3.Name = "databaseinfo";
            tbl4.Name = "stmp";
            tbl5.Name = "events";
            tbl6.Name = "groupinfo";
            tbl7.Name = "pduinfo2";
            tbl8.Name = "communitytype";

            ADOX.Column pk = new ADOX.Column();
            tbl.Columns.Append("ip", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("pduname", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("pdu", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("mac", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("description", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("groupname", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("allcurrent", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("pdudate", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("pducurrent", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("pdukwh", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("pduv", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("pduva", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("pdupf", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("pdufreq", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("pdutemp", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl.Columns.Append("pduhumidity", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl2.Columns.Append("id", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl2.Columns.Append("userid", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl2.Columns.Append("psw", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl2.Columns.Append("groupname", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl2.Columns.Append("devicename", ADOX.DataTypeEnum.adLongVarWChar, 203);
            tbl2.Columns.Append("statu", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl2.Columns.Append("permission", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl3.Columns.Append("servername", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl3.Columns.Append("server", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl3.Columns.Append("databasename", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl3.Columns.Append("userid", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl3.Columns.Append("psw", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl3.Columns.Append("statu", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl4.Columns.Append("server", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl4.Columns.Append("userid", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl4.Columns.Append("psw", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl4.Columns.Append("sender", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl4.Columns.Append("email1", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl4.Columns.Append("email2", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl4.Columns.Append("email3", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl4.Columns.Append("period", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl4.Columns.Append("temperature", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl4.Columns.Append("languages", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl4.Columns.Append("ssl", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl5.Columns.Append("hostnanme", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl5.Columns.Append("eventtime", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl5.Columns.Append("ip", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl5.Columns.Append("pdu", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl5.Columns.Append("event", ADOX.DataTypeEnum.adLongVarWChar, 203);
            tbl5.Columns.Append("curent", ADOX.DataTypeEnum.adVarWChar, 50);

            tbl6.Columns.Append("groupname", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl6.Columns.Append("grouptime", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl6.Columns.Append("curent", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl7.Columns.Append("ip", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl7.Columns.Append("pduname", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl7.Columns.Append("pdutime", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl7.Columns.Append("curent", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl7.Columns.Append("pdukw", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl7.Columns.Append("pdukwh", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl7.Columns.Append("pduv", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl7.Columns.Append("pdua", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl7.Columns.Append("pdupf", ADOX.DataTypeEnum.adVarWChar, 50);


            tbl8.Columns.Append("ip", ADOX.DataTypeEnum.adVarWChar, 50);
            tbl8.Columns.Append("communityname", ADOX.DataTypeEnum.adVarWChar, 50);

            try
            {
                cat.Tables.Append(tbl);
                cat.Tables.Append(tbl2);
                cat.Tables.Append(tbl3);
                cat.Tables.Append(tbl4);
                cat.Tables.Append(tbl5);
                cat.Tables.Append(tbl6);
                cat.Tables.Append(tbl7);
                cat.Tables.Append(tbl8);
                OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                String sql = "insert into userinfo(id,userid,psw,groupname,devicename,statu,permission) values ('1','admin','1234','','','0','')";
                try
                {
                    con.Open();
                    OleDbCommand cmd = new OleDbCommand(sql, con);
                    cmd.ExecuteNonQuery();

                }
                catch (Exception exp)
                {
                }
                finally
                {
                    con.Close();
                }
                sql = "insert into userinfo(id,userid,psw,groupname,devicename,statu,permission) values ('1','admin','','group','','0','')";
                try
                {
                    con.Open();
                    OleDbCommand cmd = new OleDbCommand(sql, con);
                    cmd.ExecuteNonQuery();

                }
                catch (Exception exp)
                {
                }
                finally
                {
                    con.Close();
                }
                sql = "insert into stmp(server,userid,psw,sender,email1,email2,email3,period,temperature,languages, ssl) values ('','','','','','','','15','c','en','N' )";
                try
                {
                    con.Open();
                    OleDbCommand cmd = new OleDbCommand(sql, con);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }
                finally
                {
                    con.Close();
                }
                sql = "insert into databaseinfo(servername,server,databasename,userid,psw,statu) values ('','','','','','0')";
                try
                {
                    con.Open();
                    OleDbCommand cmd = new OleDbCommand(sql, con);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception exp)
                {
                }
                finally
                {
                    con.Close();
                }
            }
            catch (Exception exp)
            {
            }

            tbl = null;
            tbl2 = null;
            tbl3 = null;
            tbl4 = null;
            cat = null;
            System.Windows.Forms.Application.DoEvents();
            c.Close();
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            conn.Open();
            try
            {
                OleDbCommand d = new OleDbCommand();
                d.CommandType = CommandType.Text;
                d.Connection = conn;
                d.CommandText = "SELECT* FROM databaseinfo ";
                OleDbDataReader r = d.ExecuteReader();
                DataTable Table = new DataTable();
                int count = r.FieldCount;
                for (int i = 0; i < count; i++)
                {
                    String columnName = r.GetName(i);
                    Table.Columns.Add(columnName);
                }
                while (r.Read())
                {
                    if (r[5].ToString() == "1")
                    {
                        if (r[0].ToString() == "mysql")
                        {
                            try
                            {
                                string mysqlConnectionString = "server=" + r[1] + ";uid=" + r[3] + ";pwd=" + r[4] + ";database=" + r[2];
                                MySqlConnection mysqlCon = new MySqlConnection(mysqlConnectionString);
                                MySqlCommand sqlCommd = mysqlCon.CreateCommand();
                                mysqlCon.Open();

                            }
                            catch (Exception exp)
                            {
                                DialogResult result12;
                                result12 = MessageBox.Show(exp.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result12 == DialogResult.Yes)
                                {
                                    databassetting settingsForm = new databassetting();
                                    settingsForm.TopLevel = true;
                                    settingsForm.Show();
                                }
                                if (result12 == DialogResult.No)
                                {
                                    MessageBox.Show("Good bye");
                                    Close();
                                }
                            }
                        }

                        if (r[0].ToString() == "mssql")
                        {
                            try
                            {
                                String MSServer = "server=" + r[1] + ";uid=" + r[3] + ";pwd=" + r[4] + ";database=" + r[2];
                                SqlConnection MSsql = new SqlConnection(MSServer);
                                SqlCommand MScommand = MSsql.CreateCommand();
                                MSsql.Open();
                            }
                            catch (Exception exp)
                            {
                                DialogResult result12;
                                result12 = MessageBox.Show(exp.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result12 == DialogResult.Yes)
                                {
                                    databassetting settingsForm = new databassetting();
                                    settingsForm.TopLevel = true;
                                    settingsForm.Show();
                                }
                                if (result12 == DialogResult.No)
                                {
                                    MessageBox.Show("Good bye");
                                    Close();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
            conn = new OleDbConnection();
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            conn.Open();
            try
            {
                OleDbCommand d = new OleDbCommand();
                d.CommandType = CommandType.Text;
                d.Connection = conn;
                d.CommandText = "SELECT languages FROM stmp";
                OleDbDataReader r = d.ExecuteReader();
                DataTable Table = new DataTable();
                int count = r.FieldCount;
                for (int i = 0; i < count; i++)
                {
                    String columnName = r.GetName(i);
                    Table.Columns.Add(columnName);
                }
                while (r.Read())
                {
                    string[] values = new string[count];
                    if (r[0].ToString() == "en")
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");
                        this.Controls.Clear();
                        this.InitializeComponent();
                    }
                    else if (r[0].ToString() == "zh")
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-TW");
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-TW");
                        this.Controls.Clear();
                        this.InitializeComponent();
                    }
                    else if (r[0].ToString() == "ru")
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ru");
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru");
                        this.Controls.Clear();
                        this.InitializeComponent();
                    }
                    else if (r[0].ToString() == "zh2")
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-Hans");
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-Hans");
                        this.Controls.Clear();
                        this.InitializeComponent();
                    }
                    else if (r[0].ToString() == "jp")
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ja");
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ja");
                        this.Controls.Clear();
                        this.InitializeComponent();
                    }
                }
                r.Close();
                d.Dispose();
                conn.Close();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }

            OleDbConnection con9 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            String sql9 = "update userinfo set statu='0'";
            try
            {
                con9.Open();
                OleDbCommand cmd = new OleDbCommand(sql9, con9);
                cmd.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
            finally
            {
                con9.Close();
            }

        }
        private void button1_Click(object sender, EventArgs e)
        {
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            conn.Open();
            try
            {
                OleDbCommand d = new OleDbCommand();
                d.CommandType = CommandType.Text;
                d.Connection = conn;
                d.CommandText = "SELECT userid,psw,permission FROM userinfo where userid= ?";
                d.Parameters.AddWithValue("@userid", textBox1.Text);
                OleDbDataReader r = d.ExecuteReader();
                DataTable Table = new DataTable();
                int count = r.FieldCount;
                for (int i = 0; i < count; i++)
                {
                    String columnName = r.GetName(i);
                    Table.Columns.Add(columnName);
                }
                while (r.Read())
                {
                    string[] values = new string[count];
                    if (textBox1.Text == r[0].ToString() & textBox1.Text == "admin")
                    {
                        if (textBox2.Text == r[1].ToString() & r[1].ToString() != "") // group rows hold no password
                        {
                            form1 form11 = new form1();
                            form11.TextBoxMsg = textBox1.Text;
                            OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                            String sql = "update userinfo set statu='1' where userid=?";
                            try
                            {
                                con.Open();
                                OleDbCommand cmd = new OleDbCommand(sql, con);
                                cmd.Parameters.AddWithValue("@userid", textBox1.Text);
                                cmd.ExecuteNonQuery();

                            }
                            catch (Exception exp)
                            {
                                MessageBox.Show(exp.Message);
                            }
                            finally
                            {
                                con.Close();
                            }
                            this.Hide();
                            System.Windows.Forms.DialogResult result2 = form11.ShowDialog();
                            if (result2 == DialogResult.OK)
                            {
                            }
                            // The main window's Application.Exit has disposed this window too, and under
                            // Mono the quit message for a disposed main window is lost: one posted from
                            // another thread ends the message loop.
                            new Thread(Application.ExitThread).Start();
                            return;
                        }
                    }
                    else
                    {
                        if (textBox2.Text == r[1].ToString() & r[1].ToString() != "") // group rows hold no password
                        {
                            Form3 form31 = new Form3();
                            string hellow = r[2].ToString();
                            form31.TextBoxMsg = r[2].ToString();
                            OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                            String sql = "update userinfo set statu='1' where userid=?";
                            try
                            {
                                con.Open();
                                OleDbCommand cmd = new OleDbCommand(sql, con);
                                cmd.Parameters.AddWithValue("@userid", textBox1.Text);
                                cmd.ExecuteNonQuery();

                            }
                            catch (Exception exp)
                            {
                                MessageBox.Show(exp.Message);
                            }
                            finally
                            {
                                con.Close();
                            }
                            this.Hide();
                            System.Windows.Forms.DialogResult result2 = form31.ShowDialog();
                            if (result2 == DialogResult.OK)
                            {
                            }
                            new Thread(Application.ExitThread).Start();
                            return;

                        }
                    }
                }
                MessageBox.Show("username or password error");
                r.Close();
                d.Dispose();
                conn.Close();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }
        private void textBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == "Return")
            {
                button1_Click(sender, e);
            }
        }
    }
}
