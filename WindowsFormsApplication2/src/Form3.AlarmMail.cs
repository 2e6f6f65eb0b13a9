/*
 * Sends alarm notifications for a PDU by email and records them as events in one or more
 * databases. sendwaring builds an SMTP message with the alarm text as the subject and the PDU IP
 * in an HTML view, and sends it to up to three recipients. evendatabase reads the databaseinfo
 * table of a local Access file and, for each row, inserts the event into either a MySQL or SQL
 * Server database described by that row, or into the Access file's own events table. Failures are
 * reported through message boxes, or dropped silently in some cases.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using SnmpSharpNet;
using MySql.Data.MySqlClient;

namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// Does nothing when smtpserver is empty. Each recipient parameter is optional, and an
        /// empty string skips that address.
        /// </summary>
        private void sendwaring(string pduip,string smtpserver, string smtpuser, string smtppassword, string smtpsender, string smtpmail1, string smtpmail2, string smtpmail3, string mailmessage)
        {
            if (smtpserver != "")
            {


                //设置服务器和端口

                System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(smtpserver);

                // Credentials are set only when both user and password are non-empty. The
                // non-short-circuit & evaluates both comparisons but gives the same result as &&.
                if (smtpuser != "" & smtppassword != "")
                {

                    client.Credentials = new System.Net.NetworkCredential(smtpuser, smtppassword);

                }

                // The body carries only the IP. The alarm text itself goes into the subject.
                string htmlBody = "PDU IP: " + pduip;

                System.Net.Mail.MailMessage msg = new System.Net.Mail.MailMessage();

                // The sender is parsed here, outside the try, so an empty or malformed smtpsender
                // throws to the caller instead of being shown in a message box.
                msg.From = new System.Net.Mail.MailAddress(smtpsender);


                // If all three addresses are empty, To stays empty and Send fails. That failure is
                // caught below and shown.
                if (smtpmail1 != "")
                {

                    msg.To.Add(smtpmail1);

                }

                if (smtpmail2 != "")
                {

                    msg.To.Add(smtpmail2);

                }
                if (smtpmail3 != "")
                {

                    msg.To.Add(smtpmail3);

                }

                msg.Subject = mailmessage;

                // The HTML alternate view is the message's only body content, because msg.Body is
                // never set.
                System.Net.Mail.AlternateView htmlView = System.Net.Mail.AlternateView.CreateAlternateViewFromString(htmlBody, null, "text/html");

                msg.AlternateViews.Add(htmlView);

                try
                {

                    // Send is synchronous and blocks the calling UI thread until the server
                    // answers or the send fails.
                    client.Send(msg);

                }

                catch (Exception ex)
                {

                    // Send errors are only displayed and not rethrown, so the caller cannot tell
                    // whether the mail went out.
                    MessageBox.Show(ex.Message);

                }
            }
        }



        /// <summary>
        /// Writes one event per databaseinfo row. A single call can therefore store the same event
        /// several times.
        /// </summary>
        private void evendatabase(string pduip,string message)
        {
            OleDbConnection settingsConnection = new OleDbConnection();
            settingsConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb";
            // Open is outside the try, so a missing or unreadable Access file throws out of this
            // method.
            settingsConnection.Open();

            try
            {
                OleDbCommand myCommand = new OleDbCommand();
                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = settingsConnection;
                myCommand.CommandText = "SELECT * FROM databaseinfo ";
                OleDbDataReader myData = myCommand.ExecuteReader();
                DataTable schema = new DataTable();
                int count = myData.FieldCount;
                for (int i = 0; i < count; i++)
                {
                    string name = myData.GetName(i);
                    schema.Columns.Add(name);
                }
                 // The column positions used below are 0 for the database type, 1 for the server,
                 // 2 for the database name, 3 for the user, 4 for the password, and 5 for the
                 // external-database flag.
                 while (myData.Read())
                 {
                     // Flag "1" sends the event to an external server. Any other value writes it
                     // to the local Access events table. A flagged row whose type is neither
                     // "mysql" nor "mssql" writes nothing.
                     if (myData[5].ToString() == "1")
                     {

                          if (myData[0].ToString() == "mysql")
                          {
                              string connectionString = "";
 
                              try
                              {

                                  // For example, the row ("mysql","dbhost","pdu","admin","pw","1")
                                  // gives "server=dbhost;uid=admin;pwd=pw;database=pdu".
                                  connectionString = "server=" + myData[1].ToString() + ";uid=" + myData[3].ToString() + ";pwd=" + myData[4].ToString() + ";database=" + myData[2].ToString();
                                  MySqlConnection conn = new MySqlConnection(connectionString);

                                  MySqlCommand mycommand = conn.CreateCommand();

                                  conn.Open();

                                   try
                                   {

                                       DateTime now1 = DateTime.Now;

                                       // The event time is stored as 24-hour text in the
                                       // yyyy/MM/dd HH:mm:ss format, not as a date value.
                                       mycommand.CommandText = "insert into events(hostnanme,eventtime,ip,pdu,event,curent) values ('N/A',@eventtime,@ip,'',@event,'')";
                                       mycommand.Parameters.AddWithValue("@eventtime", now1.ToString("yyyy/MM/dd HH:mm:ss"));
                                       mycommand.Parameters.AddWithValue("@ip", pduip);
                                       mycommand.Parameters.AddWithValue("@event", message);

                                       // Insert errors are swallowed by the empty catch, and
                                       // conn.Close still runs. Only constructor or Open failures
                                       // reach the outer catch.
                                       mycommand.ExecuteNonQuery();


                                   }
                                   catch (Exception)
                                   {
                                   }
                                   conn.Close();




                              }
                              catch (Exception ex)
                              {

                                  // Concatenating ex includes the full exception text, with its
                                  // stack trace, in front of the question. Yes opens the settings
                                  // form modelessly. No closes this form, but the surrounding loop
                                  // still goes on to the next row.
                                  System.Windows.Forms.DialogResult result = MessageBox.Show(ex + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                          // This is a separate if rather than else-if, but a row's type can match
                          // only one branch. The logic mirrors the MySQL path using SqlClient.
                          if (myData[0].ToString() == "mssql")
                          {
                              string connectionString = "";

                              try
                              {
                                  connectionString = "server=" + myData[1].ToString() + ";uid=" + myData[3].ToString() + ";pwd=" + myData[4].ToString() + ";database=" + myData[2].ToString();
                                  SqlConnection conn = new SqlConnection(connectionString);

                                  SqlCommand mycommand = conn.CreateCommand();

                                  conn.Open();

                                  try
                                  {
                                   
                                      DateTime now1 = DateTime.Now;
                                      mycommand.CommandText = "insert into events(hostnanme,eventtime,ip,pdu,event,curent) values ('N/A',@eventtime,@ip,'',@event,'')";
                                      mycommand.Parameters.AddWithValue("@eventtime", now1.ToString("yyyy/MM/dd HH:mm:ss"));
                                      mycommand.Parameters.AddWithValue("@ip", pduip);
                                      mycommand.Parameters.AddWithValue("@event", message);

                                      mycommand.ExecuteNonQuery();

                                   }
                                  catch (Exception)
                                  {
                                  }
                                  conn.Close();




                              }
                              catch (Exception ex)
                              {

                                  System.Windows.Forms.DialogResult result = MessageBox.Show(ex + "Do you want to modify database settings?", "Open database failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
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
                         try
                         {
                             DateTime now = DateTime.Now;
                             
                             // A new connection to the same Access file is opened for each row
                             // while the outer reader is still open. The finally block always
                             // closes it.
                             OleDbConnection thisConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");

                             // OLE DB binds ? placeholders by position, so the parameter names
                             // below are ignored. The AddWithValue calls must stay in the order
                             // eventtime, ip, event.
                             string Query = "insert into events(hostnanme,eventtime,ip,pdu,event,curent) values ('N/A',?,?,'',?,'')";
                             try
                             {
                                 thisConnection.Open();
                                 OleDbCommand thisCommand = new OleDbCommand(Query, thisConnection);
                                 thisCommand.Parameters.AddWithValue("@eventtime", now.ToString("yyyy/MM/dd HH:mm:ss"));
                                 thisCommand.Parameters.AddWithValue("@ip", pduip);
                                 thisCommand.Parameters.AddWithValue("@event", message);
                                 thisCommand.ExecuteNonQuery();
                             }
                             finally
                             {
                                 thisConnection.Close();
                             }

                         }
                         catch (Exception)
                         {

                         }
                     }

         
                 

                 }




             }
             catch (Exception ex)
             {
                 // Only errors from reading databaseinfo, or exceptions escaping the inner
                 // handlers, reach here and are displayed.
                 MessageBox.Show(ex.Message);
             }

             // Because this close comes after the catch, it runs on both normal and failed paths
             // unless the message box itself throws.
             settingsConnection.Close();
        }

        
    }

}
