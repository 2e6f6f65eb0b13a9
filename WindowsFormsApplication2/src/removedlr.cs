using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Deletes a device's data log (pduinfo, the readings the unit's Log view shows) of a month or
    /// of a range of days, on the database that databaseinfo selects: MySQL or SQL Server when its
    /// statu is "1", otherwise the local file.
    /// </summary>
    public partial class removedlr : Form
    {
        public removedlr()
        {
            InitializeComponent();
        }

        private void removedlr_Load(object sender, EventArgs e)
        {
            logdatabase.devices(this, devicecomboBox);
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
            string device = devicecomboBox.Text;
            string from;
            string to;
            logdatabase.period(monthlyradioButton, monthdateTimePicker, fromdateTimePicker, todateTimePicker, out from, out to);
            string chosen = monthlyradioButton.Checked ? monthdateTimePicker.Value.ToString("yyyy/MM") : fromdateTimePicker.Value.ToString("yyyy/MM/dd") + " to " + todateTimePicker.Value.ToString("yyyy/MM/dd");
            DialogResult result = MessageBox.Show("Do you really want to delete the data log of " + device + " of " + chosen + "?", "Data Log Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                int count = logdatabase.run(this, "DELETE FROM pduinfo WHERE ip = @ip AND pdudate >= @from AND pdudate < @to",
                    new Dictionary<string, string> { { "@ip", device }, { "@from", from }, { "@to", to } }, null);
                if (count >= 0)
                {
                    MessageBox.Show(count + " data log records removed.", Text);
                }
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
