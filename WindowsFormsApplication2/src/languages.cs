/*
 * Lets the user pick one of five languages. On load, the stored code checks the matching radio
 * button. Save writes the checked button's code back and then closes, while Cancel closes without
 * writing. Each handler opens and closes its own connection to the local database file.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Stores the language in stmp.languages: "en", "zh" (Traditional Chinese), "ru", "zh2"
    /// (Simplified Chinese) or "jp". The login window and the main windows' form1_Load set the
    /// culture from it; the main windows run form1_Load when this window closes.
    /// </summary>
    public partial class languages : Form
    {
        public languages()
        {
            InitializeComponent();
        }

        private void languages_Load(object sender, EventArgs e)
        {
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("SELECT languages FROM stmp", conn);
                OleDbDataReader reader = cmd.ExecuteReader();
                // Each row read sets all five buttons again, so with several stmp rows the last
                // row wins, and a code matching none of the five leaves every button unchecked.
                while (reader.Read())
                {
                    string value = reader[0].ToString();
                    englishradioButton.Checked = value == "en";
                    chineseradioButton.Checked = value == "zh";
                    russianradioButton.Checked = value == "ru";
                    chinese2radioButton.Checked = value == "zh2";
                    japaneseradioButton.Checked = value == "jp";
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
            // English, or no button checked, falls back to "en"; otherwise the else-if chain takes
            // the first checked button in its order.
            string value = "en";
            if (chineseradioButton.Checked)
            {
                value = "zh";
            }
            else if (russianradioButton.Checked)
            {
                value = "ru";
            }
            else if (chinese2radioButton.Checked)
            {
                value = "zh2";
            }
            else if (japaneseradioButton.Checked)
            {
                value = "jp";
            }
            OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                con.Open();
                // With no WHERE clause, every stmp row gets the same code. OLE DB binds "?" by
                // position, so the parameter's name plays no part.
                OleDbCommand cmd = new OleDbCommand("update stmp set languages=?", con);
                cmd.Parameters.AddWithValue("@languages", value);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Returning here keeps the window open after a failed write, and the finally block
                // still closes the connection.
                return;
            }
            finally
            {
                con.Close();
            }
            Close();
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
