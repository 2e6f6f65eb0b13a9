using System;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
using SnmpSharpNet;
using System.Net.NetworkInformation;
using MySql.Data.MySqlClient;
using System.Windows.Forms.DataVisualization.Charting;
using System.Management;
using System.Runtime;

namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        /// <summary>
        /// Runs the send on a thread-pool task; the Object argument is never read.
        /// </summary>
        private Task sendemailAsync(Object o)
        {
            return Task.Factory.StartNew(() =>
            {
                using (MailMessage mail = new MailMessage())
                {
                    // The text boxes and the status label belong to the UI thread, so they are read
                    // and written through Invoke; the send itself stays on this thread.
                    // The status goes back to its idle text for the new send. An empty or malformed
                    // address throws here, outside the try, so it faults the returned Task and never
                    // sets the sent or error text.
                    Invoke((MethodInvoker)delegate
                    {
                        Better_count.Text = "sendEMail";
                        mail.From = new MailAddress(txt_txtmailsend.Text);
                        mail.To.Add(Less_mail.Text);
                    });
                    mail.Subject = "Counterfeit Packages Report";
                    mail.Body = puttext;
                    SmtpClient SmtpServer = new SmtpClient("smtp.gmail.com");
                    SmtpServer.Port = 587;
                    // The sender address also serves as the login name.
                    Invoke((MethodInvoker)delegate
                    {
                        SmtpServer.Credentials = new System.Net.NetworkCredential(txt_txtmailsend.Text, txt_txtpasswordsend.Text);
                    });
                    // With port 587, EnableSsl upgrades the connection through STARTTLS before the
                    // credentials go out.
                    SmtpServer.EnableSsl = true;
                    try
                    {
                        SmtpServer.Send(mail);
                        Invoke((MethodInvoker)delegate
                        {
                            Better_count.Text = "mail has been sent";
                        });
                    }

                    catch (Exception)
                    {
                        Invoke((MethodInvoker)delegate
                        {
                            Better_count.Text = "error in send email";
                        });
                    }
                }
            });
        }
    }
}
