/*
 * Reports PDU alarm events through two independent private helpers on the main form. One helper
 * mails an alert naming the PDU IP through a configured SMTP server to up to three recipients. The
 * other reads target rows from a local Access settings file and inserts an event row into a MySQL,
 * SQL Server or Access events table for each row. Neither helper keeps state between calls; each
 * opens its own client or connections per call. Only the database helper interacts with the user,
 * through dialogs, the settings form or closing the form when a server cannot be opened.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Management;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MySql.Data.MySqlClient;
using SnmpSharpNet; // http://snmpsharpnet.com/?page_id=79
using System.Net;
using System.Net.Mail;


namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        /////////////函数区/////////////

        private void sendwaring(string pduip, string smtpserver, string smtpuser, string smtppassword, string smtpsender, string smtpmail1, string smtpmail2, string smtpmail3, string mailmessage)
        {
            // An empty server name turns mail off entirely, so nothing is built or sent.
            if (smtpserver != "")
            {
                SmtpClient client = new SmtpClient(smtpserver);
                // Credentials are set only when both user and password are non-empty; otherwise
                // the client keeps its default credentials.
                if (smtpuser != "" & smtppassword != "")
                {
                    client.Credentials = new System.Net.NetworkCredential(smtpuser, smtppassword); //可以指定您邮箱的用户名和密码 
                }
                // The body carries only the PDU IP, while the alarm text travels as the subject.
                string htmlBody = "PDU IP: " + pduip;
                MailMessage msg = new MailMessage();
                // This runs outside the try below, so an empty or malformed sender address throws
                // to the caller.
                msg.From = new MailAddress(smtpsender);//邮件的发送者
                // Empty recipient slots are skipped, so between zero and three addresses end up in
                // To.
                if (smtpmail1 != "") { msg.To.Add(smtpmail1); }
                if (smtpmail2 != "") { msg.To.Add(smtpmail2); }
                if (smtpmail3 != "") { msg.To.Add(smtpmail3); }//收件人的邮箱
                msg.Subject = mailmessage;
                // The message has only this HTML alternate view and no plain-text body; the null
                // argument leaves the encoding at the library default.
                AlternateView htmlView = AlternateView.CreateAlternateViewFromString(htmlBody, null, "text/html");
                msg.AlternateViews.Add(htmlView);
                // Any send failure, including having no recipients at all, is caught and dropped,
                // so the caller is never told.
                try
                {
                    client.Send(msg);
                }
                catch (Exception)
                {
                }
            }

        }

        private void evendatabase(string pduip, string message)
        {
            OleDbConnection settingsConnection = new OleDbConnection();
            // The same fixed Access file holds both the target settings and, for the fallback
            // branch, the events table.
            settingsConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            // Opened outside the try, so a missing or locked file throws to the caller.
            settingsConnection.Open();
            try
            {
                OleDbCommand cmd = new OleDbCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Connection = settingsConnection;
                // Columns are read by position: 0 is the database type, 1 the server, 2 the
                // database name, 3 the user, 4 the password and 5 the enabled flag.
                cmd.CommandText = "SELECT * FROM databaseinfo ";
                OleDbDataReader rdr = cmd.ExecuteReader();
                DataTable dtSchema = new DataTable();

                int fieldCount = rdr.FieldCount;  // 获取数据表的字段总数    
                for (int i = 0; i < fieldCount; i++)   // 依次添加表结构中的列名称    
                {
                    string columnName = rdr.GetName(i);
                    dtSchema.Columns.Add(columnName);
                }
                while (rdr.Read())  // 将数据集中的数据保存到表结构中去    
                { 
                    // Only the text "1" counts as enabled; any other value, including empty, falls
                    // to the Access branch. For example, a table with one enabled mysql row and
                    // two other rows yields one MySQL insert and two Access inserts.
                    if (rdr[5].ToString()== "1")
                    {
                        // An enabled row whose type is neither "mysql" nor "mssql" writes nothing.
                        if (rdr[0].ToString() == "mysql")
                        {
                            // Columns 1, 3, 4 and 2 become, for example,
                            // "server=db1;uid=u;pwd=p;database=pdu".
                            string connectionString = "server=" + rdr[1].ToString() + ";uid=" + rdr[3].ToString() + ";pwd=" + rdr[4].ToString() + ";database=" + rdr[2].ToString();
                            
                        try
                        {
                            MySqlConnection DBConn = new MySqlConnection(connectionString);
                            MySqlCommand DBCmd = DBConn.CreateCommand();
                            DBConn.Open();
                            try
                            {
                                DateTime time = System.DateTime.Now;
                                // Host name is fixed to 'N/A' and the pdu and curent columns are
                                // written empty; the time is stored as formatted text, not a date
                                // value.
                                DBCmd.CommandText = "insert into events(hostnanme,eventtime,ip,pdu,event,curent) values ('N/A',@eventtime,@ip,'',@event,'')";
                                DBCmd.Parameters.AddWithValue("@eventtime", time.ToString("yyyy/MM/dd HH:mm:ss"));
                                DBCmd.Parameters.AddWithValue("@ip", pduip);
                                DBCmd.Parameters.AddWithValue("@event", message);
                                DBCmd.ExecuteNonQuery();
                            }
                            catch (Exception inserterr)
                            {
                            }
                            // Insert errors are swallowed inside, so this close still runs after a
                            // failed insert.
                            DBConn.Close();
                        }                    
                        catch (Exception vererr)
                        {
                            // Reached when the connection cannot be built or opened; the user
                            // chooses between opening the settings form and closing this form.
                            DialogResult result;
                            result = MessageBox.Show(vererr.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                // The settings form opens modeless, so this loop goes on with the
                                // next row without waiting for it.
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
                        else if (rdr[0].ToString() == "mssql")
                        {
                            // Built from the same columns as the MySQL string, but consumed by
                            // SqlClient.
                            string connectionString = "server=" + rdr[1].ToString() + ";uid=" + rdr[3].ToString() + ";pwd=" + rdr[4].ToString() + ";database=" + rdr[2].ToString();

                        try
                        {
                            System.Data.SqlClient.SqlConnection DBConn = new System.Data.SqlClient.SqlConnection(connectionString);
                            System.Data.SqlClient.SqlCommand DBCmd = DBConn.CreateCommand();
                            DBConn.Open();
                            try
                            {
                                DateTime time = System.DateTime.Now;
                                DBCmd.CommandText = "insert into events(hostnanme,eventtime,ip,pdu,event,curent) values ('N/A',@eventtime,@ip,'',@event,'')";
                                DBCmd.Parameters.AddWithValue("@eventtime", time.ToString("yyyy/MM/dd HH:mm:ss"));
                                DBCmd.Parameters.AddWithValue("@ip", pduip);
                                DBCmd.Parameters.AddWithValue("@event", message);
                                DBCmd.ExecuteNonQuery();
                            }
                            catch (Exception inserterr)
                            {
                            }
                            DBConn.Close();
                        }
                        catch (Exception verr)
                        {

                            DialogResult result;
                            result = MessageBox.Show(verr.ToString() + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                        //写入到ACCESS数据库
                        try
                        {
                            DateTime time = System.DateTime.Now;
                            // A second connection to the same file is opened while the reader on
                            // the first is still active.
                            OleDbConnection DBConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
                            // OLE DB binds the ? placeholders by position, so the three parameters
                            // must be added in this order; their names are ignored.
                            string strSql = "insert into events(hostnanme,eventtime,ip,pdu,event,curent) values ('N/A',?,?,'',?,'')";
                            try
                            {
                                DBConn.Open();
                                OleDbCommand insertcmd = new OleDbCommand(strSql, DBConn);
                                insertcmd.Parameters.AddWithValue("@eventtime", time.ToString("yyyy/MM/dd HH:mm:ss"));
                                insertcmd.Parameters.AddWithValue("@ip", pduip);
                                insertcmd.Parameters.AddWithValue("@event", message);
                                insertcmd.ExecuteNonQuery();
                            }
                            catch (Exception inserterr)
                            {
                            }
                            finally
                            {
                                // Runs whether the open or insert succeeded or not.
                                DBConn.Close();
                            }
                        }
                        catch (Exception access)
                        {

                        }

                    }
                }
            }
            catch (Exception columnerr)
            {
            }
            // Also reached after any error inside the loop, which is caught above and ends the
            // loop early.
            settingsConnection.Close();
        }

        ////////////函数区/////////////
    }
}
