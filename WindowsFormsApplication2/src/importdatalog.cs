using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Writes the per outlet data log (pduinfo2) of one outlet of a device, of a month or of a
    /// range of days, to a CSV file with the columns and headers of the outlet's view, read from
    /// the database that databaseinfo selects: MySQL or SQL Server when its statu is "1", otherwise
    /// the local file.
    /// </summary>
    public partial class importdatalog : Form
    {
        public importdatalog()
        {
            InitializeComponent();
        }

        private void importdatalog_Load(object sender, EventArgs e)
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

        private void exportbutton_Click(object sender, EventArgs e)
        {
            string device = devicecomboBox.Text;
            string outlet = outletcomboBox.Text;
            string from;
            string to;
            logdatabase.period(monthlyradioButton, monthdateTimePicker, fromdateTimePicker, todateTimePicker, out from, out to);
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DataTable rows = new DataTable();
                if (logdatabase.run(this, "SELECT pduname,pdutime,curent,pdukw,pdukwh,pduv,pdua,pdupf FROM pduinfo2 WHERE ip = @ip AND pduname = @pduname AND pdutime >= @from AND pdutime < @to ORDER BY pdutime DESC",
                    new Dictionary<string, string> { { "@ip", device }, { "@pduname", outlet }, { "@from", from }, { "@to", to } }, rows) >= 0)
                {
                    try
                    {
                        // The headers of the outlet views, in the order of the query's columns.
                        logdatabase.write(saveFileDialog1.FileName, new string[] { "Name", "Time", "Current", "Kw", "Kwh", "V", "A", "PF" }, rows);
                        MessageBox.Show(rows.Rows.Count + " data log records exported to " + saveFileDialog1.FileName + ".", Text);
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
