using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Deletes the group current summary (groupinfo) of one group, or of all groups with "All
    /// Device" as the group view names them, of a month or of a range of days, on the database that
    /// databaseinfo selects: MySQL or SQL Server when its statu is "1", otherwise the local file.
    /// </summary>
    public partial class removegcs : Form
    {
        public removegcs()
        {
            InitializeComponent();
        }

        private void removegcs_Load(object sender, EventArgs e)
        {
            logdatabase.groups(this, groupcomboBox);
        }

        private void dailyradioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Daily uses the two range pickers, Monthly the month picker.
            fromdateTimePicker.Enabled = dailyradioButton.Checked;
            todateTimePicker.Enabled = dailyradioButton.Checked;
            monthdateTimePicker.Enabled = !dailyradioButton.Checked;
        }

        private void removebutton_Click(object sender, EventArgs e)
        {
            string group = groupcomboBox.Text;
            // Without a group, the rows of every group are deleted.
            string where = group == "All Device" ? "" : " AND groupname = @groupname";
            string from;
            string to;
            logdatabase.period(monthlyradioButton, monthdateTimePicker, fromdateTimePicker, todateTimePicker, out from, out to);
            string chosen = monthlyradioButton.Checked ? monthdateTimePicker.Value.ToString("yyyy/MM") : fromdateTimePicker.Value.ToString("yyyy/MM/dd") + " to " + todateTimePicker.Value.ToString("yyyy/MM/dd");
            DialogResult result = MessageBox.Show("Do you really want to delete the group current summary of " + group + " of " + chosen + "?", "Group Current Summary Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                int count = logdatabase.run(this, "DELETE FROM groupinfo WHERE grouptime >= @from AND grouptime < @to" + where,
                    new Dictionary<string, string> { { "@from", from }, { "@to", to }, { "@groupname", group } }, null);
                if (count >= 0)
                {
                    MessageBox.Show(count + " group current records removed.", Text);
                }
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
