using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Deletes the per outlet data log (pduinfo2, the readings the outlet's view shows) of one outlet
    /// of a device, of a month or of a range of days, on the database that databaseinfo selects:
    /// MySQL or SQL Server when its statu is "1", otherwise the local file.
    /// </summary>
    public partial class removiepo : Form
    {
        public removiepo()
        {
            InitializeComponent();
        }

        private void removiepo_Load(object sender, EventArgs e)
        {
            logdatabase.devices(this, devicecomboBox);
        }

        private void devicecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            logdatabase.outlets(this, devicecomboBox.Text, outletcomboBox);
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
            string outlet = outletcomboBox.Text;
            string from;
            string to;
            logdatabase.period(monthlyradioButton, monthdateTimePicker, fromdateTimePicker, todateTimePicker, out from, out to);
            string chosen = monthlyradioButton.Checked ? monthdateTimePicker.Value.ToString("yyyy/MM") : fromdateTimePicker.Value.ToString("yyyy/MM/dd") + " to " + todateTimePicker.Value.ToString("yyyy/MM/dd");
            DialogResult result = MessageBox.Show("Do you really want to delete the data log of " + outlet + " on " + device + " of " + chosen + "?", "Per Outlet Data Log Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                int count = logdatabase.run(this, "DELETE FROM pduinfo2 WHERE ip = @ip AND pduname = @pduname AND pdutime >= @from AND pdutime < @to",
                    new Dictionary<string, string> { { "@ip", device }, { "@pduname", outlet }, { "@from", from }, { "@to", to } }, null);
                if (count >= 0)
                {
                    MessageBox.Show(count + " per outlet data log records removed.", Text);
                }
            }
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
