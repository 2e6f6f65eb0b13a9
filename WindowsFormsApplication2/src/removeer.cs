using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Deletes the event records (events) of a month or of a range of days, on the database that
    /// databaseinfo selects: MySQL or SQL Server when its statu is "1", otherwise the local file.
    /// </summary>
    public partial class removeer : Form
    {
        public removeer()
        {
            InitializeComponent();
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
            string from;
            string to;
            logdatabase.period(monthlyradioButton, monthdateTimePicker, fromdateTimePicker, todateTimePicker, out from, out to);
            string chosen = monthlyradioButton.Checked ? monthdateTimePicker.Value.ToString("yyyy/MM") : fromdateTimePicker.Value.ToString("yyyy/MM/dd") + " to " + todateTimePicker.Value.ToString("yyyy/MM/dd");
            DialogResult result = MessageBox.Show("Do you really want to delete the event records of " + chosen + "?", "Event Records Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                int count = logdatabase.run(this, "DELETE FROM events WHERE eventtime >= @from AND eventtime < @to",
                    new Dictionary<string, string> { { "@from", from }, { "@to", to } }, null);
                if (count >= 0)
                {
                    MessageBox.Show(count + " event records removed.", Text);
                }
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
