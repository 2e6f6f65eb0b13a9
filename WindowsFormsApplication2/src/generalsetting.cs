using System;
using System.Data;
using System.Data.OleDb;
using System.Net.Mail;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Edits the one stmp row: the SMTP server (host name, port 25), the SMTP user, which is also the
    /// From address of the alert mails, its password, the sender name shown with that address, the
    /// three recipients, SSL ("Y" or "N"), the log period in whole minutes and the temperature unit
    /// ("c" or "f"). The language is kept; the languages window sets it. The service reads the mail
    /// settings at each alert and the period when it starts; the main window reads the period and
    /// the unit again when this window closes.
    /// </summary>
    public partial class generalsetting : Form
    {
        public generalsetting()
        {
            InitializeComponent();
        }

        private void generalsetting_Load(object sender, EventArgs e)
        {
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("SELECT server,userid,psw,sender,email1,email2,email3,period,temperature,ssl FROM stmp", conn);
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    servertextBox.Text = reader[0].ToString();
                    usertextBox.Text = reader[1].ToString();
                    passwordtextBox.Text = reader[2].ToString();
                    sendertextBox.Text = reader[3].ToString();
                    email1textBox.Text = reader[4].ToString();
                    email2textBox.Text = reader[5].ToString();
                    email3textBox.Text = reader[6].ToString();
                    int period;
                    if (int.TryParse(reader[7].ToString(), out period) && period >= periodnumericUpDown.Minimum && period <= periodnumericUpDown.Maximum)
                    {
                        periodnumericUpDown.Value = period;
                    }
                    fahrenheitradioButton.Checked = reader[8].ToString() == "f";
                    celsiusradioButton.Checked = reader[8].ToString() != "f";
                    sslcheckBox.Checked = reader[9].ToString() == "Y";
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

        private void savebutton_Click(object sender, EventArgs e)
        {
            // The service sends only when the server and the sender name are set, with the user as
            // the From address, and sends nothing when one of the addresses cannot be read.
            if (servertextBox.Text.Trim() != "")
            {
                if (!IsAddress(usertextBox.Text.Trim()))
                {
                    MessageBox.Show("The user must be the e-mail address the alerts are sent from.");
                    return;
                }
                if (sendertextBox.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter the sender name.");
                    return;
                }
            }
            foreach (TextBox box in new TextBox[] { email1textBox, email2textBox, email3textBox })
            {
                if (box.Text.Trim() != "" && !IsAddress(box.Text.Trim()))
                {
                    MessageBox.Show(box.Text.Trim() + " is not an e-mail address.");
                    return;
                }
            }
            OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                con.Open();
                // The readers take the last row, so the one row the first start made is updated.
                OleDbCommand cmd = new OleDbCommand("update stmp set server=?, userid=?, psw=?, sender=?, email1=?, email2=?, email3=?, period=?, temperature=?, ssl=?", con);
                AddValues(cmd);
                if (cmd.ExecuteNonQuery() == 0)
                {
                    cmd = new OleDbCommand("insert into stmp(server,userid,psw,sender,email1,email2,email3,period,temperature,ssl,languages) values (?,?,?,?,?,?,?,?,?,?,'en')", con);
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
            cmd.Parameters.AddWithValue("@server", servertextBox.Text.Trim());
            cmd.Parameters.AddWithValue("@userid", usertextBox.Text.Trim());
            cmd.Parameters.AddWithValue("@psw", passwordtextBox.Text);
            cmd.Parameters.AddWithValue("@sender", sendertextBox.Text.Trim());
            cmd.Parameters.AddWithValue("@email1", email1textBox.Text.Trim());
            cmd.Parameters.AddWithValue("@email2", email2textBox.Text.Trim());
            cmd.Parameters.AddWithValue("@email3", email3textBox.Text.Trim());
            cmd.Parameters.AddWithValue("@period", ((int)periodnumericUpDown.Value).ToString());
            cmd.Parameters.AddWithValue("@temperature", fahrenheitradioButton.Checked ? "f" : "c");
            cmd.Parameters.AddWithValue("@ssl", sslcheckBox.Checked ? "Y" : "N");
        }

        private static bool IsAddress(string text)
        {
            try
            {
                return new MailAddress(text).Address == text;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
