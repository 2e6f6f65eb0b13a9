using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// The users of userinfo. A user has one login row (psw set, groupname empty; login reads its
    /// userid, psw and permission, and permission "1" lets the user edit devices in the user window)
    /// and one row per group with the group's devicename list, which the tree and the service read
    /// while the user's rows have statu "1" (set at login). Adds, deletes a user (not admin, whom
    /// login opens the admin window for), changes a password or permission, and adds a user to a
    /// group.
    /// </summary>
    public partial class userlist : Form
    {
        // The userinfo rows as last read: 0 id, 1 userid, 2 psw, 3 groupname, 4 devicename,
        // 5 statu, 6 permission.
        private DataTable rows = new DataTable();

        public userlist()
        {
            InitializeComponent();
        }

        private void userlist_Load(object sender, EventArgs e)
        {
            LoadUsers();
        }

        private void LoadUsers()
        {
            rows = new DataTable();
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("SELECT id,userid,psw,groupname,devicename,statu,permission FROM userinfo", conn);
                new OleDbDataAdapter(cmd).Fill(rows);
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
            userslistView.Items.Clear();
            groupcomboBox.Items.Clear();
            Dictionary<string, ListViewItem> items = new Dictionary<string, ListViewItem>();
            foreach (DataRow row in rows.Rows)
            {
                string userid = row[1].ToString();
                string groupname = row[3].ToString();
                ListViewItem item;
                if (!items.TryGetValue(userid, out item))
                {
                    item = new ListViewItem(new string[] { userid, "", "" });
                    items.Add(userid, item);
                    userslistView.Items.Add(item);
                }
                if (groupname == "" && userid == "admin")
                {
                    item.SubItems[1].Text = "Administrator";
                }
                else if (groupname == "")
                {
                    item.SubItems[1].Text = row[6].ToString() == "1" ? "Edit devices" : "View only";
                }
                else
                {
                    item.SubItems[2].Text = item.SubItems[2].Text == "" ? groupname : item.SubItems[2].Text + ", " + groupname;
                    if (!groupcomboBox.Items.Contains(groupname))
                    {
                        groupcomboBox.Items.Add(groupname);
                    }
                }
            }
        }

        private void userslistView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (userslistView.SelectedItems.Count == 0)
            {
                return;
            }
            usertextBox.Text = userslistView.SelectedItems[0].Text;
            passwordtextBox.Text = "";
            DataRow login = LoginRow(usertextBox.Text);
            permissioncheckBox.Checked = login != null && login[6].ToString() == "1";
        }

        // The userid as stored for the name in the user box (the Jet file compares names without
        // regard to case), or null when there is no such user.
        private string StoredUser()
        {
            foreach (DataRow row in rows.Rows)
            {
                if (string.Equals(row[1].ToString(), usertextBox.Text.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return row[1].ToString();
                }
            }
            return null;
        }

        private DataRow LoginRow(string userid)
        {
            foreach (DataRow row in rows.Rows)
            {
                if (row[1].ToString() == userid && row[3].ToString() == "")
                {
                    return row;
                }
            }
            return null;
        }

        private string NextId()
        {
            int last = 0;
            foreach (DataRow row in rows.Rows)
            {
                int id;
                if (int.TryParse(row[0].ToString(), out id) && id > last)
                {
                    last = id;
                }
            }
            return (last + 1).ToString();
        }

        private bool Execute(string sql, params string[] values)
        {
            OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\pdu.mdb");
            try
            {
                con.Open();
                OleDbCommand cmd = new OleDbCommand(sql, con);
                foreach (string value in values)
                {
                    cmd.Parameters.AddWithValue("@value", value);
                }
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                con.Close();
                LoadUsers();
            }
        }

        private void addbutton_Click(object sender, EventArgs e)
        {
            string userid = usertextBox.Text.Trim();
            if (userid == "")
            {
                MessageBox.Show("Please enter the user name.");
                return;
            }
            // Group rows have an empty psw, so an empty password is refused.
            if (passwordtextBox.Text == "")
            {
                MessageBox.Show("Please enter the password.");
                return;
            }
            if (StoredUser() != null)
            {
                MessageBox.Show("The user " + userid + " already exists.");
                return;
            }
            // statu is "0" until the user logs in.
            Execute("insert into userinfo(id,userid,psw,groupname,devicename,statu,permission) values (?,?,?,'','','0',?)",
                NextId(), userid, passwordtextBox.Text, permissioncheckBox.Checked ? "1" : "0");
        }

        private void deletebutton_Click(object sender, EventArgs e)
        {
            string userid = StoredUser();
            if (userid == null)
            {
                MessageBox.Show("Please choose a user.");
                return;
            }
            // Login opens the admin window only for the name admin.
            if (userid.ToLowerInvariant() == "admin")
            {
                MessageBox.Show("admin can not be deleted");
                return;
            }
            if (MessageBox.Show("Delete the user " + userid + "?", "User List", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            Execute("delete from userinfo where userid=?", userid);
        }

        private void passwordbutton_Click(object sender, EventArgs e)
        {
            string userid = StoredUser();
            if (userid == null)
            {
                MessageBox.Show("Please choose a user.");
                return;
            }
            if (passwordtextBox.Text == "")
            {
                MessageBox.Show("Please enter the password.");
                return;
            }
            if (Execute("update userinfo set psw=? where userid=? and groupname=''", passwordtextBox.Text, userid))
            {
                MessageBox.Show("The password of " + userid + " is changed.");
            }
        }

        private void permissionbutton_Click(object sender, EventArgs e)
        {
            string userid = StoredUser();
            if (userid == null)
            {
                MessageBox.Show("Please choose a user.");
                return;
            }
            Execute("update userinfo set permission=? where userid=?", permissioncheckBox.Checked ? "1" : "0", userid);
        }

        private void groupbutton_Click(object sender, EventArgs e)
        {
            string userid = StoredUser();
            if (userid == null)
            {
                MessageBox.Show("Please choose a user.");
                return;
            }
            if (groupcomboBox.SelectedIndex < 0)
            {
                MessageBox.Show("Please choose a group.");
                return;
            }
            string groupname = groupcomboBox.Text;
            string devicename = null;
            foreach (DataRow row in rows.Rows)
            {
                if (row[3].ToString() == groupname)
                {
                    if (row[1].ToString() == userid)
                    {
                        MessageBox.Show(userid + " is already in the group " + groupname + ".");
                        return;
                    }
                    if (devicename == null)
                    {
                        devicename = row[4].ToString();
                    }
                }
            }
            // Groups are shared by name: the new row takes the group's device list, and the
            // user's id, statu (so a logged-in user's group is shown and polled at once) and
            // permission.
            DataRow login = LoginRow(userid);
            string id = login != null ? login[0].ToString() : NextId();
            string statu = login != null ? login[5].ToString() : "0";
            string permission = login != null ? login[6].ToString() : "";
            Execute("insert into userinfo(id,userid,psw,groupname,devicename,statu,permission) values (?,?,'',?,?,?,?)",
                id, userid, groupname, devicename, statu, permission);
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
