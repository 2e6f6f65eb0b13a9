using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Edits the one databaseinfo row of the local file: the engine ("mysql" or "mssql"), server,
    /// database name, user, password, and statu "1" when group totals, events and logs go to that
    /// database instead of the local file. Every query reads the row again, so nothing is reloaded
    /// when it closes. It needs no logged-in user: login_Load opens it when the database fails.
    /// </summary>
    public partial class databassetting : Form
    {
        public databassetting()
        {
            InitializeComponent();
        }

        private void databassetting_Load(object sender, EventArgs e)
        {
            enginecomboBox.SelectedIndex = 0;
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("SELECT * FROM databaseinfo", conn);
                OleDbDataReader reader = cmd.ExecuteReader();
                // The columns are read by position, as everywhere else: 0 servername, 1 server,
                // 2 databasename, 3 userid, 4 psw, 5 statu.
                while (reader.Read())
                {
                    if (reader[0].ToString() == "mssql")
                    {
                        enginecomboBox.SelectedIndex = 1;
                    }
                    else
                    {
                        enginecomboBox.SelectedIndex = 0;
                    }
                    servertextBox.Text = reader[1].ToString();
                    databasetextBox.Text = reader[2].ToString();
                    usertextBox.Text = reader[3].ToString();
                    passwordtextBox.Text = reader[4].ToString();
                    usecheckBox.Checked = reader[5].ToString() == "1";
                }
                reader.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }

        private void testbutton_Click(object sender, EventArgs e)
        {
            // The connection string is built as login_Load and the queries build it.
            string connectionString = "server=" + servertextBox.Text + ";uid=" + usertextBox.Text + ";pwd=" + passwordtextBox.Text + ";database=" + databasetextBox.Text;
            Cursor = Cursors.WaitCursor;
            try
            {
                if (enginecomboBox.Text == "mysql")
                {
                    MySqlConnection serverConnection = new MySqlConnection(connectionString);
                    serverConnection.Open();
                    serverConnection.Close();
                }
                else
                {
                    SqlConnection serverConnection = new SqlConnection(connectionString);
                    serverConnection.Open();
                    serverConnection.Close();
                }
                MessageBox.Show("Connection succeeded", "Test Connection");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Connection failed");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void savebutton_Click(object sender, EventArgs e)
        {
            OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                con.Open();
                // Each reader runs once per row, so the one row the first start made is updated;
                // a row is added only when there is none.
                OleDbCommand cmd = new OleDbCommand("update databaseinfo set servername=?, server=?, databasename=?, userid=?, psw=?, statu=?", con);
                AddValues(cmd);
                if (cmd.ExecuteNonQuery() == 0)
                {
                    cmd = new OleDbCommand("insert into databaseinfo(servername,server,databasename,userid,psw,statu) values (?,?,?,?,?,?)", con);
                    AddValues(cmd);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                con.Close();
            }
            Close();
        }

        private void AddValues(OleDbCommand cmd)
        {
            cmd.Parameters.AddWithValue("@servername", enginecomboBox.Text);
            cmd.Parameters.AddWithValue("@server", servertextBox.Text);
            cmd.Parameters.AddWithValue("@databasename", databasetextBox.Text);
            cmd.Parameters.AddWithValue("@userid", usertextBox.Text);
            cmd.Parameters.AddWithValue("@psw", passwordtextBox.Text);
            cmd.Parameters.AddWithValue("@statu", usecheckBox.Checked ? "1" : "0");
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
