using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Adds a device group: a userinfo row of the logged-in user with the group's name, an empty
    /// device list and statu '1', the rows form1_Load shows. The name may not be empty (such rows
    /// are skipped), "All Device" (the tree's root) or a group that exists, since every group
    /// edit is keyed by its name.
    /// </summary>
    public partial class deviceadddevicegroup : Form
    {
        public deviceadddevicegroup()
        {
            InitializeComponent();
        }

        private void addbutton_Click(object sender, EventArgs e)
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
                // The logged-in user owns the rows with statu '1' (login sets it on all of that
                // user's rows); form1 is opened by admin only.
                string id = "1";
                string userid = "admin";
                cmd = new OleDbCommand("SELECT id,userid FROM userinfo where statu = '1'", conn);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    id = reader[0].ToString();
                    userid = reader[1].ToString();
                }
                reader.Close();
                cmd.Dispose();
                cmd = new OleDbCommand("insert into userinfo(id,userid,psw,groupname,devicename,statu,permission) values (?,?,'',?,'','1','')", conn);
                cmd.Parameters.AddWithValue("?", id);
                cmd.Parameters.AddWithValue("?", userid);
                cmd.Parameters.AddWithValue("?", group);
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
