using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Renames a device group (TextBoxMsg, the group node's text). Every userinfo row of that name
    /// is renamed, the same by-name scope as the remove-group menu item. The new name may not be
    /// empty, "All Device" or the name of another group.
    /// </summary>
    public partial class deviceeditgroup : Form
    {
        public deviceeditgroup()
        {
            InitializeComponent();
        }

        /// <summary>Set by the caller before Show().</summary>
        public string TextBoxMsg { get; set; }

        private void deviceeditgroup_Load(object sender, EventArgs e)
        {
            // The caller sets TextBoxMsg after the constructor, so it is read here.
            grouptextBox.Text = TextBoxMsg;
        }

        private void savebutton_Click(object sender, EventArgs e)
        {
            string group = grouptextBox.Text.Trim();
            if (group == "")
            {
                MessageBox.Show("Please enter the group name");
                return;
            }
            if (group == "All Device")
            {
                MessageBox.Show("All Device is not a group name that can be used");
                return;
            }
            if (group == TextBoxMsg)
            {
                Close();
                return;
            }
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("SELECT groupname FROM userinfo where groupname = ?", conn);
                cmd.Parameters.AddWithValue("?", group);
                OleDbDataReader reader = cmd.ExecuteReader();
                bool exists = reader.Read();
                reader.Close();
                cmd.Dispose();
                if (exists)
                {
                    MessageBox.Show("Group " + group + " already exists");
                    return;
                }
                cmd = new OleDbCommand("update userinfo set groupname=? where groupname=?", conn);
                // OleDb binds "?" by position: the new name first, then the old one.
                cmd.Parameters.AddWithValue("?", group);
                cmd.Parameters.AddWithValue("?", TextBoxMsg);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                conn.Close();
            }
            Close();
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
