using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Writes the group current summary (groupinfo) of one group, or of all groups with "All
    /// Device", of a month or of a range of days to a CSV file, with the columns and headers of the
    /// group view, read from the database that databaseinfo selects: MySQL or SQL Server when its
    /// statu is "1", otherwise the local file.
    /// </summary>
    public partial class importgroupcurrent : Form
    {
        public importgroupcurrent()
        {
            InitializeComponent();
        }

        private void importgroupcurrent_Load(object sender, EventArgs e)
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

        private void exportbutton_Click(object sender, EventArgs e)
        {
            string group = groupcomboBox.Text;
            // Without a group, the rows of every group are written.
            string where = group == "All Device" ? "" : " AND groupname = @groupname";
            string from;
            string to;
            logdatabase.period(monthlyradioButton, monthdateTimePicker, fromdateTimePicker, todateTimePicker, out from, out to);
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DataTable rows = new DataTable();
                if (logdatabase.run(this, "SELECT groupname,grouptime,curent FROM groupinfo WHERE grouptime >= @from AND grouptime < @to" + where + " ORDER BY grouptime DESC",
                    new Dictionary<string, string> { { "@from", from }, { "@to", to }, { "@groupname", group } }, rows) >= 0)
                {
                    try
                    {
                        // The headers of the group view, in the order of the query's columns.
                        logdatabase.write(saveFileDialog1.FileName, new string[] { "Group Name", "Time", "Current" }, rows);
                        MessageBox.Show(rows.Rows.Count + " group current records exported to " + saveFileDialog1.FileName + ".", Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Text);
                    }
                }
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
